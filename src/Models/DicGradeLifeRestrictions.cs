/*
 * Grade dictionary for the degree of a life-activity restriction, mapped to table
 * DicGradeLifeRestrictions with an Id and a text Value. A LifeRestrictions record refers to a
 * grade separately for each of seven abilities: behaviour control, communication, learning,
 * moving, orientation, self-care and work. This class therefore has one inverse collection for
 * each of those keys.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Оценка ограничения способности жизнедеятельности, степень выраженности ограничения способности выполнения деятельности, край. оп. №2-9
    /// </summary>   
    [Table("DicGradeLifeRestrictions")]
    public class DicGradeLifeRestrictions
    {
        public DicGradeLifeRestrictions()
        {
            // All seven collections start empty. They are kept separate because one grade can be
            // used for moving in one record and for work in another, and each key needs its own
            // inverse.
            LifeRestrictionsBehaviorcontrolNavigation = new HashSet<LifeRestrictions>();
            LifeRestrictionsCommunicationNavigation = new HashSet<LifeRestrictions>();
            LifeRestrictionsLearnNavigation = new HashSet<LifeRestrictions>();
            LifeRestrictionsMovingNavigation = new HashSet<LifeRestrictions>();
            LifeRestrictionsOrientationNavigation = new HashSet<LifeRestrictions>();
            LifeRestrictionsSelfcareNavigation = new HashSet<LifeRestrictions>();
            LifeRestrictionsWorkNavigation = new HashSet<LifeRestrictions>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }

        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        /// <summary>
        /// Each collection lists the LifeRestrictions rows whose matching ability column holds this
        /// grade's Id.
        /// </summary>
        public virtual ICollection<LifeRestrictions> LifeRestrictionsBehaviorcontrolNavigation { get; set; }
        public virtual ICollection<LifeRestrictions> LifeRestrictionsCommunicationNavigation { get; set; }
        public virtual ICollection<LifeRestrictions> LifeRestrictionsLearnNavigation { get; set; }
        public virtual ICollection<LifeRestrictions> LifeRestrictionsMovingNavigation { get; set; }
        public virtual ICollection<LifeRestrictions> LifeRestrictionsOrientationNavigation { get; set; }
        public virtual ICollection<LifeRestrictions> LifeRestrictionsSelfcareNavigation { get; set; }
        public virtual ICollection<LifeRestrictions> LifeRestrictionsWorkNavigation { get; set; }
    }
}
