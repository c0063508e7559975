/*
 * Index dictionary entity with an id and a name, exposing the ReportSubjectRazdel80 rows that
 * reference each entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd80
    {
        public DicIndexRepSubRazd80()
        {
            // A new entry starts with an empty, non-null set of ReportSubjectRazdel80 rows.
            ReportSubjectRazdel80 = new HashSet<ReportSubjectRazdel80>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel80> ReportSubjectRazdel80 { get; set; }
    }
}
