using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel140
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
        /// Оборудование по направлениям реабилитации
        /// </summary>
        [Column("rehabdirectionequipment"), Required]
        [Display(Name = "Оборудование по направлениям реабилитации")]
        public int Rehabdirectionequipment { get; set; }

        /// <summary>
        /// Общее количество
        /// </summary>
        [Column("cnt_all"), Required]
        [Display(Name = "Общее количество")]
        public int CntAll { get; set; }

        /// <summary>
        /// Приобретено за отчетный период: всего
        /// </summary>
        [Column("cnt_periodall"), Required]
        [Display(Name = "Приобретено за отчетный период: всего")]
        public int CntPeriodall { get; set; }

        /// <summary>
        /// Приобретено за отчетный период: региональный бюджет
        /// </summary>
        [Column("cnt_periodreg"), Required]
        [Display(Name = "Приобретено за отчетный период: региональный бюджет")]
        public int CntPeriodreg { get; set; }

        /// <summary>
        /// Приобретено за отчетный период: федеральный бюджет
        /// </summary>
        [Column("cnt_periodfed"), Required]
        [Display(Name = "Приобретено за отчетный период: федеральный бюджет")]
        public int CntPeriodfed { get; set; }

        /// <summary>
        /// Коэффициент обеспеченности, %
        /// </summary>
        [Column("koef_security"), Required]
        [Display(Name = "Коэффициент обеспеченности, %")]
        public decimal KoefSecurity { get; set; }


        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRehabDirectionEquipments RehabdirectionequipmentNavigation { get; set; }
    }
}
