/*
 * Represents one typed section of a parent Ipra record: Pid and P name the Ipra, and Type and
 * TypeNavigation pick a DicSectionTypes row. The section owns event groups and three kinds of
 * extra-data rows, and each extra-data row points back here through its own Pid and P. The
 * constructor gives all four collections empty sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RehabEventSections")]
    public class RehabEventSections
    {
        public RehabEventSections()
        {
            RehabEventGroups = new HashSet<RehabEventGroups>();
            RehabEventMedSectionDop = new HashSet<RehabEventMedSectionDop>();
            RehabEventProfSectionDop = new HashSet<RehabEventProfSectionDop>();
            RehabEventSocSectionDop = new HashSet<RehabEventSocSectionDop>();
        }
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        /// <summary>
        /// Type is non-nullable, so every section has a type, and one left unset is saved as 0.
        /// </summary>
        [Display(Name = "Тип")]
        [Column("type")]
        public int Type { get; set; }
        
        public virtual Ipra P { get; set; }
        public virtual DicSectionTypes TypeNavigation { get; set; }
        public virtual ICollection<RehabEventGroups> RehabEventGroups { get; set; }
        public virtual ICollection<RehabEventMedSectionDop> RehabEventMedSectionDop { get; set; }
        public virtual ICollection<RehabEventProfSectionDop> RehabEventProfSectionDop { get; set; }
        public virtual ICollection<RehabEventSocSectionDop> RehabEventSocSectionDop { get; set; }
    }
}
