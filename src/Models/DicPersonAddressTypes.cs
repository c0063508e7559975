/*
 * Lookup of address types, each an Id with a display value, referenced by PersonAddress rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Fixes the table name as DicPersonAddressTypes rather than leaving it to naming conventions.
    /// </summary>
    [Table("DicPersonAddressTypes")]
    public class DicPersonAddressTypes
    {
        public DicPersonAddressTypes()
        {
            PersonAddress = new HashSet<PersonAddress>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<PersonAddress> PersonAddress { get; set; }
    }
}
