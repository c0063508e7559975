/*
 * Holds a count of facilities for one region, accounting period and section 5.0 indicator. The
 * count comes as a total, a rural subset, and a breakdown by form of ownership. Column names are
 * snake_case, and every scalar carries [Required]. For these int properties that attribute is
 * always met, because an int cannot be null, so a zero passes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel50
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
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 5.0")]
        [Column("indexrepsubrazdel5_0")]
        [Required]
        public int Indexrepsubrazdel50 { get; set; }
        [Display(Name = "Всего")]
        [Column("cnt_all")]
        [Required]
        public int CntAll { get; set; }
        /// <summary>
        /// By its label, the rural count is a subset of CntAll and is not one of the ownership
        /// categories.
        /// </summary>
        [Display(Name = "расположенных в сельской местности")]
        [Column("cnt_selo")]
        [Required]
        public int CntSelo { get; set; }
        /// <summary>
        /// By label, federal, regional, municipal and other ownership split the total, so 4 + 3 + 2
        /// + 1 would match a CntAll of 10. The class stores CntAll as given and sums nothing.
        /// </summary>
        [Display(Name = "федеральной формы собственности")]
        [Column("cnt_fed")]
        [Required]
        public int CntFed { get; set; }
        [Display(Name = "региональной формы собственности")]
        [Column("cnt_reg")]
        [Required]
        public int CntReg { get; set; }
        [Display(Name = "муниципальной формы собственности")]
        [Column("cnt_mun")]
        [Required]
        public int CntMun { get; set; }
        [Display(Name = "другой формы собственности")]
        [Column("cnt_other")]
        [Required]
        public int CntOther { get; set; }

        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        /// <summary>
        /// Lookup object for the indicator id. ReportSubjectRazdel51 also points at this same
        /// DicIndexRepSubRazd50 type.
        /// </summary>
        public virtual DicIndexRepSubRazd50 Indexrepsubrazdel50Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
