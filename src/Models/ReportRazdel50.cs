/*
 * Holds one row of report section 5 for an organization in an accounting period, recording a kind
 * of medical activity and whether it serves adult or child patients. Integer keys store the
 * references to period, organization, activity kind and modifying user, and the virtual navigation
 * properties carry those rows once loaded by Entity Framework Core.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;

#nullable disable

namespace ipra.Models
{
    public class ReportRazdel50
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
        /// References the activity-kind row that MedicalactivitykindNavigation carries when loaded.
        /// </summary>
        [Display(Name = "Вид медицинской деятельности")]
        [Column("medicalactivitykind")]
        [Required]
        public int Medicalactivitykind { get; set; }

        /// <summary>
        /// Age groups are two independent flags, so an activity can be marked for adults only,
        /// children only, both (1 and 1) or neither (0 and 0).
        /// </summary>
        [Display(Name = "Оказываемые инвалидам в возрасте 18 лет и старше (да - 1; нет - 0)")]
        [Column("is_adult")]
        [Required]
        public short IsAdult { get; set; }

        [Display(Name = "Оказываемые детям-инвалидам (да - 1; нет - 0)")]
        [Column("is_child")]
        [Required]
        public short IsChild { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicExecutors ExecutorNavigation { get; set; }

        public virtual DicMedicalActivityKinds MedicalactivitykindNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
