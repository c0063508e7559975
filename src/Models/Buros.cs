/*
 * Maps a Buros row with short and full names, an organisation name and two optional numbers, and
 * gathers the Ipra rows that refer to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ipra.Models
{
    [Table("Buros")]
    public class Buros
    {
        public Buros()
        {
            this.Ipra = new HashSet<Ipra>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a row may have no Mseid; code reading it must handle null rather than
        /// assume 0.
        /// </summary>
        [Display(Name = "")]
        [Column("mseid")]
        public int? Mseid { get; set; }
        [Display(Name = "")]
        [Column("shortname")]
        public string Shortname { get; set; }
        [Display(Name = "")]
        [Column("fullname")]
        public string Fullname { get; set; }
        [Display(Name = "")]
        [Column("number")]
        public int? Number { get; set; }
        [Display(Name = "")]
        [Column("orgname")]
        public string Orgname { get; set; }

        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
