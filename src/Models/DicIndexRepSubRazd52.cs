/*
 * Entity for an index dictionary with an id, a short Type code and a name, along with the
 * ReportSubjectRazdel52 rows that point at each entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd52
    {
        public DicIndexRepSubRazd52()
        {
            ReportSubjectRazdel52 = new HashSet<ReportSubjectRazdel52>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Held as a 16-bit short, so codes must stay within -32768 to 32767.
        /// </summary>
        [Display(Name = "Тип")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportSubjectRazdel52> ReportSubjectRazdel52 { get; set; }
    }
}
