/*
 * Entity class holding, for one indicator of report section 7.0 in a region and accounting period,
 * counts of organisations at three education levels: secondary vocational, higher, and additional
 * professional. The indicator key selects a lookup row, and navigation properties expose that row,
 * the period, the user and the region once loaded. Required on these value types accepts zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    public class ReportSubjectRazdel70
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
        /// The label defines 0 as a record for writing and 1 for reading. Other values are not
        /// blocked here.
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
        /// Key of the section 7.0 indicator this row reports on. The C# name drops the underscore
        /// that the column name keeps.
        /// </summary>
        [Display(Name = "Показатель отчета субъекта раздела 7.0")]
        [Column("indexrepsubrazdel7_0")]
        [Required]
        public int Indexrepsubrazdel70 { get; set; }

        /// <summary>
        /// The three counts that follow are separate columns, and nothing in the class derives or
        /// sums them.
        /// </summary>
        [Display(Name = "Организации среднего профессионального образования")]
        [Column("cnt_mean")]
        [Required]
        public int CntMean { get; set; }

        [Display(Name = "Организации высшего образования")]
        [Column("cnt_higher")]
        [Required]
        public int CntHigher { get; set; }

        [Display(Name = "Организации дополнительного профессионального образования")]
        [Column("cnt_extra")]
        [Required]
        public int CntExtra { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        /// <summary>
        /// Lookup row for the indicator whose key is in Indexrepsubrazdel70.
        /// </summary>
        public virtual DicIndexRepSubRazd70 Indexrepsubrazdel70Navigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }

        public virtual DicRegions RegionNavigation { get; set; }
    }
}
