/*
 * Dictionary entity whose rows carry a section number plus full and short names, referenced from
 * two report tables, ReportSubjectRazdel100 and ReportSubjectRazdel101, each exposed as its own
 * collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexRepSubRazd100
    {
        public DicIndexRepSubRazd100()
        {
            // Both collections start empty, so either can be added to on a new instance.
            ReportSubjectRazdel100 = new HashSet<ReportSubjectRazdel100>();
            ReportSubjectRazdel101 = new HashSet<ReportSubjectRazdel101>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Stored as a short, so values must fit in -32768 to 32767.
        /// </summary>
        [Display(Name = "Раздел")]
        [Column("razdel")]
        [Required]
        public short Razdel { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Required on a string makes validation reject null, empty or whitespace-only short names.
        /// </summary>
        [Display(Name = "Краткое наименование")]
        [Column("shname")]
        [Required]
        public string Shname { get; set; }

        public virtual ICollection<ReportSubjectRazdel100> ReportSubjectRazdel100 { get; set; }
        public virtual ICollection<ReportSubjectRazdel101> ReportSubjectRazdel101 { get; set; }
    }
}
