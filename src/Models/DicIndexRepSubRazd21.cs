/*
 * Maps an index dictionary row, id and name, and lists the ReportSubjectRazdel21 rows referring to
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd21
    {
        public DicIndexRepSubRazd21()
        {
            // A new instance starts with an empty, non-null set of ReportSubjectRazdel21 rows.
            ReportSubjectRazdel21 = new HashSet<ReportSubjectRazdel21>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel21> ReportSubjectRazdel21 { get; set; }
    }
}
