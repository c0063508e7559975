/*
 * Index dictionary entity with an id and a name, holding the ReportSubjectRazdel42 rows that
 * reference each entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd42
    {
        public DicIndexRepSubRazd42()
        {
            // Empty on creation, so new entries can have rows added without a null check.
            ReportSubjectRazdel42 = new HashSet<ReportSubjectRazdel42>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel42> ReportSubjectRazdel42 { get; set; }
    }
}
