/*
 * Maps one row of a subject report table counting disabled people with IPRA/IPR recommendations
 * for one indicator, accounting period and region. Adults aged 18 and over and disabled children
 * are kept in two parallel blocks, each with a total and three subsets by kind of residential
 * institution. Properties bind to columns through Column and carry Display labels for views, and
 * the virtual navigation properties reach the related rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class ReportSubjectRazdel21
    {
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Modifyuser and Modifydate say who last changed the row and when; callers must set both,
        /// as nothing here does.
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
        /// Labelled 0 for write and 1 for read, though any short value is accepted here.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        [Display(Name = "Показатель отчета субъекта раздела 2.1")]
        [Column("indexrepsubrazdel2_1")]
        [Required]
        public int Indexrepsubrazdel21 { get; set; }
        /// <summary>
        /// The adult block: a total, then subsets 1 social protection, 2 education and 3 health
        /// care. Required cannot fail on an int, so a missing count becomes 0.
        /// </summary>
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше, имеющие рекомендации в ИПРА/ ИПР: Всего")]
        [Column("cnt_all_adult")]
        [Required]
        public int CntAllAdult { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше, имеющие рекомендации в ИПРА/ ИПР: из них, проживающих в стационарных организациях: социальной защиты населения")]
        [Column("cnt_stac_1_adult")]
        [Required]
        public int CntStac1Adult { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше, имеющие рекомендации в ИПРА/ ИПР: из них, проживающих в стационарных организациях: образования")]
        [Column("cnt_stac_2_adult")]
        [Required]
        public int CntStac2Adult { get; set; }
        [Display(Name = "Инвалиды в возрасте 18 лет  и старше, имеющие рекомендации в ИПРА/ ИПР: из них, проживающих в стационарных организациях: здравоохранения")]
        [Column("cnt_stac_3_adult")]
        [Required]
        public int CntStac3Adult { get; set; }
        /// <summary>
        /// The child block mirrors the adult one with a _child column suffix; there is no combined
        /// adult plus child total in this table.
        /// </summary>
        [Display(Name = "Дети-инвалиды, имеющие рекомендации в ИПРА /ИПР: Всего")]
        [Column("cnt_all_child")]
        [Required]
        public int CntAllChild { get; set; }
        [Display(Name = "Дети-инвалиды, имеющие рекомендации в ИПРА /ИПР: из них, проживающих в стационарных организациях: социальной защиты населения")]
        [Column("cnt_stac_1_child")]
        [Required]
        public int CntStac1Child { get; set; }
        [Display(Name = "Дети-инвалиды, имеющие рекомендации в ИПРА /ИПР: из них, проживающих в стационарных организациях: образования")]
        [Column("cnt_stac_2_child")]
        [Required]
        public int CntStac2Child { get; set; }
        [Display(Name = "Дети-инвалиды, имеющие рекомендации в ИПРА /ИПР: из них, проживающих в стационарных организациях: здравоохранения")]
        [Column("cnt_stac_3_child")]
        [Required]
        public int CntStac3Child { get; set; }

        /// <summary>
        /// Virtual so lazy-loading proxies can load them if enabled; otherwise null until loaded
        /// with Include.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }
        public virtual DicIndexRepSubRazd21 Indexrepsubrazdel21Navigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
    }
}
