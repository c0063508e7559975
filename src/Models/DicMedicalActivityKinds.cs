/*
 * Entity for a dictionary of medical activity kinds, each with an id and a name, holding the
 * ReportRazdel50 rows that refer to each kind.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// There is no Table attribute, so the table name follows Entity Framework convention or model
    /// configuration.
    /// </summary>
    public class DicMedicalActivityKinds
    {
        public DicMedicalActivityKinds()
        {
            ReportRazdel50 = new HashSet<ReportRazdel50>();
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportRazdel50> ReportRazdel50 { get; set; }
    }
}
