/*
 * Maps one row of a subject report table counting disabled adults and children for one indicator,
 * accounting period and region. It stores a separate overall total, and for each group a total
 * plus the part served in multi-profile rehabilitation centres. Properties bind to columns through
 * Column and carry Display labels for views, and virtual navigation properties reach the related
 * rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel40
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
        /// Labelled 0 for write and 1 for read, though any short value is accepted.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 4.0")]
        [Column("indexrepsubrazdel4_0")]
        [Required]
        public int Indexrepsubrazdel40 { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше: всего")]
        [Column("cnt_all_adult")]
        [Required]
        public int CntAllAdult { get; set; }
        /// <summary>
        /// CntAll is stored on its own and not derived: 30 adults and 10 children do not set it to
        /// 40, so callers must keep it consistent.
        /// </summary>
        [Display(Name = "Всего")]
        [Column("cnt_all")]
        [Required]
        public int CntAll { get; set; }
        /// <summary>
        /// Each centr count is part of its group total, e.g. CntCentrAdult out of CntAllAdult;
        /// nothing here checks that it stays within it.
        /// </summary>
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше: из них в многопрофильных реабилитационных центрах")]
        [Column("cnt_centr_adult")]
        [Required]
        public int CntCentrAdult { get; set; }
        [Display(Name = "Дети-инвалиды: всего")]
        [Column("cnt_all_child")]
        [Required]
        public int CntAllChild { get; set; }
        [Display(Name = "Дети-инвалиды: из них в многопрофильных реабилитационных центрах")]
        [Column("cnt_centr_child")]
        [Required]
        public int CntCentrChild { get; set; }

        /// <summary>
        /// Virtual so lazy-loading proxies can fill them when enabled; otherwise null until loaded
        /// with Include.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicIndexRepSubRazd40 Indexrepsubrazdel40Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
