/*
 * Lookup of rehabilitation event groups; each DicRehabEvents row names its group through the
 * non-nullable Group key, and this collection holds those events.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicRehabEventGroups
    {
        public DicRehabEventGroups()
        {
            DicRehabEvents = new HashSet<DicRehabEvents>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Optional, since no Required attribute is set.
        /// </summary>
        [Display(Name = "Полное наименование")]
        [Column("name")]
        public string Name { get; set; }

        public virtual ICollection<DicRehabEvents> DicRehabEvents { get; set; }
    }
}
