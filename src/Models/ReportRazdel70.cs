/*
 * Holds one row of report section 7 for an organization in an accounting period, counting people
 * and services per rehabilitation direction, split into adults and children. Integer keys store
 * the references to period, organization, direction and modifying user, and the virtual navigation
 * properties carry those rows once Entity Framework Core loads them. The Column attributes fix the
 * column names, and Display supplies form labels.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Модель раздела 7.
    /// </summary>
    public class ReportRazdel70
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

        [Display(Name = "Направление реабилитации")]
        [Column("rehabdirection")]
        [Required]
        public int Rehabdirection { get; set; }

        /// <summary>
        /// These two fields count people, whereas CntservAdult and CntservChild count services; one
        /// person may receive several, so 3 adults could receive 7 services, and nothing here ties
        /// the two counts together.
        /// </summary>
        [Display(Name = "Количество инвалидов, получивших услуги (мероприятия) (инвалиды в возрасте 18 лет и старше)")]
        [Column("cntpers_serv_adult")]
        [Required]
        public int CntpersServAdult { get; set; }

        [Display(Name = "Количество инвалидов, получивших услуги (мероприятия) (дети-инвалиды)")]
        [Column("cntpers_serv_child")]
        [Required]
        public int CntpersServChild { get; set; }

        /// <summary>
        /// Being int, each count accepts negatives and stops at 2147483647, with no range check in
        /// this class.
        /// </summary>
        [Display(Name = "Количество предоставленных услуг (мероприятий) (инвалиды в возрасте 18 лет и старше)")]
        [Column("cntserv_adult")]
        [Required]
        public int CntservAdult { get; set; }

        [Display(Name = "Количество предоставленных услуг (мероприятий) (дети-инвалиды)")]
        [Column("cntserv_child")]
        [Required]
        public int CntservChild { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicExecutors ExecutorNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }

        /// <summary>
        /// Null until the rehabilitation direction row is included or loaded.
        /// </summary>
        public virtual DicRehabDirections RehabdirectionNavigation { get; set; }
    }
}
