/*
 * Stores, for a region, an accounting period and a section 4.3 indicator, the total number of ТСР
 * rental points and how many of them are branches. The id, modifier, date, type and region columns
 * repeat the layout of the other section classes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel43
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
        [Display(Name = "Показатель отчета субъекта раздела 4.3")]
        [Column("indexrepsubrazdel4_3")]
        [Required]
        public int Indexrepsubrazdel43 { get; set; }
        [Display(Name = "Всего пунктов проката ТСР")]
        [Column("cnt_all")]
        [Required]
        public int CntAll { get; set; }
        /// <summary>
        /// The label marks this as the part of CntAll that is branches, so a value above CntAll
        /// contradicts the label. No attribute here compares the two values. The column name is
        /// cnt_filiall, spelled as shown.
        /// </summary>
        [Display(Name = "из них, филиалов пунктов проката ТСР")]
        [Column("cnt_filiall")]
        [Required]
        public int CntFiliall { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Lookup object for the section 4.3 indicator. It is assigned independently of the
        /// Indexrepsubrazdel43 id.
        /// </summary>
        public virtual DicIndexRepSubRazd43 Indexrepsubrazdel43Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
