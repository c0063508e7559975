/*
 * Rehabilitation event types sit between directions and the records that use them. Each type may
 * belong to a direction and to an RhbType, owns its subtypes, and is referenced by event
 * executions, event groups and service groups.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicRehabEventTypes")]
    public class DicRehabEventTypes
    {
        /// <summary>
        /// All four collections start empty, so a new type can gather subtypes and linked rows
        /// without null checks.
        /// </summary>
        public DicRehabEventTypes()
        {
            DicRehabEventSubtypes = new HashSet<DicRehabEventSubtypes>();
            RehabEventExecutes = new HashSet<RehabEventExecutes>();
            RehabEventGroups = new HashSet<RehabEventGroups>();
            RehabServiceGroups = new HashSet<RehabServiceGroups>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }
        /// <summary>
        /// Both keys are nullable, so a type can exist without an RhbType or a direction; in that
        /// case the matching navigation properties are null.
        /// </summary>
        [Display(Name = "Тип мероприятия")]
        [Column("rhb_type")]
        public int? RhbType { get; set; }
        [Display(Name = "Направление реабилитации")]
        [Column("rehabdirection")]
        public int? Rehabdirection { get; set; }
        [Display(Name = "Код сервиса")]
        [Column("servcode")]
        public string Servcode { get; set; }

        public virtual DicRehabDirections RehabdirectionNavigation { get; set; }
        public virtual RhbType RhbTypeNavigation { get; set; }
        public virtual ICollection<DicRehabEventSubtypes> DicRehabEventSubtypes { get; set; }
        public virtual ICollection<RehabEventExecutes> RehabEventExecutes { get; set; }
        public virtual ICollection<RehabEventGroups> RehabEventGroups { get; set; }
        public virtual ICollection<RehabServiceGroups> RehabServiceGroups { get; set; }
    }
}
