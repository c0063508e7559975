/*
 * Holds one row of report section 110 for an accounting period and organization. Four short flags
 * say whether the organization works at the basic, optimal, extended or complex level of the
 * structural-functional model. The row shares the audit and type columns of the other report
 * section rows and links to the period, organization and modifying user through virtual
 * navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel110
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
        [Display(Name = "Организация")]
        [Column("executor")]
        [Required]
        public int Executor { get; set; }
        /// <summary>
        /// Each level flag is a short where, per its label, 1 means yes and 0 means no. The four
        /// are separate columns, so nothing here limits a row to one level; for example, 1,1,0,0
        /// marks both basic and optimal.
        /// </summary>
        [Display(Name = "Уровень структурно-функциональной модели (да - 1; нет - 0): Базовый")]
        [Column("is_modellevel_1")]
        [Required]
        public short IsModellevel1 { get; set; }
        [Display(Name = "Уровень структурно-функциональной модели (да - 1; нет - 0): Оптимальный")]
        [Column("is_modellevel_2")]
        [Required]
        public short IsModellevel2 { get; set; }
        [Display(Name = "Уровень структурно-функциональной модели (да - 1; нет - 0): Расширеный")]
        [Column("is_modellevel_3")]
        [Required]
        public short IsModellevel3 { get; set; }
        [Display(Name = "Уровень структурно-функциональной модели (да - 1; нет - 0): Комплексный")]
        [Column("is_modellevel_4")]
        [Required]
        public short IsModellevel4 { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
