/*
 * Index dictionary entity with an id and a name, holding the ReportSubjectRazdel552 rows that
 * reference each entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd552
    {
        public DicIndexRepSubRazd552()
        {
            // Initialised empty, so the collection is usable on a new instance before EF loads
            // anything.
            ReportSubjectRazdel552 = new HashSet<ReportSubjectRazdel552>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel552> ReportSubjectRazdel552 { get; set; }
    }
}
