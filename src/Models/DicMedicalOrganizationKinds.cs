/*
 * Lookup of medical organization kinds, kept as a tree within one table, with ReportRazdel3 and
 * ReportSubjectRazdel53 report rows referring to a kind.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicMedicalOrganizationKinds
    {
        /// <summary>
        /// The collections start empty, not null, so a new instance can take children or report
        /// rows at once.
        /// </summary>
        public DicMedicalOrganizationKinds()
        {
            InverseP = new HashSet<DicMedicalOrganizationKinds>();
            ReportRazdel3 = new HashSet<ReportRazdel3>();
            ReportSubjectRazdel53 = new HashSet<ReportSubjectRazdel53>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Null marks a top-level kind; otherwise it holds the parent's Id, reached through P,
        /// while InverseP lists the children.
        /// </summary>
        [Display(Name = "Вид медицинской организации")]
        [Column("pid")]
        public int? Pid { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual DicMedicalOrganizationKinds P { get; set; }
        public virtual ICollection<DicMedicalOrganizationKinds> InverseP { get; set; }
        public virtual ICollection<ReportRazdel3> ReportRazdel3 { get; set; }
        public virtual ICollection<ReportSubjectRazdel53> ReportSubjectRazdel53 { get; set; }
    }
}
