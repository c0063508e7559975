/*
 * Holds one row of section 5.5.2 of a subject's report as a plain data entity. For one region,
 * accounting period, type code and indicator from the 5.5.2 list, it stores two counts on
 * psychological and pedagogical rehabilitation in ППМС centres. Column attributes fix the column
 * names, such as indexrepsubrazdel5_5_2 and cnt_ppr_all, and Display attributes give the labels.
 * Four virtual properties hold the related objects.
 */
using System;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Unlike section 5.5.1, this row has no separate CntAll. CntPprAll is the total and
    /// CntPprEvent is described as those "of them" who received a full set of rehabilitation
    /// measures: for example, 30 in all and 12 with the full set. The class does not check that
    /// CntPprEvent stays within CntPprAll. Both counts are int, so Required accepts 0.
    /// </summary>
    public class ReportSubjectRazdel552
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
        /// Ссылка на внутренний справочник -  Пункты формы отчетности субъекта (5.5.2)
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("indexrepsubrazdel5_5_2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Показатель отчета субъекта раздела 5.5.2")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Indexrepsubrazdel552 { get; set; }
        /// <summary>
        /// Психолого-педагогическая реабилитация в ППМС- центрах: всего
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_ppr_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Психолого-педагогическая реабилитация в ППМС- центрах: всего")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntPprAll { get; set; }
        /// <summary>
        /// Психолого-педагогическая реабилитация в ППМС- центрах:  из них, получивших комплекс реабилитационных мероприятий
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_ppr_event")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Психолого-педагогическая реабилитация в ППМС- центрах:  из них, получивших комплекс реабилитационных мероприятий")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntPprEvent { get; set; }


        /// <summary>
        /// Related accounting period object for Accountingperiod. It is null on a new instance
        /// until assigned or loaded.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Related entry from the 5.5.2 indicator list for Indexrepsubrazdel552. It tells which
        /// form line the two counts belong to.
        /// </summary>
        public virtual DicIndexRepSubRazd552 Indexrepsubrazdel552Navigation { get; set; }
        /// <summary>
        /// Related user object for Modifyuser.
        /// </summary>
        public virtual DicUsers ModifyuserNavigation { get; set; }
        /// <summary>
        /// Related region object for Region. It is virtual, so a proxy type can override it where
        /// lazy loading is enabled.
        /// </summary>
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
