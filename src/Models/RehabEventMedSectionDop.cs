/*
 * Adds to a parent RehabEventSections row, through Pid and P, the name of the medical organization
 * that sent the citizen for МСЭ. The name is stored as free text, not as a dictionary key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("RehabEventMedSectionDop")]
    public class RehabEventMedSectionDop
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Родитель")]
        [Column("pid")]
        public int Pid { get; set; }
        [Display(Name = "Наименование медицинской организации, направившей гражданина на МСЭ")]
        [Column("sendermedorgname")]
        public string Sendermedorgname { get; set; }

        public virtual RehabEventSections P { get; set; }
    }
}
