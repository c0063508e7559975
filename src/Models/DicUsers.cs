/*
 * Maps a system user account: login name, password string and full name, required role and region
 * keys, and optional OIV and executor keys, each paired with a reference to its lookup row. The
 * rest of the class is the reverse side of relationships from other tables: Ipra records, rehab
 * event executions, two families of report section rows, and XML records. The constructor creates
 * every one of these collections empty, so any of them can be enumerated or added to on a new user
 * without a null check.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicUsers
    {
        /// <summary>
        /// Each collection property declared below gets a new empty HashSet here. A collection
        /// added to the class but left out of this list would start as null on new instances and
        /// throw on its first Add.
        /// </summary>
        public DicUsers()
        {
            // Ipra records tied to this user. DicStatuses also lists Ipra, so one Ipra row can sit
            // both in a user's set and in a status's set.
            Ipra = new HashSet<Ipra>();
            // Two sets of the same RehabEventExecutes type are created, one for each user
            // reference in that table, and each needs its own instance.
            RehabEventExecutesCreateuserNavigation = new HashSet<RehabEventExecutes>();
            RehabEventExecutesModifyuserNavigation = new HashSet<RehabEventExecutes>();
            // The first report family, ReportRazdel plus a number. Each number is its own entity
            // type and so gets its own set.
            ReportRazdel100 = new HashSet<ReportRazdel100>();
            ReportRazdel110 = new HashSet<ReportRazdel110>();
            ReportRazdel120 = new HashSet<ReportRazdel120>();
            ReportRazdel130 = new HashSet<ReportRazdel130>();
            ReportRazdel140 = new HashSet<ReportRazdel140>();
            ReportRazdel2 = new HashSet<ReportRazdel2>();
            ReportRazdel3 = new HashSet<ReportRazdel3>();
            ReportRazdel31 = new HashSet<ReportRazdel31>();
            ReportRazdel32 = new HashSet<ReportRazdel32>();
            ReportRazdel33 = new HashSet<ReportRazdel33>();
            ReportRazdel34 = new HashSet<ReportRazdel34>();
            ReportRazdel35 = new HashSet<ReportRazdel35>();
            ReportRazdel40 = new HashSet<ReportRazdel40>();
            ReportRazdel41 = new HashSet<ReportRazdel41>();
            ReportRazdel50 = new HashSet<ReportRazdel50>();
            ReportRazdel60 = new HashSet<ReportRazdel60>();
            ReportRazdel70 = new HashSet<ReportRazdel70>();
            ReportRazdel80 = new HashSet<ReportRazdel80>();
            ReportRazdel90 = new HashSet<ReportRazdel90>();
            // The second report family begins here. The list follows the property order below, and
            // the two lists must stay in step whenever a report type is added or removed.
            ReportSubjectRazdel10 = new HashSet<ReportSubjectRazdel10>();
            ReportSubjectRazdel100 = new HashSet<ReportSubjectRazdel100>();
            ReportSubjectRazdel101 = new HashSet<ReportSubjectRazdel101>();
            ReportSubjectRazdel20 = new HashSet<ReportSubjectRazdel20>();
            ReportSubjectRazdel21 = new HashSet<ReportSubjectRazdel21>();
            ReportSubjectRazdel30 = new HashSet<ReportSubjectRazdel30>();
            ReportSubjectRazdel40 = new HashSet<ReportSubjectRazdel40>();
            ReportSubjectRazdel41 = new HashSet<ReportSubjectRazdel41>();
            ReportSubjectRazdel42 = new HashSet<ReportSubjectRazdel42>();
            ReportSubjectRazdel43 = new HashSet<ReportSubjectRazdel43>();
            // ReportSubjectRazdel431 is a separate type from 43, just as 551, 552 and 553 are
            // separate from 55. None of them is a sub-collection in code.
            ReportSubjectRazdel431 = new HashSet<ReportSubjectRazdel431>();
            ReportSubjectRazdel44 = new HashSet<ReportSubjectRazdel44>();
            ReportSubjectRazdel50 = new HashSet<ReportSubjectRazdel50>();
            ReportSubjectRazdel51 = new HashSet<ReportSubjectRazdel51>();
            ReportSubjectRazdel52 = new HashSet<ReportSubjectRazdel52>();
            ReportSubjectRazdel53 = new HashSet<ReportSubjectRazdel53>();
            ReportSubjectRazdel54 = new HashSet<ReportSubjectRazdel54>();
            ReportSubjectRazdel55 = new HashSet<ReportSubjectRazdel55>();
            ReportSubjectRazdel551 = new HashSet<ReportSubjectRazdel551>();
            ReportSubjectRazdel552 = new HashSet<ReportSubjectRazdel552>();
            ReportSubjectRazdel553 = new HashSet<ReportSubjectRazdel553>();
            ReportSubjectRazdel56 = new HashSet<ReportSubjectRazdel56>();
            ReportSubjectRazdel57 = new HashSet<ReportSubjectRazdel57>();
            ReportSubjectRazdel60 = new HashSet<ReportSubjectRazdel60>();
            ReportSubjectRazdel61 = new HashSet<ReportSubjectRazdel61>();
            ReportSubjectRazdel62 = new HashSet<ReportSubjectRazdel62>();
            ReportSubjectRazdel70 = new HashSet<ReportSubjectRazdel70>();
            ReportSubjectRazdel80 = new HashSet<ReportSubjectRazdel80>();
            ReportSubjectRazdel90 = new HashSet<ReportSubjectRazdel90>();
            // The XML records that refer to the user are kept in two more sets, outside both
            // report families.
            Xml_tmp = new HashSet<Xml_tmp>();
            Xml_zag = new HashSet<Xml_zag>();
        }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }
        /// <summary>
        /// Пользователь системы
        /// </summary>
        [Display(Name = "Пользователь системы")]
        [Column("username")]
        [Required]
        public string Username { get; set; }
        /// <summary>
        /// Пароль
        /// </summary>
        [Display(Name = "Пароль")]
        [Column("userpass")]
        [Required]
        public string Userpass { get; set; }
        /// <summary>
        /// Полное наименование
        /// </summary>
        [Display(Name = "Полное наименование")]
        [Column("fullname")]
        [Required]
        public string Fullname { get; set; }
        /// <summary>
        /// Роль
        /// </summary>
        [Display(Name = "Роль")]
        [Column("role")]
        [Required]
        public int Role { get; set; }
        /// <summary>
        /// Регион
        /// </summary>
        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }
        /// <summary>
        /// ОИВ
        /// </summary>
        [Display(Name = "ОИВ")]
        [Column("oiv")]
        public int? Oiv { get; set; }
        /// <summary>
        /// Организация исполнитель мероприятия
        /// </summary>
        [Display(Name = "Организация исполнитель мероприятия")]
        [Column("executor")]
        public int? Executor { get; set; }

        /// <summary>
        /// Object references for the scalar keys Executor, Oiv, Region and Role. Executor and Oiv
        /// are nullable, so ExecutorNavigation and OivNavigation can be null for a user without
        /// those links.
        /// </summary>
        public virtual DicExecutors ExecutorNavigation { get; set; }
        public virtual DicOiv OivNavigation { get; set; }
        /// <summary>
        /// Region and Role are non-nullable ints, so a new user left unset holds 0 in both. Whether
        /// 0 matches an existing lookup row depends on the stored data.
        /// </summary>
        public virtual DicRegions RegionNavigation { get; set; }
        public virtual DicRoles RoleNavigation { get; set; }
        /// <summary>
        /// The collections are virtual, like the references above, so a proxy subclass can override
        /// them to load rows on first access when the data layer is set up for that.
        /// </summary>
        public virtual ICollection<Ipra> Ipra { get; set; }
        /// <summary>
        /// Rows whose creator reference points at this user.
        /// </summary>
        public virtual ICollection<RehabEventExecutes> RehabEventExecutesCreateuserNavigation { get; set; }
        /// <summary>
        /// Rows whose modifier reference points at this user. A row that the user both created and
        /// modified appears in this set and in the one above.
        /// </summary>
        public virtual ICollection<RehabEventExecutes> RehabEventExecutesModifyuserNavigation { get; set; }
        /// <summary>
        /// The first family is ordered by name text, not by number. For example, 100, 110, 120, 130
        /// and 140 come before 2 and 3.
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
        /// The second family is sorted the same way, so 10, 100 and 101 come before 20.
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
        /// <summary>
        /// The 431 type sits between 43 and 44. Likewise 551, 552 and 553 sit between 55 and 56.
        /// </summary>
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
        /// <summary>
        /// The last two sets, for Xml_tmp and Xml_zag, are the only ones outside the report
        /// families.
        /// </summary>
        public virtual ICollection<Xml_tmp> Xml_tmp { get; set; }
        public virtual ICollection<Xml_zag> Xml_zag { get; set; }
    }
}
