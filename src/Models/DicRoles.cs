/*
 * Role lookup with a short code, a full name and a description, listing in DicUsers the users
 * assigned each role.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicRoles
    {
        public DicRoles()
        {
            DicUsers = new HashSet<DicUsers>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Stored in the code column while labelled as the short name, so the form label and the
        /// column name differ for this field.
        /// </summary>
        [Display(Name = "Краткое наименование")]
        [Column("code")]
        public string Code { get; set; }
        [Display(Name = "Полное наименование")]
        [Column("name")]
        public string Name { get; set; }
        [Display(Name = "Описание")]
        [Column("description")]
        public string Description { get; set; }

        public virtual ICollection<DicUsers> DicUsers { get; set; }
    }
}
