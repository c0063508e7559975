/*
 * Holds one row of report section 6 for an organization in an accounting period, recording for one
 * education level whether a licence exists. Integer keys store the references to period,
 * organization, education level and modifying user, and the virtual navigation properties expose
 * those rows once Entity Framework Core loads them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;

#nullable disable

namespace ipra.Models
{
    public class ReportRazdel60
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

        [Display(Name = "Уровень образования")]
        [Column("educationlevel")]
        [Required]
        public int Educationlevel { get; set; }

        /// <summary>
        /// The Display text describes 1 for a licence and 0 for none; the short type itself accepts
        /// other values, and nothing here restricts them.
        /// </summary>
        [Display(Name = "Имеется/не имеется лицензия на вид образовательной деятельности (имеется - 1; не имеется - 0)")]
        [Column("is_there")]
        [Required]
        public short IsThere { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicEducationLevels EducationlevelNavigation { get; set; }

        public virtual DicExecutors ExecutorNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
