/*
 * Lookup of rehabilitation event subtypes, each bound to exactly one event type and referenced by
 * RehabEventExecutes rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicRehabEventSubtypes
    {
        public DicRehabEventSubtypes()
        {
            RehabEventExecutes = new HashSet<RehabEventExecutes>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Not nullable, so a subtype cannot exist without a parent type; it holds the Id of the
        /// DicRehabEventTypes row in TypeNavigation, whose DicRehabEventSubtypes collection lists
        /// this subtype.
        /// </summary>
        [Display(Name = "Тип мероприятия реабилитации")]
        [Column("type")]
        public int Type { get; set; }
        [Display(Name = "Полное наименование")]
        [Column("name")]
        public string Name { get; set; }

        public virtual DicRehabEventTypes TypeNavigation { get; set; }
        public virtual ICollection<RehabEventExecutes> RehabEventExecutes { get; set; }
    }
}
