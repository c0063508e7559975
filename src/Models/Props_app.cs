using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace ipra.Models
{
    /// <summary>
    /// Параметры приложения
    /// </summary>
    public class Props_app
    {
        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        [Required(ErrorMessage = "Обязательно")]
        public int Id { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        [Display(Name = "Наименование параметра")]
        [Required(ErrorMessage = "Обязательно")]
        public string Name { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        [Display(Name = "Значение параметра")]
        [Required(ErrorMessage = "Обязательно")]
        public string Value { get; set; }

        /// <summary>
        /// Группа
        /// </summary>
        [Display(Name = "Группа")]
        public Props_groups Group { get; set; }

        /// <summary>
        /// Инициализация значений
        /// </summary>
        /// <param name="name">Наименование</param>
        /// <param name="value">Значение</param>
        /// <param name="group">Группа</param>
        public void Init(string name, object value, Props_groups group = Props_groups.license)
        {
            Name = name;
            Value = JsonConvert.SerializeObject(value);
            Group = group;
        }
    }
}
