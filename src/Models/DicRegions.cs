/*
 * Region lookup at the centre of the data model. Each region belongs to a county through County
 * and CountyNavigation, and it is the shared parent of executors, users, Ipra records and one
 * collection for each ReportSubjectRazdel report type. The report collections all follow one
 * pattern, so a region's rows for a given section are reached through the property named after
 * that section's class. The constructor makes sure each collection starts as an empty set on a new
 * object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    public class DicRegions
    {
        /// <summary>
        /// Every collection is created up front, so code that fills a region's report sections can
        /// call Add on any of them straight away; a collection left out of this list would be null
        /// on a new region and throw on its first Add.
        /// </summary>
        public DicRegions()
        {
            DicExecutors = new HashSet<DicExecutors>();
            DicUsers = new HashSet<DicUsers>();
            Ipra = new HashSet<Ipra>();
            // The report sections are created in the same order as their properties are declared
            // below; a new ReportSubjectRazdel property needs a matching line here.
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
        }

        /// <summary>
        /// Key that child rows such as executors, users and report rows point to.
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        /// <summary>
        /// Not nullable, so every region has a county; it holds the Id of the DicCountys row
        /// exposed by CountyNavigation.
        /// </summary>
        [Display(Name = "Округ")]
        [Column("county")]
        public int County { get; set; }
        /// <summary>
        /// The short and full names are both optional strings, since neither carries Required.
        /// </summary>
        [Display(Name = "Краткое наименование")]
        [Column("shname")]
        public string Shname { get; set; }
        [Display(Name = "Полное наименование")]
        [Column("name")]
        public string Name { get; set; }

        /// <summary>
        /// Resolved from County; because it is virtual, it can be overridden and filled lazily when
        /// a proxy is in use.
        /// </summary>
        public virtual DicCountys CountyNavigation { get; set; }
        /// <summary>
        /// Executors, users and Ipra records assigned to this region.
        /// </summary>
        public virtual ICollection<DicExecutors> DicExecutors { get; set; }
        public virtual ICollection<DicUsers> DicUsers { get; set; }
        public virtual ICollection<Ipra> Ipra { get; set; }
        /// <summary>
        /// Each ReportSubjectRazdel collection holds the rows of one report section that are filed
        /// under this region.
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
        /// <summary>
        /// ReportSubjectRazdel53 rows can also be reached from DicMedicalOrganizationKinds, and
        /// ReportSubjectRazdel54 rows from DicSocProtectOrganizationKinds, so those rows link a
        /// region to an organization kind.
        /// </summary>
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
