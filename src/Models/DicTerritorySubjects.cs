/*
 * Territory subject lookup with an id, a text value and an optional Guid, mapped to the table
 * named in the attribute. It lists the person addresses that point at each subject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("DicTerritorySubjects")]
    public class DicTerritorySubjects
    {
        public DicTerritorySubjects()
        {
            // Starts empty, so an address can be added to a subject built in memory without a null
            // check.
            PersonAddress = new HashSet<PersonAddress>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Значение
        /// </summary>
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }
        /// <summary>
        /// ГУИД
        /// </summary>
        [Display(Name = "ГУИД")]
        [Column("guid")]
        public Guid? Guid { get; set; }

        public virtual ICollection<PersonAddress> PersonAddress { get; set; }
    }
}
