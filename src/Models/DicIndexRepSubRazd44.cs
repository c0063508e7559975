/*
 * Entity for an index dictionary row with an id and a name, plus the ReportSubjectRazdel44 rows
 * that reference it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd44
    {
        public DicIndexRepSubRazd44()
        {
            // An empty set lets new entries gather rows before any database load.
            ReportSubjectRazdel44 = new HashSet<ReportSubjectRazdel44>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel44> ReportSubjectRazdel44 { get; set; }
    }
}
