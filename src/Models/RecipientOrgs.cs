/*
 * Entity class for the RecipientOrgs table. It maps each property to a lowercase column and
 * exposes a recipient-type reference and a collection of related Ipra records as virtual
 * navigation properties.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RecipientOrgs")]
    public class RecipientOrgs
    {
        public RecipientOrgs()
        {
            // Starts the collection empty so callers can add related records without a null check.
            Ipra = new HashSet<Ipra>();
        }
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "")]
        [Column("name")]
        public string Name { get; set; }
        [Display(Name = "")]
        [Column("address")]
        public string Address { get; set; }
        [Display(Name = "")]
        [Column("recipienttype")]
        public int? Recipienttype { get; set; }

        public virtual DicRecipientTypes RecipienttypeNavigation { get; set; }
        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
