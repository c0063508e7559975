/*
 * Holds one row of section 5.2 of a subject's report as a plain data entity. A row names an
 * accounting period, a region, a read/write type code and one indicator from the 5.2 list. It then
 * stores ten integer counts: a total plus nine counts that cross regional, municipal and other
 * ownership with adults 18 and over, children, or both groups at once. Column attributes fix each
 * property's database column name, Display attributes supply the labels, and the four virtual
 * properties at the end hold the related objects. The class runs no logic of its own.
 */
using System;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Every scalar property is a non-nullable value type (int, short, DateTime), so Required can
    /// never reject one. An unset count is simply 0 and passes validation, and an unset Modifydate
    /// is DateTime.MinValue. Column names are spelled differently from property names:
    /// Indexrepsubrazdel52 maps to indexrepsubrazdel5_2 and CntRegAdult maps to cnt_reg_adult.
    /// Renaming a property therefore leaves the stored column as it is, while editing a Column
    /// attribute moves the mapping. The class neither computes CntAll nor checks it against the
    /// nine ownership counts, so the stored values are whatever the caller sets.
    /// </summary>
    public class ReportSubjectRazdel52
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
        /// Ссылка на внутренний справочник "Пункты формы отчетности субъекта (5.2)"
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("indexrepsubrazdel5_2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Показатель отчета субъекта раздела 5.2")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Indexrepsubrazdel52 { get; set; }
        /// <summary>
        /// Всего
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Всего")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntAll { get; set; }
        /// <summary>
        /// Общее количество: регион собственность - 18 лет+
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_reg_adult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Региональные формы собственности: инвалидам в возрасте 18 лет и старше")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntRegAdult { get; set; }
        /// <summary>
        /// Общее количество: регион собственность - Дети
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_reg_child")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Региональные формы собственности: детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntRegChild { get; set; }
        /// <summary>
        /// Общее количество: регион собственность - ALL
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_reg_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Региональные формы собственности: одновременно инвалидам  в возрасте 18 лет и старше и детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntRegAll { get; set; }
        /// <summary>
        /// Общее количество: муниц собственность - 18 лет+
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_mun_adult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Муниципальные формы собственности: инвалидам в возрасте 18 лет и старше")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntMunAdult { get; set; }
        /// <summary>
        /// Общее количество: муниц собственность - Дети
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_mun_child")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Муниципальные формы собственности: детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntMunChild { get; set; }
        /// <summary>
        /// Общее количество: муниц собственность - ALL
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_mun_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Муниципальные формы собственности: одновременно инвалидам  в возрасте 18 лет и старше и детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntMunAll { get; set; }
        /// <summary>
        /// Общее количество: иная собствен. - 18 лет+
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_other_adult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Другие формы собственности: инвалидам в возрасте 18 лет и старше")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntOtherAdult { get; set; }
        /// <summary>
        /// Общее количество: иная собственность - дети
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_other_child")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Другие формы собственности: детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntOtherChild { get; set; }
        /// <summary>
        /// Общее количество: иная собственность - ALL
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cnt_other_all")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Другие формы собственности: одновременно инвалидам  в возрасте 18 лет и старше и детям-инвалидам")]
        [System.ComponentModel.DataAnnotations.Required()]
        public int CntOtherAll { get; set; }


        /// <summary>
        /// Related accounting period object for Accountingperiod. It is null on a newly created
        /// instance, and because nullable checks are disabled the compiler gives no warning when it
        /// is dereferenced, so readers must handle null when the period has not been loaded or
        /// assigned.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Related entry from the section 5.2 indicator list, paired by name with
        /// Indexrepsubrazdel52. Each row holds one indicator reference, so this object tells which
        /// line of the form all ten counts belong to.
        /// </summary>
        public virtual DicIndexRepSubRazd52 Indexrepsubrazdel52Navigation { get; set; }
        /// <summary>
        /// Related user object for Modifyuser. Being virtual, it can be overridden by a derived
        /// proxy type, as can the other three navigation properties, which is how lazy loading
        /// works where the data context enables it.
        /// </summary>
        public virtual DicUsers ModifyuserNavigation { get; set; }
        /// <summary>
        /// Related region object for Region. Apart from Id, only Region, Accountingperiod, Type and
        /// the indicator set one row apart from another for the same form line.
        /// </summary>
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
