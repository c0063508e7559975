/*
 * Entity for an index dictionary with an id, a short Type code and a name, plus the
 * ReportSubjectRazdel30 rows that point at each entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd30
    {
        public DicIndexRepSubRazd30()
        {
            ReportSubjectRazdel30 = new HashSet<ReportSubjectRazdel30>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// A 16-bit column; this class sets no limit on Type beyond the short range.
        /// </summary>
        [Display(Name = "Тип")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel30> ReportSubjectRazdel30 { get; set; }
    }
}
