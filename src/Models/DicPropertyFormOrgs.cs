/*
 * Lookup of organizational property forms with a required name, to which DicExecutors rows refer.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicPropertyFormOrgs
    {
        public DicPropertyFormOrgs()
        {
            DicExecutors = new HashSet<DicExecutors>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Required makes model validation reject a null, empty or whitespace-only name before it
        /// reaches the database.
        /// </summary>
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
    }
}
