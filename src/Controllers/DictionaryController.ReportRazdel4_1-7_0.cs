/*
 * Four report sections (4_1, 5_0, 6_0, 7_0) each get a pair of POST actions that share the
 * controller's _db context and loadingTime timer. Each _get action first calls a database function
 * that builds that section's rows for the chosen executor and period. It then reads the Type 0
 * rows for that executor and period, can narrow them to one Id kept in the session, and renders a
 * partial view. Each _edit action checks the period, copies the editable fields onto matching
 * stored rows, stamps who changed them and when, and saves everything in one call. The build call
 * has to run before the query, because the query reads the rows it produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ipra.Models;
using Microsoft.AspNetCore.Mvc;
using ipra.Models.Pagination;
using Microsoft.EntityFrameworkCore;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        //Раздел 4_1

        [HttpPost]
        public IActionResult ReportRazdel4_1_get(ReportRazdel4_1_ViewFilter filter)
        {
            var model = new ReportRazdel4_1_ViewModel { Filter = filter };
            // The timer is started before the build call, so the displayed loading time includes
            // the database function as well as the queries.
            loadingTime.ToStart();
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            // ExecuteSqlInterpolated sends the interpolated values as SQL parameters, not as
            // literal text; section 4_1 passes three arguments, while the other sections pass a
            // fourth value of 0.
            _db.Database.ExecuteSqlInterpolated($@"select reportrazdel4_1_create({auth.User_id},{filter.Period_id},{filter.Executor_id})");
            // Only the query is defined here; nothing is sent to the database until the Count and
            // ToList calls below.
            var records = _db.ReportRazdel41
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();
            // Each section uses its own session key, so an Id filter remembered for one section
            // does not affect another.
            var session = new WorkSession(HttpContext, "reprazd4_1_groups");
            // A POST stores the filter's Id in the session (even when it is null); any other
            // method reads the stored Id back into the filter.
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = session.Get("Id");
            }

            if (filter.Id != null)
            {
                // If the Id is not numeric, TryParse leaves tmp at 0, so for example "abc" filters
                // on Id == 0.
                int.TryParse(filter.Id, out var tmp);
                records = records.Where(x => x.Id == tmp);
            }

            // This is true only if the period exists and is closed; an unknown period id gives
            // false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Sorting by Id keeps the pages stable. For example, Page 3 with a PageSize of 20
            // skips 40 rows and takes 20, while Page 1 skips none.
            model.Records = records
                .OrderBy(c => c.Id)
                .Skip((filter.Page - 1) * model.PageInfo.PageSize)
                .Take(model.PageInfo.PageSize)
                .ToList();

            //Время загрузки страницы и отображаемых записей
            loadingTime.ToEnd();
            // records.Count() runs a separate count query on the unpaged filter, so the total
            // covers every matching row, not just the current page.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_4_1_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_4_1_get", model);
        }

        [HttpPost]
        public IActionResult ReportRazdel4_1_edit(IEnumerable<ReportRazdel4_1_model> model)
        {
            // Only the first item's period is passed to the check, and an empty list passes 0. A
            // non-null result is returned unchanged and nothing is edited.
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var item in model)
            {
                // A stored row is matched on Type 0, executor, period and Id together. An item
                // with no match is skipped and produces no error.
                var rec = _db.ReportRazdel41
                    .Where(x => x.Type == 0)
                    .Where(x => x.Executor == item.Executor)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();
                if (rec != null)
                {
                    // Each flag goes through Convert.ToInt16 before it is assigned. A value that
                    // cannot be converted throws here, outside the try block below, so the dialog
                    // is not returned.
                    rec.IsStdost1 = Convert.ToInt16(item.IsStdost1);
                    rec.IsStdost2 = Convert.ToInt16(item.IsStdost2);
                    rec.IsStdost3 = Convert.ToInt16(item.IsStdost3);
                    rec.IsStdost4 = Convert.ToInt16(item.IsStdost4);
                    // The change stamp uses local server time and the id of the logged-in user
                    // found at the start of the action.
                    rec.Modifydate = DateTime.Now;
                    rec.Modifyuser = auth.User_id;
                }
            }
            // All tracked changes are written in one SaveChanges call. Any exception there gives
            // an EditFailure dialog, and on success an EditOk dialog is shown; neither dialog asks
            // for a reload.
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        //Раздел 5_0

        [HttpPost]
        public IActionResult ReportRazdel5_0_get(ReportRazdel5_0_ViewFilter filter)
        {
            var model = new ReportRazdel5_0_ViewModel { Filter = filter };
            loadingTime.ToStart();
            var executor = _db.DicExecutors
                .Where(x => x.Id == filter.Executor_id)
                .FirstOrDefault();
            // The build runs only for a found executor whose Propertyform is not 1 and whose
            // IsMedicallic is true. A missing executor makes the second test false, so the build
            // is skipped.
            if (executor?.Propertyform != 1 && executor?.IsMedicallic == true)
            {
                var auth = new UserAuthInfo(_db, User.Identity.Name);
                _db.Database.ExecuteSqlInterpolated($@"select reportrazdel5_0_form({auth.User_id},{filter.Period_id},{filter.Executor_id},0)");
            }

            // Rows are read even when the build was skipped, so any rows already stored for this
            // executor and period are still shown.
            var records = _db.ReportRazdel50
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();
            var session = new WorkSession(HttpContext, "reprazd5_0_groups");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = session.Get("Id");
            }

            if (filter.Id != null)
            {
                int.TryParse(filter.Id, out var tmp);
                records = records.Where(x => x.Id == tmp);
            }

            // As in section 4_1, the closed flag is false when no period with this id exists.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            model.Records = records
                .OrderBy(c => c.Id)
                .Skip((filter.Page - 1) * model.PageInfo.PageSize)
                .Take(model.PageInfo.PageSize)
                .ToList();

            //Время загрузки страницы и отображаемых записей
            loadingTime.ToEnd();
            // The total passed to SetProps comes from the unpaged query, while the shown count is
            // the size of the current page.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_5_0_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_5_0_get", model);
        }

        [HttpPost]
        public IActionResult ReportRazdel5_0_edit(IEnumerable<ReportRazdel5_0_model> model)
        {
            // This follows the same period check as section 4_1, where an empty list checks period
            // 0.
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var item in model)
            {
                var rec = _db.ReportRazdel50
                    .Where(x => x.Type == 0)
                    .Where(x => x.Executor == item.Executor)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();
                if (rec != null)
                {
                    // Only the adult and child flags are editable in this section; each is
                    // converted to a 16-bit integer before it is stored.
                    rec.IsAdult = Convert.ToInt16(item.IsAdult);
                    rec.IsChild = Convert.ToInt16(item.IsChild);
                    rec.Modifydate = DateTime.Now;
                    rec.Modifyuser = auth.User_id;
                }
            }
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        //Раздел 6_0

        [HttpPost]
        public IActionResult ReportRazdel6_0_get(ReportRazdel6_0_ViewFilter filter)
        {
            var model = new ReportRazdel6_0_ViewModel { Filter = filter };
            loadingTime.ToStart();
            var executor = _db.DicExecutors
                .Where(x => x.Id == filter.Executor_id)
                .FirstOrDefault();
            // Section 6_0 mirrors section 5_0, but it skips the build when Propertyform is 3 or
            // when IsEducationlic is not true, which includes the case where no executor is found.
            if (executor?.Propertyform != 3 && executor?.IsEducationlic == true)
            {
                var auth = new UserAuthInfo(_db, User.Identity.Name);
                _db.Database.ExecuteSqlInterpolated($@"select reportrazdel6_0_form({auth.User_id},{filter.Period_id},{filter.Executor_id},0)");
            }

            // Existing rows are shown even when the build did not run for this request.
            var records = _db.ReportRazdel60
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();
            var session = new WorkSession(HttpContext, "reprazd6_0_groups");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = session.Get("Id");
            }

            if (filter.Id != null)
            {
                int.TryParse(filter.Id, out var tmp);
                records = records.Where(x => x.Id == tmp);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            model.Records = records
                .OrderBy(c => c.Id)
                .Skip((filter.Page - 1) * model.PageInfo.PageSize)
                .Take(model.PageInfo.PageSize)
                .ToList();

            //Время загрузки страницы и отображаемых записей
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_6_0_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_6_0_get", model);
        }

        [HttpPost]
        public IActionResult ReportRazdel6_0_edit(IEnumerable<ReportRazdel6_0_model> model)
        {
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var item in model)
            {
                var rec = _db.ReportRazdel60
                    .Where(x => x.Type == 0)
                    .Where(x => x.Executor == item.Executor)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();
                if (rec != null)
                {
                    // IsThere is the only editable field in this section and is converted to a
                    // 16-bit integer before it is stored.
                    rec.IsThere = Convert.ToInt16(item.IsThere);
                    rec.Modifydate = DateTime.Now;
                    rec.Modifyuser = auth.User_id;
                }
            }
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        //Раздел 7_0

        [HttpPost]
        public IActionResult ReportRazdel7_0_get(ReportRazdel7_0_ViewFilter filter)
        {
            var model = new ReportRazdel7_0_ViewModel { Filter = filter };
            loadingTime.ToStart();
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            // This section always calls its build function, with no check on the executor's
            // attributes.
            _db.Database.ExecuteSqlInterpolated($@"select reportrazdel7_0_form({auth.User_id},{filter.Period_id},{filter.Executor_id},0)");

            var records = _db.ReportRazdel70
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();
            var session = new WorkSession(HttpContext, "reprazd7_0_groups");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = session.Get("Id");
            }

            if (filter.Id != null)
            {
                int.TryParse(filter.Id, out var tmp);
                records = records.Where(x => x.Id == tmp);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // This section is not paged: it sorts by Rehabdirection and loads every matching row,
            // so Page affects only what SetProps receives.
            model.Records = records
                .OrderBy(c => c.Rehabdirection)
                .ToList();

            //Время загрузки страницы и отображаемых записей
            loadingTime.ToEnd();
            // Because nothing is skipped, the total count and the shown count come from the same
            // filter and normally match.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_7_0_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_7_0_get", model);
        }

        [HttpPost]
        public IActionResult ReportRazdel7_0_edit(IEnumerable<ReportRazdel7_0_model> model)
        {
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var item in model)
            {
                var rec = _db.ReportRazdel70
                    .Where(x => x.Type == 0)
                    .Where(x => x.Executor == item.Executor)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();
                if (rec != null)
                {
                    // The four count fields are copied as they are, with no conversion, unlike the
                    // flag fields in the other sections.
                    rec.CntpersServAdult = item.CntpersServAdult;
                    rec.CntpersServChild = item.CntpersServChild;
                    rec.CntservAdult = item.CntservAdult;
                    rec.CntservChild = item.CntservChild;
                    rec.Modifydate = DateTime.Now;
                    rec.Modifyuser = auth.User_id;
                }
            }
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
    }
}
