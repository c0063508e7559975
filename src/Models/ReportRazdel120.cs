/*
 * Holds one row of report section 120, the staffing figures for one specialist post at one
 * organization in one accounting period. Four counts give the positions in the staffing schedule,
 * the positions filled, the people actually working and the actual need. The row has the same
 * audit, type and navigation members as the other report section rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel120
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
        /// Specialistpost picks the post the counts describe and is exposed as
        /// SpecialistpostNavigation below, so each post needs its own row.
        /// </summary>
        [Display(Name = "Должность специалиста")]
        [Column("specialistpost")]
        [Required]
        public int Specialistpost { get; set; }
        /// <summary>
        /// The four counts are independent ints with no rule tying them together; for example, plan
        /// 10, employed 8 and fact 7 are stored as given.
        /// </summary>
        [Display(Name = "Количество специалистов: по штатному расписанию")]
        [Column("cntpers_plan")]
        [Required]
        public int CntpersPlan { get; set; }
        [Display(Name = "Количество специалистов: занятых шататных единиц")]
        [Column("cntpers_employed")]
        [Required]
        public int CntpersEmployed { get; set; }
        [Display(Name = "Количество специалистов: фактически работает")]
        [Column("cntpers_fact")]
        [Required]
        public int CntpersFact { get; set; }
        [Display(Name = "Количество специалистов: фактическая потребность в специалистах")]
        [Column("cntpers_need")]
        [Required]
        public int CntpersNeed { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicSpecialistPosts SpecialistpostNavigation { get; set; }
    }
}
