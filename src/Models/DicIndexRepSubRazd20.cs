/*
 * Entity for an index dictionary entry, an id and a name, with the ReportSubjectRazdel20 rows that
 * point at it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd20
    {
        public DicIndexRepSubRazd20()
        {
            // Initialised empty so a new entry has a usable collection before any load.
            ReportSubjectRazdel20 = new HashSet<ReportSubjectRazdel20>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel20> ReportSubjectRazdel20 { get; set; }
    }
}
