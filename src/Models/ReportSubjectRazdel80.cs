/*
 * Entity class holding, for one indicator of report section 8.0 in a region and accounting period,
 * whether an evaluation took place, when it did, and the points awarded. The indicator, period,
 * user and region keys each pair with a navigation property that carries the related row once
 * loaded. The evaluation date is the only nullable field, and nothing here links it to the
 * evaluation flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    public class ReportSubjectRazdel80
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
        /// The label defines 0 as a record for writing and 1 for reading. Nothing here restricts
        /// other values.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }

        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }

        /// <summary>
        /// Key of the section 8.0 indicator being evaluated. The C# name omits the underscore used
        /// in the column.
        /// </summary>
        [Display(Name = "Показатель отчета субъекта раздела 8.0")]
        [Column("indexrepsubrazdel8_0")]
        [Required]
        public int Indexrepsubrazdel80 { get; set; }

        /// <summary>
        /// The label defines 1 as yes and 0 as no. Being a short, it is not limited to those two
        /// values here.
        /// </summary>
        [Display(Name = "Оценка проведена (да - 1; нет - 0)")]
        [Column("is_evaluation")]
        [Required]
        public short IsEvaluation { get; set; }

        /// <summary>
        /// Nullable and without Required, so a row may leave the date empty. No code here requires
        /// a date when IsEvaluation is 1.
        /// </summary>
        [Display(Name = "Дата фактического проведения оценки")]
        [Column("date_factevaluation")]
        public DateTime? DateFactevaluation { get; set; }

        /// <summary>
        /// Decimal, so fractional scores such as 7.5 fit. Required cannot reject it, and an unset
        /// score is 0.
        /// </summary>
        [Display(Name = "Количество баллов")]
        [Column("cnt_bal")]
        [Required]
        public decimal CntBal { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicIndexRepSubRazd80 Indexrepsubrazdel80Navigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }

        public virtual DicRegions RegionNavigation { get; set; }
    }
}
