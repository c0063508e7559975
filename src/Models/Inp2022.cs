/*
 * Holds one flat record per person and measure: identity data, start and finish dates, whether and
 * by whom the service was provided, any refusal reason, protocol details and a result code with
 * its explanation. Related ids are plain nullable ints with no navigation properties, so related
 * data must be joined explicitly in queries.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// No Table attribute, so the table name is set by the context or by convention.
    /// </summary>
    public class Inp2022
    {
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Процесс")]
        [Column("pid")]
        [Required]
        public int Pid { get; set; }
        [Display(Name = "Пользователь создания")]
        [Column("createuser")]
        [Required]
        public int Createuser { get; set; }
        /// <summary>
        /// Required cannot fail on a non-nullable DateTime: an unset Createdate is
        /// DateTime.MinValue and still passes, so it holds a real time only when the caller sets
        /// one.
        /// </summary>
        [Display(Name = "Дата создания")]
        [Column("createdate")]
        [Required]
        public DateTime Createdate { get; set; }
        /// <summary>
        /// Labelled as the district ESRN code taken from the social register settings; nullable, so
        /// a row may carry none.
        /// </summary>
        [Display(Name = "Код ЭСРН района (из настроек соцрегистра)")]
        [Column("code_esrn")]
        public int? CodeEsrn { get; set; }
        [Display(Name = "Ид личного дела витрины")]
        [Column("persid")]
        public int? Persid { get; set; }
        [Display(Name = "Ид личного дела ЭСРН")]
        [Column("persid_esrn")]
        public int? PersidEsrn { get; set; }
        [Display(Name = "ИД ИПР")]
        [Column("reabid")]
        public int? Reabid { get; set; }
        [Display(Name = "Фамилия")]
        [Column("surname")]
        public string Surname { get; set; }
        [Display(Name = "Имя")]
        [Column("name")]
        public string Name { get; set; }
        [Display(Name = "Отчество")]
        [Column("secname")]
        public string Secname { get; set; }
        [Display(Name = "Дата рождения")]
        [Column("birthdate")]
        public DateTime? Birthdate { get; set; }
        /// <summary>
        /// Kept as text, so the stored characters, including any leading zeros or separators, come
        /// back unchanged.
        /// </summary>
        [Display(Name = "СНИЛС")]
        [Column("snils")]
        public string Snils { get; set; }
        [Display(Name = "Адрес регистрации")]
        [Column("addr")]
        public string Addr { get; set; }
        [Display(Name = "Ид мероприятия")]
        [Column("needid")]
        public int? Needid { get; set; }
        [Display(Name = "Код мероприятия")]
        [Column("servcode")]
        public string Servcode { get; set; }
        /// <summary>
        /// Datestart and Datefinish bound the period in which the record is in force, whereas
        /// EDatestart and EDatefinish below record when the service was provided; all four may be
        /// null independently.
        /// </summary>
        [Display(Name = "Дата начала действия ИПР")]
        [Column("datestart")]
        public DateTime? Datestart { get; set; }
        [Display(Name = "Дата окончания действия ИПР")]
        [Column("datefinish")]
        public DateTime? Datefinish { get; set; }
        /// <summary>
        /// IsExec and IsNotExec are separate nullable shorts labelled presence and absence in the
        /// district database. Null, 0 and other stored numbers are distinct states, and nothing
        /// here ties one flag to the other.
        /// </summary>
        [Display(Name = "Наличие в базе района")]
        [Column("is_exec")]
        public short? IsExec { get; set; }
        [Display(Name = "Код организации, оказавшей услугу")]
        [Column("e_org_code")]
        public string EOrgCode { get; set; }
        [Display(Name = "Наименование организации, оказавшей услугу")]
        [Column("e_org_name")]
        public string EOrgName { get; set; }
        [Display(Name = "Дата начала оказания услуги")]
        [Column("e_datestart")]
        public DateTime? EDatestart { get; set; }
        [Display(Name = "Дата окончания оказания услуги")]
        [Column("e_datefinish")]
        public DateTime? EDatefinish { get; set; }
        [Display(Name = "Отсутствие в базе района")]
        [Column("is_not_exec")]
        public short? IsNotExec { get; set; }
        /// <summary>
        /// The refusal reason code is a string, not an int, and is paired with its name text in the
        /// next column.
        /// </summary>
        [Display(Name = "Ид причины отказа в исполнении мероприятия")]
        [Column("reason_code")]
        public string ReasonCode { get; set; }
        [Display(Name = "Наименование причины отказа в исполнении мероприятия")]
        [Column("reason_name")]
        public string ReasonName { get; set; }
        [Display(Name = "ИНН/КПП организации, оказавшей услугу")]
        [Column("a_innkpp")]
        public string AInnkpp { get; set; }
        [Display(Name = "Номер протокола")]
        [Column("numb_prot")]
        public string NumbProt { get; set; }
        [Display(Name = "Дата протокола")]
        [Column("date_prot")]
        public DateTime? DateProt { get; set; }
        [Display(Name = "Ид ИПРА")]
        [Column("ipra_id")]
        public int? IpraId { get; set; }
        [Display(Name = "Ид выполнения")]
        [Column("execute_id")]
        public int? ExecuteId { get; set; }
        [Display(Name = "Ид организации-исполнителя")]
        [Column("executor_id")]
        public int? ExecutorId { get; set; }
        /// <summary>
        /// Res is the numeric result code and Log its free-text explanation; both are nullable.
        /// </summary>
        [Display(Name = "Код результата")]
        [Column("res")]
        public int? Res { get; set; }
        [Display(Name = "Пояснение результата")]
        [Column("log")]
        public string Log { get; set; }
    }
}
