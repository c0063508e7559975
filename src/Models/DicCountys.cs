/*
 * County lookup row holding an id, a short and a full name, plus collections of the regions and
 * Ipra records that point to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public partial class DicCountys
    {
        public DicCountys()
        {
            // Both collections begin as empty sets, so a freshly built county can take related
            // rows without null checks.
            DicRegions = new HashSet<DicRegions>();
            Ipra = new HashSet<Ipra>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Краткое наименование")]
        [Column("shname")]
        public string Shname { get; set; }
        [Display(Name = "Полное наименование")]
        [Column("name")]
        public string Name { get; set; }

        public virtual ICollection<DicRegions> DicRegions { get; set; }
        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
