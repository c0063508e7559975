using System;
using System.Collections.Generic;

namespace ipra.Models
{
    /// <summary>
    /// Модель данных для передачи сообщений в модальные диалоговом OK, OkCancel, YesNo
    /// If you add new value to the TypeMessage, you need to actualize the corresponding event handler by the client
    /// </summary>
    public class DialogMessage
    {
        public DialogMessage(TypeMessage type)
        {
            Type = type;
        }
        public DialogMessage(TypeMessage type, List<string> errors)
        {
            Type = type;
            Errors = errors;
        }
        // Для перезагрузки всего окна, в котором было окно модального типа
        public DialogMessage(TypeMessage type, Reload reload)
        {
            Type = type;
            Reload_page = reload;
        }
        // Для обновления окна отдельной функцией
        public DialogMessage(TypeMessage type, Reload reload, string name_upd_func)
        {
            Type = type;
            Reload_page = reload;
            Name_upd_func = name_upd_func;
        }
        // Для печати любых сообщений
        public DialogMessage(TypeMessage type, string notice, Reload reload)
        {
            Type = type;
            Notice = notice;
            Reload_page = reload;
        }
        // Для печати любых сообщений
        public DialogMessage(TypeMessage type, string notice, Reload reload, CurrentWindow window, WindowButtons win_buttons)
        {
            Type = type;
            Notice = notice;
            Reload_page = reload;
            Current_window = window; 
            Window_buttons = win_buttons;
        }
        public enum TypeMessage
        {
            EditOk, //! "Изменение выполнено успешно"
            EditNotChange, //! "Данные не были изменены"
            EditFailure, //! "Ошибка при выполнении"
            EditNothing, //! "Вы не внесли никаких изменений, запись не будет сохранена в БД"
            EditClose, //! "Закрыть окно, если имеются не сохраненные данные - они будут потеряны."
            RemoveOk, //! "Удаление выполнено успешно"
            RemoveFailure, //! "Ошибка при удалении"
            RemoveNothing, //! "Вы не указали, что нужно удалить"
            Period_is_close, //! Закрытый отчетный период. Редактирование данных запрещено.
            Custom
        }
        public enum Reload
        {
            No,
            Yes
        }

        public enum CurrentWindow
        {
            Close,
            Not_close
        }
        public enum WindowButtons
        {
            Yes,
            No
        }

        /// <summary>
        /// Тип сообщения в диалоге;
        /// </summary>
        public TypeMessage Type { get; set; }
        /// <summary>
        /// Список ошибок в виде строк;
        /// </summary>
        public List<string> Errors { get; set; }
        /// <summary>
        /// Текст произвольного сообщения
        /// </summary>
        public string Notice { get; set; }
        /// <summary>
        /// Нужно обновить страницу полностью
        /// </summary>
        public Reload Reload_page { get; set; }
        /// <summary>
        /// Имя функции, которая будет обновлять данные на изменяемой странице.
        /// </summary>
        public string Name_upd_func { get; set; }
        /// <summary>
        /// Текущее состояние окна. В случае если Reload_page is No, то необходимо понимать, закрыто оно или нет
        /// </summary>
        public CurrentWindow Current_window { get; set; }
        /// <summary>
        /// Кнопки управления в окне
        /// </summary>
        public WindowButtons Window_buttons { get; set; }
    }
}
