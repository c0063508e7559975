/*
 * Carries one flat record in which numeric ids sit beside their readable names (region, property
 * form, district, last accounting period), followed by contact, registration and flag fields. The
 * class has no attributes or logic, and its nullable types let any reference id, date or year be
 * absent.
 */
using System;

#nullable disable

namespace ipra.Models
{
    public partial class VDicexecutorsAll
    {
        public int Id { get; set; }
        /// <summary>
        /// Unlike Id, Pid is nullable, so a record may carry no value for it.
        /// </summary>
        public int? Pid { get; set; }
        public int? RegionId { get; set; }
        public string RegionName { get; set; }
        public int? PropertyformId { get; set; }
        public string PropertyformName { get; set; }
        public string MdName { get; set; }
        public string SpName { get; set; }
        public string EdName { get; set; }
        public string CoName { get; set; }
        public string SrName { get; set; }
        public string Code { get; set; }
        public string Shname { get; set; }
        public string Name { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Ogrn { get; set; }
        public string PostAddress { get; set; }
        public string Email { get; set; }
        public string Phones { get; set; }
        public string Website { get; set; }
        public DateTime? Ustavdate { get; set; }
        public string Opf { get; set; }
        public string JurAddress { get; set; }
        public string FactAddress { get; set; }
        public string StrpodrAddress { get; set; }
        /// <summary>
        /// A four-digit year fits in a short, whose range ends at 32767; null means no year is
        /// given.
        /// </summary>
        public short? CreateYear { get; set; }
        public short? IpraYear { get; set; }
        /// <summary>
        /// These flags are non-nullable and read false when never assigned.
        /// </summary>
        public bool IsIpraBasic { get; set; }
        public int? DistrictId { get; set; }
        public string DistrictName { get; set; }
        public int? PropertyformorgId { get; set; }
        public string PropertyformorgName { get; set; }
        public string FioHead { get; set; }
        public string PostHead { get; set; }
        public bool IsCountryside { get; set; }
        public bool IsMedicallic { get; set; }
        public bool IsEducationlic { get; set; }
        public bool IsMpcentr { get; set; }
        /// <summary>
        /// The id, label and begin and end dates of one accounting period, each nullable on its
        /// own.
        /// </summary>
        public int? LastaccountingperiodId { get; set; }
        public string Lastaccountingperiod { get; set; }
        public DateTime? LastaccountingperiodBeginDate { get; set; }
        public DateTime? LastaccountingperiodEndDate { get; set; }
        public DateTime? Unloadingdate { get; set; }
        public int? IdVitrmse { get; set; }
        public string CodeEsrn { get; set; }
    }
}
