/*
 * Unit lookup of an id and a text value, with the Tsrtypes rows that use each unit. The
 * constructor creates that collection empty, so it is never null on a new instance.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicUnits")]
    public class DicUnits
    {
        public DicUnits()
        {
            Tsrtypes = new HashSet<Tsrtypes>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Значение
        /// </summary>
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<Tsrtypes> Tsrtypes { get; set; }
    }
}
