/*
 * Maps an AdjustableIpra row holding a number, an optional issue date and an optional Guid, and
 * exposes the Ipra rows linked to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ipra.Models
{
    [Table("AdjustableIpra")]
    public class AdjustableIpra
    {
        /// <summary>
        /// Seeds the Ipra collection so a new instance can take linked rows before any loading.
        /// </summary>
        public AdjustableIpra()
        {
            this.Ipra = new HashSet<Ipra>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "")]
        [Column("number")]
        public string Number { get; set; }
        [Display(Name = "")]
        [Column("dateissue")]
        public DateTime? DateIssue { get; set; }
        [Display(Name = "ГУИД")]
        [Column("guid")]
        public Guid? Guid { get; set; }

        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
