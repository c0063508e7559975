/*
 * Holds one row of report section 8 for an organization in an accounting period, recording a kind
 * of methodological activity and which kinds of structural unit carry it out. Integer keys store
 * the references to period, organization and modifying user, and the virtual navigation properties
 * carry those rows once loaded. Unlike the other sections' lookup values, the activity kind is a
 * plain short with no related row of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;

#nullable disable

namespace ipra.Models
{
    public class ReportRazdel80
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
        /// Only 1 and 2 are described; the short type accepts any value, and no navigation property
        /// or check limits it.
        /// </summary>
        [Display(Name = "Вид деятельности (1 - методологическая, 2 - научно-методическая)")]
        [Column("activitykind")]
        [Required]
        public short Activitykind { get; set; }

        /// <summary>
        /// The four unit kinds are independent 0/1 flags, so a row can mark several, for example a
        /// centre and a department (IsSubdiv1 = 1, IsSubdiv2 = 1), or none.
        /// </summary>
        [Display(Name = "Наименование структурного подразделения (да - 1; нет - 0): Центр")]
        [Column("is_subdiv_1")]
        [Required]
        public short IsSubdiv1 { get; set; }

        [Display(Name = "Наименование структурного подразделения (да - 1; нет - 0): Отделение")]
        [Column("is_subdiv_2")]
        [Required]
        public short IsSubdiv2 { get; set; }

        [Display(Name = "Наименование структурного подразделения (да - 1; нет - 0): Отдел")]
        [Column("is_subdiv_3")]
        [Required]
        public short IsSubdiv3 { get; set; }

        [Display(Name = "Наименование структурного подразделения (да - 1; нет - 0): Сектор")]
        [Column("is_subdiv_4")]
        [Required]
        public short IsSubdiv4 { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicExecutors ExecutorNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
