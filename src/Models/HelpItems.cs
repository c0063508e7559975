/*
 * Maps one help item tied to an Ipra record, a help category and, optionally, an execution record,
 * each reached through a navigation property beside its id column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("HelpItems")]
    public class HelpItems
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        [Display(Name = "ГУИД")]
        [Column("Guid")]
        public Guid? Guid { get; set; }
        /// <summary>
        /// A nullable bool, so besides yes and no a row can leave the need unrecorded.
        /// </summary>
        [Display(Name = "Нуждается или нет")]
        [Column("need")]
        public bool? Need { get; set; }
        [Display(Name = "Вид помощи")]
        [Column("helpcategory")]
        public int Helpcategory { get; set; }
        /// <summary>
        /// Nullable, unlike Helpcategory, so an item need not reference any execution record.
        /// </summary>
        [Display(Name = "Выполнение мероприятия")]
        [Column("rehabexecute")]
        public int? Rehabexecute { get; set; }

        public virtual DicHelpCategorys HelpcategoryNavigation { get; set; }
        public virtual Ipra P { get; set; }
        public virtual RehabEventExecutes RehabexecuteNavigation { get; set; }
    }
}
