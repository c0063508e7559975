/*
 * Grade dictionary for the rehabilitation-effect scale, mapped to table DicGradeRehabResults with
 * an Id and a text Value. PrognozResults refers to a grade once per predicted outcome, nine in
 * all: behaviour control, communication, compensation of functions, recovery of functions,
 * learning, independent movement, orientation, self-service and work. Each of these references has
 * its own inverse collection here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Оценка максимального реабилитационного потенциала - (оценке) степени реабилитационного эффекта реализации программы реабилитации или абилитации инвалида, край. оп. №3-9
    /// </summary>   
    [Table("DicGradeRehabResults")]
    public class DicGradeRehabResults
    {
        public DicGradeRehabResults()
        {
            // Each collection is created empty, so a new grade can be linked to prognoses before
            // saving and none of them is null on a new object.
            PrognozResultsBehaviorcontrolNavigation = new HashSet<PrognozResults>();
            PrognozResultsCommunicateNavigation = new HashSet<PrognozResults>();
            PrognozResultsFunccompensationNavigation = new HashSet<PrognozResults>();
            PrognozResultsFuncrecoveryNavigation = new HashSet<PrognozResults>();
            PrognozResultsLearningNavigation = new HashSet<PrognozResults>();
            PrognozResultsMoveindependentlyNavigation = new HashSet<PrognozResults>();
            PrognozResultsOrientateNavigation = new HashSet<PrognozResults>();
            PrognozResultsSelfserviceNavigation = new HashSet<PrognozResults>();
            PrognozResultsWorkNavigation = new HashSet<PrognozResults>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        /// <summary>
        /// Finding every use of a grade means reading all nine collections. A single PrognozResults
        /// row can appear in several of them when it uses the same grade for several outcomes.
        /// </summary>
        public virtual ICollection<PrognozResults> PrognozResultsBehaviorcontrolNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsCommunicateNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsFunccompensationNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsFuncrecoveryNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsLearningNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsMoveindependentlyNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsOrientateNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsSelfserviceNavigation { get; set; }
        public virtual ICollection<PrognozResults> PrognozResultsWorkNavigation { get; set; }
    }
}
