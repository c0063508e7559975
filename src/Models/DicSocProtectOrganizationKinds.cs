/*
 * Kinds of social protection organizations, kept as a tree in one table, each with a singular name
 * and an optional plural name; executors and ReportRazdel31 and ReportSubjectRazdel54 report rows
 * refer to a kind.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicSocProtectOrganizationKinds
    {
        public DicSocProtectOrganizationKinds()
        {
            DicExecutors = new HashSet<DicExecutors>();
            InverseP = new HashSet<DicSocProtectOrganizationKinds>();
            ReportRazdel31 = new HashSet<ReportRazdel31>();
            ReportSubjectRazdel54 = new HashSet<ReportSubjectRazdel54>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Null for a top-level kind; otherwise it holds the parent's Id, with P giving the parent
        /// and InverseP the kinds beneath this one.
        /// </summary>
        [Display(Name = "Вид организации в сфере социальной защиты")]
        [Column("pid")]
        public int? Pid { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Unlike Name, this is not required, so it may be null where only the singular form was
        /// entered.
        /// </summary>
        [Display(Name = "Наименование (множественное число)")]
        [Column("names")]
        public string Names { get; set; }

        public virtual DicSocProtectOrganizationKinds P { get; set; }
        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        public virtual ICollection<DicSocProtectOrganizationKinds> InverseP { get; set; }
        public virtual ICollection<ReportRazdel31> ReportRazdel31 { get; set; }
        public virtual ICollection<ReportSubjectRazdel54> ReportSubjectRazdel54 { get; set; }
    }
}
