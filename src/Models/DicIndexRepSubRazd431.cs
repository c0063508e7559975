/*
 * Index dictionary entity, an id and a name, carrying the ReportSubjectRazdel431 rows that refer
 * to each entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd431
    {
        public DicIndexRepSubRazd431()
        {
            // Created empty so the collection is never null on a newly built entry.
            ReportSubjectRazdel431 = new HashSet<ReportSubjectRazdel431>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel431> ReportSubjectRazdel431 { get; set; }
    }
}
