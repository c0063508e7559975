/*
 * Maps one row of a subject report table that counts people for a single indicator, accounting
 * period and region. It holds a total, splits of that total by kind of residential institution,
 * and head counts by sex and age band. Each property binds to its column through Column and
 * carries a Russian Display label for views, while the virtual navigation properties expose the
 * related period, indicator, user and region rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel20
    {
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Modifyuser and Modifydate record who last changed the row and when; nothing in this
        /// class sets them, so callers must fill both before saving.
        /// </summary>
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
        /// The label defines 0 as write and 1 as read; the short itself takes any value, so keeping
        /// to these two is up to the caller.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 2.0")]
        [Column("indexrepsubrazdel2_0")]
        [Required]
        public int Indexrepsubrazdel20 { get; set; }
        /// <summary>
        /// Required never fails on a non-nullable int, so a count left unset is stored as 0 rather
        /// than rejected.
        /// </summary>
        [Display(Name = "Всего")]
        [Column("cnt_all")]
        [Required]
        public int CntAll { get; set; }
        /// <summary>
        /// The three stac counts are subsets of CntAll by institution kind: 1 social protection, 2
        /// education, 3 health care. No code here checks that they fit within the total.
        /// </summary>
        [Display(Name = "из них, проживающих в стационарных организациях: социальной защиты населения")]
        [Column("cnt_stac_1")]
        [Required]
        public int CntStac1 { get; set; }
        [Display(Name = "из них, проживающих в стационарных организациях: образования")]
        [Column("cnt_stac_2")]
        [Required]
        public int CntStac2 { get; set; }
        [Display(Name = "из них, проживающих в стационарных организациях: здравоохранения")]
        [Column("cnt_stac_3")]
        [Required]
        public int CntStac3 { get; set; }
        /// <summary>
        /// Adult figures come as a total and an 18 to 59 band for each sex, the band being part of
        /// the total, e.g. 40 women of whom 25 are aged 18 to 59.
        /// </summary>
        [Display(Name = "Численность женщин, всего")]
        [Column("cnt_woman_all")]
        [Required]
        public int CntWomanAll { get; set; }
        [Display(Name = "Численность женщин, от 18 до 59 лет")]
        [Column("cnt_woman_18_59")]
        [Required]
        public int CntWoman1859 { get; set; }
        [Display(Name = "Численность мужчин, всего")]
        [Column("cnt_man_all")]
        [Required]
        public int CntManAll { get; set; }
        [Display(Name = "Численность мужчин, от 18 до 59 лет")]
        [Column("cnt_man_18_59")]
        [Required]
        public int CntMan1859 { get; set; }
        /// <summary>
        /// Child counts split by sex over three bands, 0 to 3, 4 to 7 and 8 to 17, which cover ages
        /// 0 to 17 without overlap.
        /// </summary>
        [Display(Name = "Численность мальчиков в возрасте от 0 до 3 лет")]
        [Column("cnt_child_man_0_3")]
        [Required]
        public int CntChildMan03 { get; set; }
        [Display(Name = "Численность девочек в возрасте от 0 до 3 лет")]
        [Column("cnt_child_woman_0_3")]
        [Required]
        public int CntChildWoman03 { get; set; }
        [Display(Name = "Численность мальчиков в возрасте от 4 до 7 лет")]
        [Column("cnt_child_man_4_7")]
        [Required]
        public int CntChildMan47 { get; set; }
        [Display(Name = "Численность девочек в возрасте от 4 до 7 лет")]
        [Column("cnt_child_woman_4_7")]
        [Required]
        public int CntChildWoman47 { get; set; }
        [Display(Name = "Численность мальчиков в возрасте от 8 до 17 лет")]
        [Column("cnt_child_man_8_17")]
        [Required]
        public int CntChildMan817 { get; set; }
        [Display(Name = "Численность девочек в возрасте от 8 до 17 лет")]
        [Column("cnt_child_woman_8_17")]
        [Required]
        public int CntChildWoman817 { get; set; }

        /// <summary>
        /// Virtual so Entity Framework lazy-loading proxies can fill them when enabled; otherwise
        /// they are null until loaded with Include.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicIndexRepSubRazd20 Indexrepsubrazdel20Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
