/*
 * Entity for an index dictionary with an id and a name, exposing the ReportSubjectRazdel10 rows
 * that refer to each entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd10
    {
        public DicIndexRepSubRazd10()
        {
            // Set to an empty set so Add works on a new entry without a null check.
            ReportSubjectRazdel10 = new HashSet<ReportSubjectRazdel10>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel10> ReportSubjectRazdel10 { get; set; }
    }
}
