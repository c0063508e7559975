/*
 * Adds self-care and housing data to a parent RehabEventSections row through Pid and P. It records
 * whether self-service is possible, alone or with help, and keeps free-text housing
 * recommendations. Four flags mark home tools needed for wheelchair use, poor hearing, poor vision
 * or other diseases.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RehabEventSocSectionDop")]
    public class RehabEventSocSectionDop
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        /// <summary>
        /// All flags are nullable, so an unanswered question stays null rather than reading as
        /// false. Nothing here ties Isselfservicepossible to Selfservicepossiblewithhelp; both can
        /// be set at once.
        /// </summary>
        [Display(Name = "")]
        [Column("isselfservicepossible")]
        public bool? Isselfservicepossible { get; set; }
        /// <summary>
        /// The recommendations are free text, stored as given.
        /// </summary>
        [Display(Name = "")]
        [Column("sochouserecommendations")]
        public string Sochouserecommendations { get; set; }
        [Display(Name = "")]
        [Column("needhousetoolsforwheelchair")]
        public bool? Needhousetoolsforwheelchair { get; set; }
        [Display(Name = "")]
        [Column("needhousetoolsforbadhearing")]
        public bool? Needhousetoolsforbadhearing { get; set; }
        [Display(Name = "")]
        [Column("needhousetoolsforbadvision")]
        public bool? Needhousetoolsforbadvision { get; set; }
        [Display(Name = "")]
        [Column("needhousetoolsforotherdeseases")]
        public bool? Needhousetoolsforotherdeseases { get; set; }
        [Display(Name = "")]
        [Column("selfservicepossiblewithhelp")]
        public bool? Selfservicepossiblewithhelp { get; set; }

        public virtual RehabEventSections P { get; set; }
    }
}
