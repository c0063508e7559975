/*
 * Disease class lookup whose rows can reference other rows of the same table through Pid, with
 * short and full names and collections of the report sections that use each class.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public partial class DicDiseaseMainClasses
    {
        public DicDiseaseMainClasses()
        {
            // InverseP starts empty like the report sets, so a row that no other row references
            // yields an empty collection.
            InverseP = new HashSet<DicDiseaseMainClasses>();
            ReportRazdel100 = new HashSet<ReportRazdel100>();
            ReportSubjectRazdel41 = new HashSet<ReportSubjectRazdel41>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Pid is nullable, so a row may reference no other class.
        /// </summary>
        [Display(Name = "Основной класс болезни")]
        [Column("pid")]
        public int? Pid { get; set; }
        [Display(Name = "Краткое наименование")]
        [Column("shname")]
        public string Shname { get; set; }
        [Display(Name = "Полное наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual DicDiseaseMainClasses P { get; set; }
        public virtual ICollection<DicDiseaseMainClasses> InverseP { get; set; }
        public virtual ICollection<ReportRazdel100> ReportRazdel100 { get; set; }
        public virtual ICollection<ReportSubjectRazdel41> ReportSubjectRazdel41 { get; set; }
    }
}
