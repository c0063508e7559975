/*
 * Rehabilitation event lookup in which every event belongs to exactly one group through the
 * non-nullable Group key and GroupNavigation; it has no collections, so it needs no constructor.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicRehabEvents
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Группа мероприятий реабилитации")]
        [Column("group")]
        public int Group { get; set; }
        [Display(Name = "Полное наименование")]
        [Column("name")]
        public string Name { get; set; }

        public virtual DicRehabEventGroups GroupNavigation { get; set; }
    }
}
