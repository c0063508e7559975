/*
 * Maps a row of Xml_tmp holding one XML file's name, raw bytes and log text. The row is owned by
 * user Tuser and is tied through Pid to an XML header, per Pid's label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    [Table("Xml_tmp")]
    public class Xml_tmp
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
        /// Pid has no navigation property here and holds only the header key.
        /// </summary>
        [Display(Name = "XML(заголовок)")]
        [Column("pid")]
        public int Pid { get; set; }
        [Display(Name = "Имя файла")]
        [Column("file_name")]
        public string File_name { get; set; }
        /// <summary>
        /// The file contents are kept as raw bytes, and this class applies no text encoding to
        /// them.
        /// </summary>
        [Display(Name = "Двоичные данные")]
        [Column("xml_data_field")]
        public byte[] Xml_data_field { get; set; }
        [Display(Name = "Лог")]
        [Column("log")]
        public string Log { get; set; }

        public virtual DicUsers TuserNavigation { get; set; }
    }
}
