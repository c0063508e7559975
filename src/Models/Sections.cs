/*
 * Maps the Sections table as a tree of sections and reference books. Each row may point to a
 * parent through Pid and P, and InverseP holds its children. Code, Name and Tablename describe the
 * node.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("Sections")]
    public class Sections
    {
        public Sections()
        {
            // InverseP starts empty, so a new node has no children until some are added.
            InverseP = new HashSet<Sections>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Pid is nullable, so a row whose Pid is null is a root of the tree.
        /// </summary>
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int? Pid { get; set; }
        /// <summary>
        /// Per its label, 1 marks a section and 2 a reference book.
        /// </summary>
        [Display(Name = "Тип: 1 - раздел, 2 - справочник")]
        [Column("type")]
        public int Type { get; set; }
        [Display(Name = "Код раздела")]
        [Column("code")]
        public string Code { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        public string Name { get; set; }
        [Display(Name = "Наименование таблицы")]
        [Column("tablename")]
        public string Tablename { get; set; }

        public virtual Sections P { get; set; }
        public virtual ICollection<Sections> InverseP { get; set; }
    }
}
