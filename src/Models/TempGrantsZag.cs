/*
 * Maps a row of temp_grants_zag holding an id, the user number Tuser and a creation date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("temp_grants_zag")]
    public class TempGrantsZag
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Пользователь")]
        [Column("tuser")]
        public int Tuser { get; set; }
        /// <summary>
        /// Unlike Tuser, Createdate is nullable, so a row may have no creation date.
        /// </summary>
        [Display(Name = "Дата создания")]
        [Column("createdate")]
        public DateTime? Createdate { get; set; }
    }
}
