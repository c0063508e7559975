/*
 * Entity for an index dictionary row, id and name, with the ReportSubjectRazdel553 rows that point
 * to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd553
    {
        public DicIndexRepSubRazd553()
        {
            // The empty set keeps the collection non-null until rows are loaded or added.
            ReportSubjectRazdel553 = new HashSet<ReportSubjectRazdel553>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel553> ReportSubjectRazdel553 { get; set; }
    }
}
