/*
 * Maps an index dictionary entry, id and name, and collects the ReportSubjectRazdel551 rows that
 * refer to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd551
    {
        public DicIndexRepSubRazd551()
        {
            // Starts as an empty set so a new entry needs no null check before adding rows.
            ReportSubjectRazdel551 = new HashSet<ReportSubjectRazdel551>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel551> ReportSubjectRazdel551 { get; set; }
    }
}
