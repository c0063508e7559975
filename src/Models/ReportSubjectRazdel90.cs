/*
 * Describes one stored row, mapping each property by [Column] to a lowercase column name and
 * labelling it in Russian through [Display]. Eight properties are [Required], NormAkt is optional,
 * and four virtual reference properties sit beside the int columns with matching names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    public partial class ReportSubjectRazdel90
    {
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Пользователь модификации")]
        [Column("modifyuser")]
        [Required]
        public int Modifyuser { get; set; }
        [Display(Name = "Дата модификации")]
        [Column("modifydate")]
        [Required]
        public DateTime Modifydate { get; set; }
        [Display(Name = "Учетный период")]
        [Column("accountingperiod")]
        [Required]
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Stored as a short, so the class itself does not hold the value to the two documented
        /// codes 0 and 1.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 9.0")]
        [Column("indexrepsubrazdel9_0")]
        [Required]
        public int Indexrepsubrazdel90 { get; set; }
        /// <summary>
        /// A short flag rather than a bool, so the stored number is the value itself and other
        /// short values are not rejected here.
        /// </summary>
        [Display(Name = "Наличие (да - 1; нет - 0)")]
        [Column("is_need")]
        [Required]
        public short IsNeed { get; set; }
        /// <summary>
        /// The only property without [Required], so it may stay null.
        /// </summary>
        [Display(Name = "Наименование, дата утверждения и номер нормативного правового акта")]
        [Column("norm_akt")]
        public string NormAkt { get; set; }

        /// <summary>
        /// Virtual so a lazy-loading proxy can override it; nothing in this class assigns these
        /// properties.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicIndexRepSubRazd90 Indexrepsubrazdel90Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
