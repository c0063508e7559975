/*
 * Staging row for an imported list of executor organizations. Each row carries the code, INN/KPP
 * and names read for one organization, the process it belongs to (Pid), and who created it and
 * when. It also has fields for the matching outcome: ExecutorId holds the Id of a found
 * organization, Res a result code and Log text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Временная таблица с организациями исполнителями
    /// </summary>   
    public class DicExecutorsTmp2
    {
        /// <summary>
        /// Unlike in the dictionary tables, Pid here is a process identifier rather than a parent
        /// row, and it has no navigation property. Pid, Createuser and Createdate are required, and
        /// although Createdate's type is nullable, Required rejects a null value during validation.
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        [Required] 
        public int Id { get; set; }

        /// <summary>
        /// Id процесса
        /// </summary>
        [Display(Name = "Процесс")]
        [Column("pid")]
        [Required] 
        public int Pid { get; set; }

        /// <summary>
        /// Пользователь, загрузивший файл
        /// </summary>
        [Display(Name = "Пользователь создания")]
        [Column("createuser")]
        [Required] 
        public int Createuser { get; set; }

        /// <summary>
        /// Дата загрузки файла
        /// </summary>
        [Display(Name = "Дата создания")]
        [Column("createdate")]
        [Required] 
        public DateTime? Createdate { get; set; }

        /// <summary>
        /// EOrgCode and AInnkpp are plain strings, and AInnkpp holds INN and KPP together in one
        /// field, as its label says.
        /// </summary>
        [Display(Name = "Код организации, оказавшей услугу")]
        [Column("e_org_code")]
        public string EOrgCode { get; set; }

        [Display(Name = "ИНН/КПП организации, оказавшей услугу")]
        [Column("a_innkpp")]
        public string AInnkpp { get; set; }

        /// <summary>
        /// Полное наименование
        /// </summary>
        [Display(Name = "Полное наименование")]
        [Column("full_name")]
        public string FullName { get; set; }

        /// <summary>
        /// Краткое наименование
        /// </summary>
        [Display(Name = "Краткое наименование")]
        [Column("short_name")]
        public string ShortName { get; set; }

        /// <summary>
        /// Ид найденной организации
        /// </summary>
        [Display(Name = "Ид организации-исполнителя")]
        [Column("executor_id")]
        public int? ExecutorId { get; set; }

        /// <summary>
        /// Код результата обработки
        /// </summary>
        [Display(Name = "Код результата")]
        [Column("res")]
        public int? Res { get; set; }

        /// <summary>
        /// ExecutorId, Res and Log are nullable, so a row that has not been processed yet can leave
        /// all three empty.
        /// </summary>
        [Display(Name = "")]
        [Column("log")]
        public string Log { get; set; }
    }
}
