/*
 * Holds one row of report section 4 for an organization in an accounting period, with columns
 * named through Column attributes and form labels through Display. The int properties
 * Accountingperiod, Executor and Modifyuser store the references, and the virtual navigation
 * properties carry the same related rows once Entity Framework Core loads them. Nothing here
 * validates values beyond what the attributes and types impose.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Модель раздела 4.
    /// </summary>
    public class ReportRazdel40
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
        /// Only 0 and 1 are described for this flag, but a short accepts anything from -32768 to
        /// 32767, and the class checks none of it.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }

        [Display(Name = "Организация")]
        [Column("executor")]
        [Required]
        public int Executor { get; set; }

        [Display(Name = "Наличие Организации на Карте доступности объектов (на сайте http://zhit-vmeste.ru/map/) (да - 1; нет - 0)")]
        [Column("is_dostup")]
        public short IsDostup { get; set; }

        /// <summary>
        /// Both dates are nullable, so their columns are optional, while the non-nullable
        /// Modifydate holds DateTime.MinValue if never set.
        /// </summary>
        [Display(Name = "Дата паспортизации объекта (паспорта доступности объекта)")]
        [Column("date_pass")]
        public DateTime? DatePass { get; set; }

        [Display(Name = "Предполагаемый срок паспортизации Организации при отстутствии паспорта доступности объекта")]
        [Column("date_timepass")]
        public DateTime? DateTimepass { get; set; }

        [Display(Name = "Формирование отчетов (да - 1; нет - 0)")]
        [Column("isform_all")]
        public short IsformAll { get; set; }

        /// <summary>
        /// Stays null unless a query includes or loads the related period row.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicExecutors ExecutorNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
