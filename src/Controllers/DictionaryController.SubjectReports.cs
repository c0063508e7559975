/*
 * Serves the subject-level report screen from a shared database context (_db), and every action
 * resolves the signed-in user through UserAuthInfo. Subject_reports returns the host page, and
 * Subject_reports_get fills the partial that holds the period, region and report selectors. The
 * report list it offers depends on a stored IsformAll flag for the user's region and the chosen
 * period. Subject_report_create, Subject_report_add and Subject_report_form map a part code such
 * as "5_5_1" to a database function of the matching name and run it. Each of these three returns
 * the same dialog model carrying the string "Init_report()".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ipra.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        #region Формы отчетов для Субъекта РФ

        /// <summary>
        /// Builds the selector model in a fixed order: the accessible periods, a default period
        /// picked from the current month, the regions, the user's own region, and then the report
        /// list. The report list must come after the region and period are settled, because the
        /// IsformAll lookup filters on both.
        /// </summary>
        [HttpGet]
        public IActionResult Subject_reports_get(int selected_period, int region_id, string selected_report)
        {
            // Looks up the current user's record by identity name; only User_region is read from
            // it here.
            var user_info = new UserAuthInfo(this._db, this.User.Identity.Name);
            var model = new Subject_reports_model();

            // Only periods with IsAccess set are offered. Closed periods stay selectable, but
            // their Code gets a suffix saying the period is closed and data changes are forbidden.
            // The projected objects exist only for display in the select list.
            var list_ap = _db.AccountingPeriods.Where(x => x.IsAccess)
                .Select(x => new AccountingPeriods()
                {
                    Id = x.Id,
                    Code = x.Code + (x.IsClose ? " [период закрыт. изменение данных запрещено]" : ""),
                    BeginDate = x.BeginDate,
                    EndDate = x.EndDate,
                    IsAccess = x.IsAccess,
                    IsClose = x.IsClose
                }).ToList();

            // This instance is always replaced by one of the three branches below, and any branch
            // can leave it null when no period matches.
            AccountingPeriods lap = new AccountingPeriods();

            // Chooses the default reporting period from the current month. In October to December
            // it is the full current year (1 Jan to 31 Dec). In January to March it is the full
            // previous year; in February, for example, it is 1 Jan to 31 Dec of last year. In
            // April to September it is the first half of the current year (1 Jan to 30 Jun).
            if (new int[] { 10, 11, 12 }.Contains(DateTime.Now.Month))
            {
                // The match runs in memory on list_ap and needs both bounds to equal midnight
                // dates exactly, so a period stored with a time part is never picked as the
                // default.
                lap = list_ap.Where(x => x.BeginDate == new DateTime(DateTime.Now.Year, 1, 1))
                    .Where(x => x.EndDate == new DateTime(DateTime.Now.Year, 12, 31)).FirstOrDefault();
            }
            else if (new int[] { 1, 2, 3 }.Contains(DateTime.Now.Month))
            {
                // Previous-year case: Year - 1 is used for both bounds, so the whole window lies
                // in last year.
                lap = list_ap.Where(x => x.BeginDate == new DateTime(DateTime.Now.Year - 1, 1, 1))
                    .Where(x => x.EndDate == new DateTime(DateTime.Now.Year - 1, 12, 31)).FirstOrDefault();
            }
            else
            {
                // Half-year case: the end bound is 30 June, so a full-year period never matches
                // here even if it exists.
                lap = list_ap.Where(x => x.BeginDate == new DateTime(DateTime.Now.Year, 1, 1))
                    .Where(x => x.EndDate == new DateTime(DateTime.Now.Year, 6, 30)).FirstOrDefault();
            }

            // The option value is the period Id; the visible text is Code, including the closed
            // suffix when it was added.
            model.Accountingperiods_sl = new SelectList(list_ap, "Id", "Code");

            // A selected_period of 0 means no choice has been made yet, so the month-based default
            // is used. If no period matched that default, 0 is stored, and the IsformAll lookup
            // below then finds no row for period 0 unless one exists.
            if (selected_period == 0)
            {
                model.Lastaccountingperiod = lap != null ? lap.Id : 0;
            }
            else
            {
                // A non-zero selection wins even if that period is not in list_ap.
                model.Lastaccountingperiod = selected_period;
            }

            // All regions are listed without filtering. Region_id below decides which one the
            // model points at.
            model.Regions_sl = new SelectList(_db.DicRegions.ToList(), "Id", "Name");

            // The region always comes from the user's record. The region_id request value does not
            // affect this model, so the report list is tied to the user's own region.
            model.Region_id = user_info.User_region;

            // Reads the Type 0 row of ReportSubjectRazdel431 for this region and period. Its
            // IsformAll value switches the list between the single bulk entry and the per-section
            // entries.
            var rt = _db.ReportSubjectRazdel431.Where(x => x.Region == model.Region_id)
                .Where(x => x.Accountingperiod == model.Lastaccountingperiod)
                .Where(x => x.Type == 0).FirstOrDefault();

            // No row counts the same as IsformAll 0, so a region and period with no data yet gets
            // the bulk entry.
            int isformall = rt == null ? 0 : rt.IsformAll;

            var none_rep = new List<SelectListItem>();

            // With IsformAll at 0, only the "Формирование всех отчетов" (form all reports) entry
            // is offered, with the value ReportSubjectRazdel11_0_get. Any other value, including
            // negative ones, yields the per-section list instead.
            if (isformall == 0)
            {
                none_rep.Add(new SelectListItem("Формирование всех отчетов", "ReportSubjectRazdel11_0_get"));
            }
            else
            {
                // Per-section list: 29 section entries, then "Общий отчет" (general report), 30
                // items in all. Each text is the section title and each value is a
                // ReportSubjectRazdel…_get name. The section number maps to the part code used by
                // the actions below, with dots turned into underscores: "Раздел 5.5.1" becomes
                // "5_5_1".
                none_rep.Add(new SelectListItem("Раздел 1.0 Сведения о половозрастном составе населения субъекта Российской Федерации", "ReportSubjectRazdel1_0_get"));
                none_rep.Add(new SelectListItem("Раздел 2.0 Сведения о количестве инвалидов в возрасте 18 лет и старше и детей-инвалидов, проживающих в субъекте Российской Федерации", "ReportSubjectRazdel2_0_get"));
                none_rep.Add(new SelectListItem("Раздел 2.1 Сведения о количестве инвалидов, имеющих рекомендации в ИПРА/ИПР по направлениям реабилитации и абилитации", "ReportSubjectRazdel2_1_get"));
                none_rep.Add(new SelectListItem("Раздел 3.0 Сведения о количестве инвалидов, которым были реализованы мероприятия по реабилитации и абилитации, предусмотренные ИПРА/ИПР инвалида и ИПРА/ИПР ребенка-инвалида", "ReportSubjectRazdel3_0_get"));
                none_rep.Add(new SelectListItem("Раздел 4.0 Сведения об инвалидах, получивших услуги (мероприятия) по реабилитации и абилитации в организациях, подведомственных органам исполнительной власти в сфере социальной защиты населения, образования, занятости населения, физической культуры и спорта", "ReportSubjectRazdel4_0_get"));
                none_rep.Add(new SelectListItem("Раздел 4.1 Сведения о количестве инвалидов в разрезе основных групп болезней, получивших медицинскую помощь по медицинской реабилитации в медицинских организациях", "ReportSubjectRazdel4_1_get"));
                none_rep.Add(new SelectListItem("Раздел 4.2 Сведения об инвалидах, получивших услуги по санаторно-курортному лечению", "ReportSubjectRazdel4_2_get"));
                none_rep.Add(new SelectListItem("Раздел 4.3 Сведения о пунктах проката ТСР", "ReportSubjectRazdel4_3_get"));
                none_rep.Add(new SelectListItem("Раздел 4.3.1 Сведения об инвалидах, получивших ТСР во временное пользование в пунктах проката", "ReportSubjectRazdel4_3_1_get"));
                none_rep.Add(new SelectListItem("Раздел 4.4 Сведения об инвалидах, обратившихся в службу занятости населения", "ReportSubjectRazdel4_4_get"));
                none_rep.Add(new SelectListItem("Раздел 5.0 Сведения об организациях, предоставляющих инвалидам услуги (мероприятия) по реабилитации и абилитации", "ReportSubjectRazdel5_0_get"));
                none_rep.Add(new SelectListItem("Раздел 5.1 Сведения о количестве организаций, включённых и планируемых к включению в региональную систему комплексной реабилитации и абилитации инвалидов", "ReportSubjectRazdel5_1_get"));
                none_rep.Add(new SelectListItem("Раздел 5.2 Сведения о многопрофильных реабилитационных центрах", "ReportSubjectRazdel5_2_get"));
                none_rep.Add(new SelectListItem("Раздел 5.3 Сведения о медицинских организациях, оказывающих услуги по медицинской реабилитации", "ReportSubjectRazdel5_3_get"));
                none_rep.Add(new SelectListItem("Раздел 5.4 Сведения об организациях в сфере социальной защиты населения, предоставляющих услуги (мероприятия) по реабилитации и абилитации", "ReportSubjectRazdel5_4_get"));
                none_rep.Add(new SelectListItem("Раздел 5.5 Сведения об организациях в сфере образования, предоставляющих услуги по реабилитации и абилитации инвалидов", "ReportSubjectRazdel5_5_get"));
                none_rep.Add(new SelectListItem("Раздел 5.5.1 Сведения об инвалидах, прошедших комплексное психолого-медико-педагогическое обследование на ПМПК", "ReportSubjectRazdel5_5_1_get"));
                none_rep.Add(new SelectListItem("Раздел 5.5.2 Сведения о детях-инвалидах, получивших услуги по психолого-педагогической реабилитации и абилитации в ППМС-центрах", "ReportSubjectRazdel5_5_2_get"));
                none_rep.Add(new SelectListItem("Раздел 5.5.3 Сведения о количестве выпускников-инвалидов 9 и 11 классов, охваченных профориентационной работой", "ReportSubjectRazdel5_5_3_get"));
                none_rep.Add(new SelectListItem("Раздел 5.6 Сведения об организациях в сфере культуры, осуществляющих работу с инвалидами", "ReportSubjectRazdel5_6_get"));
                none_rep.Add(new SelectListItem("Раздел 5.7 Сведения об организациях в сфере физической культуры и спорта, осуществляющих работу с инвалидами", "ReportSubjectRazdel5_7_get"));
                none_rep.Add(new SelectListItem("Раздел 6.0 Сведения о специалистах в сферах здравоохранения, социальной защиты населения, образования, предоставляющих инвалидам услуги (мероприятия) по реабилитации и абилитации, а также о специалистах в сферах культуры, физической культуры и спорта, осуществляющих работу с инвалидами", "ReportSubjectRazdel6_0_get"));
                none_rep.Add(new SelectListItem("Раздел 6.1 Сведения о потребности в специалистах в сферах здравоохранения, социальной защиты населения, образования, предоставляющих инвалидам услуги (мероприятия) по реабилитации и абилитации, а также о специалистах в сферах культуры, физической культуры и спорта, осуществляющих работу с инвалидами", "ReportSubjectRazdel6_1_get"));
                none_rep.Add(new SelectListItem("Раздел 6.2 Сведения о специалистах в сферах здравоохранения, социальной защиты населения, образования, предоставляющих инвалидам услуги (мероприятия) по реабилитации и абилитации, а также о специалистах в сферах культуры, физической культуры и спорта, осуществляющих работу с инвалидами, прошедших обучение за отчетный период", "ReportSubjectRazdel6_2_get"));
                none_rep.Add(new SelectListItem("Раздел 7.0 Сведения об образовательных организациях, расположенных на территории субъекта Российской Федерации и  осуществляющих обучение, профессиональную переподготовку и повышение квалификации специалистов в сфере реабилитации и абилитации инвалидов", "ReportSubjectRazdel7_0_get"));
                none_rep.Add(new SelectListItem("Раздел 8.0 Сведения о результатах оценки региональной системы комплексной реабилитации инвалидов", "ReportSubjectRazdel8_0_get"));
                none_rep.Add(new SelectListItem("Раздел 9.0 Сведения о программных мероприятиях по формированию и развитию системы комплексной реабилитации и абилитации инвалидов", "ReportSubjectRazdel9_0_get"));
                none_rep.Add(new SelectListItem("Раздел 10.0 Организация системы комплексной реабилитации и абилитации инвалидов в возрасте 18 лет и старше и детей-инвалидов в субъекте Российской Федерации", "ReportSubjectRazdel10_0_get"));
                none_rep.Add(new SelectListItem("Раздел 10.1 Нормативное правовое обеспечение формирования и развития системы комплексной реабилитации и абилитации инвалидов в возрасте 18 лет и старше и детей-инвалидов в субъекте Российской Федерации", "ReportSubjectRazdel10_1_get"));
                none_rep.Add(new SelectListItem("Общий отчет", "ReportSubjectAll_get"));
            }

            // Report_selected, set just below, is meant to match one of these Value strings.
            model.Reports_sl = none_rep;

            // An empty string leaves Report_selected at the model's default. Any other value is
            // copied through as given, without checking it against the list.
            if (selected_report != "")
            {
                model.Report_selected = selected_report;
            }

            // Returned as a partial so that it is rendered inside the page from Subject_reports.
            return PartialView("Subject_reports/Subject_reports_get", model);
        }

        /// <summary>
        /// Returns the host page without a model. Its selectors arrive later through
        /// Subject_reports_get.
        /// </summary>
        public IActionResult Subject_reports()
        {
            return View("Subject_reports/Subject_reports");
        }

        /// <summary>
        /// Runs the database function ReportSubjectRazdel{part}_Create(user id, period, region) for
        /// the given part code, from 1_0 to 10_1. The codes compared are all different, so at most
        /// one branch runs even though the checks are separate ifs rather than else-ifs. A part
        /// that matches none of them runs nothing and returns the same message. Unlike
        /// Subject_reports_get, the region here is taken from the request.
        /// </summary>
        [HttpGet]
        public IActionResult Subject_report_create(int selected_period, int region_id, string part)
        {
            // Only User_id is used from the user record; it is passed as the first argument of
            // every function call.
            UserAuthInfo user_info = new UserAuthInfo(this._db, this.User.Identity.Name);

            if (part == "1_0")
            {
                // The function is called through SELECT, and ExecuteSqlRaw's row-count result is
                // discarded. The {0}..{2} placeholders become command parameters rather than being
                // spliced into the SQL text. A database error propagates out of the action, so no
                // dialog is returned in that case.
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel1_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "2_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel2_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "2_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel2_1_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "3_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel3_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "4_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "4_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_1_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "4_2")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_2_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "4_3")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_3_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            // Three-level codes such as "4_3_1" are compared as whole strings, so "4_3" and
            // "4_3_1" never trigger each other's branch.
            if (part == "4_3_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_3_1_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "4_4")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_4_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_1_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_2")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_2_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_3")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_3_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_4")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_4_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_5")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_5_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_1_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_5_2")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_2_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_5_3")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_3_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_6")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_6_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "5_7")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_7_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "6_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel6_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "6_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel6_1_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "6_2")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel6_2_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "7_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel7_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "8_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel8_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "9_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel9_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "10_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel10_0_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }
            if (part == "10_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel10_1_Create({0},{1},{2})", user_info.User_id, selected_period, region_id);
            }

            // The message type is EditOk and the Reload option is No. "Init_report()" is handed to
            // the dialog together with them. It is the same result whatever branch ran.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No, "Init_report()"));
        }

        /// <summary>
        /// Has no HTTP method attribute, unlike the two actions marked HttpGet. It handles only
        /// parts 10_0 and 10_1 and calls ReportSubjectRazdel{part}_Add with index_id as a fourth
        /// argument after user, period and region. Any other part runs nothing and still returns
        /// the standard message.
        /// </summary>
        public IActionResult Subject_report_add(int selected_period, int region_id, string part, int index_id)
        {
            UserAuthInfo user_info = new UserAuthInfo(this._db, this.User.Identity.Name);

            if (part == "10_0")
            {
                // index_id is passed through unchanged. Its meaning is defined only by the
                // database function.
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel10_0_Add({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, index_id);
            }
            if (part == "10_1")
            {
                // Same argument order as the 10_0 call; only the function name differs.
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel10_1_Add({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, index_id);
            }
            // Same dialog as Subject_report_create, so the client handles both actions alike.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No, "Init_report()"));
        }

        /// <summary>
        /// Calls ReportSubjectRazdel{part}_Form for 14 part codes: 2_0, 4_0, 4_1, 5_0 to 5_7 and
        /// 6_0 to 6_2. The sub-sections 5_5_1 to 5_5_3 have no Form branch. The arguments are user,
        /// period, region and a fixed item type. Other codes run nothing but still return the
        /// standard message. Like the other actions, it has no try/catch, so a failing call
        /// surfaces as an exception.
        /// </summary>
        public IActionResult Subject_report_form(int selected_period, int region_id, string part)
        {
            UserAuthInfo user_info = new UserAuthInfo(this._db, this.User.Identity.Name);
            // The item type is always PeriodItemType.Main, cast to int because the SQL function
            // receives it as a plain numeric parameter. Every Form call in this action therefore
            // works on the same item type.
            int item_type = (int)EnumMtbContainer.PeriodItemType.Main;

            if (part == "2_0")
            {
                // The four placeholders must stay in this order (user, period, region, item type)
                // to match the function's parameter positions.
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel2_0_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "4_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_0_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "4_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_1_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_0_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_1_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_2")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_2_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_3")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_3_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_4")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_4_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_5")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_6")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_6_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "5_7")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_7_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "6_0")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel6_0_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "6_1")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel6_1_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }
            if (part == "6_2")
            {
                _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel6_2_Form({0},{1},{2},{3})", user_info.User_id, selected_period, region_id, item_type);
            }

            // The dialog is identical to the other two actions, so callers cannot tell from the
            // response which, if any, function ran.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No, "Init_report()"));
        }

        #endregion
    }
}
