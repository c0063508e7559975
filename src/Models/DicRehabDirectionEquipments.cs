/*
 * Tree of equipment grouped by rehabilitation direction within one table, where each node may name
 * a parent through Pid and ReportRazdel140 rows refer to a node.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicRehabDirectionEquipments
    {
        public DicRehabDirectionEquipments()
        {
            InverseP = new HashSet<DicRehabDirectionEquipments>();
            ReportRazdel140 = new HashSet<ReportRazdel140>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Null for a root node; otherwise it holds the parent's Id, reachable through P, with
        /// InverseP listing the parent's children.
        /// </summary>
        [Display(Name = "Оборудование по направлениям реабилитации")]
        [Column("pid")]
        public int? Pid { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual DicRehabDirectionEquipments P { get; set; }
        public virtual ICollection<DicRehabDirectionEquipments> InverseP { get; set; }
        public virtual ICollection<ReportRazdel140> ReportRazdel140 { get; set; }
    }
}
