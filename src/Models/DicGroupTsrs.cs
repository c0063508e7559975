/*
 * Maps one DicGroupTsrs row to an Entity Framework entity with an id and a text value, and holds
 * the DicTsrs rows linked to that group.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicGroupTsrs")]
    public class DicGroupTsrs
    {
        public DicGroupTsrs()
        {
            // Starting with an empty set lets callers add DicTsrs items to a new group without a
            // null check.
            DicTsrs = new HashSet<DicTsrs>();
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<DicTsrs> DicTsrs { get; set; }
    }
}
