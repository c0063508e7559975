/*
 * Maps a TsritemsFedDop row, extra data under a Tsritems parent held as Pid and P. Its only
 * payload is Needtransporthelpconcl, labelled as whether the disabled person needs an escort.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("TsritemsFedDop")]
    public class TsritemsFedDop
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        /// <summary>
        /// The value is stored as a string rather than a bool, so it holds whatever text the row
        /// contains.
        /// </summary>
        [Display(Name = "Необходимо сопровождение инвалида")]
        [Column("needtransporthelpconcl")]
        public string Needtransporthelpconcl { get; set; }

        public virtual Tsritems P { get; set; }
    }
}
