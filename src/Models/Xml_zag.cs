/*
 * Maps a row of Xml_zag, an XML header owned by user Tuser with a creation date, a direction flag
 * and a catalog string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("Xml_zag")]
    public class Xml_zag
    {
        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }
        [Display(Name = "Пользователь")]
        [Column("tuser")]
        public int Tuser { get; set; }
        [Display(Name = "Дата создания")]
        [Column("createdate")]
        public DateTime? Createdate { get; set; }
        /// <summary>
        /// Per its label, 0 marks incoming and 1 outgoing, stored as a short.
        /// </summary>
        [Display(Name = "Тип: 0 - вход, 1 - выход")]
        [Column("type")]
        public short Type { get; set; }
        [Display(Name = "Каталог")]
        [Column("catalog")]
        public string Catalog { get; set; }

        public virtual DicUsers TuserNavigation { get; set; }
    }
}
