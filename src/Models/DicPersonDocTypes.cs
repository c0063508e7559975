/*
 * Lookup of person document types, each an Id plus a display value, which PersonDocs rows
 * reference.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicPersonDocTypes")]
    public class DicPersonDocTypes
    {
        public DicPersonDocTypes()
        {
            // Starts as an empty set, so documents can be attached to a new type without a null
            // check.
            PersonDocs = new HashSet<PersonDocs>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<PersonDocs> PersonDocs { get; set; }
    }
}
