/*
 * Lookup of section types, each an Id and a display value, referenced by RehabEventSections rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicSectionTypes")]
    public class DicSectionTypes
    {
        /// <summary>
        /// The set is empty from the start, so sections can be added to a new type without a null
        /// check.
        /// </summary>
        public DicSectionTypes()
        {
            RehabEventSections = new HashSet<RehabEventSections>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<RehabEventSections> RehabEventSections { get; set; }
    }
}
