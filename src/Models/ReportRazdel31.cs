using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel31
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
        /// Вид организации в сфере социальной защиты
        /// </summary>
        [Column("socprotectorganizationkind"), Required]
        [Display(Name = "Вид организации в сфере социальной защиты")]
        public int Socprotectorganizationkind { get; set; }

        /// <summary>
        /// Количество инвалидов, получивших услуги (мероприятия) (инвалиды в возрасте 18 лет и старше)
        /// </summary>
        [Column("cntpers_serv_adult")]
        [Display(Name = "Количество инвалидов, получивших услуги (мероприятия) (инвалиды в возрасте 18 лет и старше)")]
        public int CntpersServAdult { get; set; }

        /// <summary>
        /// Количество инвалидов, получивших услуги (мероприятия) (дети-инвалиды)
        /// </summary>
        [Column("cntpers_serv_child")]
        [Display(Name = "Количество инвалидов, получивших услуги (мероприятия) (дети-инвалиды)")]
        public int CntpersServChild { get; set; }

        /// <summary>
        /// Число коек (инвалиды в возрасте 18 лет и старше)
        /// </summary>
        [Column("cnt_beds_adult")]
        [Display(Name = "Число коек (инвалиды в возрасте 18 лет и старше)")]
        public int CntBedsAdult { get; set; }

        /// <summary>
        /// Число коек (дети-инвалиды)
        /// </summary>
        [Column("cnt_beds_child")]
        [Display(Name = "Число коек (дети-инвалиды)")]
        public int CntBedsChild { get; set; }

        /// <summary>
        /// Количество посещений в день (инвалиды в возрасте 18 лет и старше)
        /// </summary>
        [Column("cnt_visits_adult")]
        [Display(Name = "Количество посещений в день (инвалиды в возрасте 18 лет и старше)")]
        public int CntVisitsAdult { get; set; }

        /// <summary>
        /// Количество посещений в день (дети-инвалиды)
        /// </summary>
        [Column("cnt_visits_child")]
        [Display(Name = "Количество посещений в день (дети-инвалиды)")]
        public int CntVisitsChild { get; set; }


        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicSocProtectOrganizationKinds SocprotectorganizationkindNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
