/*
 * Lookup of place types, each an Id and a display value, referenced by PersonAddress rows
 * alongside the address type from DicPersonAddressTypes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// The table attribute pins the mapped table name to DicPlaceTypes.
    /// </summary>
    [Table("DicPlaceTypes")]
    public class DicPlaceTypes
    {
        public DicPlaceTypes()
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
