/*
 * Maps a representative person in the RepPersons table, with name parts, SNILS, birth date and
 * optional keys for citizenship and two person documents. The constructor sets Ipra to an empty
 * HashSet, so code can add related Ipra records to a new object without a null check. The three
 * nullable int keys sit beside virtual navigations to DicCitizenships and PersonDocs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RepPersons")]
    public class RepPersons
    {
        public RepPersons()
        {
            // An empty set means the person has no linked Ipra records yet.
            Ipra = new HashSet<Ipra>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Фамилия")]
        [Column("lastname")]
        public string Lastname { get; set; }
        [Display(Name = "Имя")]
        [Column("firstname")]
        public string Firstname { get; set; }
        [Display(Name = "Отчество")]
        [Column("secondname")]
        public string Secondname { get; set; }
        [Display(Name = "СНИЛС")]
        [Column("snils")]
        public string Snils { get; set; }
        [Display(Name = "Дата рождения")]
        [Column("birthdate")]
        public DateTime? Birthdate { get; set; }
        [Display(Name = "Гражданство")]
        [Column("citizenship")]
        public int? Citizenship { get; set; }
        /// <summary>
        /// Authoritydoc and Identitydoc both point at PersonDocs, so the two navigations below
        /// share one target type and differ only by name.
        /// </summary>
        [Display(Name = "Документ, удостоверяющий полномочия")]
        [Column("authoritydoc")]
        public int? Authoritydoc { get; set; }
        [Display(Name = "Документ, удостоверяющий личность")]
        [Column("identitydoc")]
        public int? Identitydoc { get; set; }

        public virtual PersonDocs AuthoritydocNavigation { get; set; }
        public virtual DicCitizenships CitizenshipNavigation { get; set; }
        public virtual PersonDocs IdentitydocNavigation { get; set; }
        public virtual ICollection<Ipra> Ipra { get; set; }
    }
}
