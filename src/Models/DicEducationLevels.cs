/*
 * Education-level dictionary entity mapped column by column to a table. It forms a tree: Pid holds
 * the parent row's Id and is null for a top-level level, P is that parent, and InverseP holds its
 * children.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Уровни образования
    /// </summary>   
    public class DicEducationLevels
    {
        public DicEducationLevels()
        {
            // Both collections start empty, so code can add child levels or report rows to a new
            // entity without checking for null.
            InverseP = new HashSet<DicEducationLevels>();
			ReportRazdel60 = new HashSet<ReportRazdel60>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required] 
        public int Id { get; set; }

        /// <summary>
        /// Уровень образования
        /// </summary>
        [Display(Name = "Уровень образования")]
        [Column("pid")]
        public int? Pid { get; set; }

        /// <summary>
        /// Наименование уровня образования
        /// </summary>
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required] 
        public string Name { get; set; }

        public virtual DicEducationLevels P { get; set; }
        public virtual ICollection<DicEducationLevels> InverseP { get; set; }
        public virtual ICollection<ReportRazdel60> ReportRazdel60 { get; set; }

    }
}
