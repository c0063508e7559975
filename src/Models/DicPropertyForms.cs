/*
 * Lookup of property forms, each carrying a numeric Type alongside its name, shared through
 * navigation collections by executor kinds, executors, DicIndexRepSubRazd50 entries,
 * DicInvalidContingents and ReportRazdel2 rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicPropertyForms
    {
        /// <summary>
        /// Every related collection starts as an empty set, so a fresh instance has no null
        /// collection until one is assigned.
        /// </summary>
        public DicPropertyForms()
        {
            DicExecutorKinds = new HashSet<DicExecutorKinds>();
            DicExecutors = new HashSet<DicExecutors>();
            DicIndexRepSubRazd50 = new HashSet<DicIndexRepSubRazd50>();
            DicInvalidContingents = new HashSet<DicInvalidContingents>();
            ReportRazdel2 = new HashSet<ReportRazdel2>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Stored as a short, so values must fit in the range -32768 to 32767.
        /// </summary>
        [Display(Name = "Тип")]
        [Column("type")]
        [Required]
        public short Type { get; set; }
        [Display(Name = "Наименование")]
        [Column("name")]
        [Required]
        public string Name { get; set; }

        public virtual ICollection<DicExecutorKinds> DicExecutorKinds { get; set; }
        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        public virtual ICollection<DicIndexRepSubRazd50> DicIndexRepSubRazd50 { get; set; }
        public virtual ICollection<DicInvalidContingents> DicInvalidContingents { get; set; }
        public virtual ICollection<ReportRazdel2> ReportRazdel2 { get; set; }
    }
}
