/*
 * Maps a help category row, an id and a text value, from DicHelpCategorys, and collects the
 * HelpItems rows tied to that category.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicHelpCategorys")]
    public class DicHelpCategorys
    {
        public DicHelpCategorys()
        {
            // The set starts empty, so a new category can take HelpItems before anything is
            // loaded.
            HelpItems = new HashSet<HelpItems>();
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<HelpItems> HelpItems { get; set; }
    }
}
