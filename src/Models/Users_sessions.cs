/*
 * Records one user session: the user key with its DicUsers navigation, the client's IP address and
 * browser string, and the connection date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ipra.Models
{
    public class Users_sessions
    {
        [Display(Name = "Код")]
        [Required]
        public int Id { get; set; }
        [Display(Name = "Код пользователя")]
        [Required]
        public int UserId { get; set; }
        /// <summary>
        /// The Display attribute labels the User navigation as the login.
        /// </summary>
        [Display(Name = "Логин")]
        public virtual DicUsers User { get; set; }
        [Display(Name = "Ip адрес")]
        [Required]
        public string Ip_adress { get; set; }
        [Display(Name = "Браузер")]
        [Required]
        public string User_agent { get; set; }
        /// <summary>
        /// DataType.Date and the yyyy-MM-dd format, also used in edit mode, show only the date
        /// part, while the property keeps a full DateTime.
        /// </summary>
        [Required(ErrorMessage = "Дата подключения")]
        [Display(Name = "Дата подключения")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime Date { get; set; }
    }
}
