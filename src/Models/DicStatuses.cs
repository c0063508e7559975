/*
 * Status lookup made of an id and a text value, listing the Ipra records that carry each status.
 * The collection starts empty, so counting or adding needs no null check.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicStatuses
    {
        public DicStatuses()
        {
            Ipra = new HashSet<Ipra>();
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

        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
