/*
 * Holds one row of report section 100 for a given accounting period, organization and main disease
 * class. It stores counts of home and outpatient visits and of day-hospital and round-the-clock
 * hospital cases, each split into adult and child figures. Modifyuser and Modifydate record who
 * last changed the row and when. Type marks the row, per its label, as 0 for write or 1 for read.
 * There is no Table attribute, so the table name comes from the context's configuration or
 * conventions.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel100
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
        /// Only 0 and 1 are named in the label, and nothing in this class stops other short values.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Организация")]
        [Column("executor")]
        [Required]
        public int Executor { get; set; }
        /// <summary>
        /// Diseasemainclass is paired with DiseasemainclassNavigation below and is required, so
        /// each row belongs to one disease class.
        /// </summary>
        [Display(Name = "Основной класс болезни")]
        [Column("diseasemainclass")]
        [Required]
        public int Diseasemainclass { get; set; }
        /// <summary>
        /// The eight counts follow one pattern: appeal1 counts home visits, appeal2 outpatient
        /// visits, hospital1 day-hospital cases and hospital2 round-the-clock hospital cases. Each
        /// has an _adult column for people aged 18 and over and a _child column for disabled
        /// children.
        /// </summary>
        [Display(Name = "Количество обращений на дому (III этап) (инвалиды в возрасте 18 лет и старше)")]
        [Column("cntappeal1_adult")]
        [Required]
        public int Cntappeal1Adult { get; set; }
        [Display(Name = "Количество обращений на дому (III этап) (дети-инвалиды)")]
        [Column("cntappeal1_child")]
        [Required]
        public int Cntappeal1Child { get; set; }
        [Display(Name = "Количество обращений амбулаторно (III этап) (инвалиды в возрасте 18 лет и старше)")]
        [Column("cntappeal2_adult")]
        [Required]
        public int Cntappeal2Adult { get; set; }
        [Display(Name = "Количество обращений амбулаторно (III этап) (дети-инвалиды)")]
        [Column("cntappeal2_child")]
        [Required]
        public int Cntappeal2Child { get; set; }
        [Display(Name = "Количество случаев госпитализации в условиях дневного стационара (III этап) (инвалиды в возрасте 18 лет и старше)")]
        [Column("cnthospital1_adult")]
        [Required]
        public int Cnthospital1Adult { get; set; }
        [Display(Name = "Количество случаев госпитализации в условиях дневного стационара (III этап) (дети-инвалиды)")]
        [Column("cnthospital1_child")]
        [Required]
        public int Cnthospital1Child { get; set; }
        [Display(Name = "Количество случаев госпитализации в условиях кругосуточного стационара (II этап) (инвалиды в возрасте 18 лет и старше)")]
        [Column("cnthospital2_adult")]
        [Required]
        public int Cnthospital2Adult { get; set; }
        [Display(Name = "Количество случаев госпитализации в условиях кругосуточного стационара (II этап) (дети-инвалиды)")]
        [Column("cnthospital2_child")]
        [Required]
        public int Cnthospital2Child { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicDiseaseMainClasses DiseasemainclassNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
