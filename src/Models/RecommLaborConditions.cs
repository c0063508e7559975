/*
 * Stores recommended labor conditions for one parent Ipra record as four nullable flags, such as a
 * need for extra breaks or for work with help from others. A null flag leaves a condition
 * unanswered, which is separate from false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RecommLaborConditions")]
    public class RecommLaborConditions
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Pid is the key of the parent Ipra record loaded into P; it is non-nullable, so each row
        /// must name one parent.
        /// </summary>
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        [Display(Name = "")]
        [Column("needsextrabreaks")]
        public bool? Needsextrabreaks { get; set; }
        [Display(Name = "")]
        [Column("optimalworkingconditions")]
        public bool? Optimalworkingconditions { get; set; }
        [Display(Name = "")]
        [Column("anyenvirbutwithdifficulties")]
        public bool? Anyenvirbutwithdifficulties { get; set; }
        [Display(Name = "")]
        [Column("withassistancefromothers")]
        public bool? Withassistancefromothers { get; set; }

        public virtual Ipra P { get; set; }
    }
}
