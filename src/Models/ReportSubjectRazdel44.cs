/*
 * Records, for a region, an accounting period and a section 4.4 indicator, how many extracts from
 * an ИПРА reached employment service bodies. Adult and child counts are stored beside that number.
 * Properties map to snake_case columns and carry Russian display labels.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel44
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
        /// As in the other section classes, the label lists 0 for write and 1 for read, but the
        /// short itself accepts other values.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 4.4")]
        [Column("indexrepsubrazdel4_4")]
        [Required]
        public int Indexrepsubrazdel44 { get; set; }
        /// <summary>
        /// Nothing in the class ties CntExtracts to the adult and child counts below. The three
        /// values are stored side by side with no check between them.
        /// </summary>
        [Display(Name = "Количество выписок из ИПРА инвалида (ИПРА ребенка-инвалида) поступивших в органы службы занятости")]
        [Column("cnt_extracts")]
        [Required]
        public int CntExtracts { get; set; }
        /// <summary>
        /// Per the label, adults are those aged 18 and over, and CntChild holds disabled children.
        /// </summary>
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше")]
        [Column("cnt_adult")]
        [Required]
        public int CntAdult { get; set; }
        [Display(Name = "Дети-инвалиды")]
        [Column("cnt_child")]
        [Required]
        public int CntChild { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Lookup object for the section 4.4 indicator, kept apart from the Indexrepsubrazdel44 id.
        /// </summary>
        public virtual DicIndexRepSubRazd44 Indexrepsubrazdel44Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
