/*
 * Maps one Tsrtypes row, a TSR item assigned under a Tsritems parent. The row holds the item key,
 * quantity and unit, period of use, executor, comment and a GUID. Tsr, Unit and Rehabexecute are
 * keys paired with virtual navigations to DicTsrs, DicUnits and RehabEventExecutes, and P leads to
 * the parent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("Tsrtypes")]
    public class Tsrtypes
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        [Display(Name = "ГУИД")]
        [Column("guid")]
        public Guid Guid { get; set; }
        [Display(Name = "ТСР")]
        [Column("tsr")]
        public int Tsr { get; set; }
        /// <summary>
        /// Quantity is read together with Unit; for example, 3 means three of whatever the Unit key
        /// names. Neither is nullable, so an unset value is 0.
        /// </summary>
        [Display(Name = "Количество")]
        [Column("quantity")]
        public int Quantity { get; set; }
        [Display(Name = "Единица измерения")]
        [Column("unit")]
        public int Unit { get; set; }
        [Display(Name = "Начало периода")]
        [Column("periodfrom")]
        public DateTime? Periodfrom { get; set; }
        /// <summary>
        /// Both period bounds are nullable, so a period may be open on either side. Periodtoclass
        /// is a separate string labelled as the end date, kept apart from these DateTime values.
        /// </summary>
        [Display(Name = "Окончание периода")]
        [Column("periodto")]
        public DateTime? Periodto { get; set; }
        [Display(Name = "Дата окончания периода")]
        [Column("periodtoclass")]
        public string Periodtoclass { get; set; }
        [Display(Name = "Исполнитель")]
        [Column("executor")]
        public string Executor { get; set; }
        [Display(Name = "Комментарий")]
        [Column("comment")]
        public string Comment { get; set; }
        /// <summary>
        /// Personagreement is a non-nullable bool, so unlike Need in RehabServiceGroups it has no
        /// unknown state.
        /// </summary>
        [Display(Name = "ТСР включен в заявление гражданина на получение")]
        [Column("personagreement")]
        public bool Personagreement { get; set; }
        /// <summary>
        /// Per its label, this holds the number of the very first IPRA as text.
        /// </summary>
        [Display(Name = "Номер самой первой ИПРА")]
        [Column("firstipranum")]
        public string Firstipranum { get; set; }
        [Display(Name = "Выполнение мероприятия")]
        [Column("rehabexecute")]
        public int? Rehabexecute { get; set; }

        public virtual Tsritems P { get; set; }
        public virtual RehabEventExecutes RehabexecuteNavigation { get; set; }
        public virtual DicTsrs TsrNavigation { get; set; }
        public virtual DicUnits UnitNavigation { get; set; }
    }
}
