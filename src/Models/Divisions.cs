/*
 * Maps a Divisions row that can point at another row of the same table, so divisions can be walked
 * upward through H and downward through InverseH.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ipra.Models
{
    [Table("Divisions")]
    public class Divisions
    {
        public Divisions()
        {
            this.InverseH = new HashSet<Divisions>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "")]
        [Column("hid")]
        public int Hid { get; set; }
        [Display(Name = "")]
        [Column("type")]
        public int Type { get; set; }
        [Display(Name = "")]
        [Column("code")]
        public string Code { get; set; }
        [Display(Name = "")]
        [Column("name")]
        public string Name { get; set; }

        /// <summary>
        /// H and InverseH are two ends of one self-reference: rows whose H is this division appear
        /// in its InverseH.
        /// </summary>
        public virtual Divisions H { get; set; }
        public virtual ICollection<Divisions> InverseH { get; set; }
    }
}
