/*
 * Describes a named type under a group, held as the Grpid key and the Grp navigation. It keeps
 * collections of related DicRehabEventTypes and RhbEvnt objects.
 */
using System.Collections.Generic;

namespace ipra.Models
{
    public class RhbType
    {
        public RhbType()
        {
            // Both collections start as empty HashSets, so a new instance can be filled without
            // null checks.
            DicRehabEventTypes = new HashSet<DicRehabEventTypes>();
            RhbEvnt = new HashSet<RhbEvnt>();
        }

        public int Id { get; set; }
        public int Grpid { get; set; }
        public string Name { get; set; }
        public string Shname { get; set; }

        public virtual DicGroups Grp { get; set; }
        public virtual ICollection<DicRehabEventTypes> DicRehabEventTypes { get; set; }
        public virtual ICollection<RhbEvnt> RhbEvnt { get; set; }
    }
}
