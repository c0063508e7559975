/*
 * Builds the dialog for choosing a section of an organization's report and an accounting period.
 * The static section table supplies the list of sections, each paired with the name of the action
 * that loads it. Executor_reports_get fills the model with that list, the accessible periods and a
 * default period worked out from today's date, then renders it as a partial view.
 */
using System;
using System.Linq;
using ipra.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        // Разделы отчета организации: название и действие *_get
        static readonly (string, string)[] Executor_report_sections =
        {
            ("Раздел 2. Категории инвалидов, получающих услуги, по сферам деятельности", "ReportRazdel2_get"),
            ("Раздел 3. Медицинские организации: реабилитационные койки", "ReportRazdel3_get"),
            ("Раздел 3.1. Организации социального обслуживания", "ReportRazdel3_1_get"),
            ("Раздел 3.2. Образовательные организации", "ReportRazdel3_2_get"),
            ("Раздел 3.3. Организации содействия занятости", "ReportRazdel3_3_get"),
            ("Раздел 3.4. Организации культуры", "ReportRazdel3_4_get"),
            ("Раздел 3.5. Физкультурно-спортивные организации", "ReportRazdel3_5_get"),
            ("Раздел 4.0. Доступность организации для инвалидов", "ReportRazdel4_0_get"),
            ("Раздел 4.1. Состояние доступности объекта по категориям инвалидов", "ReportRazdel4_1_get"),
            ("Раздел 5.0. Медицинская деятельность по лицензии", "ReportRazdel5_0_get"),
            ("Раздел 6.0. Образовательная деятельность по лицензии", "ReportRazdel6_0_get"),
            ("Раздел 7.0. Услуги (мероприятия) по направлениям реабилитации", "ReportRazdel7_0_get"),
            ("Раздел 8.0. Структурные подразделения по видам деятельности", "ReportRazdel8_0_get"),
            ("Раздел 9.0. Контингенты инвалидов, получивших услуги", "ReportRazdel9_0_get"),
            ("Раздел 10.0. Обращения и госпитализации по классам болезней", "ReportRazdel10_0_get"),
            ("Раздел 11.0. Уровень структурно-функциональной модели", "ReportRazdel11_0_get"),
            ("Раздел 12.0. Специалисты по должностям", "ReportRazdel12_0_get"),
            ("Раздел 13.0. Повышение квалификации специалистов", "ReportRazdel13_0_get"),
            ("Раздел 14.0. Реабилитационное оборудование", "ReportRazdel14_0_get"),
        };

        // Выбор раздела отчета организации и отчетного периода (как Subject_reports_get для субъекта РФ)
        [HttpGet]
        public IActionResult Executor_reports_get(int executor_id, int selected_period, string selected_report)
        {
            // Only accessible periods are offered; ordering by start date keeps the drop-down
            // chronological.
            var periods = _db.AccountingPeriods.Where(x => x.IsAccess).OrderBy(x => x.BeginDate).ToList();
            var now = DateTime.Now;
            // January to March still belong to the previous reporting year, so the default looks
            // back one year.
            int year = now.Month <= 3 ? now.Year - 1 : now.Year;
            // April to September selects the half-year ending 30 June; any other month selects the
            // full year ending 31 December. For example, February gives the full previous year,
            // May gives 1 January to 30 June of this year, and October gives the full current
            // year.
            var end = now.Month >= 4 && now.Month <= 9 ? new DateTime(year, 6, 30) : new DateTime(year, 12, 31);
            // The period must match both bounds exactly; if none does, current is null.
            var current = periods.FirstOrDefault(x => x.BeginDate == new DateTime(year, 1, 1) && x.EndDate == end);
            // A selected_period of 0 means nothing was chosen, so the computed default is used, or
            // 0 when no period matched.
            var model = new Executor_reports_model
            {
                Executor_id = executor_id,
                Lastaccountingperiod = selected_period != 0 ? selected_period : current?.Id ?? 0,
                Report_selected = selected_report,
                Reports_sl = Executor_report_sections.Select(x => new SelectListItem(x.Item1, x.Item2)).ToList()
            };
            // Closed periods stay selectable but carry a marker saying their data may not be
            // changed; the selected value is the same period id stored on the model.
            model.Accountingperiods_sl = new SelectList(periods.Select(x => new { x.Id, Code = x.Code + (x.IsClose ? " [период закрыт. изменение данных запрещено]" : "") }),
                "Id", "Code", model.Lastaccountingperiod);
            // Find yields null for an unknown executor, so the view gets a null name rather than
            // an exception.
            ViewBag.Executor = _db.DicExecutors.Find(executor_id)?.Name;
            return PartialView("DicExecutors/Executor_reports_get", model);
        }
    }
}
