/*
 * Catalogue of TSR items. Each item has an int group key, a code under order 374N, its own code
 * and a name. It links up to its group row and down to the Tsrtypes rows that use it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicTsrs")]
    public class DicTsrs
    {
        public DicTsrs()
        {
            Tsrtypes = new HashSet<Tsrtypes>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Группа
        /// </summary>
        [Display(Name = "Группа")]
        [Column("grouptsr")]
        public int Grouptsr { get; set; }
        /// <summary>
        /// Код по приказу 374Н
        /// </summary>
        [Display(Name = "Код по приказу 374Н")]
        [Column("p374n")]
        public string P374n { get; set; }
        /// <summary>
        /// Код ТСР
        /// </summary>
        [Display(Name = "Код ТСР")]
        [Column("code")]
        public string Code { get; set; }
        /// <summary>
        /// Наименование ТСР
        /// </summary>
        [Display(Name = "Наименование ТСР")]
        [Column("name")]
        public string Name { get; set; }

        /// <summary>
        /// The group row for Grouptsr. Grouptsr is a non-nullable int, so an item built without
        /// setting it carries group 0.
        /// </summary>
        public virtual DicGroupTsrs GrouptsrNavigation { get; set; }
        /// <summary>
        /// Empty on construction, so it is never null on a new item.
        /// </summary>
        public virtual ICollection<Tsrtypes> Tsrtypes { get; set; }
    }
}
