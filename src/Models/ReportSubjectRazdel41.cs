/*
 * Describes one row of a per-region report for an accounting period and a main disease class. The
 * row holds counts of home visits, outpatient visits and hospital cases, each split into an
 * all-ages total, adults aged 18 and over, and disabled children. [Column] maps each property to a
 * snake_case column, and [Display] gives it a Russian label. Every scalar carries [Required]. The
 * four object properties at the end sit beside the integer ids whose names they repeat.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel41
    {
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Integer id of the user who last changed the row. The matching DicUsers object is exposed
        /// separately as ModifyuserNavigation.
        /// </summary>
        [Display(Name = "Пользователь модификации")]
        [Column("modifyuser")]
        [Required]
        public int Modifyuser { get; set; }
        /// <summary>
        /// DateTime is a value type, so [Required] is met even when the value was never set and
        /// still holds DateTime.MinValue.
        /// </summary>
        [Display(Name = "Дата модификации")]
        [Column("modifydate")]
        [Required]
        public DateTime Modifydate { get; set; }
        [Display(Name = "Учетный период")]
        [Column("accountingperiod")]
        [Required]
        public int Accountingperiod { get; set; }
        /// <summary>
        /// The label gives 0 for write and 1 for read. A short can hold any value from -32768 to
        /// 32767, though, and no range attribute narrows it here.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Основной класс болезни")]
        [Column("diseasemainclass")]
        [Required]
        public int Diseasemainclass { get; set; }
        /// <summary>
        /// Each measure is an All, Adult and Child triple, such as Cntappeal1All mapped to
        /// cntappeal1_all. Nothing in the class checks that All equals Adult plus Child, so Adult
        /// 5, Child 3 and All 7 are stored as given.
        /// </summary>
        [Display(Name = "Всего: Количество обращений на дому (III этап)")]
        [Column("cntappeal1_all")]
        [Required]
        public int Cntappeal1All { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше: Количество обращений на дому (III этап)")]
        [Column("cntappeal1_adult")]
        [Required]
        public int Cntappeal1Adult { get; set; }
        [Display(Name = "Дети-инвалиды: Количество обращений на дому (III этап)")]
        [Column("cntappeal1_child")]
        [Required]
        public int Cntappeal1Child { get; set; }
        /// <summary>
        /// Per the labels, suffix 2 is the outpatient variant of the stage III visit counts above,
        /// while suffix 1 counts visits at home.
        /// </summary>
        [Display(Name = "Всего: Количество обращений амбулаторно (III этап)")]
        [Column("cntappeal2_all")]
        [Required]
        public int Cntappeal2All { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше: Количество обращений амбулаторно (III этап)")]
        [Column("cntappeal2_adult")]
        [Required]
        public int Cntappeal2Adult { get; set; }
        [Display(Name = "Дети-инвалиды: Количество обращений амбулаторно (III этап)")]
        [Column("cntappeal2_child")]
        [Required]
        public int Cntappeal2Child { get; set; }
        /// <summary>
        /// The hospital digit follows the labels: 1 is a day hospital at stage III, 2 is
        /// round-the-clock care at stage II, and 3 is intensive care at stage I. The digit
        /// therefore runs opposite to the stage number.
        /// </summary>
        [Display(Name = "Всего: Количество случаев госпитализации в условиях дневного стационара (III этап)")]
        [Column("cnthospital1_all")]
        [Required]
        public int Cnthospital1All { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше: Количество случаев госпитализации в условиях дневного стационара (III этап)")]
        [Column("cnthospital1_adult")]
        [Required]
        public int Cnthospital1Adult { get; set; }
        [Display(Name = "Дети-инвалиды: Количество случаев госпитализации в условиях дневного стационара (III этап)")]
        [Column("cnthospital1_child")]
        [Required]
        public int Cnthospital1Child { get; set; }
        [Display(Name = "Всего: Количество случаев госпитализации в условиях кругосуточного стационара (II этап)")]
        [Column("cnthospital2_all")]
        [Required]
        public int Cnthospital2All { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше: Количество случаев госпитализации в условиях кругосуточного стационара (II этап)")]
        [Column("cnthospital2_adult")]
        [Required]
        public int Cnthospital2Adult { get; set; }
        [Display(Name = "Дети-инвалиды: Количество случаев госпитализации в условиях кругосуточного стационара (II этап)")]
        [Column("cnthospital2_child")]
        [Required]
        public int Cnthospital2Child { get; set; }
        [Display(Name = "Всего: Количество случаев госпитализации в условиях отделения реанимации и интенсивной терапии (I этап)")]
        [Column("cnthospital3_all")]
        [Required]
        public int Cnthospital3All { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше: Количество случаев госпитализации в условиях отделения реанимации и интенсивной терапии (I этап)")]
        [Column("cnthospital3_adult")]
        [Required]
        public int Cnthospital3Adult { get; set; }
        [Display(Name = "Дети-инвалиды: Количество случаев госпитализации в условиях отделения реанимации и интенсивной терапии (I этап)")]
        [Column("cnthospital3_child")]
        [Required]
        public int Cnthospital3Child { get; set; }

        /// <summary>
        /// The navigation objects are virtual, so a derived proxy type can override them. Each is
        /// an independent auto-property, so assigning one does not change its matching integer id,
        /// and changing the id does not change the object.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicDiseaseMainClasses DiseasemainclassNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
