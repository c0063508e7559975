/*
 * Builds, lists and saves report sections, keyed either by executor and accounting period or by
 * region and accounting period. Most _get actions first call a database function to fill the
 * report table, then query its Type 0 rows and narrow them by a row Id that is kept in a session
 * named for that report. They then order and, for some reports, page the rows, and return a
 * partial view whose model also says whether the period is closed. The _edit actions run
 * Check_period on the first submitted row's period, copy editable fields onto the matching stored
 * rows, and save them all with one SaveChanges call. Each edit returns a dialog message that
 * reports success or failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ipra.Models;
using ipra.Models.Pagination;
using Newtonsoft.Json;

using Microsoft.AspNetCore.Mvc.Rendering;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Data;
using System.Drawing;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        [HttpPost]
        public IActionResult ReportRazdel8_0_get(ReportRazdel8_0_ViewFilter filter)
        {


            // The incoming filter becomes the model's Filter, so later changes to filter (Id from
            // session, Period_close) are seen by the view.
            var model = new ReportRazdel8_0_ViewModel { Filter = filter };

            // loadingTime brackets the database work and is passed to SetProps for display.
            loadingTime.ToStart();
            UserAuthInfo auth = new UserAuthInfo(_db, this.User.Identity.Name);
            // ExecuteSqlInterpolated sends the interpolated values as parameters. The function is
            // called before the rows are read so the table holds data for this user, period and
            // executor when the query below runs.
            _db.Database.ExecuteSqlInterpolated($"select reportrazdel8_0_create({auth.User_id},{filter.Period_id},{filter.Executor_id})");

            var records = _db.ReportRazdel80
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();

            // The session name is unique per report, so each report keeps its own remembered Id
            // filter.
            WorkSession session = new WorkSession(HttpContext, "reprazd8_0_groups");
            // On POST the filter's Id is stored in the session; on any other method the stored Id
            // is put back into the filter.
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
                // If the Id is not a number, TryParse leaves val at 0, so the filter becomes Id ==
                // 0.
                int.TryParse(filter.Id, out var val);
                records = records.Where(x => x.Id == val);
            }

            // True only when a period with this Id exists and is closed; a missing period gives
            // false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Page numbers start at 1: with Page 3 and a page size of 20, rows 41 to 60 in Id
            // order are taken.
            model.Records = records.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // The first argument counts every filtered row, not just the current page; the third
            // counts the rows on this page.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_8_0_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_8_0_get", model);
        }
        [HttpPost]
        public IActionResult ReportRazdel8_0_edit(IEnumerable<ReportRazdel8_0_model> model)
        {
            // Only the first item's period is checked; an empty list passes 0. Any non-null result
            // from Check_period is returned at once and nothing is edited.
            var result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (result != null) return result;

            UserAuthInfo auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var item in model)
            {
                // The row must match Type 0, executor, period and Id together; an item that
                // matches nothing is skipped without error.
                var edit_rec = _db.ReportRazdel80
                     .Where(x => x.Type == 0)
                     .Where(x => x.Executor == item.Executor)
                     .Where(x => x.Accountingperiod == item.Accountingperiod)
                     .Where(x => x.Id == item.Id)
                     .FirstOrDefault();

                if (edit_rec != null)
                {
                    // The item values are converted with Convert.ToInt16 before they are assigned
                    // to the row's short fields.
                    edit_rec.IsSubdiv1 = Convert.ToInt16(item.IsSubdiv1);
                    edit_rec.IsSubdiv2 = Convert.ToInt16(item.IsSubdiv2);
                    edit_rec.IsSubdiv3 = Convert.ToInt16(item.IsSubdiv3);
                    edit_rec.IsSubdiv4 = Convert.ToInt16(item.IsSubdiv4);
                    edit_rec.Modifydate = DateTime.Now;
                    edit_rec.Modifyuser = auth.User_id;

                }

            }
            try
            {
                // All rows changed in the loop are written in one SaveChanges call; any exception
                // turns into an EditFailure dialog instead of an error page.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }





        [HttpPost]
        public IActionResult ReportRazdel9_0_get(ReportRazdel9_0_ViewFilter filter)
        {
            var model = new ReportRazdel9_0_ViewModel { Filter = filter };
            loadingTime.ToStart();

            // The section is rebuilt only when the executor's Propertyform is 2, 3, 4 or 6. If the
            // executor is not found the value is 0, so no rebuild runs, but any rows already in
            // the table are still listed.
            if (new List<int> { 2, 3, 4, 6 }.Contains(_db.DicExecutors.Where(x => x.Id == filter.Executor_id).FirstOrDefault()?.Propertyform ?? 0))
            {
                UserAuthInfo auth = new UserAuthInfo(_db, User.Identity.Name);
                _db.Database.ExecuteSqlInterpolated($"select reportrazdel9_0_form({auth.User_id},{filter.Period_id},{filter.Executor_id},{0})");
            }

            var records = _db.ReportRazdel90
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();

            WorkSession session = new WorkSession(HttpContext, "reprazd9_0_groups");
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
                int.TryParse(filter.Id, out var val);
                records = records.Where(x => x.Id == val);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Unlike section 8, all matching rows are loaded with no Skip/Take, even though Page
            // is still passed to SetProps.
            model.Records = records.OrderBy(c => c.Id).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_9_0_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_9_0_get", model);
        }
        [HttpPost]
        public IActionResult ReportRazdel9_0_edit(IEnumerable<ReportRazdel9_0_model> model)
        {
            var result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (result != null) return result;

            UserAuthInfo auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var item in model)
            {
                var edit_rec = _db.ReportRazdel90
                     .Where(x => x.Type == 0)
                     .Where(x => x.Executor == item.Executor)
                     .Where(x => x.Accountingperiod == item.Accountingperiod)
                     .Where(x => x.Id == item.Id)
                     .FirstOrDefault();

                if (edit_rec != null)
                {
                    // Only the adult and child person counts can be edited; the key and audit
                    // fields come from the stored row.
                    edit_rec.CntpersServAdult = item.CntpersServAdult;
                    edit_rec.CntpersServChild = item.CntpersServChild;
                    edit_rec.Modifydate = DateTime.Now;
                    edit_rec.Modifyuser = auth.User_id;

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
        public IActionResult ReportSubjectAll_get(ReportSubjectAll_ViewFilter filter)
        {
            var model = new ReportSubjectAll_ViewModel { Filter = filter };

            loadingTime.ToStart();

            // This action calls no database function and queries no rows; it only keeps the Id in
            // the session and renders the view with the filter.
            WorkSession session = new WorkSession(HttpContext, "report_subject_all");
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
                int.TryParse(filter.Id, out var val);
            }
            loadingTime.ToEnd();
            return PartialView("Subject_reports/ReportSubjectAll_get", model);
        }
        [HttpPost]
        public IActionResult ReportSubjectRazdel10_0_get(ReportSubjectRazdel10_0_ViewFilter filter)
        {


            var model = new ReportSubjectRazdel10_0_ViewModel { Filter = filter };

            loadingTime.ToStart();
            UserAuthInfo auth = new UserAuthInfo(_db, this.User.Identity.Name);
            // The region section is built for the region and period before its rows are read.
            _db.Database.ExecuteSqlInterpolated($"select ReportSubjectRazdel10_0_Create({auth.User_id},{filter.Period_id},{filter.Region_id})");

            var records = _db.ReportSubjectRazdel100
                 .Where(x => x.Accountingperiod == filter.Period_id)
                 .Where(x => x.Region == filter.Region_id)
                 .Where(x => x.Type == 0)
                 .AsQueryable();

            // The dropdown lists the index entries with Razdel 0, using Id as the value and Shname
            // as the text; the view reads it from ViewBag.Indexsubrazd100s.
            SelectList inds = new SelectList(_db.DicIndexRepSubRazd100.Where(x => x.Razdel == 0).ToList(), "Id", "Shname");
            ViewBag.Indexsubrazd100s = inds;

            WorkSession session = new WorkSession(HttpContext, "report_subject_razdel10_0");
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
                int.TryParse(filter.Id, out var val);
                records = records.Where(x => x.Id == val);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // The combined key groups rows by index and then by Number while Number stays below
            // 100: index 3 with number 7 gives 307 and sorts before index 4 with number 1, which
            // gives 401.
            model.Records = records.OrderBy(d => d.Indexrepsubrazdel100 * 100 + d.Number).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel10_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel10_0_get", model);
        }
        [HttpPost]
        public IActionResult ReportSubjectRazdel10_0_edit(IEnumerable<ReportSubjectRazdel10_0_model> model)
        {
            var result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (result != null) return result;

            UserAuthInfo auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var item in model)
            {
                // Region section rows are matched by Region rather than by Executor, along with
                // Type 0, period and Id.
                var edit_rec = _db.ReportSubjectRazdel100
                     .Where(x => x.Type == 0)
                     .Where(x => x.Region == item.Region)
                     .Where(x => x.Accountingperiod == item.Accountingperiod)
                     .Where(x => x.Id == item.Id)
                     .FirstOrDefault();

                if (edit_rec != null)
                {
                    // NameOiv is the only field copied from the item; the other fields of the row
                    // stay unchanged.
                    edit_rec.NameOiv = item.NameOiv;
                    edit_rec.Modifydate = DateTime.Now;
                    edit_rec.Modifyuser = auth.User_id;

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
        public IActionResult ReportSubjectRazdel10_1_get(ReportSubjectRazdel10_1_ViewFilter filter)
        {


            var model = new ReportSubjectRazdel10_1_ViewModel { Filter = filter };

            loadingTime.ToStart();
            UserAuthInfo auth = new UserAuthInfo(_db, this.User.Identity.Name);
            _db.Database.ExecuteSqlInterpolated($"select ReportSubjectRazdel10_1_Create({auth.User_id},{filter.Period_id},{filter.Region_id})");

            var records = _db.ReportSubjectRazdel101
                 .Where(x => x.Accountingperiod == filter.Period_id)
                 .Where(x => x.Region == filter.Region_id)
                 .Where(x => x.Type == 0)
                 .AsQueryable();

            // The same ViewBag key is used as in section 10.0, but here the index entries with
            // Razdel 1 are listed.
            SelectList inds = new SelectList(_db.DicIndexRepSubRazd100.Where(x => x.Razdel == 1).ToList(), "Id", "Shname");
            ViewBag.Indexsubrazd100s = inds;
            WorkSession session = new WorkSession(HttpContext, "report_subject_razdel10_1");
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
                int.TryParse(filter.Id, out var val);
                records = records.Where(x => x.Id == val);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Rows use the same index-times-100-plus-Number order as section 10.0 but are not
            // paged.
            model.Records = records.OrderBy(d => d.Indexrepsubrazdel100 * 100 + d.Number).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel10_1_get");
            return PartialView("Subject_reports/ReportSubjectRazdel10_1_get", model);
        }
    }
}
