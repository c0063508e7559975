/*
 * Entity for an invalid category dictionary with a row number, short and full names, and the
 * ReportRazdel41 rows linked to each category.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicInvalidCategorys
    {
        public DicInvalidCategorys()
        {
            ReportRazdel41 = new HashSet<ReportRazdel41>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Mapped to a column whose name is in Cyrillic; it is a string without Required, so it may
        /// be null.
        /// </summary>
        [Display(Name = "№ строки")]
        [Column("стр")]
        public string Str { get; set; }
        /// <summary>
        /// Optional, unlike Name, so an entry may have no short name.
        /// </summary>
        [Display(Name = "Краткое наименование")]
        [Column("shname")]
        public string Shname { get; set; }
        [Display(Name = "Полное наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportRazdel41> ReportRazdel41 { get; set; }
    }
}
