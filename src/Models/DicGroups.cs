/*
 * Maps a dictionary row with an id, a short name and a full name to an Entity Framework entity,
 * and holds the RhbType rows related to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// There is no Table attribute, so the table name comes from Entity Framework conventions or
    /// model configuration, not from this class.
    /// </summary>
    public class DicGroups
    {
        public DicGroups()
        {
            // An empty set on construction keeps RhbType non-null on new instances.
            RhbType = new HashSet<RhbType>();
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Краткое наименование")]
        [Column("shname")]
        public string Shname { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Полное наименование")]
        [Column("name")]
        public string Name { get; set; }

        public virtual ICollection<RhbType> RhbType { get; set; }
    }
}
