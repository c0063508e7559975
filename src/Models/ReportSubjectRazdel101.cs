/*
 * Describes one row of a subject report table holding a numbered normative legal act name for one
 * indicator, accounting period and region. Each property is bound to its snake_case column by its
 * Column attribute and labelled for views by its Display name, and the virtual navigation
 * properties carry the related row objects.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel101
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
        /// The label gives 0 for write and 1 for read, but a short accepts any value, so callers
        /// must keep to these two.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 10.0")]
        [Column("indexrepsubrazdel10_0")]
        [Required]
        public int Indexrepsubrazdel100 { get; set; }
        [Display(Name = "Номер по порядку")]
        [Column("number")]
        [Required]
        public short Number { get; set; }
        /// <summary>
        /// NameNormAkt is the only property without Required, and as a string it may be null, so a
        /// row can be saved with no act name.
        /// </summary>
        [Display(Name = "Наименование нормативного правового акта")]
        [Column("name_norm_akt")]
        public string NameNormAkt { get; set; }

        /// <summary>
        /// These are virtual so Entity Framework can override them in lazy-loading proxies when
        /// that is enabled; otherwise they stay null unless loaded with Include.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicIndexRepSubRazd100 Indexrepsubrazdel100Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
