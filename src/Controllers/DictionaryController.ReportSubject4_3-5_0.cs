/*
 * Serves the grids and batch edits for four report sections: 4.3, 4.3.1, 4.4 and 5.0. Each get
 * action first runs a database function with the user, period and region. It then reads that
 * section's rows with Type 0 for the same period and region, optionally narrows them to one Id
 * kept in a work session, and renders a partial view. Each edit action checks the period with
 * Check_period, copies the editable counts onto matching tracked rows, and saves them with one
 * SaveChanges call. The reply is a dialog message partial view, on success or on failure.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Npgsql;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using ipra.Models;
using ipra.Models.Pagination;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        [HttpPost]
        public IActionResult ReportSubjectRazdel4_3_get(ReportSubjectRazdel4_3_ViewFilter filter)
        {
            ReportSubjectRazdel4_3_ViewModel model = new ReportSubjectRazdel4_3_ViewModel { Filter = filter };

            // The timer starts before the database function runs, so the reported loading time
            // covers the function, the page query and the count query up to ToEnd.
            loadingTime.ToStart();

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            // EF Core turns the {0}..{2} placeholders into SQL parameters rather than splicing the
            // values into the text. The call must finish before the query below runs, because that
            // query reads the table the function is called for.
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_3_Create({0},{1},{2})", userInfo.User_id, filter.Period_id, filter.Region_id);

            // The query is deferred: nothing is read until ToList and Count below, so the Id
            // filter added later still becomes part of the SQL.
            var records = _db.ReportSubjectRazdel43.Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Region == filter.Region_id)
                .Where(x => x.Type == 0).AsQueryable();

            var ws = new WorkSession(HttpContext, "report_subject_razdel4_3");
            // On POST the submitted Id, null included, is stored in the session under this
            // section's key. Otherwise the stored Id is read back into the filter, so each section
            // remembers its own Id separately.
            if (HttpContext.Request.Method == "POST")
                ws.Set("Id", filter.Id);
            else
                filter.Id = ws.Get("Id");

            if (filter.Id != null)
            {
                int number = 0;
                // A value that is not a valid integer leaves number at 0, so an Id of "abc"
                // filters on Id == 0 rather than being ignored.
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            // Period_close is true only when a period with this Id exists and is closed; an
            // unknown period id gives false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            model.PageInfo.PageSize = 100;

            // Rows are ordered by Id before paging. For example, Page 3 with PageSize 100 skips
            // 200 rows and takes rows 201 to 300.
            model.Records = records.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // records.Count() runs a separate query with the same filters but without Skip and
            // Take. SetProps therefore gets both the total row count and the number of rows on
            // this page.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel4_3_get");
            return PartialView("Subject_reports/ReportSubjectRazdel4_3_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel4_3_edit(IEnumerable<ReportSubjectRazdel4_3_model> model)
        {
            // Only the first item's period is checked, and an empty list passes 0. Items are then
            // matched by their own period values.
            IActionResult error = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (error != null) { return error; }

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {
                // The row must match Type 0, region, period and Id together. If any of these
                // differ from the stored row, FirstOrDefault returns null and the item is skipped
                // without an error.
                ReportSubjectRazdel43 edit = _db.ReportSubjectRazdel43
                    .Where(x => x.Type == 0)
                    .Where(x => x.Region == item.Region)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();

                if (edit != null)
                {
                    edit.CntAll = item.CntAll;
                    edit.CntFiliall = item.CntFiliall;
                    // DateTime.Now records the server's local time.
                    edit.Modifydate = DateTime.Now;
                    edit.Modifyuser = userInfo.User_id;
                }
            }

            try
            {
                // All rows changed in the loop are written in this single call. Any exception is
                // caught and turned into the EditFailure dialog, so the error itself is not passed
                // on to the caller.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel4_3_1_get(ReportSubjectRazdel4_3_1_ViewFilter filter)
        {
            ReportSubjectRazdel4_3_1_ViewModel model = new ReportSubjectRazdel4_3_1_ViewModel { Filter = filter };

            loadingTime.ToStart();

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            // The same create call as in section 4.3, run for the 4.3.1 table, with parameters
            // handled the same way.
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_3_1_Create({0},{1},{2})", userInfo.User_id, filter.Period_id, filter.Region_id);

            var records = _db.ReportSubjectRazdel431.Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Region == filter.Region_id)
                .Where(x => x.Type == 0).AsQueryable();

            // This section uses its own session key, so its remembered Id is independent of
            // section 4.3's.
            var ws = new WorkSession(HttpContext, "report_subject_razdel4_3_1");
            if (HttpContext.Request.Method == "POST")
                ws.Set("Id", filter.Id);
            else
                filter.Id = ws.Get("Id");

            if (filter.Id != null)
            {
                int number = 0;
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            model.PageInfo.PageSize = 100;

            // Same paging as section 4.3: a page of 100 rows ordered by Id, so Page 1 returns rows
            // 1 to 100.
            model.Records = records.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel4_3_1_get");
            return PartialView("Subject_reports/ReportSubjectRazdel4_3_1_get", model);
        }


        [HttpPost]
        public IActionResult ReportSubjectRazdel4_3_1_edit(IEnumerable<ReportSubjectRazdel4_3_1_model> model)
        {

            IActionResult error = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (error != null) { return error; }

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {
                // Matching works as in section 4.3. Here three counts are copied: all, adult and
                // child.
                ReportSubjectRazdel431 edit = _db.ReportSubjectRazdel431
                    .Where(x => x.Type == 0)
                    .Where(x => x.Region == item.Region)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();

                if (edit != null)
                {
                    edit.CntAll = item.CntAll;
                    edit.CntAdult = item.CntAdult;
                    edit.CntChild = item.CntChild;
                    edit.Modifydate = DateTime.Now;
                    edit.Modifyuser = userInfo.User_id;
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
        [HttpPost]
        public IActionResult ReportSubjectRazdel4_4_get(ReportSubjectRazdel4_4_ViewFilter filter)
        {
            ReportSubjectRazdel4_4_ViewModel model = new ReportSubjectRazdel4_4_ViewModel { Filter = filter };

            loadingTime.ToStart();

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            // This Form function takes a fourth argument, the integer value of
            // PeriodItemType.Main, alongside the user, period and region.
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_4_Form({0},{1},{2},{3})", userInfo.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);

            var records = _db.ReportSubjectRazdel44.Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Region == filter.Region_id)
                .Where(x => x.Type == 0).AsQueryable();

            var ws = new WorkSession(HttpContext, "report_subject_razdel4_4");
            if (HttpContext.Request.Method == "POST")
                ws.Set("Id", filter.Id);
            else
                filter.Id = ws.Get("Id");

            if (filter.Id != null)
            {
                int number = 0;
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            model.PageInfo.PageSize = 100;

            // These rows are not paged: every matching row is loaded and ordered by
            // Indexrepsubrazdel44. The page size set above only reaches SetProps through PageInfo.
            model.Records = records.OrderBy(c => c.Indexrepsubrazdel44).ToList();
            loadingTime.ToEnd();
            // Since no paging is applied, the total from records.Count() equals
            // model.Records.Count() here.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel4_4_get");
            return PartialView("Subject_reports/ReportSubjectRazdel4_4_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel4_4_edit(IEnumerable<ReportSubjectRazdel4_4_model> model)
        {
            IActionResult error = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (error != null)
            {
                return error;
            }

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {
                // Matching works as in the other sections. Here the adult, child and extracts
                // counts are copied.
                ReportSubjectRazdel44 edit = _db.ReportSubjectRazdel44
                    .Where(x => x.Type == 0)
                    .Where(x => x.Region == item.Region)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();

                if (edit != null)
                {
                    edit.CntAdult = item.CntAdult;
                    edit.CntChild = item.CntChild;
                    edit.CntExtracts = item.CntExtracts;
                    edit.Modifydate = DateTime.Now;
                    edit.Modifyuser = userInfo.User_id;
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

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_0_get(ReportSubjectRazdel5_0_ViewFilter filter)
        {
            ReportSubjectRazdel5_0_ViewModel model = new ReportSubjectRazdel5_0_ViewModel { Filter = filter };

            loadingTime.ToStart();

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            // Called like the 4.4 function, with PeriodItemType.Main as its fourth argument.
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_0_Form({0},{1},{2},{3})", userInfo.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);

            var records = _db.ReportSubjectRazdel50.Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Region == filter.Region_id)
                .Where(x => x.Type == 0).AsQueryable();

            // Section 5.0 keeps its remembered Id under its own session key.
            var ws = new WorkSession(HttpContext, "report_subject_razdel5_0");
            if (HttpContext.Request.Method == "POST")
                ws.Set("Id", filter.Id);
            else
                filter.Id = ws.Get("Id");

            if (filter.Id != null)
            {
                int number = 0;
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            // PageSize is not set in this action, so paging uses whatever value PageInfo starts
            // with. With Page 2 and a size of N, rows N+1 to 2N are returned.
            model.Records = records.OrderBy(c => c.Id)
                .Skip((filter.Page - 1) * model.PageInfo.PageSize)
                .Take(model.PageInfo.PageSize)
                .ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel5_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel5_0_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_0_edit(IEnumerable<ReportSubjectRazdel5_0_model> model)
        {
            IActionResult error = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (error != null)
            {
                return error;
            }

            UserAuthInfo userInfo = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {
                // Matching works as in the other sections. A submitted item with no matching row
                // changes nothing.
                ReportSubjectRazdel50 edit = _db.ReportSubjectRazdel50
                    .Where(x => x.Type == 0)
                    .Where(x => x.Region == item.Region)
                    .Where(x => x.Accountingperiod == item.Accountingperiod)
                    .Where(x => x.Id == item.Id)
                    .FirstOrDefault();

                if (edit != null)
                {
                    // Six count fields are copied: the total, CntSelo, CntFed, CntReg, CntMun and
                    // CntOther. This action does not check that the parts add up to CntAll.
                    edit.CntAll = item.CntAll;
                    edit.CntSelo = item.CntSelo;
                    edit.CntFed = item.CntFed;
                    edit.CntReg = item.CntReg;
                    edit.CntMun = item.CntMun;
                    edit.CntOther = item.CntOther;
                    edit.Modifydate = DateTime.Now;
                    edit.Modifyuser = userInfo.User_id;
                }
            }

            try
            {
                // Writes every change from the loop in one call. On failure the EditFailure dialog
                // is returned with Reload.No, the same reply as in the other edit actions.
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
