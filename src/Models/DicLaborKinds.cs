/*
 * Entity for a labor kind entry with a flag for limited body function and a recommendation text,
 * referenced from NonRecommLaborKinds through eighteen separate relationships, each exposed here
 * as its own collection. The constructor gives every collection an empty set, so a new entry can
 * take rows in any of them without null checks. Because all eighteen collections hold the same
 * type, each must be paired with its own reference on NonRecommLaborKinds.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicLaborKinds")]
    public class DicLaborKinds
    {
        /// <summary>
        /// All eighteen collections are created here; a collection added to the class without a
        /// matching line here would be null on new instances, and Add would throw.
        /// </summary>
        public DicLaborKinds()
        {
            NonRecommLaborKindsBloodandimmuneNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsBloodcirculationNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsBottomlimbsNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsDigestiveNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsDysfunctiondigestiveNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsDysfunctionexcretoryNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsDysfunctionrespiratoryNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsExcretoryNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsHearingNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsIntellectNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsLingualNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsMetabolismNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsRespiratoryNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsSkinNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsUpperlimbsNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsVisionNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsVisionandhearingNavigation = new HashSet<NonRecommLaborKinds>();
            NonRecommLaborKindsWheelchairNavigation = new HashSet<NonRecommLaborKinds>();
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// A bool column, so a new instance defaults to false, meaning no limitation, until it is
        /// set.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Наличие нарушения функции организма")]
        [Column("islimitationoffunctions")]
        public bool IsLimitationOfFunctions { get; set; }
        /// <summary>
        /// Free text with no Required or length attribute, so this class accepts null and text of
        /// any length.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Рекомендации о противопоказанных видах трудовой деятельности")]
        [Column("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Each of these collections is the inverse side of a different relationship to
        /// NonRecommLaborKinds; since they share a target type, EF cannot pair them by convention
        /// alone, so each needs a matching reference and configuration on the other side.
        /// </summary>
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsBloodandimmuneNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsBloodcirculationNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsBottomlimbsNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsDigestiveNavigation { get; set; }
        /// <summary>
        /// The Dysfunction collections are relationships apart from the Digestive, Excretory and
        /// Respiratory ones, and they are loaded and filled on their own.
        /// </summary>
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsDysfunctiondigestiveNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsDysfunctionexcretoryNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsDysfunctionrespiratoryNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsExcretoryNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsHearingNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsIntellectNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsLingualNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsMetabolismNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsRespiratoryNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsSkinNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsUpperlimbsNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsVisionNavigation { get; set; }
        /// <summary>
        /// Visionandhearing is its own relationship as well, not the combined contents of the
        /// Vision and Hearing collections.
        /// </summary>
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsVisionandhearingNavigation { get; set; }
        public virtual ICollection<NonRecommLaborKinds> NonRecommLaborKindsWheelchairNavigation { get; set; }
    }
}
