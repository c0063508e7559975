/*
 * Records one execution of a rehabilitation event: who created and last changed it and when, its
 * status, type and subtype, date, executor and result. The event, the executor and the result each
 * have an int key tied to a dictionary reference. Each also has a free-text column for values that
 * are not in the dictionary. Creator and modifier both reference DicUsers, so both user links
 * point into one table. Four collections link the execution to help items, event groups, service
 * groups and Tsrtypes, and the constructor starts them empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RehabEventExecutes")]
    public class RehabEventExecutes
    {
        /// <summary>
        /// The constructor starts the four collections as empty sets, so links can be added before
        /// the first save.
        /// </summary>
        public RehabEventExecutes()
        {
            HelpItems = new HashSet<HelpItems>();
            RehabEventGroups = new HashSet<RehabEventGroups>();
            RehabServiceGroups = new HashSet<RehabServiceGroups>();
            Tsrtypes = new HashSet<Tsrtypes>();
        }
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// [Required] on a non-nullable int is met by any value, including the default 0, whereas
        /// Modifyuser and both dates are nullable and may stay empty.
        /// </summary>
        [Display(Name = "Пользователь создания")]
        [Column("createuser")]
        [Required]
        public int Createuser { get; set; }
        [Display(Name = "Дата создания")]
        [Column("createdate")]
        public DateTime? Createdate { get; set; }
        [Display(Name = "Пользователь модификации")]
        [Column("modifyuser")]
        public int? Modifyuser { get; set; }
        [Display(Name = "Дата модификации")]
        [Column("modifydate")]
        public DateTime? Modifydate { get; set; }
        /// <summary>
        /// Status behaves the same way: as a plain int it always passes [Required], and
        /// StatusNavigation holds the status row.
        /// </summary>
        [Display(Name = "Статус выполнения мероприятия")]
        [Column("status")]
        [Required]
        public int Status { get; set; }
        [Display(Name = "Тип мероприятия реабилитации")]
        [Column("type")]
        public int? Type { get; set; }
        [Display(Name = "Подтип мероприятия реабилитации")]
        [Column("subtype")]
        public int? Subtype { get; set; }
        [Display(Name = "Мероприятие  (если нет в справочнике)")]
        [Column("event_notdic")]
        public string EventNotdic { get; set; }
        /// <summary>
        /// The date is shown and edited in year-month-day form. The Range bounds are strings
        /// converted to DateTime, so how they are parsed depends on the culture in effect. A null
        /// date passes Range without a check.
        /// </summary>
        [Display(Name = "Дата выполнения мероприятия")]
        [Column("executedate")]
		[DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        [Range(typeof(DateTime), "01.01.1900", "01.01.2200", ErrorMessage = "Укажите корректную дату")]
        public DateTime? Executedate { get; set; }
        [Display(Name = "Организация исполнитель мероприятий")]
        [Column("executor")]
        public int? Executor { get; set; }
        [Display(Name = "Исполнитель мероприятия (если нет в справочнике)")]
        [Column("executor_notdic")]
        public string ExecutorNotdic { get; set; }
        [Display(Name = "Результат выполнения мероприятия")]
        [Column("result")]
        public int? Result { get; set; }
        [Display(Name = "Результат (если нет в справочнике)")]
        [Column("result_notdic")]
        public string ResultNotdic { get; set; }
        [Display(Name = "Примечание")]
        [Column("note")]
        public string Note { get; set; }
	
        /// <summary>
        /// [NotMapped] keeps this property only on the object, so EF neither reads nor writes it.
        /// </summary>
        [NotMapped] 
        public string Feedback_func { get; set; }

        public virtual DicUsers CreateuserNavigation { get; set; }
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicUsers ModifyuserNavigation { get; set; }
        public virtual DicRehabEventExecuteResults ResultNavigation { get; set; }
        public virtual DicExecuteStatuses StatusNavigation { get; set; }
        public virtual DicRehabEventSubtypes SubtypeNavigation { get; set; }
        public virtual DicRehabEventTypes TypeNavigation { get; set; }
        public virtual ICollection<HelpItems> HelpItems { get; set; }
        public virtual ICollection<RehabEventGroups> RehabEventGroups { get; set; }
        public virtual ICollection<RehabServiceGroups> RehabServiceGroups { get; set; }
        public virtual ICollection<Tsrtypes> Tsrtypes { get; set; }
    }
}
