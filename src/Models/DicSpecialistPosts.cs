/*
 * Maps a tree of specialist posts. Each row has an id, a required name and an optional parent id.
 * The entity links to its parent, to its child posts and to report rows of five kinds that point
 * at it. The constructor fills every collection, so callers can add to them straight away.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicSpecialistPosts
    {
        public DicSpecialistPosts()
        {
            // Holds the children of this post, the reverse side of P. It starts empty rather than
            // null, so a new post can take children at once.
            InverseP = new HashSet<DicSpecialistPosts>();
            ReportRazdel120 = new HashSet<ReportRazdel120>();
            ReportRazdel130 = new HashSet<ReportRazdel130>();
            ReportSubjectRazdel60 = new HashSet<ReportSubjectRazdel60>();
            ReportSubjectRazdel61 = new HashSet<ReportSubjectRazdel61>();
            ReportSubjectRazdel62 = new HashSet<ReportSubjectRazdel62>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Должность специалиста
        /// </summary>
        [Display(Name = "Должность специалиста")]
        [Column("pid")]
        public int? Pid { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// The parent row that Pid refers to. A top-level post has a null Pid and no parent.
        /// </summary>
        public virtual DicSpecialistPosts P { get; set; }
        public virtual ICollection<DicSpecialistPosts> InverseP { get; set; }
        public virtual ICollection<ReportRazdel120> ReportRazdel120 { get; set; }
        public virtual ICollection<ReportRazdel130> ReportRazdel130 { get; set; }
        public virtual ICollection<ReportSubjectRazdel60> ReportSubjectRazdel60 { get; set; }
        public virtual ICollection<ReportSubjectRazdel61> ReportSubjectRazdel61 { get; set; }
        public virtual ICollection<ReportSubjectRazdel62> ReportSubjectRazdel62 { get; set; }
    }
}
