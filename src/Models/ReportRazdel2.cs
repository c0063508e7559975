using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel2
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
        /// Форма собственности
        /// </summary>
        [Column("propertyform"), Required]
        [Display(Name = "Форма собственности")]
        public int Propertyform { get; set; }

        /// <summary>
        /// Дети-инвалиды
        /// </summary>
        [Column("isforchild"), Required]
        [Display(Name = "Дети-инвалиды")]
        public short Isforchild { get; set; }

        /// <summary>
        /// Инвалиды в возрасте 18 лет и старше
        /// </summary>
        [Column("isfornotchild"), Required]
        [Display(Name = "Инвалиды в возрасте 18 лет и старше")]
        public short Isfornotchild { get; set; }

        /// <summary>
        /// Инвалиды в возр. 18 лет и старше и дети-инвалиды одноврем
        /// </summary>
        [Column("isforall"), Required]
        [Display(Name = "Инвалиды в возр. 18 лет и старше и дети-инвалиды одноврем")]
        public short Isforall { get; set; }


        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicPropertyForms PropertyformNavigation { get; set; }
    }
}
