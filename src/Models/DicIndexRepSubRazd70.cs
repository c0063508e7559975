/*
 * Maps an index dictionary entry, id and name, and lists the ReportSubjectRazdel70 rows referring
 * to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd70
    {
        public DicIndexRepSubRazd70()
        {
            // Created empty so callers can add rows to a new entry right away.
            ReportSubjectRazdel70 = new HashSet<ReportSubjectRazdel70>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel70> ReportSubjectRazdel70 { get; set; }
    }
}
