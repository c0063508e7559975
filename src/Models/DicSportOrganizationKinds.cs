/*
 * Lookup of sport organization kinds, with a required name and an optional plural form in Names.
 * It is linked to executors and to report rows of two tables. The constructor creates all three
 * collections empty, so a new instance never returns null for them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicSportOrganizationKinds
    {
        public DicSportOrganizationKinds()
        {
            DicExecutors = new HashSet<DicExecutors>();
            // Two separate report tables point at the same kind, so each one gets its own
            // collection.
            ReportRazdel35 = new HashSet<ReportRazdel35>();
            ReportSubjectRazdel57 = new HashSet<ReportSubjectRazdel57>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Наименование (множественное число)
        /// </summary>
        [Display(Name = "Наименование (множественное число)")]
        [Column("names")]
        public string Names { get; set; }

        /// <summary>
        /// Executors whose kind is this row. One kind can back many executors.
        /// </summary>
        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        public virtual ICollection<ReportRazdel35> ReportRazdel35 { get; set; }
        public virtual ICollection<ReportSubjectRazdel57> ReportSubjectRazdel57 { get; set; }
    }
}
