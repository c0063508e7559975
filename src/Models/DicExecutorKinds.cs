/*
 * Link row between an executor organization and its organization kinds. Each row ties one executor
 * (Pid, navigation P) to one property form and one organization kind, so an executor can hold
 * several such rows in its DicExecutorKinds collection.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Классификатор видов организациий исполнителей 
    /// </summary>   
    public class DicExecutorKinds
    {
        [Display(Name = "Код")]
        [Column("id")]
        [Required] 
        public int Id { get; set; }

        [Display(Name = "Организация исполнитель мероприятия")]
        [Column("pid")]
        [Required] 
        public int Pid { get; set; }

        /// <summary>
        /// Вид организациии из N1026
        /// </summary>
        [Display(Name = "Форма собственности и ведомственная принадлежность")]
        [Column("propertyform")]
        [Required] 
        public int Propertyform { get; set; }

        /// <summary>
        /// Наименование вида организации
        /// </summary>
        [Display(Name = "Вид организации")]
        [Column("organizationkind")]
        [Required] 
        public int Organizationkind { get; set; }

        /// <summary>
        /// Only Pid and Propertyform have navigation properties here. Organizationkind is kept as a
        /// bare integer with no related entity.
        /// </summary>
        public virtual DicExecutors P { get; set; }
        public virtual DicPropertyForms PropertyformNavigation { get; set; }
    }
}
