/*
 * Entity class holding, per specialist post, region and accounting period, how many specialists
 * there are and how many took further qualification courses or professional retraining. Each count
 * has a companion value for multi-profile rehabilitation centres. Keys for period, region, user
 * and post each pair with a navigation property that carries the related row once loaded. Required
 * cannot reject these ints, so unset values are stored as zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    public class ReportSubjectRazdel62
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

        /// <summary>
        /// The label defines 0 as a record for writing and 1 for reading. The short type allows
        /// other values.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }

        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }

        [Display(Name = "Должность специалиста")]
        [Column("specialistpost")]
        [Required]
        public int Specialistpost { get; set; }

        /// <summary>
        /// Overall number of specialists of this post. Per the labels, the training counts below
        /// describe parts of it, but nothing here enforces that they stay within it.
        /// </summary>
        [Display(Name = "Общее количество специалистов")]
        [Column("cntpers_all")]
        [Required]
        public int CntpersAll { get; set; }

        [Display(Name = "Общее количество специалистов в многопрофильных реабилитационных центрах")]
        [Column("cntpers_centr_all")]
        [Required]
        public int CntpersCentrAll { get; set; }

        /// <summary>
        /// Specialists who took further qualification courses, with the centre share in the next
        /// field. For example, 12 here and 5 in CntpersCentrKvalif means 7 trained outside centres.
        /// </summary>
        [Display(Name = "Количество специалистов: повышение квалификации: всего")]
        [Column("cntpers_kvalif")]
        [Required]
        public int CntpersKvalif { get; set; }

        [Display(Name = "Количество специалистов: повышение квалификации: в том числе, в многопрофильных реабилитационных центрах")]
        [Column("cntpers_centr_kvalif")]
        [Required]
        public int CntpersCentrKvalif { get; set; }

        /// <summary>
        /// Specialists who went through professional retraining, counted separately from the
        /// qualification courses above.
        /// </summary>
        [Display(Name = "Количество специалистов: профессиональная переподготовка: всего")]
        [Column("cntpers_prof")]
        [Required]
        public int CntpersProf { get; set; }

        [Display(Name = "Количество специалистов: профессиональная переподготовка: в том числе, в многопрофильных реабилитационных центрах")]
        [Column("cntpers_centr_prof")]
        [Required]
        public int CntpersCentrProf { get; set; }

        /// <summary>
        /// Virtual navigation properties that an Entity Framework proxy can override. Each holds
        /// null until its row is loaded.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }

        public virtual DicRegions RegionNavigation { get; set; }

        public virtual DicSpecialistPosts SpecialistpostNavigation { get; set; }
    }
}
