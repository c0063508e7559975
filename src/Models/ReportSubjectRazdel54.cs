/*
 * Holds one row of section 5.4 of a subject's report as a plain data entity. For one region,
 * accounting period, type code and kind of social protection organization, it stores three counts
 * of organizations. These cover organizations serving adults 18 and over, organizations serving
 * children, and organizations serving both groups at once. Column attributes fix the database
 * column names and Display attributes give the labels. Four virtual properties hold the related
 * period, user, region and organization kind.
 */
using System;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Unlike section 5.2, rows here are keyed to an organization kind rather than to an indicator
    /// list, and the counts are not split by ownership. CntAll maps to cnt_all, but per its Display
    /// name it counts organizations serving both groups at once rather than a grand total, so code
    /// that reads cnt_all the same way across sections would mix two meanings. All counts are int,
    /// so Required accepts 0.
    /// </summary>
    public class ReportSubjectRazdel54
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
        /// Ссылка на справочник интегрированный "Вид организации в сфере социальной защиты"
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("socprotectorganizationkind")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Вид организации в сфере социальной защиты")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Socprotectorganizationkind { get; set; }
        /// <summary>
        /// Организации, предоставляющие услуги: инвалидам в возрасте 18 лет и старше
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_adult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Организации, предоставляющие услуги: инвалидам в возрасте 18 лет и старше")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntAdult { get; set; }
        /// <summary>
        /// Организации, предоставляющие услуги: детям-инвалидам
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_child")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Организации, предоставляющие услуги: детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntChild { get; set; }
        /// <summary>
        /// Организации, предоставляющие услуги: одновременно инвалидам  в возрасте 18 лет и старше и детям-инвалидам
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Организации, предоставляющие услуги: одновременно инвалидам  в возрасте 18 лет и старше и детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntAll { get; set; }


        /// <summary>
        /// Related accounting period object for Accountingperiod. It is null on a new instance
        /// until assigned or loaded.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Related user object for Modifyuser, the user recorded as last changing the row.
        /// </summary>
        public virtual DicUsers ModifyuserNavigation { get; set; }
        /// <summary>
        /// Related region object for Region. Together with the period, type and organization kind,
        /// it places the three counts.
        /// </summary>
        public virtual DicRegions RegionNavigation { get; set; }
        /// <summary>
        /// Related organization kind for Socprotectorganizationkind. It tells which kind of social
        /// protection organization the three counts describe.
        /// </summary>
        public virtual DicSocProtectOrganizationKinds SocprotectorganizationkindNavigation { get; set; }
    }
}
