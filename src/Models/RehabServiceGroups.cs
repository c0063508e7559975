/*
 * Maps one row of the RehabServiceGroups table, a group of rehabilitation events under a parent
 * record, to a class whose attributes give column names and Russian display labels. The scalar
 * keys Pid, Grouptype and Rehabexecute sit beside virtual navigation properties that expose
 * related Tsritems, DicRehabEventTypes and RehabEventExecutes objects.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RehabServiceGroups")]
    public class RehabServiceGroups
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        [Display(Name = "ГУИД")]
        [Column("Guid")]
        public Guid Guid { get; set; }
        [Display(Name = "Тип группы мероприятий")]
        [Column("grouptype")]
        public int Grouptype { get; set; }
        /// <summary>
        /// Need is a nullable bool, so null is a third state besides true and false.
        /// </summary>
        [Display(Name = "Нуждается или нет")]
        [Column("need")]
        public bool? Need { get; set; }
        [Display(Name = "Начало периода")]
        [Column("periodfrom")]
        public DateTime? Periodfrom { get; set; }
        [Display(Name = "Окончание периода")]
        [Column("periodto")]
        public DateTime? Periodto { get; set; }
        [Display(Name = "Дата окончания периода")]
        [Column("periodtoclass")]
        public string Periodtoclass { get; set; }
        [Display(Name = "Исполнитель")]
        [Column("executor")]
        public string Executor { get; set; }
        /// <summary>
        /// Rehabexecute is nullable, so a group may have no execution record, while Pid and
        /// Grouptype are plain ints and always hold a value.
        /// </summary>
        [Display(Name = "Выполнение мероприятия")]
        [Column("rehabexecute")]
        public int? Rehabexecute { get; set; }

        public virtual DicRehabEventTypes GrouptypeNavigation { get; set; }
        public virtual Tsritems P { get; set; }
        public virtual RehabEventExecutes RehabexecuteNavigation { get; set; }
    }
}
