/*
 * Stores plan and fact counts by form of ownership for one region and accounting period, keyed by
 * a section 5.0 indicator. It reuses the indicator column indexrepsubrazdel5_0 and the
 * DicIndexRepSubRazd50 lookup type from ReportSubjectRazdel50. Both classes therefore take their
 * indicator ids from the same lookup.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel51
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
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 5.0")]
        [Column("indexrepsubrazdel5_0")]
        [Required]
        public int Indexrepsubrazdel50 { get; set; }
        /// <summary>
        /// Each measure is a fact and plan pair stored as two separate columns. The class computes
        /// no difference between them and no totals across the ownership pairs.
        /// </summary>
        [Display(Name = "Всего: факт")]
        [Column("cnt_all_fact")]
        [Required]
        public int CntAllFact { get; set; }
        [Display(Name = "Всего: план")]
        [Column("cnt_all_plan")]
        [Required]
        public int CntAllPlan { get; set; }
        /// <summary>
        /// There is no federal ownership pair here, unlike the ownership breakdown in
        /// ReportSubjectRazdel50; only regional, municipal and other are kept.
        /// </summary>
        [Display(Name = "Региональная форма собственности: факт")]
        [Column("cnt_reg_fact")]
        [Required]
        public int CntRegFact { get; set; }
        [Display(Name = "Региональная форма собственности: план")]
        [Column("cnt_reg_plan")]
        [Required]
        public int CntRegPlan { get; set; }
        [Display(Name = "Муниципальная форма собственности: факт")]
        [Column("cnt_mun_fact")]
        [Required]
        public int CntMunFact { get; set; }
        [Display(Name = "Муниципальная форма собственности: план")]
        [Column("cnt_mun_plan")]
        [Required]
        public int CntMunPlan { get; set; }
        [Display(Name = "Другие формы собственности: факт")]
        [Column("cnt_other_fact")]
        [Required]
        public int CntOtherFact { get; set; }
        [Display(Name = "Другие формы собственности: план")]
        [Column("cnt_other_plan")]
        [Required]
        public int CntOtherPlan { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// This uses the same lookup type as ReportSubjectRazdel50. The object and the
        /// Indexrepsubrazdel50 id are separate auto-properties, so setting one leaves the other
        /// unchanged.
        /// </summary>
        public virtual DicIndexRepSubRazd50 Indexrepsubrazdel50Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
