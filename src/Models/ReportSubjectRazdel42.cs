/*
 * Holds one region's row for an accounting period and one indicator of report section 4.2. It
 * counts adults aged 18 and over and disabled children under four funding sources, named in the
 * labels. Properties map to snake_case columns through [Column]. No total column is stored, so any
 * total over the eight counts must be summed outside this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel42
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
        /// <summary>
        /// Id of the section 4.2 indicator, whose lookup object is Indexrepsubrazdel42Navigation.
        /// The property name drops the underscore found in the column name indexrepsubrazdel4_2.
        /// </summary>
        [Display(Name = "Показатель отчета субъекта раздела 4.2")]
        [Column("indexrepsubrazdel4_2")]
        [Required]
        public int Indexrepsubrazdel42 { get; set; }
        /// <summary>
        /// Funding digits 1 to 4 follow the label order: ФСС, ОМС, the federal subject's own funds,
        /// and then other funds. Each digit has one adult column and one child column.
        /// </summary>
        [Display(Name = "за счет средств ФСС: инвалиды в возрасте 18 лет  и старше")]
        [Column("cnt_funds_1_adult")]
        [Required]
        public int CntFunds1Adult { get; set; }
        [Display(Name = "за счет средств ФСС: дети-инвалиды")]
        [Column("cnt_funds_1_child")]
        [Required]
        public int CntFunds1Child { get; set; }
        [Display(Name = "за счет средств ОМС: инвалиды в возрасте 18 лет  и старше")]
        [Column("cnt_funds_2_adult")]
        [Required]
        public int CntFunds2Adult { get; set; }
        [Display(Name = "за счет средств ОМС: дети-инвалиды")]
        [Column("cnt_funds_2_child")]
        [Required]
        public int CntFunds2Child { get; set; }
        [Display(Name = "за счет средств субъекта РФ: инвалиды в возрасте 18 лет  и старше")]
        [Column("cnt_funds_3_adult")]
        [Required]
        public int CntFunds3Adult { get; set; }
        [Display(Name = "за счет средств субъекта РФ: дети-инвалиды")]
        [Column("cnt_funds_3_child")]
        [Required]
        public int CntFunds3Child { get; set; }
        /// <summary>
        /// Digit 4 is the "other funds" source, which takes whatever the first three sources do not
        /// cover, per the labels.
        /// </summary>
        [Display(Name = "за счет иных средств: инвалиды в возрасте 18 лет  и старше")]
        [Column("cnt_funds_4_adult")]
        [Required]
        public int CntFunds4Adult { get; set; }
        [Display(Name = "за счет иных средств: дети-инвалиды")]
        [Column("cnt_funds_4_child")]
        [Required]
        public int CntFunds4Child { get; set; }

        /// <summary>
        /// These lookup objects are virtual auto-properties, set independently of the integer ids
        /// above.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicIndexRepSubRazd42 Indexrepsubrazdel42Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
