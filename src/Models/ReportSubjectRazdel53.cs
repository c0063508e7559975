using System;

#nullable disable

namespace ipra.Models
{
    public class ReportSubjectRazdel53
    {
        /// <summary>
        /// Уникальный идентификатор
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Код")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Id { get; set; }
        /// <summary>
        /// Пользователь модификации
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("modifyuser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Пользователь модификации")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Modifyuser { get; set; }
        /// <summary>
        /// Дата модификации
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("modifydate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Дата модификации")]
        [System.ComponentModel.DataAnnotations.Required()]
        public DateTime Modifydate { get; set; }
        /// <summary>
        /// Ссылка на учетный период
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("accountingperiod")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Учетный период")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Подсистема в которой создан или прочитан запрос
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("type")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [System.ComponentModel.DataAnnotations.Required()]
        public short Type { get; set; }
        /// <summary>
        /// Регион
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("region")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Регион")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Region { get; set; }
        /// <summary>
        /// Ссылка на справочник нтегрированный "Вид медицинской организации"
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("medicalorganizationkind")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Вид медицинской организации")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Medicalorganizationkind { get; set; }
        /// <summary>
        /// Количество организаций
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_org")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Количество организаций")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntOrg { get; set; }
        /// <summary>
        /// Наличие организаций, оказывающих медицинскую помощь по медицинской реабилитации в рамках территориальной программы государственной гарантий  (да - 1; нет - 0)
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("is_availability")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Наличие организаций, оказывающих медицинскую помощь по медицинской реабилитации в рамках территориальной программы государственной гарантий  (да - 1; нет - 0)")]
        [System.ComponentModel.DataAnnotations.Required()]
        public short IsAvailability { get; set; }
        /// <summary>
        /// реабилитационные: соматические
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cntbeds_11")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Число коек 3 этапа реабилитации (реабилитационные соматические)")]
        public int Cntbeds11 { get; set; }
        /// <summary>
        /// реабилитационные: для больных с заболеваниями центральной нервной системы и органов чувств
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cntbeds_12")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Число коек 3 этапа реабилитации (реабилитационные для больных с заболеваниями центральной нервной системы и органов чувств)")]
        public int Cntbeds12 { get; set; }
        /// <summary>
        /// реабилитационные: для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cntbeds_13")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Число коек 3 этапа реабилитации (реабилитационные для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы)")]
        public int Cntbeds13 { get; set; }
        /// <summary>
        /// реабилитационные: соматические
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cntbeds_21")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Число коек 2 этапа реабилитации (реабилитационные соматические)")]
        public int Cntbeds21 { get; set; }
        /// <summary>
        /// реабилитационные: для больных с заболеваниями центральной нервной системы и органов чувств
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cntbeds_22")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Число коек 2 этапа реабилитации (реабилитационные для больных с заболеваниями центральной нервной системы и органов чувств)")]
        public int Cntbeds22 { get; set; }
        /// <summary>
        /// реабилитационные: для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cntbeds_23")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Число коек 2 этапа реабилитации (реабилитационные для больных с заболеваниями опорно-двигательного аппарата и периферической нервной системы)")]
        public int Cntbeds23 { get; set; }


        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicMedicalOrganizationKinds MedicalorganizationkindNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
