/*
 * Maps one row of the NonRecommLaborKinds table, which belongs to a single Ipra record through the
 * required Pid code and is reached from Ipra through its NonRecommLaborKinds collection. The row
 * holds eighteen nullable codes, one per body function or impairment area, and each has a
 * like-named navigation property of type DicLaborKinds that turns the code into a dictionary
 * entry. Only the parent link is required, so a row may exist with every area left null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("NonRecommLaborKinds")]
    public partial class NonRecommLaborKinds
    {
        /// <summary>
        /// Код
        /// </summary>
        [Column("id")]
        [Display(Name = "Код")]
        public int Id { get; set; }
        /// <summary>
        /// Родитель
        /// </summary>
        [Column("pid")]
        [Display(Name = "Родитель")]
        public int Pid { get; set; }
        /// <summary>
        /// Null means no DicLaborKinds entry is chosen for this area, and the seventeen codes that
        /// follow keep the same rule.
        /// </summary>
        [Column("vision")]
        [Display(Name = "")]
        public int? Vision { get; set; }
        [Column("hearing")]
        [Display(Name = "")]
        public int? Hearing { get; set; }
        [Column("visionandhearing")]
        [Display(Name = "")]
        public int? Visionandhearing { get; set; }
        [Column("upperlimbs")]
        [Display(Name = "")]
        public int? Upperlimbs { get; set; }
        [Column("bottomlimbs")]
        [Display(Name = "")]
        public int? Bottomlimbs { get; set; }
        [Column("wheelchair")]
        [Display(Name = "")]
        public int? Wheelchair { get; set; }
        [Column("intellect")]
        [Display(Name = "")]
        public int? Intellect { get; set; }
        [Column("lingual")]
        [Display(Name = "")]
        public int? Lingual { get; set; }
        [Column("bloodcirculation")]
        [Display(Name = "")]
        public int? Bloodcirculation { get; set; }
        [Column("respiratory")]
        [Display(Name = "")]
        public int? Respiratory { get; set; }
        [Column("digestive")]
        [Display(Name = "")]
        public int? Digestive { get; set; }
        [Column("metabolism")]
        [Display(Name = "")]
        public int? Metabolism { get; set; }
        [Column("bloodandimmune")]
        [Display(Name = "")]
        public int? Bloodandimmune { get; set; }
        [Column("excretory")]
        [Display(Name = "")]
        public int? Excretory { get; set; }
        [Column("skin")]
        [Display(Name = "")]
        public int? Skin { get; set; }
        /// <summary>
        /// These three dysfunction codes are separate columns from digestive, excretory and
        /// respiratory above, so each pair can hold different entries.
        /// </summary>
        [Column("dysfunctiondigestive")]
        [Display(Name = "")]
        public int? Dysfunctiondigestive { get; set; }
        [Column("dysfunctionexcretory")]
        [Display(Name = "")]
        public int? Dysfunctionexcretory { get; set; }
        [Column("dysfunctionrespiratory")]
        [Display(Name = "")]
        public int? Dysfunctionrespiratory { get; set; }

        /// <summary>
        /// Navigation properties are listed in alphabetical order, not column order, with P among
        /// them as the link to the parent Ipra; a new column's navigation is placed by its name.
        /// </summary>
        public virtual DicLaborKinds BloodandimmuneNavigation { get; set; }
        public virtual DicLaborKinds BloodcirculationNavigation { get; set; }
        public virtual DicLaborKinds BottomlimbsNavigation { get; set; }
        public virtual DicLaborKinds DigestiveNavigation { get; set; }
        public virtual DicLaborKinds DysfunctiondigestiveNavigation { get; set; }
        public virtual DicLaborKinds DysfunctionexcretoryNavigation { get; set; }
        public virtual DicLaborKinds DysfunctionrespiratoryNavigation { get; set; }
        public virtual DicLaborKinds ExcretoryNavigation { get; set; }
        public virtual DicLaborKinds HearingNavigation { get; set; }
        public virtual DicLaborKinds IntellectNavigation { get; set; }
        public virtual DicLaborKinds LingualNavigation { get; set; }
        public virtual DicLaborKinds MetabolismNavigation { get; set; }
        /// <summary>
        /// Loads the parent Ipra for the Pid code; because Pid is a non-nullable int, every row
        /// points at an Ipra.
        /// </summary>
        public virtual Ipra P { get; set; }
        public virtual DicLaborKinds RespiratoryNavigation { get; set; }
        public virtual DicLaborKinds SkinNavigation { get; set; }
        public virtual DicLaborKinds UpperlimbsNavigation { get; set; }
        public virtual DicLaborKinds VisionNavigation { get; set; }
        public virtual DicLaborKinds VisionandhearingNavigation { get; set; }
        public virtual DicLaborKinds WheelchairNavigation { get; set; }
    }
}
