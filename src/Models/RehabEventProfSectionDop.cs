/*
 * Adds data to a parent RehabEventSections row, joined through Pid and P. It holds the date of
 * employment-service information and whether that help was agreed to. It also holds free-text
 * workplace recommendations for vision, hearing, combined, wheelchair and other conditions, and
 * three nullable need flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RehabEventProfSectionDop")]
    public class RehabEventProfSectionDop
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        /// <summary>
        /// The date and the agreement flag are both nullable, so a section without
        /// employment-service data leaves them null.
        /// </summary>
        [Display(Name = "")]
        [Column("employmentserviceinfodate")]
        public DateTime? Employmentserviceinfodate { get; set; }
        [Display(Name = "")]
        [Column("employmentservicehelpagree")]
        public bool? Employmentservicehelpagree { get; set; }
        /// <summary>
        /// Five string columns, one per condition group, hold free-text recommendations and stay
        /// null when not filled.
        /// </summary>
        [Display(Name = "")]
        [Column("specworkplrecbadvision")]
        public string Specworkplrecbadvision { get; set; }
        [Display(Name = "")]
        [Column("specworkplrecbadhearing")]
        public string Specworkplrecbadhearing { get; set; }
        [Display(Name = "")]
        [Column("specworkplrecbadvisionhearing")]
        public string Specworkplrecbadvisionhearing { get; set; }
        [Display(Name = "")]
        [Column("specworkplrecbadwheelchair")]
        public string Specworkplrecbadwheelchair { get; set; }
        [Display(Name = "")]
        [Column("specworkplrecbadotherdeseases")]
        public string Specworkplrecbadotherdeseases { get; set; }
        /// <summary>
        /// These flags are nullable, so an unanswered need stays distinct from an explicit false.
        /// </summary>
        [Display(Name = "")]
        [Column("needspecialworkplacerecom")]
        public bool? Needspecialworkplacerecom { get; set; }
        [Display(Name = "")]
        [Column("needsocpsychadaptation")]
        public bool? Needsocpsychadaptation { get; set; }
        [Display(Name = "")]
        [Column("needsocprodadaptation")]
        public bool? Needsocprodadaptation { get; set; }
        
        public virtual RehabEventSections P { get; set; }
    }
}
