using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel33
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
        /// Наименование показателя
        /// </summary>
        [Column("indexname"), Required]
        [Display(Name = "Наименование показателя")]
        public int Indexname { get; set; }

        /// <summary>
        /// Количество выписок из ИПРА инвалида (ИПРА ребенка-инвалида) поступивших в учреждение
        /// </summary>
        [Column("cnt_extracts"), Required]
        [Display(Name = "Количество выписок из ИПРА инвалида (ИПРА ребенка-инвалида) поступивших в учреждение")]
        public int CntExtracts { get; set; }

        /// <summary>
        /// Количество инвалидов, получивших услуги (мероприятия) (инвалиды в возрасте 18 лет и старше)
        /// </summary>
        [Column("cntpers_serv_adult"), Required]
        [Display(Name = "Количество инвалидов, получивших услуги (мероприятия) (инвалиды в возрасте 18 лет и старше)")]
        public int CntpersServAdult { get; set; }

        /// <summary>
        /// Количество инвалидов, получивших услуги (мероприятия) (дети-инвалиды)
        /// </summary>
        [Column("cntpers_serv_child"), Required]
        [Display(Name = "Количество инвалидов, получивших услуги (мероприятия) (дети-инвалиды)")]
        public int CntpersServChild { get; set; }


        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicIndexNames IndexnameNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
