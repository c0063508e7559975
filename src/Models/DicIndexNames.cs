/*
 * Entity for the id and name columns of an index name dictionary, holding the ReportRazdel33 rows
 * that refer to each entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicIndexNames
    {
        public DicIndexNames()
        {
            // A fresh entry shows no ReportRazdel33 rows until EF loads them or a caller adds
            // some.
            ReportRazdel33 = new HashSet<ReportRazdel33>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<ReportRazdel33> ReportRazdel33 { get; set; }
    }
}
