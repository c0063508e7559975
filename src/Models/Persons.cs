/*
 * Maps one row of the Persons table to an object for Entity Framework and for display. Each scalar
 * property is bound to a lower-case column by [Column] and given a Russian label for views by
 * [Display]. Besides the scalars, two reference properties lead to a citizenship row and an
 * identity-document row. Three collections gather the person's Ipra records, addresses and phones.
 * The constructor fills those collections with empty sets, so code can add related rows to a new
 * person before it is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("Persons")]
    public class Persons
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so Add works on a freshly built person, and
        /// a person with no related rows shows an empty set rather than null.
        /// </summary>
        public Persons()
        {
            Ipra = new HashSet<Ipra>();
            PersonAddress = new HashSet<PersonAddress>();
            PersonPhones = new HashSet<PersonPhones>();
        }
		[Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Идентификатор гражданина в системе ЕАВИИАС МСЭ")]
        [Column("mseid")]
        public Guid Mseid { get; set; }
        [Display(Name = "Фамилия")]
        [Column("lastname")]
        public string Lastname { get; set; }
        [Display(Name = "Имя")]
        [Column("firstname")]
        public string Firstname { get; set; }
        [Display(Name = "Отчество")]
        [Column("secondname")]
        public string Secondname { get; set; }
        /// <summary>
        /// Years is a non-nullable int, so a person built without it is stored with 0. Months is
        /// nullable and can be left empty, which the label ties to adults, since it asks for months
        /// only for children.
        /// </summary>
        [Display(Name = "Количество полных лет")]
        [Column("years")]
        public int Years { get; set; }
        [Display(Name = "Число полных месяцев (указывается для детей)")]
        [Column("months")]
        public int? Months { get; set; }
        [Display(Name = "СНИЛС")]
        [Column("snils")]
        public string Snils { get; set; }
        [Display(Name = "Дата рождения")]
        [Column("birthdate")]
        public DateTime? Birthdate { get; set; }
        /// <summary>
        /// The label documents the codes 1 and 2, but short? accepts any number or null, and
        /// nothing in this class checks the range.
        /// </summary>
        [Display(Name = "Пол: 1 - муж, 2 - жен")]
        [Column("sex")]
        public short? Sex { get; set; }
        [Display(Name = "Гражданство")]
        [Column("citizenship")]
        public int? Citizenship { get; set; }
        /// <summary>
        /// Both address flags are nullable bools, so null (not stated) stays distinct from an
        /// explicit false.
        /// </summary>
        [Display(Name = "Лицо без определенного места жительства")]
        [Column("hasnolivingaddress")]
        public bool? Hasnolivingaddress { get; set; }
        [Display(Name = "Лицо без постоянной регистрации")]
        [Column("hasnoregaddress")]
        public bool? Hasnoregaddress { get; set; }
        [Display(Name = "Адрес электронной почты")]
        [Column("email")]
        public string Email { get; set; }
        [Display(Name = "Документ, удостоверяющий личность")]
        [Column("identitydoc")]
        public int? Identitydoc { get; set; }
        [Display(Name = "Место рождения инвалида")]
        [Column("placeofbirth")]
        public string Placeofbirth { get; set; }
        [Display(Name = "Этаж проживания")]
        [Column("floorofliving")]
        public short? Floorofliving { get; set; }
        [Display(Name = "Основная профессия")]
        [Column("primaryprofession")]
        public string Primaryprofession { get; set; }
        [Display(Name = "Стаж работы")]
        [Column("primaryprofessionexperience")]
        public string Primaryprofessionexperience { get; set; }
        [Display(Name = "Квалификация (класс, разряд, категория, звание)")]
        [Column("qualification")]
        public string Qualification { get; set; }
        [Display(Name = "Выполняемая работа на момент проведения МСЭ")]
        [Column("currentjob")]
        public string Currentjob { get; set; }
        [Display(Name = "Не работает столько-то лет")]
        [Column("notworkyears")]
        public short? Notworkyears { get; set; }
        [Display(Name = "Есть ли трудовая направленность")]
        [Column("employmentorientationexists")]
        public bool? Employmentorientationexists { get; set; }
        [Display(Name = "Состоит ли на учете в службе занятости")]
        [Column("isregisteredinemploymentservice")]
        public bool? Isregisteredinemploymentservice { get; set; }

        /// <summary>
        /// The reference carries a Navigation suffix because the int Citizenship property already
        /// uses the plain name, and one class cannot have two members with the same name; the same
        /// holds for IdentitydocNavigation beside Identitydoc.
        /// </summary>
        public virtual DicCitizenships CitizenshipNavigation { get; set; }
        public virtual PersonDocs IdentitydocNavigation { get; set; }
        /// <summary>
        /// These collections are virtual, so EF can put a lazy-loading proxy in their place when
        /// that feature is switched on.
        /// </summary>
        public virtual ICollection<Ipra> Ipra { get; set; }
        public virtual ICollection<PersonAddress> PersonAddress { get; set; }
        public virtual ICollection<PersonPhones> PersonPhones { get; set; }
    }
}
