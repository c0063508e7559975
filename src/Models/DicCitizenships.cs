/*
 * Citizenship lookup row mapped to table DicCitizenships, holding an id, a text value and the
 * person and representative-person records that refer to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicCitizenships")]
    public partial class DicCitizenships
    {
        public DicCitizenships()
        {
            // Both sets start empty, not null, so related records can be added to a new instance
            // directly.
            Persons = new HashSet<Persons>();
            RepPersons = new HashSet<RepPersons>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<Persons> Persons { get; set; }
        public virtual ICollection<RepPersons> RepPersons { get; set; }
    }
}
