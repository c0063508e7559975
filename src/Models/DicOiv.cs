/*
 * Lookup entity named DicOiv with a short and a full name per row, plus the DicUsers and Ipra rows
 * that refer to each.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicOiv
    {
        /// <summary>
        /// Both collections begin empty, so related rows can be added without a null check.
        /// </summary>
        public DicOiv()
        {
            DicUsers = new HashSet<DicUsers>();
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

        public virtual ICollection<DicUsers> DicUsers { get; set; }
        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
