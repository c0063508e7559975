/*
 * Holds one row of report section 4.1 for an organization in an accounting period, broken down by
 * disability category and carrying four accessibility-state flags. The stored int keys (period,
 * organization, category, modifying user) sit alongside virtual navigation properties that Entity
 * Framework Core fills with the related rows when they are loaded. The Column attributes fix the
 * column names, and Display supplies labels for forms.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Модель раздела 4.1
    /// </summary>
    public class ReportRazdel41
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
        /// Adds the disability category to the period and organization; InvalidcategoryNavigation
        /// carries the matching loaded row.
        /// </summary>
        [Display(Name = "Категория инвалидов")]
        [Column("invalidcategory")]
        [Required]
        public int Invalidcategory { get; set; }

        /// <summary>
        /// The four states are separate 0/1 flags rather than one value, so nothing here stops a
        /// row from setting, for example, both full (IsStdost1 = 1) and partial (IsStdost2 = 1), or
        /// leaving all four at 0.
        /// </summary>
        [Display(Name = "Состояние доступности объекта (да - 1; нет - 0): полная")]
        [Column("is_stdost_1")]
        [Required]
        public short IsStdost1 { get; set; }

        [Display(Name = "Состояние доступности объекта (да - 1; нет - 0): частичная")]
        [Column("is_stdost_2")]
        [Required]
        public short IsStdost2 { get; set; }

        [Display(Name = "Состояние доступности объекта (да - 1; нет - 0): условная")]
        [Column("is_stdost_3")]
        [Required]
        public short IsStdost3 { get; set; }

        [Display(Name = "Состояние доступности объекта (да - 1; нет - 0): временно недоступна")]
        [Column("is_stdost_4")]
        [Required]
        public short IsStdost4 { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicExecutors ExecutorNavigation { get; set; }

        /// <summary>
        /// Null until the category row is included or loaded.
        /// </summary>
        public virtual DicInvalidCategorys InvalidcategoryNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
