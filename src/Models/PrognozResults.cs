/*
 * Holds one set of predicted rehabilitation results for a parent Ipra record, which is keyed by
 * Pid and loaded into P. Nine nullable int columns, from function recovery through work, each keep
 * a grade key. Each of these columns is matched by a reference to a DicGradeRehabResults row.
 * Nullable reference warnings are turned off for this file, so the reference properties raise no
 * compiler warnings about null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    [Table("PrognozResults")]
    public class PrognozResults
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Pid is non-nullable, so every row carries a parent key; a new object left unset stores 0
        /// here.
        /// </summary>
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        /// <summary>
        /// This column stays null when no grade was given for this aspect, and the same holds for
        /// the eight grade columns below it.
        /// </summary>
        [Display(Name = "")]
        [Column("funcrecovery")]
        public int? Funcrecovery { get; set; }
        [Display(Name = "")]
        [Column("funccompensation")]
        public int? Funccompensation { get; set; }
        [Display(Name = "")]
        [Column("selfservice")]
        public int? Selfservice { get; set; }
        [Display(Name = "")]
        [Column("moveindependently")]
        public int? Moveindependently { get; set; }
        [Display(Name = "")]
        [Column("orientate")]
        public int? Orientate { get; set; }
        [Display(Name = "")]
        [Column("communicate")]
        public int? Communicate { get; set; }
        [Display(Name = "")]
        [Column("behaviorcontrol")]
        public int? Behaviorcontrol { get; set; }
        [Display(Name = "")]
        [Column("learning")]
        public int? Learning { get; set; }
        [Display(Name = "")]
        [Column("work")]
        public int? Work { get; set; }

        /// <summary>
        /// All nine references share the type DicGradeRehabResults, one per grade column, so a
        /// single dictionary table serves every aspect; each name mirrors the column it belongs to.
        /// </summary>
        public virtual DicGradeRehabResults BehaviorcontrolNavigation { get; set; }
        public virtual DicGradeRehabResults CommunicateNavigation { get; set; }
        public virtual DicGradeRehabResults FunccompensationNavigation { get; set; }
        public virtual DicGradeRehabResults FuncrecoveryNavigation { get; set; }
        public virtual DicGradeRehabResults LearningNavigation { get; set; }
        public virtual DicGradeRehabResults MoveindependentlyNavigation { get; set; }
        public virtual DicGradeRehabResults OrientateNavigation { get; set; }
        public virtual Ipra P { get; set; }
        public virtual DicGradeRehabResults SelfserviceNavigation { get; set; }
        public virtual DicGradeRehabResults WorkNavigation { get; set; }
    }
}
