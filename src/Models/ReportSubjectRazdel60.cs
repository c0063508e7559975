/*
 * Entity class holding staffing figures for one specialist post in one region and accounting
 * period. The figures are int triples in a fixed order: positions on the staff schedule, occupied
 * positions, and individuals actually working. The triples cover the overall total, then adults
 * aged 18 and over, disabled children, and organisations serving both groups. Each group has a
 * further triple for the part of its figures that falls in multi-profile rehabilitation centres.
 * Required cannot reject any of these ints, and nothing in the class checks how the triples relate
 * to each other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    public class ReportSubjectRazdel60
    {        
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }

        /// <summary>
        /// Key of the user who last changed the row. ModifyuserNavigation carries that user once
        /// loaded.
        /// </summary>
        [Display(Name = "Пользователь модификации")]
        [Column("modifyuser")]
        [Required]
        public int Modifyuser { get; set; }

        /// <summary>
        /// Not nullable. An unset value is DateTime.MinValue, and Required still accepts it.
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
        /// The label defines 0 as a record for writing and 1 for reading. Other short values are
        /// not blocked here.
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
        /// Key into the specialist post lookup. A row carries the figures for this single post, so
        /// the same region and period can hold one row per post.
        /// </summary>
        [Display(Name = "Должность специалиста")]
        [Column("specialistpost")]
        [Required]
        public int Specialistpost { get; set; }

        /// <summary>
        /// Start of the overall triple: scheduled positions here, occupied positions next, and
        /// actually working individuals after that. Every group below repeats this plan, employed,
        /// fact order in its column suffixes.
        /// </summary>
        [Display(Name = "Всего штатных единиц")]
        [Column("cntpers_total_plan")]
        [Required]
        public int CntpersTotalPlan { get; set; }

        [Display(Name = "Всего занятых штатных единиц")]
        [Column("cntpers_total_employed")]
        [Required]
        public int CntpersTotalEmployed { get; set; }

        /// <summary>
        /// Counts people rather than positions, so it can differ from both figures above. For
        /// example, 10 scheduled positions with 8 occupied may be filled by 6 individuals when some
        /// hold more than one position.
        /// </summary>
        [Display(Name = "Всего фактически работающих физических лиц")]
        [Column("cntpers_total_fact")]
        [Required]
        public int CntpersTotalFact { get; set; }

        /// <summary>
        /// Adult group triple for organisations serving disabled people aged 18 and over, in the
        /// same plan, employed, fact order.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: по штатному расписанию")]
        [Column("cntpers_adult_plan")]
        [Required]
        public int CntpersAdultPlan { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: занятых шататных единиц")]
        [Column("cntpers_adult_employed")]
        [Required]
        public int CntpersAdultEmployed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: фактически работает")]
        [Column("cntpers_adult_fact")]
        [Required]
        public int CntpersAdultFact { get; set; }

        /// <summary>
        /// Per its label, an "of which" share of the adult triple above, limited to multi-profile
        /// rehabilitation centres. For example, CntpersAdultPlan 10 and CntpersAdultCentrPlan 4
        /// would mean four of those ten scheduled positions are in such centres. No check here
        /// keeps the share at or below the group value.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: в том числе, в многопрофильных реабилитационных центрах: по штатному расписанию")]
        [Column("cntpers_adult_centr_plan")]
        [Required]
        public int CntpersAdultCentrPlan { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: в том числе, в многопрофильных реабилитационных центрах: занятых шататных единиц")]
        [Column("cntpers_adult_centr_employed")]
        [Required]
        public int CntpersAdultCentrEmployed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации инвалидам в возрасте 18 лет и старше: в том числе, в многопрофильных реабилитационных центрах: фактически работает")]
        [Column("cntpers_adult_centr_fact")]
        [Required]
        public int CntpersAdultCentrFact { get; set; }

        /// <summary>
        /// Child group triple for organisations serving disabled children, in the same order as the
        /// adult group.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: по штатному расписанию")]
        [Column("cntpers_child_plan")]
        [Required]
        public int CntpersChildPlan { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: занятых шататных единиц")]
        [Column("cntpers_child_employed")]
        [Required]
        public int CntpersChildEmployed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: фактически работает")]
        [Column("cntpers_child_fact")]
        [Required]
        public int CntpersChildFact { get; set; }

        /// <summary>
        /// Centre share of the child triple, with the same "of which" meaning as the adult centre
        /// fields.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: по штатному расписанию")]
        [Column("cntpers_child_centr_plan")]
        [Required]
        public int CntpersChildCentrPlan { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: занятых шататных единиц")]
        [Column("cntpers_child_centr_employed")]
        [Required]
        public int CntpersChildCentrEmployed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: фактически работает")]
        [Column("cntpers_child_centr_fact")]
        [Required]
        public int CntpersChildCentrFact { get; set; }

        /// <summary>
        /// Triple for organisations serving adults and children at the same time, kept apart from
        /// the adult and child groups instead of being their sum.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: по штатному расписанию")]
        [Column("cntpers_all_plan")]
        [Required]
        public int CntpersAllPlan { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: занятых шататных единиц")]
        [Column("cntpers_all_employed")]
        [Required]
        public int CntpersAllEmployed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: фактически работает")]
        [Column("cntpers_all_fact")]
        [Required]
        public int CntpersAllFact { get; set; }

        /// <summary>
        /// Centre share of the combined group's triple.
        /// </summary>
        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: по штатному расписанию")]
        [Column("cntpers_all_centr_plan")]
        [Required]
        public int CntpersAllCentrPlan { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: занятых шататных единиц")]
        [Column("cntpers_all_centr_employed")]
        [Required]
        public int CntpersAllCentrEmployed { get; set; }

        [Display(Name = "Количество специалистов в организациях, предоставляющих услуги по реабилитации и абилитации одновременно инвалидам в возрасте 18 лет и старше и детям-инвалидам: в том числе, в многопрофильных реабилитационных центрах: фактически работает")]
        [Column("cntpers_all_centr_fact")]
        [Required]
        public int CntpersAllCentrFact { get; set; }

        /// <summary>
        /// Virtual navigation properties, overridable by an Entity Framework proxy. Each holds null
        /// until its related row is loaded.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }

        public virtual DicRegions RegionNavigation { get; set; }

        /// <summary>
        /// Lookup row for the post whose key is in Specialistpost.
        /// </summary>
        public virtual DicSpecialistPosts SpecialistpostNavigation { get; set; }
    }
}
