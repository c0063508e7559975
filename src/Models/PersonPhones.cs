/*
 * Maps one phone number row from the PersonPhones table, linked to its owning Persons row by the
 * required Pid code and the P navigation, with the number kept as free text in Value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("PersonPhones")]
    public partial class PersonPhones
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
        /// <summary>
        /// Номер
        /// </summary>
        [Column("value")]
        [Display(Name = "Номер")]
        public string Value { get; set; }

        public virtual Persons P { get; set; }
    }
}
