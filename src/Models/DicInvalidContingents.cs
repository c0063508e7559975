/*
 * Models a tree of contingent entries: each row may point to a parent through Pid and P, lists its
 * children in InverseP, holds a property form id with a DicPropertyForms reference, and is
 * referenced by ReportRazdel90 rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicInvalidContingents
    {
        public DicInvalidContingents()
        {
            // Both collections start empty, so a new node has no children until some are added or
            // loaded.
            InverseP = new HashSet<DicInvalidContingents>();
            ReportRazdel90 = new HashSet<ReportRazdel90>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Nullable; a null value marks a top-level entry with no parent.
        /// </summary>
        [Display(Name = "Контингент инвалида")]
        [Column("pid")]
        public int? Pid { get; set; }
        /// <summary>
        /// A plain int without Required, so it always has a value and a new instance stores 0
        /// unless it is set.
        /// </summary>
        [Display(Name = "Форма собственности и ведомственная принадлежность")]
        [Column("propertyform")]
        public int Propertyform { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Parent node; the constructor leaves it null, and it is filled only when EF loads or
        /// fixes up the row named by Pid.
        /// </summary>
        public virtual DicInvalidContingents P { get; set; }
        public virtual DicPropertyForms PropertyformNavigation { get; set; }
        public virtual ICollection<DicInvalidContingents> InverseP { get; set; }
        public virtual ICollection<ReportRazdel90> ReportRazdel90 { get; set; }
    }
}
