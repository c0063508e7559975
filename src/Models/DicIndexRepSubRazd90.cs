/*
 * Entity for an index dictionary row, an id and a name, carrying the ReportSubjectRazdel90 rows
 * that point at it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd90
    {
        public DicIndexRepSubRazd90()
        {
            // Empty on creation, so Add works before any database load.
            ReportSubjectRazdel90 = new HashSet<ReportSubjectRazdel90>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel90> ReportSubjectRazdel90 { get; set; }
    }
}
