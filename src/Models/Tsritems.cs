/*
 * Maps the Tsritems table, an item under an Ipra parent reached through Pid and P. The item groups
 * rehabilitation service groups, TsritemsFedDop rows and Tsrtypes rows in three collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("Tsritems")]
    public class Tsritems
    {
        public Tsritems()
        {
            // All three collections start as empty HashSets, so a new item can take children
            // without null checks.
            RehabServiceGroups = new HashSet<RehabServiceGroups>();
            TsritemsFedDop = new HashSet<TsritemsFedDop>();
            Tsrtypes = new HashSet<Tsrtypes>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        /// <summary>
        /// Type has an empty display label and no documented range of values.
        /// </summary>
        [Display(Name = "")]
        [Column("type")]
        public int Type { get; set; }

        public virtual Ipra P { get; set; }
        public virtual ICollection<RehabServiceGroups> RehabServiceGroups { get; set; }
        public virtual ICollection<TsritemsFedDop> TsritemsFedDop { get; set; }
        public virtual ICollection<Tsrtypes> Tsrtypes { get; set; }
    }
}
