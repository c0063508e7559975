/*
 * Maps an accounting period row: a required code, begin and end dates, and two flags, with
 * data-annotation metadata that drives form labels, validation messages and date formatting in
 * views. The period is the parent side of many one-to-many links. These are exposed as navigation
 * collections for DicExecutors and for the ReportRazdel and ReportSubjectRazdel section types. The
 * constructor gives every collection an empty set, so a period built in code can take related rows
 * before it is ever saved or loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// No Table attribute is applied, so the table name comes from the context's configuration or
    /// the framework's naming convention rather than from this class.
    /// </summary>
    public class AccountingPeriods
    {
        /// <summary>
        /// Assigns an empty HashSet to every collection property declared below, so code that adds
        /// to a navigation on a freshly constructed period never meets null. A new collection
        /// property needs its own line here; without one it stays null on new instances, and Add
        /// throws a NullReferenceException.
        /// </summary>
        public AccountingPeriods()
        {
            this.DicExecutors = new HashSet<DicExecutors>();
            this.ReportRazdel100 = new HashSet<ReportRazdel100>();
            this.ReportRazdel110 = new HashSet<ReportRazdel110>();
            this.ReportRazdel120 = new HashSet<ReportRazdel120>();
            this.ReportRazdel130 = new HashSet<ReportRazdel130>();
            this.ReportRazdel140 = new HashSet<ReportRazdel140>();
            this.ReportRazdel2 = new HashSet<ReportRazdel2>();
            this.ReportRazdel3 = new HashSet<ReportRazdel3>();
            this.ReportRazdel31 = new HashSet<ReportRazdel31>();
            this.ReportRazdel32 = new HashSet<ReportRazdel32>();
            this.ReportRazdel33 = new HashSet<ReportRazdel33>();
            this.ReportRazdel34 = new HashSet<ReportRazdel34>();
            this.ReportRazdel35 = new HashSet<ReportRazdel35>();
            this.ReportRazdel40 = new HashSet<ReportRazdel40>();
            this.ReportRazdel41 = new HashSet<ReportRazdel41>();
            this.ReportRazdel50 = new HashSet<ReportRazdel50>();
            this.ReportRazdel60 = new HashSet<ReportRazdel60>();
            this.ReportRazdel70 = new HashSet<ReportRazdel70>();
            this.ReportRazdel80 = new HashSet<ReportRazdel80>();
            this.ReportRazdel90 = new HashSet<ReportRazdel90>();
            // Same pattern for the ReportSubjectRazdel sets, in the same order as the property
            // declarations below, which makes a missing pairing easy to spot.
            this.ReportSubjectRazdel10 = new HashSet<ReportSubjectRazdel10>();
            this.ReportSubjectRazdel100 = new HashSet<ReportSubjectRazdel100>();
            this.ReportSubjectRazdel101 = new HashSet<ReportSubjectRazdel101>();
            this.ReportSubjectRazdel20 = new HashSet<ReportSubjectRazdel20>();
            this.ReportSubjectRazdel21 = new HashSet<ReportSubjectRazdel21>();
            this.ReportSubjectRazdel30 = new HashSet<ReportSubjectRazdel30>();
            this.ReportSubjectRazdel40 = new HashSet<ReportSubjectRazdel40>();
            this.ReportSubjectRazdel41 = new HashSet<ReportSubjectRazdel41>();
            this.ReportSubjectRazdel42 = new HashSet<ReportSubjectRazdel42>();
            this.ReportSubjectRazdel43 = new HashSet<ReportSubjectRazdel43>();
            this.ReportSubjectRazdel431 = new HashSet<ReportSubjectRazdel431>();
            this.ReportSubjectRazdel44 = new HashSet<ReportSubjectRazdel44>();
            this.ReportSubjectRazdel50 = new HashSet<ReportSubjectRazdel50>();
            this.ReportSubjectRazdel51 = new HashSet<ReportSubjectRazdel51>();
            this.ReportSubjectRazdel52 = new HashSet<ReportSubjectRazdel52>();
            this.ReportSubjectRazdel53 = new HashSet<ReportSubjectRazdel53>();
            this.ReportSubjectRazdel54 = new HashSet<ReportSubjectRazdel54>();
            this.ReportSubjectRazdel55 = new HashSet<ReportSubjectRazdel55>();
            this.ReportSubjectRazdel551 = new HashSet<ReportSubjectRazdel551>();
            this.ReportSubjectRazdel552 = new HashSet<ReportSubjectRazdel552>();
            this.ReportSubjectRazdel553 = new HashSet<ReportSubjectRazdel553>();
            this.ReportSubjectRazdel56 = new HashSet<ReportSubjectRazdel56>();
            this.ReportSubjectRazdel57 = new HashSet<ReportSubjectRazdel57>();
            this.ReportSubjectRazdel60 = new HashSet<ReportSubjectRazdel60>();
            this.ReportSubjectRazdel61 = new HashSet<ReportSubjectRazdel61>();
            this.ReportSubjectRazdel62 = new HashSet<ReportSubjectRazdel62>();
            this.ReportSubjectRazdel70 = new HashSet<ReportSubjectRazdel70>();
            this.ReportSubjectRazdel80 = new HashSet<ReportSubjectRazdel80>();
            this.ReportSubjectRazdel90 = new HashSet<ReportSubjectRazdel90>();
        }

        /// <summary>
        /// Required on a non-nullable int cannot fail during validation, because the property
        /// always holds a value; an unset Id is simply 0.
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Although the property is Code, its display label and validation message both ask for a
        /// name, so forms present this value as the period's name. A null, empty or whitespace-only
        /// string fails Required with that message.
        /// </summary>
        [Display(Name = "Наименование")]
        [Column("code")]
        [Required(ErrorMessage = "Укажите наименование")]
        public string Code { get; set; }
        /// <summary>
        /// DataType.Date asks views for a date-only editor, though the stored DateTime still
        /// carries a time part. The yyyy-MM-dd format, applied in edit mode too, gives the form
        /// HTML date inputs read, with month and day zero-padded, so month 3 day 5 renders as
        /// ...-03-05. Required never fails here, since an unset value is DateTime.MinValue.
        /// </summary>
        [Display(Name = "Дата начала")]
        [Column("begin_date")]
        [Required(ErrorMessage = "Укажите дату начала")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime BeginDate { get; set; }
        /// <summary>
        /// Carries the same attributes as BeginDate, so it renders and edits in the same yyyy-MM-dd
        /// form.
        /// </summary>
        [Display(Name = "Дата окончания")]
        [Column("end_date")]
        [Required(ErrorMessage = "Укажите дату окончания")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Labelled "Closed" on screen; as a plain bool it defaults to false, so a new period
        /// starts not closed unless the flag is set.
        /// </summary>
        [Display(Name = "Закрыт")]
        [Column("is_close")]
        [Required]
        public bool IsClose { get; set; }
        /// <summary>
        /// Labelled "Available". Like IsClose it is an independent flag, so the class itself allows
        /// any combination of the two values.
        /// </summary>
        [Display(Name = "Доступен")]
        [Column("is_access")]
        [Required]
        public bool IsAccess { get; set; }

        /// <summary>
        /// The collections are virtual so a lazy-loading proxy, when one is enabled, can override
        /// them and load related rows on first access. Without lazy loading they are filled only by
        /// explicit or eager loading, or by code adding items.
        /// </summary>
        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        /// <summary>
        /// Each ReportRazdel collection holds rows of one section type tied to this period; being a
        /// HashSet, it refuses an item equal to one already present, by that type's equality.
        /// </summary>
        public virtual ICollection<ReportRazdel100> ReportRazdel100 { get; set; }
        public virtual ICollection<ReportRazdel110> ReportRazdel110 { get; set; }
        public virtual ICollection<ReportRazdel120> ReportRazdel120 { get; set; }
        public virtual ICollection<ReportRazdel130> ReportRazdel130 { get; set; }
        public virtual ICollection<ReportRazdel140> ReportRazdel140 { get; set; }
        public virtual ICollection<ReportRazdel2> ReportRazdel2 { get; set; }
        public virtual ICollection<ReportRazdel3> ReportRazdel3 { get; set; }
        public virtual ICollection<ReportRazdel31> ReportRazdel31 { get; set; }
        public virtual ICollection<ReportRazdel32> ReportRazdel32 { get; set; }
        public virtual ICollection<ReportRazdel33> ReportRazdel33 { get; set; }
        public virtual ICollection<ReportRazdel34> ReportRazdel34 { get; set; }
        public virtual ICollection<ReportRazdel35> ReportRazdel35 { get; set; }
        public virtual ICollection<ReportRazdel40> ReportRazdel40 { get; set; }
        public virtual ICollection<ReportRazdel41> ReportRazdel41 { get; set; }
        public virtual ICollection<ReportRazdel50> ReportRazdel50 { get; set; }
        public virtual ICollection<ReportRazdel60> ReportRazdel60 { get; set; }
        public virtual ICollection<ReportRazdel70> ReportRazdel70 { get; set; }
        public virtual ICollection<ReportRazdel80> ReportRazdel80 { get; set; }
        public virtual ICollection<ReportRazdel90> ReportRazdel90 { get; set; }
        /// <summary>
        /// The ReportSubjectRazdel collections follow the same rules; since the constructor seeds
        /// them all, Count on a new period gives 0 rather than throwing.
        /// </summary>
        public virtual ICollection<ReportSubjectRazdel10> ReportSubjectRazdel10 { get; set; }
        public virtual ICollection<ReportSubjectRazdel100> ReportSubjectRazdel100 { get; set; }
        public virtual ICollection<ReportSubjectRazdel101> ReportSubjectRazdel101 { get; set; }
        public virtual ICollection<ReportSubjectRazdel20> ReportSubjectRazdel20 { get; set; }
        public virtual ICollection<ReportSubjectRazdel21> ReportSubjectRazdel21 { get; set; }
        public virtual ICollection<ReportSubjectRazdel30> ReportSubjectRazdel30 { get; set; }
        public virtual ICollection<ReportSubjectRazdel40> ReportSubjectRazdel40 { get; set; }
        public virtual ICollection<ReportSubjectRazdel41> ReportSubjectRazdel41 { get; set; }
        public virtual ICollection<ReportSubjectRazdel42> ReportSubjectRazdel42 { get; set; }
        public virtual ICollection<ReportSubjectRazdel43> ReportSubjectRazdel43 { get; set; }
        public virtual ICollection<ReportSubjectRazdel431> ReportSubjectRazdel431 { get; set; }
        public virtual ICollection<ReportSubjectRazdel44> ReportSubjectRazdel44 { get; set; }
        public virtual ICollection<ReportSubjectRazdel50> ReportSubjectRazdel50 { get; set; }
        public virtual ICollection<ReportSubjectRazdel51> ReportSubjectRazdel51 { get; set; }
        public virtual ICollection<ReportSubjectRazdel52> ReportSubjectRazdel52 { get; set; }
        public virtual ICollection<ReportSubjectRazdel53> ReportSubjectRazdel53 { get; set; }
        public virtual ICollection<ReportSubjectRazdel54> ReportSubjectRazdel54 { get; set; }
        public virtual ICollection<ReportSubjectRazdel55> ReportSubjectRazdel55 { get; set; }
        public virtual ICollection<ReportSubjectRazdel551> ReportSubjectRazdel551 { get; set; }
        public virtual ICollection<ReportSubjectRazdel552> ReportSubjectRazdel552 { get; set; }
        public virtual ICollection<ReportSubjectRazdel553> ReportSubjectRazdel553 { get; set; }
        public virtual ICollection<ReportSubjectRazdel56> ReportSubjectRazdel56 { get; set; }
        public virtual ICollection<ReportSubjectRazdel57> ReportSubjectRazdel57 { get; set; }
        public virtual ICollection<ReportSubjectRazdel60> ReportSubjectRazdel60 { get; set; }
        public virtual ICollection<ReportSubjectRazdel61> ReportSubjectRazdel61 { get; set; }
        public virtual ICollection<ReportSubjectRazdel62> ReportSubjectRazdel62 { get; set; }
        public virtual ICollection<ReportSubjectRazdel70> ReportSubjectRazdel70 { get; set; }
        public virtual ICollection<ReportSubjectRazdel80> ReportSubjectRazdel80 { get; set; }
        public virtual ICollection<ReportSubjectRazdel90> ReportSubjectRazdel90 { get; set; }
    }
}
