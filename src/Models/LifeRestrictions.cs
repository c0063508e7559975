/*
 * Maps one row of the LifeRestrictions table: seven graded life-activity values, each a nullable
 * code whose matching navigation property loads a DicGradeLifeRestrictions row, plus the Ipra
 * records that point at this set. The Ipra class holds a Liferestrictions code and a
 * LiferestrictionsNavigation of this type, so several Ipra rows may share one set.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("LifeRestrictions")]
    public partial class LifeRestrictions
    {
        /// <summary>
        /// Starts the Ipra collection empty rather than null, so code can add to it on a new
        /// instance before it is saved or loaded.
        /// </summary>
        public LifeRestrictions()
        {
            Ipra = new HashSet<Ipra>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Column("id")]
        [Display(Name = "Код")]
        public int Id { get; set; }
        /// <summary>
        /// Null means no grade is recorded for this category, and the six codes after it follow the
        /// same rule.
        /// </summary>
        [Column("selfcare")]
        [Display(Name = "")]
        public int? Selfcare { get; set; }
        [Column("moving")]
        [Display(Name = "")]
        public int? Moving { get; set; }
        [Column("orientation")]
        [Display(Name = "")]
        public int? Orientation { get; set; }
        [Column("communication")]
        [Display(Name = "")]
        public int? Communication { get; set; }
        [Column("learn")]
        [Display(Name = "")]
        public int? Learn { get; set; }
        [Column("work")]
        [Display(Name = "")]
        public int? Work { get; set; }
        /// <summary>
        /// Способность к контролю за своим поведением
        /// </summary>
        [Column("behaviorcontrol")]
        [Display(Name = "Способность к контролю за своим поведением")]
        public int? Behaviorcontrol { get; set; }

        public virtual DicGradeLifeRestrictions BehaviorcontrolNavigation { get; set; }
        public virtual DicGradeLifeRestrictions CommunicationNavigation { get; set; }
        public virtual DicGradeLifeRestrictions LearnNavigation { get; set; }
        public virtual DicGradeLifeRestrictions MovingNavigation { get; set; }
        public virtual DicGradeLifeRestrictions OrientationNavigation { get; set; }
        public virtual DicGradeLifeRestrictions SelfcareNavigation { get; set; }
        public virtual DicGradeLifeRestrictions WorkNavigation { get; set; }
        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
