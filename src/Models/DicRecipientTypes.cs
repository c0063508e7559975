/*
 * Entity Framework lookup entity for recipient types: an id and text value in lowercase columns,
 * plus the recipient organisations that point at each type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicRecipientTypеs")]
    public class DicRecipientTypes
    {
        public DicRecipientTypes()
        {
            // Created empty so new organisations can be attached without a null check.
            RecipientOrgs = new HashSet<RecipientOrgs>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<RecipientOrgs> RecipientOrgs { get; set; }
    }
}
