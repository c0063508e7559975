using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportRazdel3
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
        /// Вид медицинской организации
        /// </summary>
        [Column("medicalorganizationkind"), Required]
        [Display(Name = "Вид медицинской организации")]
        public int Medicalorganizationkind { get; set; }

        /// <summary>
        /// Число коек 3 этапа реабилитации (реабилитационные соматические)
        /// </summary>
        [Column("cntbeds_11")]
        [Display(Name = "Число коек 3 этапа реабилитации (реабилитационные соматические)")]
        public int Cntbeds11 { get; set; }

        /// <summary>
        /// Число коек 3 этапа реабилитации (реабилитационные для больных с заболеваниями центральной нервной системы и органов чувств)
        /// </summary>
        [Column("cntbeds_12")]
        [Display(Name = "Число коек 3 этапа реабилитации (реабилитационные для больных с заболеваниями центральной нервной системы и органов чувств)")]
        public int Cntbeds12 { get; set; }

        /// <summary>
        /// Число коек 3 этапа реабилитации (реабилитационные для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы)
        /// </summary>
        [Column("cntbeds_13")]
        [Display(Name = "Число коек 3 этапа реабилитации (реабилитационные для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы)")]
        public int Cntbeds13 { get; set; }

        /// <summary>
        /// Число коек 2 этапа реабилитации (реабилитационные соматические)
        /// </summary>
        [Column("cntbeds_21")]
        [Display(Name = "Число коек 2 этапа реабилитации (реабилитационные соматические)")]
        public int Cntbeds21 { get; set; }

        /// <summary>
        /// Число коек 2 этапа реабилитации (реабилитационные для больных с заболеваниями центральной нервной системы и органов чувств)
        /// </summary>
        [Column("cntbeds_22")]
        [Display(Name = "Число коек 2 этапа реабилитации (реабилитационные для больных с заболеваниями центральной нервной системы и органов чувств)")]
        public int Cntbeds22 { get; set; }

        /// <summary>
        /// Число коек 2 этапа реабилитации (реабилитационные для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы)
        /// </summary>
        [Column("cntbeds_23")]
        [Display(Name = "Число коек 2 этапа реабилитации (реабилитационные для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы)")]
        public int Cntbeds23 { get; set; }


        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicMedicalOrganizationKinds MedicalorganizationkindNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
    }
}
