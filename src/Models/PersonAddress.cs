/*
 * Maps one address row of a person from the PersonAddress table. The required Pid code links it to
 * its Persons parent through P, and the required Type code picks an address kind through
 * TypeNavigation. Territory subject, district, place type and place kind are nullable dictionary
 * codes with their own navigations. Country, place, street, house and the finer parts are free
 * strings, and the three GUIDs are plain values with no navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("PersonAddress")]
    public partial class PersonAddress
    {
        /// <summary>
        /// Код
        /// </summary>
        [Column("id")]
        [Display(Name = "Код")]
        public int Id { get; set; }
        /// <summary>
        /// Родитель
        /// </summary>
        [Column("pid")]
        [Display(Name = "Родитель")]
        public int Pid { get; set; }
        [Column("type")]
        [Display(Name = "")]
        public int Type { get; set; }
        [Column("value")]
        [Display(Name = "")]
        public string Value { get; set; }
        [Column("zipcode")]
        [Display(Name = "")]
        public string Zipcode { get; set; }
        [Column("country")]
        [Display(Name = "")]
        public string Country { get; set; }
        [Column("territorysubject")]
        [Display(Name = "")]
        public int? Territorysubject { get; set; }
        [Column("district")]
        [Display(Name = "")]
        public int? District { get; set; }
        [Column("placetype")]
        [Display(Name = "")]
        public int? Placetype { get; set; }
        [Column("placekind")]
        [Display(Name = "")]
        public int? Placekind { get; set; }
        [Column("place")]
        [Display(Name = "")]
        public string Place { get; set; }
        /// <summary>
        /// Placeguid, Houseguid and Streetguid are nullable, so an address can be stored without
        /// any of them.
        /// </summary>
        [Column("placeguid")]
        [Display(Name = "")]
        public Guid? Placeguid { get; set; }
        [Column("citydistrict")]
        [Display(Name = "")]
        public string Citydistrict { get; set; }
        [Column("street")]
        [Display(Name = "")]
        public string Street { get; set; }
        /// <summary>
        /// House, Corpus, Building and Appartment are strings, so values containing letters or
        /// slashes can be stored exactly as typed.
        /// </summary>
        [Column("house")]
        [Display(Name = "")]
        public string House { get; set; }
        [Column("houseguid")]
        [Display(Name = "")]
        public Guid? Houseguid { get; set; }
        [Column("corpus")]
        [Display(Name = "")]
        public string Corpus { get; set; }
        [Column("building")]
        [Display(Name = "")]
        public string Building { get; set; }
        [Column("appartment")]
        [Display(Name = "")]
        public string Appartment { get; set; }
        [Column("streetguid")]
        [Display(Name = "")]
        public Guid? Streetguid { get; set; }

        public virtual DicDistricts DistrictNavigation { get; set; }
        /// <summary>
        /// Parent Persons row for Pid; because Pid is non-nullable, each address belongs to exactly
        /// one person.
        /// </summary>
        public virtual Persons P { get; set; }
        public virtual DicPlaceKinds PlacekindNavigation { get; set; }
        public virtual DicPlaceTypes PlacetypeNavigation { get; set; }
        public virtual DicTerritorySubjects TerritorysubjectNavigation { get; set; }
        public virtual DicPersonAddressTypes TypeNavigation { get; set; }
    }
}
