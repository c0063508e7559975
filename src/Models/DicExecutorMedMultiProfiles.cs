/*
 * Join row that assigns a multi-profile medical centre kind to an executor organization. Pid
 * points at the executor and Medicalmultiprofile at the centre kind, and both are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ipra.Models
{
    /// <summary>
    /// Классификатор видов медицинских многопрофильных центров
    /// </summary>   
    public class DicExecutorMedMultiProfiles
    {
        [Display(Name = "Код")]
        [Column("id")]
        [Required] 
        public int Id { get; set; }

        [Display(Name = "Организация исполнитель мероприятия")]
        [Column("pid")]
        [Required] 
        public int Pid { get; set; }

        [Display(Name = "Вид медицинского многопрофильного центр")]
        [Column("medicalmultiprofile")]
        [Required] 
        public int Medicalmultiprofile { get; set; }

        /// <summary>
        /// An executor can hold several of these rows, one per centre kind, gathered in its
        /// DicExecutorMedMultiProfiles collection.
        /// </summary>
        public virtual DicMedicalMultiProfiles MedicalmultiprofileNavigation { get; set; }
        public virtual DicExecutors P { get; set; }
    }
}
