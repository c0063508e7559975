/*
 * Holds one row of section 5.5.1 of a subject's report as a plain data entity. For one region,
 * accounting period, type code and indicator from the 5.5.1 list, it stores a total and two
 * counts. The two counts concern people who passed a comprehensive psychological, medical and
 * pedagogical examination at ПМПК. Column attributes fix the column names, such as
 * indexrepsubrazdel5_5_1 for the indicator, and Display attributes give the labels. Four virtual
 * properties hold the related period, indicator, user and region.
 */
using System;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Per its Display name, CntSurveyConclusion is a subset ("of them") of CntSurveyAll: for
    /// example, 40 people examined and 25 of them given a conclusion on special education
    /// conditions. The class does not compare the two, so keeping CntSurveyConclusion no greater
    /// than CntSurveyAll is up to whoever fills the row. CntAll is a separate total in its own
    /// column. Every property is a value type, so Required never fails on them.
    /// </summary>
    public class ReportSubjectRazdel551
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
        /// Ссылка на внутренний справочник Пункты формы отчетности субъекта (5.5.1)
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("indexrepsubrazdel5_5_1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Показатель отчета субъекта раздела 5.5.1")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Indexrepsubrazdel551 { get; set; }
        /// <summary>
        /// Всего
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Всего")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntAll { get; set; }
        /// <summary>
        /// Количество человек, прошедших комплексное психолого-медико-педагогическое обследование на ПМПК: всего
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_survey_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Количество человек, прошедших комплексное психолого-медико-педагогическое обследование на ПМПК: всего")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntSurveyAll { get; set; }
        /// <summary>
        /// Количество человек, прошедших комплексное психолого-медико-педагогическое обследование на ПМПК: из них, получивших заключение ПМПК о создании специальных условий получения образования
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_survey_conclusion")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Количество человек, прошедших комплексное психолого-медико-педагогическое обследование на ПМПК: из них, получивших заключение ПМПК о создании специальных условий получения образования")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntSurveyConclusion { get; set; }


        /// <summary>
        /// Related accounting period object for Accountingperiod. It is null on a new instance
        /// until assigned or loaded.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Related entry from the 5.5.1 indicator list for Indexrepsubrazdel551. It tells which
        /// form line the total and survey counts belong to.
        /// </summary>
        public virtual DicIndexRepSubRazd551 Indexrepsubrazdel551Navigation { get; set; }
        /// <summary>
        /// Related user object for Modifyuser.
        /// </summary>
        public virtual DicUsers ModifyuserNavigation { get; set; }
        /// <summary>
        /// Related region object for Region. Like the other navigation properties, it is virtual so
        /// that a proxy type can override it.
        /// </summary>
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
