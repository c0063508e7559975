/*
 * Form models for signing in and registering, checked by ASP.NET Core data-annotation validation.
 * Each Required field reports its Russian message when left empty, and the Display names label the
 * inputs.
 */
using System.ComponentModel.DataAnnotations;

#nullable disable

namespace ipra.Models
{
    public class LoginModel
    {
        [Required(ErrorMessage = "Введите логин")]
        [Display(Name = "Логин")]
        public string Name { get; set; }

        /// <summary>
        /// DataType.Password only marks the field for password rendering; it adds no strength or
        /// length rule.
        /// </summary>
        [Required(ErrorMessage = "Введите пароль")]
        [DataType(DataType.Password)]
        [Display(Name = "Пароль")]
        public string Password { get; set; }
    }
    public class RegisterModel
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Введите логин")]
        [Display(Name = "Логин")]
        public string Name { get; set; }

        [Required(ErrorMessage = "Введите полное имя")]
        [Display(Name = "Полное имя")]
        public string Fullname { get; set; }

        [Required(ErrorMessage = "Введите пароль")]
        [Display(Name = "Пароль")]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Compare fails validation unless ConfirmPassword equals Password exactly; for example,
        /// "abc" against "abC" is rejected.
        /// </summary>
        [Required(ErrorMessage = "повторите введенный пароль")]
        [Display(Name = "Повторите пароль")]
        [DataType(DataType.Password)]
        [Compare("Password", ErrorMessage = "Пароли не совпадают")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// RoleId, OivId and RegionId are int?, so an unselected dropdown binds to null, which
        /// Required then rejects.
        /// </summary>
        [Required(ErrorMessage = "Необходимо выбрать роль")]
        [Display(Name = "Роль")]
        public int? RoleId { get; set; }
        [Required(ErrorMessage = "Необходимо выбрать ОИВ")]
        [Display(Name = "ОИВ")]
        public int? OivId { get; set; }
        /// <summary>
        /// ExecutorId has no Required attribute, so registration validates with it left null.
        /// </summary>
        [Display(Name = "Исполнитель")]
        public int? ExecutorId { get; set; }
        [Required(ErrorMessage = "Необходимо выбрать регион")]
        [Display(Name = "Регион")]
        public int? RegionId { get; set; }
    }
}
