/*
 * Lookup of rehabilitation potential values, each an Id and display text, referenced by Ipra
 * records.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Fixes the mapped table name as DicRehabPotentials rather than relying on conventions.
    /// </summary>
    [Table("DicRehabPotentials")]
    public class DicRehabPotentials
    {
        public DicRehabPotentials()
        {
            Ipra = new HashSet<Ipra>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
