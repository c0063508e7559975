/*
 * Describes a list page for a shared view: filter fields, sortable columns, the current rows and
 * paging. The view reads filter values and sort state from the Filter object by property name
 * through reflection. ListPage<T> adds a chained builder: Field and Range append filter inputs,
 * and Col turns a typed value getter into one taking object. Ipra registers the fields and columns
 * shared by lists of program contents, with the filter names suffixed.
 */
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;

namespace ipra.Helpers
{
    // Описание страницы-списка (поля фильтра, столбцы с сортировкой) для общей разметки Views/Composition/_List.cshtml
    public class ListPage
    {
        public string Title { get; set; }
        public string Action { get; set; }
        public object Filter { get; set; }
        public PageInfo PageInfo { get; set; }
        public IEnumerable<object> Rows { get; set; }
        // Kind: text, number, date, select (Items), list (текст с подсказками Items)
        public List<(string Label, string From, string To, string Kind, IEnumerable<SelectListItem> Items)> Fields { get; } = new();
        public List<(string Label, string Order, Func<object, object> Value)> Columns { get; } = new();

        /// <summary>
        /// The name must be a property of Filter, or the lookup throws; a null property value gives
        /// null.
        /// </summary>
        public string Get(string name) => Filter.GetType().GetProperty(name).GetValue(Filter)?.ToString();

        /// <summary>
        /// The property must hold an OrderCol; when it is null, a fresh OrderCol is returned, so
        /// callers never get null.
        /// </summary>
        public OrderCol Order(string name) => (OrderCol)Filter.GetType().GetProperty(name).GetValue(Filter) ?? new OrderCol();

        /// <summary>
        /// Turns a cell value into display text: null becomes empty, dates become day.month.year,
        /// and booleans become yes or no.
        /// </summary>
        public static string Show(object v) => v switch
        {
            null => "",
            DateTime d => d.ToString("dd.MM.yyyy"),
            bool b => b ? "Да" : "Нет",
            _ => v.ToString()
        };
    }

    public class ListPage<T> : ListPage
    {
        public ListPage<T> Field(string label, string name, string kind = "text", IEnumerable<SelectListItem> items = null)
        {
            Fields.Add((label, name, null, kind, items));
            return this;
        }

        public ListPage<T> Range(string label, string from, string to, string kind = "date")
        {
            Fields.Add((label, from, to, kind, null));
            return this;
        }

        public ListPage<T> Col(string label, string order, Func<T, object> value)
        {
            // Each row passed to the wrapper must be a T, or the cast throws.
            Columns.Add((label, order, r => value((T)r)));
            return this;
        }

        /// <summary>
        /// The property is looked up by name on every call, so a wrong name fails only when a cell
        /// is read.
        /// </summary>
        static Func<T, object> P(string prop) => r => typeof(T).GetProperty(prop).GetValue(r);

        // Общая часть списков состава программ: ИПРА и лицо (n - суффикс полей фильтра: 3, 4, 5)
        public ListPage<T> Ipra(string n, IDictionary<string, object> bag)
        {
            // Every filter name gets the suffix n; with n = "3" this gives Ipra_id3, and an Age0_3
            // / Age1_3 pair for the age range, i.e. Age03 and Age13. The selection lists are read
            // from bag under disability_groups and disability_causes.
            Field("ИПРА (код)", "Ipra_id" + n, "number").Field("Способ подачи", "Typeofsubmission" + n).Field("ФИО", "FIO" + n)
                .Range("Возраст", "Age0" + n, "Age1" + n, "number").Range("Дата рождения", "Birthdate0" + n, "Birthdate1" + n)
                .Field("Адрес", "PersonAddress" + n).Range("Срок ИПРА", "Enddate0" + n, "Enddate1" + n)
                .Field("Ребенок/взрослый", "IsForChild" + n, "select", new[] { new SelectListItem("Ребенок", "1"), new SelectListItem("Взрослый", "0") })
                .Field("СНИЛС", "Snils" + n).Field("Группа инвалидности", "Disability_groups" + n, "select", (IEnumerable<SelectListItem>)bag["disability_groups"])
                .Field("Причина инвалидности", "Disability_causes" + n, "select", (IEnumerable<SelectListItem>)bag["disability_causes"])
                .Field("Номер протокола", "Protocolnum" + n).Range("Дата протокола", "Protocoldate0" + n, "Protocoldate1" + n)
                .Range("Дата создания ИПРА", "Createdate0" + n, "Createdate1" + n);
            // Each tuple holds a column header, the base of its sort key and the row property that
            // supplies the value.
            foreach (var (label, order, prop) in new[] {
                ("ИПРА", "Ipra_id", "IId"), ("Способ подачи", "Typeofsubmission", "Typeofsubmission"), ("ФИО", "Fio", "Fio"),
                ("Возраст", "Age", "Years"), ("Дата рождения", "Birthdate", "Birthdate"), ("Адрес", "PersonAddress", "Address"),
                ("Срок ИПРА", "Enddate", "Enddate"), ("Ребенок/взрослый", "IsForChild", "Isforchild"), ("СНИЛС", "Snils", "Snils"),
                ("Группа", "Disability_groups", "Disabilitygroup"), ("Причина", "Disability_causes", "Disabilitycause"),
                ("Получатель", "Recipient", "RecipientName"), ("ОИВ", "Oiv", "Oiv"), ("Номер протокола", "Protocolnum", "Protocolnum"),
                ("Дата протокола", "Protocoldate", "Protocoldate"), ("Паллиативная помощь", "Palliativecareneeded", "Palliativecareneeded"),
                ("Дата создания ИПРА", "Createdate", "ICreatedate") })
            {
                var get = P(prop);
                // With n = "3", the first column's sort key is Ipra_id3_order. Isforchild is cast
                // to bool and shown as child or adult text instead of the raw flag.
                Col(label, order + n + "_order", prop == "Isforchild" ? r => (bool)get(r) ? "Ребенок" : "Взрослый" : get);
            }
            return this;
        }
    }
}
