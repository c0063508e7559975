/*
 * Dictionary entity in which each entry has a name and an int property form id, with a reference
 * to a DicPropertyForms row, and is referenced from both ReportSubjectRazdel50 and
 * ReportSubjectRazdel51 rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd50
    {
        public DicIndexRepSubRazd50()
        {
            ReportSubjectRazdel50 = new HashSet<ReportSubjectRazdel50>();
            ReportSubjectRazdel51 = new HashSet<ReportSubjectRazdel51>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Non-nullable int, so every entry carries a property form id, and a new instance holds 0
        /// until it is set.
        /// </summary>
        [Display(Name = "Форма собственности и ведомственная принадлежность")]
        [Column("propertyform")]
        [Required]
        public int Propertyform { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// A reference navigation the constructor leaves null; it gets a value only when EF loads
        /// or fixes up the related DicPropertyForms row.
        /// </summary>
        public virtual DicPropertyForms PropertyformNavigation { get; set; }
        public virtual ICollection<ReportSubjectRazdel50> ReportSubjectRazdel50 { get; set; }
        public virtual ICollection<ReportSubjectRazdel51> ReportSubjectRazdel51 { get; set; }
    }
}
