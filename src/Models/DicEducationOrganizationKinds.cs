/*
 * Dictionary of kinds of organizations that carry out educational activity. Like the
 * education-level dictionary, it is a parent/child tree through Pid, P and InverseP, and it has a
 * required singular Name and an optional plural Names. Executors and report rows point at a kind,
 * and the collections on this side list them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Виды организаций, осуществляющих образовательную деятельность
    /// </summary>   
    public class DicEducationOrganizationKinds
    {
        public DicEducationOrganizationKinds()
        {
            // Every inverse collection is created empty here, so a newly constructed kind can be
            // filled in before it is saved.
            DicExecutors = new HashSet<DicExecutors>();
            InverseP = new HashSet<DicEducationOrganizationKinds>();
			ReportRazdel32 = new HashSet<ReportRazdel32>();
			ReportSubjectRazdel55 = new HashSet<ReportSubjectRazdel55>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required] 
        public int Id { get; set; }

        /// <summary>
        /// Вид образовательной организации
        /// </summary>
        [Display(Name = "Вид образовательной организации")]
        [Column("pid")]
        public int? Pid { get; set; }

        /// <summary>
        /// Наименование вида образовательной организации
        /// </summary>
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required] 
        public string Name { get; set; }

        /// <summary>
        /// Множественное число (мн. ч.) от Наименование вида организации в сфере образования
        /// </summary>
        [Display(Name = "Наименование (множественное число)")]
        [Column("names")]
        public string Names { get; set; }

        /// <summary>
        /// P is the parent kind matched by Pid. It stays null for a root kind, whose Pid is null,
        /// and also when the parent was not loaded.
        /// </summary>
        public virtual DicEducationOrganizationKinds P { get; set; }
        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        public virtual ICollection<DicEducationOrganizationKinds> InverseP { get; set; }
        public virtual ICollection<ReportRazdel32> ReportRazdel32 { get; set; }
        public virtual ICollection<ReportSubjectRazdel55> ReportSubjectRazdel55 { get; set; }

    }
}
