/*
 * Serves the data-entry screens for report sections 10 through 14 of one executor and one
 * accounting period, as a get action and an edit action for each section. A get action first runs
 * a database function that prepares that section's rows for the user, period and executor. It then
 * reads the rows with type 0, can narrow them to one Id remembered in session, and renders a
 * partial view with the records, a closed-period flag and paging data. An edit action checks the
 * period through Check_period, copies the posted values onto the matching stored rows, stamps who
 * changed them and when, and saves everything in one call. Every action uses the controller's
 * shared _db context, and the get actions use the loadingTime timer, started before and ended
 * after the work it measures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using ipra.Models;
using ipra.Models.Pagination;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using Microsoft.AspNetCore.Authentication;
using System.Security.Claims;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        #region СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/ Сохранение сведений подразделения (1.0/100)    (начало)
        /// <summary>
        /// Builds the section 10 grid; unlike sections 11 and 14, it loads every matching row
        /// rather than a single page.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel10_0_get(ReportRazdel10_0_ViewFilter filter)
        {
            // The posted filter becomes the model's Filter, so later changes to filter, such as
            // restoring Id from session, also reach the view.
            var model = new ReportRazdel10_0_ViewModel { Filter = filter };
            // Starts the shared timer; the ToEnd call after the rows load closes the span that
            // SetProps reports.
            loadingTime.ToStart();

            // Looks up the signed-in user by login name; User_id feeds the preparation function
            // here and the audit stamp in the edit actions.
            UserAuthInfo auth = new UserAuthInfo(_db, User.Identity.Name);
            // Prepares the section 10 rows before they are read. EF Core sends the interpolated
            // values as parameters, not spliced text. The query below keeps only Type 0 rows, the
            // same value passed here as the last argument.
            _db.Database.ExecuteSqlInterpolated($"select reportrazdel10_0_form({auth.User_id},{filter.Period_id},{filter.Executor_id},{0})");

            // The query is not run yet, so the Id filter, ordering and count are added to it and
            // run only after the preparation step.
            var records = _db.ReportRazdel100
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();

            // Each section has its own session key, so each grid remembers its own Id filter
            // separately.
            WorkSession session = new WorkSession(HttpContext, "reprazd10_0_groups");
            // A POST stores the requested Id, and a null Id clears the filter; any other method
            // takes the last stored Id instead.
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = session.Get("Id");
            }

            // A null Id means no row filter: every prepared row of the period for the executor is
            // shown.
            if (filter.Id != null)
            {
                // If the text is not a number, TryParse leaves val at 0, so an Id of "abc" keeps
                // only rows whose Id is 0.
                int.TryParse(filter.Id, out var val);
                records = records.Where(x => x.Id == val);
            }

            // True only when the period exists and is marked closed; an unknown Period_id gives
            // false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Ordered by disease class with no Skip or Take, so every row is loaded whatever Page
            // holds.
            model.Records = records.OrderBy(c => c.Diseasemainclass).ToList();
            loadingTime.ToEnd();
            // Passes the total row count (a separate COUNT over the same filters), the timer, the
            // number of loaded rows, the current page and the view name used for paging links.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_10_0_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_10_0_get", model);
        }
        /// <summary>
        /// Saves section 10 adult and child counts for appeals and hospital stays. Posted rows only
        /// update stored rows and are never inserted.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel10_0_edit(IEnumerable<ReportRazdel10_0_model> model)
        {
            // Only the first posted row's period is checked, and an empty list checks period 0. A
            // non-null result is returned as the response, and nothing is saved.
            var test_result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (test_result != null)
                return test_result;

            // Loaded once, so every row changed in this request is stamped with the same user id.
            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var model_value in model)
            {
                // One lookup runs per posted row. A match needs Type 0 and the same executor,
                // period and Id, so an Id that belongs to another executor or period finds
                // nothing.
                var dbvalue = _db.ReportRazdel100.Where(x => x.Type == 0).Where(x => x.Executor == model_value.Executor).Where(x => x.Accountingperiod == model_value.Accountingperiod).Where(x => x.Id == model_value.Id).FirstOrDefault();
                // Posted rows with no stored match are skipped silently, and the request still
                // reports success.
                if (dbvalue != null)
                {
                    // Assigning to the tracked entity marks it as modified; nothing is written
                    // until SaveChanges.
                    dbvalue.Cntappeal1Adult  = model_value.Cntappeal1Adult;
                    dbvalue.Cntappeal1Child  = model_value.Cntappeal1Child;
                    dbvalue.Cntappeal2Adult  = model_value.Cntappeal2Adult;
                    dbvalue.Cntappeal2Child  = model_value.Cntappeal2Child;
                    dbvalue.Cnthospital1Adult = model_value.Cnthospital1Adult;
                    dbvalue.Cnthospital1Child = model_value.Cnthospital1Child;
                    dbvalue.Cnthospital2Adult = model_value.Cnthospital2Adult;
                    dbvalue.Cnthospital2Child = model_value.Cnthospital2Child;
                    // The server's local time and the user id together record the latest edit of
                    // the row.
                    dbvalue.Modifydate = DateTime.Now;
                    dbvalue.Modifyuser = user_info.User_id;
                }
            }
            try
            {
                // One call writes all changed rows together, so when it fails none of this
                // request's changes are stored.
                _db.SaveChanges();
            }
            catch
            {
                // Any exception becomes a generic failure dialog with no details; Reload.No leaves
                // the page as it is.
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            // The success dialog also does not reload, so the grid keeps the values the user
            // typed.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
        #endregion СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/  Сохранение сведений подразделения (1.0/100)    (конец)

        #region СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/ Отчет "Сведения о спецификах трудоустройства детей-инвалидов (СК21 Ч1)"    (начало)
        /// <summary>
        /// Saves the four model-level values of section 11 onto stored rows matched by type,
        /// executor, period and Id.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel11_0_edit(IEnumerable<ReportRazdel11_0_model> model)
        {
            // Uses the same gate as the other edits: the first row's period, or 0 for empty input.
            // A non-null result stops the save.
            var test_result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (test_result != null)
                return test_result;

            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var model_value in model)
            {
                // Rows posted with an Id outside this executor and period are not found, and they
                // are skipped.
                var dbvalue = _db.ReportRazdel110.Where(x => x.Type == 0).Where(x => x.Executor == model_value.Executor).Where(x => x.Accountingperiod == model_value.Accountingperiod).Where(x => x.Id == model_value.Id).FirstOrDefault();
                if (dbvalue != null)
                {
                    // Convert.ToInt16 turns each posted value into a short for storage; if the
                    // value is a boolean, true becomes 1 and false becomes 0.
                    dbvalue.IsModellevel1 = Convert.ToInt16(model_value.IsModellevel1);
                    dbvalue.IsModellevel2 = Convert.ToInt16(model_value.IsModellevel2);
                    dbvalue.IsModellevel3 = Convert.ToInt16(model_value.IsModellevel3);
                    dbvalue.IsModellevel4 = Convert.ToInt16(model_value.IsModellevel4);
                    dbvalue.Modifydate = DateTime.Now;
                    dbvalue.Modifyuser = user_info.User_id;
                }
            }
            try
            {
                // All four value columns and the audit stamps of every matched row are saved
                // together or not at all.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
        /// <summary>
        /// Builds the section 11 grid ordered by Id and loads only one page. For example, Page 3
        /// with a PageSize of 20 skips 40 rows and takes rows 41 to 60, while Page 1 skips none.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel11_0_get(ReportRazdel11_0_ViewFilter filter)
        {
            // 1. Модель представления для передачи данных в *.cshtml
            ReportRazdel11_0_ViewModel model = new ReportRazdel11_0_ViewModel() { Filter = filter };

            //       3.1. Измерение времени загрузки страницы (начало)
            loadingTime.ToStart();

            // The user's id is passed to the preparation function that runs next.
            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            // Процедура подготовки данных к выдаче на экран
            _db.Database.ExecuteSqlInterpolated($"select reportrazdel11_0_form({user_info.User_id},{filter.Period_id},{filter.Executor_id},{0})");

            // 2. Формирование временной таблицы которая может поддаваться фильтрации по параметрам пользователя
            IQueryable<ReportRazdel110> data = _db.ReportRazdel110.Where(x => x.Executor == filter.Executor_id).Where(x => x.Accountingperiod == filter.Period_id).Where(x => x.Type == 0).AsQueryable();

            //       установленные параметры фильтрации, сортировки и например числе записей на одной странице
            WorkSession worksession = new WorkSession(HttpContext, "reprazd11_0_groups");
            // A POST saves the Id under the section 11 key; any other method restores the Id saved
            // earlier.
            if (HttpContext.Request.Method == "POST")
            {
                worksession.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = worksession.Get("Id");
            }
            if (filter.Id != null)
            {
                // A non-numeric Id parses to 0, so only a row with Id 0 could match.
                Int32.TryParse(filter.Id, out int number);
                data = data.Where(x => x.Id == number);
            }


            // The view gets this flag through the filter: true only for an existing, closed
            // period.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // Собственно выборка записей
            model.Records = data.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            // 3. Некоторые вычисления для отпраления на страницу
            //      3.1. Измерение времени загрузки страницы (конец)
            loadingTime.ToEnd();

            // Подготовка страниц для отображения
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_11_0_get");

            // The model carries the single loaded page together with the total count from
            // SetProps, so the view can draw page links.
            return PartialView("DicExecutors/Reports/ReportRazdel_11_0_get", model);
        }
        #endregion СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/  Отчет "Сведения о спецификах трудоустройства детей-инвалидов (СК21 Ч1)"    (конец)

        #region СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/ Отчет "Мероприятия по пропаганде мер медицинской профилактики и реабилитации детей-инвалидов, труда детей-инвалидов (СК25)"    (начало)
        /// <summary>
        /// Builds the section 12 grid ordered by specialist post, loading all matching rows at
        /// once.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel12_0_get(ReportRazdel12_0_ViewFilter filter)
        {
            // 1. Модель представления для передачи данных в *.cshtml
            ReportRazdel12_0_ViewModel model = new ReportRazdel12_0_ViewModel() { Filter = filter };

            //       3.1. Измерение времени загрузки страницы (начало)
            loadingTime.ToStart();

            // Resolves the user id for the section 12 preparation function.
            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            // Процедура подготовки данных к выдаче на экран
            _db.Database.ExecuteSqlInterpolated($"select reportrazdel12_0_form({user_info.User_id},{filter.Period_id},{filter.Executor_id},{0})");

            // 2. Формирование временной таблицы которая может поддаваться фильтрации по параметрам пользователя
            IQueryable<ReportRazdel120> data = _db.ReportRazdel120.Where(x => x.Executor == filter.Executor_id).Where(x => x.Accountingperiod == filter.Period_id).Where(x => x.Type == 0).AsQueryable();

            //       установленные параметры фильтрации, сортировки и например числе записей на одной странице
            WorkSession worksession = new WorkSession(HttpContext, "reprazd12_0_groups");
            // Session key reprazd12_0_groups holds this section's remembered Id apart from the
            // other sections.
            if (HttpContext.Request.Method == "POST")
            {
                worksession.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = worksession.Get("Id");
            }
            if (filter.Id != null)
            {
                // An Id that fails to parse becomes 0 and narrows the result to rows with Id 0.
                Int32.TryParse(filter.Id, out int number);
                data = data.Where(x => x.Id == number);
            }

            // False when the period id matches no period or the period is still open.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // Собственно выборка записей
            model.Records = data.OrderBy(c => c.Specialistpost).ToList();

            // 3. Некоторые вычисления для отпраления на страницу
            //      3.1. Измерение времени загрузки страницы (конец)
            loadingTime.ToEnd();

            // Подготовка страниц для отображения
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_12_0_get");

            // Records holds every row, while the total passed to SetProps comes from a separate
            // count over the same filters.
            return PartialView("DicExecutors/Reports/ReportRazdel_12_0_get", model);
        }
        /// <summary>
        /// Saves four person counts of section 12 onto the stored rows that match the posted type,
        /// executor, period and Id.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel12_0_edit(IEnumerable<ReportRazdel12_0_model> model)
        {
            // The period check uses the first row only and stops the save when Check_period
            // returns a result.
            var test_result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (test_result != null)
                return test_result;

            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var model_value in model)
            {
                // One query runs per posted row; unmatched rows are silently ignored.
                var dbvalue = _db.ReportRazdel120.Where(x => x.Type == 0).Where(x => x.Executor == model_value.Executor).Where(x => x.Accountingperiod == model_value.Accountingperiod).Where(x => x.Id == model_value.Id).FirstOrDefault();
                if (dbvalue != null)
                {
                    // The counts are copied exactly as posted, with no range or total checks here.
                    dbvalue.CntpersPlan = model_value.CntpersPlan;
                    dbvalue.CntpersEmployed = model_value.CntpersEmployed;
                    dbvalue.CntpersFact = model_value.CntpersFact;
                    dbvalue.CntpersNeed = model_value.CntpersNeed;
                    dbvalue.Modifydate = DateTime.Now;
                    dbvalue.Modifyuser = user_info.User_id;
                }
            }
            try
            {
                // A single save covers every matched row, so the save fully succeeds or fully
                // fails.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
        #endregion СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/  Отчет "Мероприятия по пропаганде мер медицинской профилактики и реабилитации детей-инвалидов, труда детей-инвалидов (СК25)"    (конец)

        #region СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/ Отчет "Информация о результатах работы учреждения в сфере профессионального образования"    (начало)
        /// <summary>
        /// Builds the section 13 grid ordered by specialist post, with no paging applied to the
        /// rows.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel13_0_get(ReportRazdel13_0_ViewFilter filter)
        {
            // 1. Модель представления для передачи данных в *.cshtml
            ReportRazdel13_0_ViewModel model = new ReportRazdel13_0_ViewModel() { Filter = filter };

            //       3.1. Измерение времени загрузки страницы (начало)
            loadingTime.ToStart();

            // The user's id is passed to the section 13 preparation function.
            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            // Процедура подготовки данных к выдаче на экран
            _db.Database.ExecuteSqlInterpolated($"select reportrazdel13_0_form({user_info.User_id},{filter.Period_id},{filter.Executor_id},{0})");

            // 2. Формирование временной таблицы которая может поддаваться фильтрации по параметрам пользователя
            IQueryable<ReportRazdel130> data = _db.ReportRazdel130.Where(x => x.Executor == filter.Executor_id).Where(x => x.Accountingperiod == filter.Period_id).Where(x => x.Type == 0).AsQueryable();

            //       установленные параметры фильтрации, сортировки и например числе записей на одной странице
            WorkSession worksession = new WorkSession(HttpContext, "reprazd13_0_groups");
            // Stores the Id on POST; otherwise takes the value last stored for section 13.
            if (HttpContext.Request.Method == "POST")
            {
                worksession.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = worksession.Get("Id");
            }
            if (filter.Id != null)
            {
                // A non-numeric Id falls back to 0 through TryParse.
                Int32.TryParse(filter.Id, out int number);
                data = data.Where(x => x.Id == number);
            }

            // The flag is true only if the period exists and is closed.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // Собственно выборка записей
            model.Records = data.OrderBy(c => c.Specialistpost).ToList();

            // 3. Некоторые вычисления для отпраления на страницу
            //      3.1. Измерение времени загрузки страницы (конец)
            loadingTime.ToEnd();

            // Подготовка страниц для отображения
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_13_0_get");

            // Renders the section 13 partial view with all loaded rows.
            return PartialView("DicExecutors/Reports/ReportRazdel_13_0_get", model);
        }

        /// <summary>
        /// Saves the two section 13 counts on the stored rows matched by posted type, executor,
        /// period and Id.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel13_0_edit(IEnumerable<ReportRazdel13_0_model> model)
        {
            // The first row's period decides whether saving is allowed; an empty list checks
            // period 0.
            var test_result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (test_result != null)
                return test_result;

            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var model_value in model)
            {
                // Posted rows with no stored match are left out, and no error is reported for
                // them.
                var dbvalue = _db.ReportRazdel130.Where(x => x.Type == 0).Where(x => x.Executor == model_value.Executor).Where(x => x.Accountingperiod == model_value.Accountingperiod).Where(x => x.Id == model_value.Id).FirstOrDefault();
                if (dbvalue != null)
                {
                    // Only these two columns and the audit stamps change; other stored columns
                    // keep their values.
                    dbvalue.CntpersKvalif = model_value.CntpersKvalif;
                    dbvalue.CntpersProf   = model_value.CntpersProf ;
                    dbvalue.Modifydate = DateTime.Now;
                    dbvalue.Modifyuser = user_info.User_id;
                }
            }
            try
            {
                // Saves every updated row in one call.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
        #endregion СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/Отчет "Информация о результатах работы учреждения в сфере профессионального образования"    (конец)

        #region СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/ Отчет "Сведения об оказании протезно-ортопедической помощи детям-инвалидам (СК26)"    (начало)
        /// <summary>
        /// Builds the section 14 grid ordered by Id and paged like section 11: with a PageSize of
        /// 10, Page 2 skips 10 rows and takes the next 10.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel14_0_get(ReportRazdel14_0_ViewFilter filter)
        {
            // 1. Модель представления для передачи данных в *.cshtml
            ReportRazdel14_0_ViewModel model = new ReportRazdel14_0_ViewModel() { Filter = filter };

            //       3.1. Измерение времени загрузки страницы (начало)
            loadingTime.ToStart();

            // The user's id goes to the section 14 preparation function.
            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            // Процедура подготовки данных к выдаче на экран
            _db.Database.ExecuteSqlInterpolated($"select reportrazdel14_0_form({user_info.User_id},{filter.Period_id},{filter.Executor_id},{0})");

            // 2. Формирование временной таблицы которая может поддаваться фильтрации по параметрам пользователя
            IQueryable<ReportRazdel140> data = _db.ReportRazdel140.Where(x => x.Executor == filter.Executor_id).Where(x => x.Accountingperiod == filter.Period_id).Where(x => x.Type == 0).AsQueryable();

            //       установленные параметры фильтрации, сортировки и например числе записей на одной странице
            WorkSession worksession = new WorkSession(HttpContext, "reprazd14_0_groups");
            // A POST remembers the requested Id under the section 14 key; any other method reuses
            // the stored one.
            if (HttpContext.Request.Method == "POST")
            {
                worksession.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = worksession.Get("Id");
            }
            if (filter.Id != null)
            {
                // An Id that fails to parse becomes 0.
                Int32.TryParse(filter.Id, out int number);
                data = data.Where(x => x.Id == number);
            }


            // Closed state of the period; false for an unknown period id.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // Собственно выборка записей
            model.Records = data.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            // 3. Некоторые вычисления для отпраления на страницу
            //      3.1. Измерение времени загрузки страницы (конец)
            loadingTime.ToEnd();

            // Подготовка страниц для отображения
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_14_0_get");

            // Returns one page of section 14 rows plus the paging data set by SetProps.
            return PartialView("DicExecutors/Reports/ReportRazdel_14_0_get", model);
        }
        /// <summary>
        /// Saves section 14 totals, the period breakdown and the coefficient onto the matched
        /// stored rows.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel14_0_edit(IEnumerable<ReportRazdel14_0_model> model)
        {
            // Check_period gets the first posted row's period; a non-null result is returned, and
            // nothing is changed.
            var test_result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (test_result != null)
                return test_result;

            UserAuthInfo user_info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var model_value in model)
            {
                // A match needs the same type, executor, period and Id; posted rows without a
                // match are dropped.
                var dbvalue = _db.ReportRazdel140.Where(x => x.Type == 0).Where(x => x.Executor == model_value.Executor).Where(x => x.Accountingperiod == model_value.Accountingperiod).Where(x => x.Id == model_value.Id).FirstOrDefault();
                if (dbvalue != null)
                {
                    // The overall count is copied as posted.
                    dbvalue.CntAll = model_value.CntAll;

                    dbvalue.CntPeriodall = model_value.CntPeriodall;
                    dbvalue.CntPeriodreg = model_value.CntPeriodreg;
                    dbvalue.CntPeriodfed = model_value.CntPeriodfed;
                    // The coefficient is stored as posted; it is not recalculated from the counts
                    // above.
                    dbvalue.KoefSecurity = model_value.KoefSecurity;

                    dbvalue.Modifydate = DateTime.Now;
                    dbvalue.Modifyuser = user_info.User_id;
                }
            }
            try
            {
                // One save writes all matched rows together.
                _db.SaveChanges();
            }
            catch
            {
                // Any save exception shows the failure dialog without reloading the page.
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            // Success is reported even if no posted row matched a stored row.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
        #endregion СПРАВОЧНИКИ ИСПОЛНИТЕЛЕЙ РАбОТ/  Отчет "Сведения об оказании протезно-ортопедической помощи детям-инвалидам (СК26)"    (конец)
    }
}
