/*
 * Maps an index dictionary entry, id and name, and the ReportSubjectRazdel43 rows that point to
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd43
    {
        public DicIndexRepSubRazd43()
        {
            // The set begins empty and fills when EF loads it or a caller adds rows.
            ReportSubjectRazdel43 = new HashSet<ReportSubjectRazdel43>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel43> ReportSubjectRazdel43 { get; set; }
    }
}
