/*
 * Carries one flat record as plain auto-properties with no behaviour of its own. Every member can
 * be read and written on its own, and nothing keeps related members in step. Many values come in
 * pairs: a nullable integer key and a string with a matching name, such as GrouptypeId with
 * Grouptype or StatusId with Status. Setting one member of a pair never updates the other. Most
 * members are nullable, so readers must expect null for absent data.
 */
using System;

namespace ipra.Models
{
    public class VRehabeventgroupsAll
    {
        /// <summary>
        /// Id is a non-nullable int, so a newly constructed instance holds 0 here rather than null.
        /// </summary>
        public int Id { get; set; }

        public Guid? Guid { get; set; }

        public int? GrouptypeId { get; set; }

        public string Grouptype { get; set; }

        /// <summary>
        /// Need and NeedStr are separate values, and NeedStr is not computed from Need.
        /// </summary>
        public bool? Need { get; set; }

        public string NeedStr { get; set; }

        /// <summary>
        /// Periodfrom and Periodto are independent and optional, and nothing orders them, so
        /// neither being set nor Periodfrom preceding Periodto can be assumed.
        /// </summary>
        public DateTime? Periodfrom { get; set; }

        public DateTime? Periodto { get; set; }

        public string Periodtoclass { get; set; }

        public int? ReId { get; set; }

        public int? GId { get; set; }

        public int? SId { get; set; }

        public int? IId { get; set; }

        public int? PId { get; set; }

        public int? AId { get; set; }

        public string Fio { get; set; }

        public string Lastname { get; set; }

        public string Firstname { get; set; }

        public string Secondname { get; set; }

        public string Snils { get; set; }

        public DateTime? Birthdate { get; set; }

        /// <summary>
        /// Years is stored directly and is not calculated from Birthdate here, so the two can
        /// disagree.
        /// </summary>
        public int? Years { get; set; }

        public short? Sex { get; set; }

        public string Address { get; set; }

        public DateTime? Enddate { get; set; }

        /// <summary>
        /// Unlike most values here, Isforchild is a plain bool that defaults to false, as does
        /// Palliativecareneeded.
        /// </summary>
        public bool Isforchild { get; set; }

        public int? DisabilitygroupId { get; set; }

        public string Disabilitygroup { get; set; }

        public int? DisabilitycauseId { get; set; }

        public string Disabilitycause { get; set; }

        public int? RecipientId { get; set; }

        public string RecipientName { get; set; }

        public int? OivId { get; set; }

        public string Oiv { get; set; }

        public int? ExecutorPidId { get; set; }

        public string ExecutorPid { get; set; }

        public bool Palliativecareneeded { get; set; }

        public DateTime? ICreatedate { get; set; }

        public string Protocolnum { get; set; }

        public DateTime? Protocoldate { get; set; }

        public string Typeofsubmission { get; set; }

        public int? Createuser { get; set; }

        public string CreateUsername { get; set; }

        public string CreateFullname { get; set; }

        public DateTime? Createdate { get; set; }

        public int? Modifyuser { get; set; }

        public string ModifyUsername { get; set; }

        public string ModifyFullname { get; set; }

        public DateTime? Modifydate { get; set; }

        public int? StatusId { get; set; }

        public string Status { get; set; }

        public int? TypeId { get; set; }

        public string Type { get; set; }

        public int? SubtypeId { get; set; }

        public string SubtypeName { get; set; }

        public int? EventId { get; set; }

        public string EventName { get; set; }

        public string EventNotdic { get; set; }

        public DateTime? Executedate { get; set; }

        public int? ExecutorId { get; set; }

        public string ExecutorCode { get; set; }

        public string ExecutorName { get; set; }

        public int? RegionId { get; set; }

        public string ExecutorNotdic { get; set; }

        public int? ResultId { get; set; }

        public string ResultName { get; set; }

        public string ResultNotdic { get; set; }

        public string Note { get; set; }

        public DateTime? Unloadingdate { get; set; }

        public int? IdVitrmse { get; set; }
    }
}
