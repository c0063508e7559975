/*
 * Holds one row of a report section that gives, for one organization and accounting period, how
 * many specialists of a given post took advanced training within three years or professional
 * retraining within five years. Column attributes bind each property to a lowercase database
 * column, Display names supply the Russian labels shown to users, and the four navigation
 * properties expose the lookup rows behind the integer keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Type is stored as a short whose comment gives 0 for write and 1 for read; nothing in the
    /// class limits it to those two values.
    /// </summary>
    public class ReportRazdel130
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        [Column("id"), Required]
        [Display(Name = "Код")]
        public int Id { get; set; }

        /// <summary>
        /// Пользователь модификации
        /// </summary>
        [Column("modifyuser"), Required]
        [Display(Name = "Пользователь модификации")]
        public int Modifyuser { get; set; }

        /// <summary>
        /// Дата модификации
        /// </summary>
        [Column("modifydate"), Required]
        [Display(Name = "Дата модификации")]
        public DateTime Modifydate { get; set; }

        /// <summary>
        /// Учетный период
        /// </summary>
        [Column("accountingperiod"), Required]
        [Display(Name = "Учетный период")]
        public int Accountingperiod { get; set; }

        /// <summary>
        /// Тип: 0 - запись, 1 - чтение
        /// </summary>
        [Column("type"), Required]
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        public short Type { get; set; }

        /// <summary>
        /// Организация
        /// </summary>
        [Column("executor"), Required]
        [Display(Name = "Организация")]
        public int Executor { get; set; }

        /// <summary>
        /// Должность специалиста
        /// </summary>
        [Column("specialistpost"), Required]
        [Display(Name = "Должность специалиста")]
        public int Specialistpost { get; set; }

        /// <summary>
        /// Количество специалистов: повышение квалификации (за последние 3 года)
        /// </summary>
        [Column("cntpers_kvalif"), Required]
        [Display(Name = "Количество специалистов: повышение квалификации (за последние 3 года)")]
        public int CntpersKvalif { get; set; }

        /// <summary>
        /// Количество специалистов: профессиональная переподготовка (за последние 5 лет)
        /// </summary>
        [Column("cntpers_prof"), Required]
        [Display(Name = "Количество специалистов: профессиональная переподготовка (за последние 5 лет)")]
        public int CntpersProf { get; set; }


        /// <summary>
        /// Accounting period row behind the Accountingperiod key; virtual, so a proxy can override
        /// it for lazy loading.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Organization row behind the Executor key.
        /// </summary>
        public virtual DicExecutors ExecutorNavigation { get; set; }
        /// <summary>
        /// User row behind Modifyuser, the user who last changed the record.
        /// </summary>
        public virtual DicUsers ModifyuserNavigation { get; set; }
        /// <summary>
        /// Post row behind Specialistpost, the post whose counts this row holds.
        /// </summary>
        public virtual DicSpecialistPosts SpecialistpostNavigation { get; set; }
    }
}
