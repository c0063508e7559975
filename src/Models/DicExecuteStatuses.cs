/*
 * Status dictionary with an integer Id and a text Value. RehabEventExecutes lists the execution
 * records that refer to a status.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Статусы
    /// </summary>   
    public class DicExecuteStatuses
    {
        public DicExecuteStatuses()
        {
            // Starts empty so a new status never exposes a null collection.
            RehabEventExecutes = new HashSet<RehabEventExecutes>();
        }

        [Display(Name = "Код")]
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        [Display(Name = "Значение")]
        [Column("value")]
        public string Value { get; set; }

        public virtual ICollection<RehabEventExecutes> RehabEventExecutes { get; set; }
    }
}
