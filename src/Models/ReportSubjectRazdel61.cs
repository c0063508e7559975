/*
 * Entity class holding the actual need for specialists of one post in one region and accounting
 * period. It keeps a single need figure in place of the staffing triples of the neighbouring
 * staffing entity. There are two overall totals, one for all organisations and one for
 * multi-profile rehabilitation centres. Then come pairs for adults aged 18 and over, disabled
 * children, and organisations serving both groups, each pair being the need and its centre share.
 * Keys for period, region, user and post each have a matching navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    public class ReportSubjectRazdel61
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
        /// The label defines 0 as a record for writing and 1 for reading. Nothing here restricts
        /// other values.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }

        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }

        /// <summary>
        /// Key of the specialist post the need figures below describe.
        /// </summary>
        [Display(Name = "Должность специалиста")]
        [Column("specialistpost")]
        [Required]
        public int Specialistpost { get; set; }

        /// <summary>
        /// Overall need across all organisations. Nothing in the class computes it from the group
        /// fields, so it holds whatever value was stored.
        /// </summary>
        [Display(Name = "Всего")]
        [Column("cntpers_total_need")]
        [Required]
        public int CntpersTotalNeed { get; set; }

        /// <summary>
        /// Overall need limited to multi-profile rehabilitation centres. The label makes it a
        /// subset of CntpersTotalNeed, but no check here keeps it at or below that value.
        /// </summary>
        [Display(Name = "Всего в многопрофильных реабилитационных центрах")]
        [Column("cntpers_total_centr_need")]
        [Required]
        public int CntpersTotalCentrNeed { get; set; }

        /// <summary>
        /// Need in organisations serving disabled people aged 18 and over. It is paired with the
        /// centre share that follows.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: фактическая потребность")]
        [Column("cntpers_adult_need")]
        [Required]
        public int CntpersAdultNeed { get; set; }

        /// <summary>
        /// Per its label, the part of CntpersAdultNeed that falls in multi-profile rehabilitation
        /// centres. For example, a need of 5 with 2 in centres means 3 outside them.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: в том числе, в многопрофильных реабилитационных центрах: фактическая потребность")]
        [Column("cntpers_adult_centr_need")]
        [Required]
        public int CntpersAdultCentrNeed { get; set; }

        /// <summary>
        /// Need in organisations serving disabled children, paired with its centre share below.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: фактическая потребность")]
        [Column("cntpers_child_need")]
        [Required]
        public int CntpersChildNeed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: фактическая потребность")]
        [Column("cntpers_child_centr_need")]
        [Required]
        public int CntpersChildCentrNeed { get; set; }

        /// <summary>
        /// Need for organisations serving both groups at once, stored as its own figure and not as
        /// the sum of the adult and child values.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: фактическая потребность")]
        [Column("cntpers_all_need")]
        [Required]
        public int CntpersAllNeed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: фактическая потребность")]
        [Column("cntpers_all_centr_need")]
        [Required]
        public int CntpersAllCentrNeed { get; set; }

        /// <summary>
        /// Virtual navigation properties that an Entity Framework proxy can override. They stay
        /// null unless loaded.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }

        public virtual DicRegions RegionNavigation { get; set; }

        public virtual DicSpecialistPosts SpecialistpostNavigation { get; set; }
    }
}
