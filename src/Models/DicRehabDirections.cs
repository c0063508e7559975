/*
 * Lookup of rehabilitation directions; each direction groups the event types that point back
 * through their nullable Rehabdirection, and ReportRazdel70 rows refer to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicRehabDirections
    {
        /// <summary>
        /// Starting both sets empty lets event types and report rows be added to a new direction
        /// without null checks.
        /// </summary>
        public DicRehabDirections()
        {
            DicRehabEventTypes = new HashSet<DicRehabEventTypes>();
            ReportRazdel70 = new HashSet<ReportRazdel70>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<DicRehabEventTypes> DicRehabEventTypes { get; set; }
        public virtual ICollection<ReportRazdel70> ReportRazdel70 { get; set; }
    }
}
