/*
 * Lookup of culture organization kinds, each with an id and a name in singular and plural form,
 * referenced by executors and by two report sections through navigation collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public partial class DicCultureOrganizationKinds
    {
        public DicCultureOrganizationKinds()
        {
            // All three sets are created here, so they are empty rather than null until related
            // rows are loaded or added.
            DicExecutors = new HashSet<DicExecutors>();
            ReportRazdel34 = new HashSet<ReportRazdel34>();
            ReportSubjectRazdel56 = new HashSet<ReportSubjectRazdel56>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Names carries the plural wording of Name and is required like the other columns.
        /// </summary>
        [Display(Name = "Наименование (множественное число)")]
        [Column("names")]
        [Required]
        public string Names { get; set; }

        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        public virtual ICollection<ReportRazdel34> ReportRazdel34 { get; set; }
        public virtual ICollection<ReportSubjectRazdel56> ReportSubjectRazdel56 { get; set; }
    }
}
