/*
 * District lookup mapped to table DicDistricts, storing an id, a text value and an optional GUID,
 * and linked to executors and person addresses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicDistricts")]
    public partial class DicDistricts
    {
        public DicDistricts()
        {
            DicExecutors = new HashSet<DicExecutors>();
            PersonAddress = new HashSet<PersonAddress>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }
        /// <summary>
        /// The nullable Guid lets a district row exist without a GUID; the System import is needed
        /// for this type.
        /// </summary>
        [Display(Name = "ГУИД")]
        [Column("guid")]
        public Guid? Guid { get; set; }

        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        public virtual ICollection<PersonAddress> PersonAddress { get; set; }
    }
}
