/*
 * Central executor-organization entity, one row per organization that can carry out rehabilitation
 * events, mapped column by column with display labels for forms. Organizations form a tree through
 * Pid, with P as the parent and InverseP as the children. Each row points to its region, district,
 * property forms, sector-specific kind dictionaries and last accounting period through nullable
 * keys. The many collections list rows in other tables that reference the organization, including
 * IPRA records, event executions, users and every report section. Two unmapped properties carry
 * form state alongside the stored columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Возможные организации-исполнители в мероприятиях ИПРА - общий классификатор по ИПРА
    /// </summary>   
    public class DicExecutors
    {
        /// <summary>
        /// The constructor gives every navigation collection an empty set and the unmapped array an
        /// empty array, so views and editing code can loop over or add to any of them on a new
        /// object without null checks.
        /// </summary>
        public DicExecutors()
        {
            DicExecutorKinds = new HashSet<DicExecutorKinds>();
            DicExecutorMedMultiProfiles = new HashSet<DicExecutorMedMultiProfiles>();
			// DicUsers lists the user records whose key points at this organization.
			DicUsers = new HashSet<DicUsers>();
            InverseP = new HashSet<DicExecutors>();
            // Ipra references executors through two different keys, so each key has its own
            // inverse collection, and the names pair them: IpraExecutorNavigation and
            // IpraExecutorP.
            IpraExecutorNavigation = new HashSet<Ipra>();
            IpraExecutorP = new HashSet<Ipra>();
            RehabEventExecutes = new HashSet<RehabEventExecutes>();
			// There is one inverse collection per report section table, and each lists that
			// section's rows that reference this organization.
			ReportRazdel100 = new HashSet<ReportRazdel100>();
			ReportRazdel110 = new HashSet<ReportRazdel110>();
			ReportRazdel120 = new HashSet<ReportRazdel120>();
			ReportRazdel130 = new HashSet<ReportRazdel130>();
			ReportRazdel140 = new HashSet<ReportRazdel140>();
			ReportRazdel2 = new HashSet<ReportRazdel2>();
			ReportRazdel3 = new HashSet<ReportRazdel3>();
			ReportRazdel31 = new HashSet<ReportRazdel31>();
			ReportRazdel32 = new HashSet<ReportRazdel32>();
			ReportRazdel33 = new HashSet<ReportRazdel33>();
			ReportRazdel34 = new HashSet<ReportRazdel34>();
			ReportRazdel35 = new HashSet<ReportRazdel35>();
			ReportRazdel40 = new HashSet<ReportRazdel40>();
			ReportRazdel41 = new HashSet<ReportRazdel41>();
			ReportRazdel50 = new HashSet<ReportRazdel50>();
			ReportRazdel60 = new HashSet<ReportRazdel60>();
			ReportRazdel70 = new HashSet<ReportRazdel70>();
			ReportRazdel80 = new HashSet<ReportRazdel80>();
			ReportRazdel90 = new HashSet<ReportRazdel90>();
			
			
			// Orgs_kinds_checked and Is_reports_exists are NotMapped, so Entity Framework neither
			// reads nor writes them and their values exist only on the in-memory object. Starting
			// the array empty, not null, lets code use Length or a loop on it without a guard.
			Orgs_kinds_checked = new int[0];
        }

        /// <summary>
        /// Id is the primary key that child organizations' Pid, the two link tables and the report
        /// rows all refer to.
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        [Required] 
        public int Id { get; set; }

        /// <summary>
        /// Родитель организации (если есть)
        /// </summary>
        [Display(Name = "Вышестоящая организация")]
        [Column("pid")]
        public int? Pid { get; set; }

        /// <summary>
        /// Region and District are optional keys into the region and district dictionaries,
        /// resolved through RegionNavigation and DistrictNavigation.
        /// </summary>
        [Display(Name = "Регион")]
        [Column("region")]
        public int? Region { get; set; }

        /// <summary>
        /// Code and Name are the only required text fields; the registration, contact and address
        /// fields below may all be null.
        /// </summary>
        [Display(Name = "Мнемокод")]
        [Column("code")]
        [Required] 
        public string Code { get; set; }

        /// <summary>
        /// Shname is optional, so display code that prefers the short name must fall back to Name,
        /// which is always required.
        /// </summary>
        [Display(Name = "Краткое наименование")]
        [Column("shname")]
        public string Shname { get; set; }

        [Display(Name = "Полное наименование")]
        [Column("name")]
        [Required] 
        public string Name { get; set; }

        /// <summary>
        /// INN, KPP and OGRN are stored as strings, which keeps any leading zeros that a numeric
        /// type would drop.
        /// </summary>
        [Display(Name = "ИНН")]
        [Column("inn")]
        public string Inn { get; set; }

        [Display(Name = "КПП")]
        [Column("kpp")]
        public string Kpp { get; set; }

        [Display(Name = "ОГРН")]
        [Column("ogrn")]
        public string Ogrn { get; set; }

        /// <summary>
        /// PostAddress, JurAddress, FactAddress and StrpodrAddress are four independent text
        /// columns, and none of them is derived from another.
        /// </summary>
        [Display(Name = "Почтовый адрес")]
        [Column("post_address")]
        public string PostAddress { get; set; }

        [Display(Name = "Адрес электронной почты")]
        [Column("email")]
        public string Email { get; set; }

        [Display(Name = "Контактный телефон")]
        [Column("phones")]
        public string Phones { get; set; }

        [Display(Name = "Официальный сайт")]
        [Column("website")]
        public string Website { get; set; }

        /// <summary>
        /// Ustavdate is shown and edited as a date only, in yyyy-MM-dd form. ApplyFormatInEditMode
        /// makes the edit field use the same pattern, which is the value format HTML date inputs
        /// expect.
        /// </summary>
        [Display(Name = "Дата утверждения устава")]
        [Column("ustavdate")]
        [DataType(DataType.Date)]
		[DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? Ustavdate { get; set; }

        /// <summary>
        /// Наименование организационно-правовой формы
        /// </summary>
        [Display(Name = "Организационно-правовая форма")]
        [Column("opf")]
        public string Opf { get; set; }

        /// <summary>
        /// Юридический адрес
        /// </summary>
        [Display(Name = "Юридический адрес")]
        [Column("jur_address")]
        public string JurAddress { get; set; }

        /// <summary>
        /// Фактический адрес
        /// </summary>
        [Display(Name = "Фактический адрес")]
        [Column("fact_address")]
        public string FactAddress { get; set; }

        /// <summary>
        /// Адреса структурных подразделений организации
        /// </summary>
        [Display(Name = "Структурные подразделения, находящиеся по другим адресам")]
        [Column("strpodr_address")]
        public string StrpodrAddress { get; set; }

        /// <summary>
        /// Год создания организации
        /// </summary>
        [Display(Name = "Год создания")]
        [Column("create_year")]
        public short? CreateYear { get; set; }

        /// <summary>
        /// Год фактического начала деятельности по оказанию услуг по реабилитации или абилитации
        /// </summary>
        [Display(Name = "Год фактического начала предоставления услуг")]
        [Column("ipra_year")]
        public short? IpraYear { get; set; }

        /// <summary>
        /// Деятельность по реабилитации и абилитации является основной или дополнительной
        /// </summary>
        [Display(Name = "Деятельность по реабилитации и абилитации является основной")]
        [Column("is_ipra_basic")]
        [Required] 
        public bool IsIpraBasic { get; set; }

        /// <summary>
        /// Вид организации из N1026
        /// </summary>
        [Display(Name = "Форма собственности и ведомственная принадлежность")]
        [Column("propertyform")]
        public int? Propertyform { get; set; }

        /// <summary>
        /// Наименование вида организации в сфере социальной защиты
        /// </summary>
        [Display(Name = "Вид организации в сфере социальной защиты")]
        [Column("socprotectorganizationkind")]
        public int? Socprotectorganizationkind { get; set; }

        /// <summary>
        /// District is optional and separate from Region; nothing in this class ties a district to
        /// a particular region.
        /// </summary>
        [Display(Name = "Район")]
        [Column("district")]
        public int? District { get; set; }

        /// <summary>
        /// Вид организации из N1039
        /// </summary>
        [Display(Name = "Форма собственности организации")]
        [Column("propertyformorg")]
        public int? Propertyformorg { get; set; }

        /// <summary>
        /// The head's full name and position are optional free text with no related entity.
        /// </summary>
        [Display(Name = "ФИО руководителя")]
        [Column("fio_head")]
        public string FioHead { get; set; }

        [Display(Name = "Должность руководителя")]
        [Column("post_head")]
        public string PostHead { get; set; }

        /// <summary>
        /// Наименование вида образовательной организации
        /// </summary>
        [Display(Name = "Вид образовательной организации")]
        [Column("educationorganizationkind")]
        public int? Educationorganizationkind { get; set; }

        /// <summary>
        /// Вид организации сфере культуры
        /// </summary>
        [Display(Name = "Вид организации культуры")]
        [Column("cultureorganizationkind")]
        public int? Cultureorganizationkind { get; set; }

        /// <summary>
        /// Наименование вида спортивной организации
        /// </summary>
        [Display(Name = "Вид спортивной организации")]
        [Column("sportorganizationkind")]
        public int? Sportorganizationkind { get; set; }

        /// <summary>
        /// 1>Сельская местность, 0-нет
        /// </summary>
        [Display(Name = "Расположено в сельской местности")]
        [Column("is_countryside")]
        [Required] 
        public bool IsCountryside { get; set; }

        /// <summary>
        /// 1>Есть лицензия, 0-нет
        /// </summary>
        [Display(Name = "Имеется лицензия на медицинскую деятельность")]
        [Column("is_medicallic")]
        [Required] 
        public bool IsMedicallic { get; set; }

        /// <summary>
        /// 1>Есть лицензия, 0-нет
        /// </summary>
        [Display(Name = "Имеется лицензия на образовательную деятельность")]
        [Column("is_educationlic")]
        [Required] 
        public bool IsEducationlic { get; set; }

        /// <summary>
        /// 1->организации министерства в сфере комплексной реабилитации и абилитации инвалидов, в том числе детей - инвалидов, в которых инвалиды проходят МСЭ  и ИПРА
        /// </summary>
        [Display(Name = "Организации министерства")]
        [Column("is_department")]
        [Required] 
        public bool IsDepartment { get; set; }

        /// <summary>
        /// IsMPCentr, IsCountryside, IsIpraBasic, IsDepartment and the licence flags are
        /// non-nullable bools, so on a new object an unset flag reads as false. Modifydate is a
        /// non-nullable DateTime and holds DateTime.MinValue until it is assigned, while
        /// Unloadingdate is null until a row has been unloaded.
        /// </summary>
        [Display(Name = "Многопрофильный центр")]
        [Column("is_mpcentr")]
        [Required] 
        public bool IsMPCentr { get; set; }

        /// <summary>
        /// Ссылка на последний действующий учетный период
        /// </summary>
        [Display(Name = "Последний учетный период")]
        [Column("lastaccountingperiod")]
        public int? Lastaccountingperiod { get; set; }

        /// <summary>
        /// Дата модификации записи
        /// </summary>
        [Display(Name = "Дата модификации")]
        [Column("modifydate")]
        public DateTime Modifydate { get; set; }

        /// <summary>
        /// Дата/время выгрузки информации в витрину МСЭ
        /// </summary>
        [Display(Name = "Дата выгрузки в витрину МСЭ")]
        [Column("unloadingdate")]
        public DateTime? Unloadingdate { get; set; }

        /// <summary>
        /// Код на доменах витрины МСЭ
        /// </summary>
        [Display(Name = "ИД витрины МСЭ")]
        [Column("id_vitrmse")]
        public int? IdVitrmse { get; set; }

        /// <summary>
        /// ЭСРН
        /// </summary>
        [Display(Name = "Код ЭСРН")]
        [Column("code_esrn")]
        public string CodeEsrn { get; set; }

        /// <summary>
        /// Выбранные организации
        /// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped] 
        public int[] Orgs_kinds_checked { get; set; }

        /// <summary>
        /// Есть отчетные формы
        /// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped] 
        public bool Is_reports_exists { get; set; }




        /// <summary>
        /// Each Navigation property is the row matched by the like-named nullable key above. It is
        /// null when that key is null or when the related row was not loaded.
        /// </summary>
        public virtual DicCultureOrganizationKinds CultureorganizationkindNavigation { get; set; }
        public virtual DicDistricts DistrictNavigation { get; set; }
        public virtual DicEducationOrganizationKinds EducationorganizationkindNavigation { get; set; }
        /// <summary>
        /// LastaccountingperiodNavigation resolves Lastaccountingperiod to its AccountingPeriods
        /// row.
        /// </summary>
        public virtual AccountingPeriods LastaccountingperiodNavigation { get; set; }
        /// <summary>
        /// P is the parent organization matched by Pid, and InverseP holds the organizations whose
        /// Pid equals this Id. The top of the tree has a null Pid.
        /// </summary>
        public virtual DicExecutors P { get; set; }
        /// <summary>
        /// Propertyform and Propertyformorg are separate keys into two different dictionaries,
        /// DicPropertyForms and DicPropertyFormOrgs, so each is set on its own.
        /// </summary>
        public virtual DicPropertyForms PropertyformNavigation { get; set; }
        public virtual DicPropertyFormOrgs PropertyformorgNavigation { get; set; }
        public virtual DicRegions RegionNavigation { get; set; }
        public virtual DicSocProtectOrganizationKinds SocprotectorganizationkindNavigation { get; set; }
        public virtual DicSportOrganizationKinds SportorganizationkindNavigation { get; set; }
        /// <summary>
        /// DicExecutorKinds and DicExecutorMedMultiProfiles hold link rows whose Pid points back
        /// here, which lets one organization carry several kinds and several centre profiles.
        /// </summary>
        public virtual ICollection<DicExecutorKinds> DicExecutorKinds { get; set; }
        public virtual ICollection<DicExecutorMedMultiProfiles> DicExecutorMedMultiProfiles { get; set; }
        public virtual ICollection<DicUsers> DicUsers { get; set; }
        public virtual ICollection<DicExecutors> InverseP { get; set; }
        /// <summary>
        /// Both Ipra collections can list the same IPRA record if that record names this
        /// organization through both of its keys.
        /// </summary>
        public virtual ICollection<Ipra> IpraExecutorNavigation { get; set; }
        public virtual ICollection<Ipra> IpraExecutorP { get; set; }
        public virtual ICollection<RehabEventExecutes> RehabEventExecutes { get; set; }
        /// <summary>
        /// The report collections follow the same pattern, each holding the rows of one section
        /// table whose organization key is this Id.
        /// </summary>
        public virtual ICollection<ReportRazdel100> ReportRazdel100 { get; set; }
        public virtual ICollection<ReportRazdel110> ReportRazdel110 { get; set; }
        public virtual ICollection<ReportRazdel120> ReportRazdel120 { get; set; }
        public virtual ICollection<ReportRazdel130> ReportRazdel130 { get; set; }
        public virtual ICollection<ReportRazdel140> ReportRazdel140 { get; set; }
        public virtual ICollection<ReportRazdel2> ReportRazdel2 { get; set; }
        public virtual ICollection<ReportRazdel3> ReportRazdel3 { get; set; }
        public virtual ICollection<ReportRazdel31> ReportRazdel31 { get; set; }
        public virtual ICollection<ReportRazdel32> ReportRazdel32 { get; set; }
        public virtual ICollection<ReportRazdel33> ReportRazdel33 { get; set; }
        public virtual ICollection<ReportRazdel34> ReportRazdel34 { get; set; }
        public virtual ICollection<ReportRazdel35> ReportRazdel35 { get; set; }
        public virtual ICollection<ReportRazdel40> ReportRazdel40 { get; set; }
        public virtual ICollection<ReportRazdel41> ReportRazdel41 { get; set; }
        public virtual ICollection<ReportRazdel50> ReportRazdel50 { get; set; }
        public virtual ICollection<ReportRazdel60> ReportRazdel60 { get; set; }
        public virtual ICollection<ReportRazdel70> ReportRazdel70 { get; set; }
        public virtual ICollection<ReportRazdel80> ReportRazdel80 { get; set; }
        public virtual ICollection<ReportRazdel90> ReportRazdel90 { get; set; }
        

    }
}
