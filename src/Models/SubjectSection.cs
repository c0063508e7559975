using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace ipra.Models
{
    /// <summary>
    /// Разметка раздела отчета субъекта (общая для разделов 6.0–10.1): строки показателей с полями ввода
    /// </summary>
    public class SubjectSection
    {
        public string Title { get; set; }
        /// <summary>Действие сохранения (Dictionary/...)</summary>
        public string Edit { get; set; }
        /// <summary>Выгрузка раздела в Excel (Reports/...)</summary>
        public string Excel { get; set; }
        /// <summary>Раздел для добавления строки показателя (10_0, 10_1) или null</summary>
        public string Part { get; set; }
        public int Region_id { get; set; }
        public int Period_id { get; set; }
        public bool Period_close { get; set; }
        public IEnumerable<object> Records { get; set; }
        /// <summary>Наименование показателя строки</summary>
        public Func<dynamic, string> Name { get; set; }
        /// <summary>Поля: "Свойство|Заголовок|вид" (вид: n — целое, d — дробное, b — да/нет, t — текст, D — дата)</summary>
        public string[] Fields { get; set; }
        /// <summary>Показывать ли поле в строке (иначе скрытое)</summary>
        public Func<dynamic, string, bool> Shown { get; set; }
        public IEnumerable<SelectListItem> Indexes { get; set; }
    }
}
