/*
 * Maps one document row from the PersonDocs table, typed through the required Type code and
 * DicPersonDocTypes. Its inverse collections let a row be reached from Persons and, in two
 * separate roles, from RepPersons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("PersonDocs")]
    public partial class PersonDocs
    {
        /// <summary>
        /// Fills all three inverse collections with empty sets, so a new instance never exposes a
        /// null collection.
        /// </summary>
        public PersonDocs()
        {
            Persons = new HashSet<Persons>();
            RepPersonsAuthoritydocNavigation = new HashSet<RepPersons>();
            RepPersonsIdentitydocNavigation = new HashSet<RepPersons>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Column("id")]
        [Display(Name = "Код")]
        public int Id { get; set; }
        [Column("type")]
        [Display(Name = "")]
        public int Type { get; set; }
        [Column("series")]
        [Display(Name = "")]
        public string Series { get; set; }
        [Column("number")]
        [Display(Name = "")]
        public string Number { get; set; }
        [Column("issuer")]
        [Display(Name = "")]
        public string Issuer { get; set; }
        [Column("issuedate")]
        [Display(Name = "")]
        public DateTime? Issuedate { get; set; }

        public virtual DicPersonDocTypes TypeNavigation { get; set; }
        public virtual ICollection<Persons> Persons { get; set; }
        /// <summary>
        /// RepPersons refers to a document row through two different relationships, so each
        /// relationship needs its own inverse collection instead of one shared list.
        /// </summary>
        public virtual ICollection<RepPersons> RepPersonsAuthoritydocNavigation { get; set; }
        public virtual ICollection<RepPersons> RepPersonsIdentitydocNavigation { get; set; }
    }
}
