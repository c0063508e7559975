using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("IPRA")]
    public partial class Ipra
    {
        public Ipra()
        {
            HelpItems = new HashSet<HelpItems>();
            InverseH = new HashSet<Ipra>();
            NonRecommLaborKinds = new HashSet<NonRecommLaborKinds>();
            PrognozResults = new HashSet<PrognozResults>();
            RecommLaborConditions = new HashSet<RecommLaborConditions>();
            RehabEventSections = new HashSet<RehabEventSections>();
            Tsritems = new HashSet<Tsritems>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Column("id")]
        [Display(Name = "Код")]
        public int Id { get; set; }
        /// <summary>
        /// Пользователь
        /// </summary>
        [Column("tuser")]
        [Display(Name = "Пользователь")]
        public int Tuser { get; set; }
        /// <summary>
        /// Дата создания
        /// </summary>
        [Column("createdate")]
        [Display(Name = "Дата создания")]
        public DateTime? Createdate { get; set; }
        /// <summary>
        /// Иерархия
        /// </summary>
        [Column("hid")]
        [Display(Name = "Иерархия")]
        public int? Hid { get; set; }
        /// <summary>
        /// Тип
        /// </summary>
        [Column("type")]
        [Display(Name = "Тип")]
        public short Type { get; set; }
        /// <summary>
        /// Статус
        /// </summary>
        [Column("status")]
        [Display(Name = "Статус")]
        public int Status { get; set; }
        /// <summary>
        /// Округ
        /// </summary>
        [Column("county")]
        [Display(Name = "Округ")]
        public int County { get; set; }
        /// <summary>
        /// Регион
        /// </summary>
        [Column("region")]
        [Display(Name = "Регион")]
        public int Region { get; set; }
        /// <summary>
        /// Органы исполнительной власти РФ (ведомства)
        /// </summary>
        [Column("oiv")]
        [Display(Name = "Органы исполнительной власти РФ (ведомства)")]
        public int Oiv { get; set; }
        /// <summary>
        /// Вышестоящая организация исполнитель мероприятия
        /// </summary>
        [Column("executor_pid")]
        [Display(Name = "Вышестоящая организация исполнитель мероприятия")]
        public int ExecutorPid { get; set; }
        /// <summary>
        /// Организация исполнитель мероприятия
        /// </summary>
        [Column("executor")]
        [Display(Name = "Организация исполнитель мероприятия")]
        public int? Executor { get; set; }
        /// <summary>
        /// ГУИД
        /// </summary>
        [Column("Guid")]
        [Display(Name = "ГУИД")]
        public Guid Guid { get; set; }
        /// <summary>
        /// ОКТМО
        /// </summary>
        [Column("oktmo")]
        [Display(Name = "ОКТМО")]
        public string Oktmo { get; set; }
        /// <summary>
        /// Версия
        /// </summary>
        [Column("version")]
        [Display(Name = "Версия")]
        public string Version { get; set; }
        /// <summary>
        /// Бюро
        /// </summary>
        [Column("buro")]
        [Display(Name = "Бюро")]
        public int? Buro { get; set; }
        /// <summary>
        /// Получатель
        /// </summary>
        [Column("recipient")]
        [Display(Name = "Получатель")]
        public int? Recipient { get; set; }
        /// <summary>
        /// Идентификатор документа Акта МСЭ
        /// </summary>
        [Column("mseid")]
        [Display(Name = "Идентификатор документа Акта МСЭ")]
        public Guid? Mseid { get; set; }
        /// <summary>
        /// Номер
        /// </summary>
        [Column("number")]
        [Display(Name = "Номер")]
        public string Number { get; set; }
        /// <summary>
        /// к протоколу №
        /// </summary>
        [Column("protocolnum")]
        [Display(Name = "к протоколу №")]
        public string Protocolnum { get; set; }
        /// <summary>
        /// Дата протокола
        /// </summary>
        [Column("protocoldate")]
        [Display(Name = "Дата протокола")]
        public DateTime? Protocoldate { get; set; }
        /// <summary>
        /// Тип предоставленных в ИПРА сведений
        /// </summary>
        [Column("Typeofsubmission")]
        [Display(Name = "Тип предоставленных в ИПРА сведений")]
        public string Typeofsubmission { get; set; }
        /// <summary>
        /// Реквизиты уточняемой/корректируемой ИПРА
        /// </summary>
        [Column("detailsadjustable")]
        [Display(Name = "Реквизиты уточняемой/корректируемой ИПРА")]
        public int? Detailsadjustable { get; set; }
        /// <summary>
        /// ИПРА ребёнка-инвалида (0 - нет, 1 - да)
        /// </summary>
        [Column("isforchild")]
        [Display(Name = "ИПРА ребёнка-инвалида (0 - нет, 1 - да)")]
        public bool Isforchild { get; set; }
        /// <summary>
        /// Гражданин, для которого разработана ИПР
        /// </summary>
        [Column("person")]
        [Display(Name = "Гражданин, для которого разработана ИПР")]
        public int Person { get; set; }
        /// <summary>
        /// Законный представитель освидетельствуемого гражданина (при наличии)
        /// </summary>
        [Column("representative")]
        [Display(Name = "Законный представитель освидетельствуемого гражданина (при наличии)")]
        public int? Representative { get; set; }
        /// <summary>
        /// Перечень ограничений основных категорий жизнедеятельности
        /// </summary>
        [Column("liferestrictions")]
        [Display(Name = "Перечень ограничений основных категорий жизнедеятельности")]
        public int? Liferestrictions { get; set; }
        /// <summary>
        /// ИПРА разработана впервые
        /// </summary>
        [Column("isfirst")]
        [Display(Name = "ИПРА разработана впервые")]
        public bool Isfirst { get; set; }
        /// <summary>
        /// ИПРА разработана на срок до
        /// </summary>
        [Column("enddate")]
        [Display(Name = "ИПРА разработана на срок до")]
        public DateTime? Enddate { get; set; }
        /// <summary>
        /// «Дата окончания»
        /// </summary>
        [Column("enddateclass")]
        [Display(Name = "«Дата окончания»")]
        public string Enddateclass { get; set; }
        /// <summary>
        /// Дата выдачи ИПРА
        /// </summary>
        [Column("issuedate")]
        [Display(Name = "Дата выдачи ИПРА")]
        public DateTime? Issuedate { get; set; }
        /// <summary>
        /// С содержанием ИПРА согласен
        /// </summary>
        [Column("isagreed")]
        [Display(Name = "С содержанием ИПРА согласен")]
        public bool Isagreed { get; set; }
        /// <summary>
        /// Фамилия руководителя бюро
        /// </summary>
        [Column("lastnamehead")]
        [Display(Name = "Фамилия руководителя бюро")]
        public string Lastnamehead { get; set; }
        /// <summary>
        /// Имя руководителя бюро
        /// </summary>
        [Column("firstnamehead")]
        [Display(Name = "Имя руководителя бюро")]
        public string Firstnamehead { get; set; }
        /// <summary>
        /// Отчество руководителя бюро
        /// </summary>
        [Column("secondnamehead")]
        [Display(Name = "Отчество руководителя бюро")]
        public string Secondnamehead { get; set; }
        /// <summary>
        /// Дата разработки ИПРА
        /// </summary>
        [Column("developdate")]
        [Display(Name = "Дата разработки ИПРА")]
        public DateTime? Developdate { get; set; }
        /// <summary>
        /// Дата проведения МСЭ
        /// </summary>
        [Column("examdate")]
        [Display(Name = "Дата проведения МСЭ")]
        public DateTime? Examdate { get; set; }
        /// <summary>
        /// Дата вынесения решений по ИПРА инвалида
        /// </summary>
        [Column("decisiondate")]
        [Display(Name = "Дата вынесения решений по ИПРА инвалида")]
        public DateTime? Decisiondate { get; set; }
        /// <summary>
        /// Группа инвалидности
        /// </summary>
        [Column("disabilitygroup")]
        [Display(Name = "Группа инвалидности")]
        public int Disabilitygroup { get; set; }
        /// <summary>
        /// Причина инвалидности
        /// </summary>
        [Column("disabilitycause")]
        [Display(Name = "Причина инвалидности")]
        public int? Disabilitycause { get; set; }
        /// <summary>
        /// Формулировка причины инвалидности (не из справочника)
        /// </summary>
        [Column("disabilitycauseother")]
        [Display(Name = "Формулировка причины инвалидности (не из справочника)")]
        public string Disabilitycauseother { get; set; }
        /// <summary>
        /// Инвалидность установлена на срок до
        /// </summary>
        [Column("disabilityenddate")]
        [Display(Name = "Инвалидность установлена на срок до")]
        public DateTime? Disabilityenddate { get; set; }
        /// <summary>
        /// Окончание периода действия инвалидности
        /// </summary>
        [Column("disabilityendclass")]
        [Display(Name = "Окончание периода действия инвалидности")]
        public string Disabilityendclass { get; set; }
        /// <summary>
        /// Наименование организации направившей на МСЭ
        /// </summary>
        [Column("sentorgname")]
        [Display(Name = "Наименование организации направившей на МСЭ")]
        public string Sentorgname { get; set; }
        /// <summary>
        /// ОГРН организации направившей на МСЭ
        /// </summary>
        [Column("sentorgogrn")]
        [Display(Name = "ОГРН организации направившей на МСЭ")]
        public string Sentorgogrn { get; set; }
        /// <summary>
        /// Адрес организации направившей на МСЭ
        /// </summary>
        [Column("sentorgaddress")]
        [Display(Name = "Адрес организации направившей на МСЭ")]
        public string Sentorgaddress { get; set; }
        /// <summary>
        /// Реабилитационный или абилитационный потенциал
        /// </summary>
        [Column("rehabpotential")]
        [Display(Name = "Реабилитационный или абилитационный потенциал")]
        public int? Rehabpotential { get; set; }
        /// <summary>
        /// Реабилитационный или абилитационный прогноз
        /// </summary>
        [Column("rehabprognoz")]
        [Display(Name = "Реабилитационный или абилитационный прогноз")]
        public int? Rehabprognoz { get; set; }
        /// <summary>
        /// Группа инвалидности установлена впервые или повторно
        /// </summary>
        [Column("isdisabilitygroupprimary")]
        [Display(Name = "Группа инвалидности установлена впервые или повторно")]
        public bool Isdisabilitygroupprimary { get; set; }
        /// <summary>
        /// Дата установления группы инвалидности
        /// </summary>
        [Column("disabilitygroupdate")]
        [Display(Name = "Дата установления группы инвалидности")]
        public DateTime? Disabilitygroupdate { get; set; }
        /// <summary>
        /// Экспертиза проводилась очно или заочно
        /// </summary>
        [Column("isintramural")]
        [Display(Name = "Экспертиза проводилась очно или заочно")]
        public bool Isintramural { get; set; }
        /// <summary>
        /// Наличие медицинских показателей для приобретения транспортного средства
        /// </summary>
        [Column("needcarconclusion")]
        [Display(Name = "Наличие медицинских показателей для приобретения транспортного средства")]
        public bool Needcarconclusion { get; set; }
        /// <summary>
        /// Нуждается в паллиативной помощи
        /// </summary>
        [Column("palliativecareneeded")]
        [Display(Name = "Нуждается в паллиативной помощи")]
        public bool Palliativecareneeded { get; set; }

        public virtual Buros BuroNavigation { get; set; }
        public virtual DicCountys CountyNavigation { get; set; }
        public virtual AdjustableIpra DetailsadjustableNavigation { get; set; }
        public virtual DicDisabilityCauses DisabilitycauseNavigation { get; set; }
        public virtual DicDisabilityGroups DisabilitygroupNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicExecutors ExecutorP { get; set; }
        public virtual Ipra H { get; set; }
        public virtual LifeRestrictions LiferestrictionsNavigation { get; set; }
        public virtual DicOiv OivNavigation { get; set; }
        public virtual Persons PersonNavigation { get; set; }
        public virtual RecipientOrgs RecipientNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
        public virtual DicRehabPotentials RehabpotentialNavigation { get; set; }
        public virtual DicRehabPrognozs RehabprognozNavigation { get; set; }
        public virtual RepPersons RepresentativeNavigation { get; set; }
        public virtual DicStatuses StatusNavigation { get; set; }
        public virtual DicUsers TuserNavigation { get; set; }
        public virtual ICollection<HelpItems> HelpItems { get; set; }
        public virtual ICollection<Ipra> InverseH { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKinds { get; set; }
        public virtual ICollection<PrognozResults> PrognozResults { get; set; }
        public virtual ICollection<RecommLaborConditions> RecommLaborConditions { get; set; }
        public virtual ICollection<RehabEventSections> RehabEventSections { get; set; }
        public virtual ICollection<Tsritems> Tsritems { get; set; }
    }
}
