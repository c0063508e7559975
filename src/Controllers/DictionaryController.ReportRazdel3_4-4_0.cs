/*
 * Shows four report sections (3, 3_4, 3_5 and 4_0) as paged partial views and saves edits to their
 * rows. Each _get action may first call a database function that fills the section's rows for the
 * chosen executor and period. It then queries rows of Type 0, keeps or restores a selected Id in a
 * work session, pages the result and marks whether the period is closed. Each _edit action asks
 * Check_period first, then finds each submitted row by Type, executor, period and Id, copies the
 * editable fields, stamps the modifying user and time, and saves all changes with one SaveChanges
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using ipra.Models;
using ipra.Models.Pagination;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        /// <summary>
        /// Returns one page of section 3_4 rows for the executor and period in the filter,
        /// rebuilding the rows first for executors whose Propertyform is 5.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel3_4_get(ReportRazdel3_4_ViewFilter filter)
        {
            ReportRazdel3_4_ViewModel model = new ReportRazdel3_4_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // An unknown Executor_id gives null here, so the null-conditional below yields null,
            // which is not 5, and the form function is skipped.
            var exec = _db.DicExecutors.Where(x => x.Id == filter.Executor_id).FirstOrDefault();

            if (exec?.Propertyform == 5)
            {
                var info = new UserAuthInfo(_db, User.Identity.Name);
                // Runs before the rows are read, so the query at the end of this action sees
                // whatever the function wrote; ExecuteSqlInterpolated sends the interpolated
                // values as parameters, and the selected value itself is discarded.
                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_4_form({info.User_id},{filter.Period_id},{filter.Executor_id},{0})");
            }

            // Builds a deferred query; nothing reaches the database until ToList and Count below,
            // so the later Id filter is still added into the same query.
            var result = _db.ReportRazdel34.Where(x => x.Executor == filter.Executor_id).
                Where(x => x.Accountingperiod == filter.Period_id).Where(x => x.Type == 0).
                Where(x => x.Cultureorganizationkind > 1).AsQueryable();

            /************ Запомним значение поля в рабочей сессии для выделения записи в представлении *********/
            WorkSession current_session = new WorkSession(HttpContext, "reprazd3_4_groups");
            // On POST the filter's Id is stored under "Id" in the session named above; on any
            // other method the stored value is copied back into the filter.
            if (HttpContext.Request.Method == "POST")
            { current_session.Set("Id", filter.Id); }
            else
            { filter.Id = current_session.Get("Id"); };
            if (filter.Id != null)
            {
                // A non-numeric Id leaves int_id at 0, so the filter then looks for Id 0; for
                // example "abc" gives 0.
                int.TryParse(filter.Id, out int int_id);
                // With an Id set, both the page and the total count below shrink to that single
                // row.
                result = result.Where(x => x.Id == int_id);
            }
            // True only when a period with this Id exists and is marked closed; a missing period
            // gives false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();


            // Ordering by Id keeps pages stable between requests; for Page 3 and a PageSize of 20
            // this skips 40 rows and returns rows 41 to 60, and Page 1 skips none.
            model.Records = result.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            // The timer stops before the Count query below, so that query is not included in the
            // measured time.
            loadingTime.ToEnd();
            
            // result.Count() counts every row matching the filters, not just this page, and is
            // what the pager uses for its total.
            model.SetProps(result.Count(), loadingTime, model.Records.Count(), model.Filter.Page,"ReportRazdel_3_4_get");

            return PartialView("DicExecutors/Reports/ReportRazdel_3_4_get", model);

        }

        /// <summary>
        /// Saves adult and child counts for submitted section 3_4 rows and answers with a dialog
        /// message.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel3_4_edit(IEnumerable<ReportRazdel3_4_model> model)
        {            
            // Only the first item's period is checked; an empty list passes 0. A non-null result
            // from Check_period is returned as-is and nothing is saved.
            var per = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (per != null) return per;

            UserAuthInfo info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {                
                // The Type, executor and period conditions mean a submitted Id only updates a row
                // that belongs to the same executor and period; anything else is skipped without
                // notice.
                var r34 = _db.ReportRazdel34.Where(x => x.Type == 0).Where(x => x.Executor == item.Executor).Where(x => x.Accountingperiod == item.Accountingperiod).
                    Where(x => x.Id == item.Id).FirstOrDefault();

                if (r34 != null)
                {
                    r34.CntpersServAdult = item.CntpersServAdult;
                    r34.CntpersServChild = item.CntpersServChild;
                    // DateTime.Now is local server time.
                    r34.Modifydate = DateTime.Now;
                    r34.Modifyuser = info.User_id;
                }
            }
            // One SaveChanges for all items; any exception is caught and reported as EditFailure
            // without details, and Reload.No keeps the page from reloading.
            try
            { _db.SaveChanges(); }
            catch
            { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No)); }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));

        }

        /// <summary>
        /// Same flow as ReportRazdel3_4_get for section 3_5, using Propertyform 6, the
        /// sportorganizationkind filter and its own session name.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel3_5_get(ReportRazdel3_5_ViewFilter filter)
        {
            ReportRazdel3_5_ViewModel model = new ReportRazdel3_5_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            var exec = _db.DicExecutors.Where(x => x.Id == filter.Executor_id).FirstOrDefault();

            // A missing executor gives null and skips the form function.
            if (exec?.Propertyform == 6)
            {
                var info = new UserAuthInfo(_db, User.Identity.Name);
                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_5_form({info.User_id},{filter.Period_id},{filter.Executor_id},{0})");
            }

            var result = _db.ReportRazdel35.Where(x => x.Executor == filter.Executor_id).
                Where(x => x.Accountingperiod == filter.Period_id).Where(x => x.Type == 0).
                Where(x => x.Sportorganizationkind > 1).AsQueryable();

            /************ Запомним значение поля в рабочей сессии для выделения записи в представлении *********/
            WorkSession current_session = new WorkSession(HttpContext, "reprazd3_5_groups");
            if (HttpContext.Request.Method == "POST")
            { current_session.Set("Id", filter.Id); }
            else
            { filter.Id = current_session.Get("Id"); };
            if (filter.Id != null)
            {
                // A non-numeric Id becomes 0, as in section 3_4.
                int.TryParse(filter.Id, out int int_id);
                result = result.Where(x => x.Id == int_id);
            }
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();


            // Same paging as section 3_4: Skip is (Page - 1) times PageSize.
            model.Records = result.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            // The total counts all matching rows, not only this page.
            model.SetProps(result.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_3_5_get");

            return PartialView("DicExecutors/Reports/ReportRazdel_3_5_get", model);

        }
        /// <summary>
        /// Saves adult and child counts for submitted section 3_5 rows; same checks and single save
        /// as section 3_4.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel3_5_edit(IEnumerable<ReportRazdel3_5_model> model)
        {
            var per = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (per != null) return per;

            UserAuthInfo info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {
                // Rows of another executor, another period or another Type are not matched and
                // stay unchanged.
                var r35 = _db.ReportRazdel35.Where(x => x.Type == 0).Where(x=>x.Executor== item.Executor).
                    Where(x => x.Accountingperiod == item.Accountingperiod).Where(x=>x.Id==item.Id).FirstOrDefault();
                if (r35 != null)
                {
                    r35.CntpersServAdult = item.CntpersServAdult;
                    r35.CntpersServChild = item.CntpersServChild;
                    r35.Modifydate = DateTime.Now;
                    r35.Modifyuser = info.User_id;
                }
            }
            try
            { _db.SaveChanges(); }
            catch
            { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No)); }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        /// <summary>
        /// Same flow for section 3, rebuilding rows only for executors whose Propertyform is 1 and
        /// keeping rows whose Medicalorganizationkind is above 1.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel3_get(ReportRazdel3_ViewFilter filter)
        {
            ReportRazdel3_ViewModel model = new ReportRazdel3_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            var exec = _db.DicExecutors.Where(x => x.Id == filter.Executor_id).FirstOrDefault();

            if (exec?.Propertyform == 1)
            {
                var info = new UserAuthInfo(_db, User.Identity.Name);
                // Same call shape as the other sections: user, period, executor and a trailing 0.
                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_form({info.User_id},{filter.Period_id},{filter.Executor_id},{0})");
            }
            
            var result = _db.ReportRazdel3.Where(x => x.Executor == filter.Executor_id).
                Where(x => x.Accountingperiod == filter.Period_id).
                Where(x=>x.Type==0).
                Where(x=>x.Medicalorganizationkind>1).AsQueryable();

            /************ Запомним значение поля в рабочей сессии для выделения записи в представлении *********/
            WorkSession current_session = new WorkSession(HttpContext, "reprazd3_groups");
            if (HttpContext.Request.Method == "POST")
            { current_session.Set("Id", filter.Id); }
            else
            { filter.Id = current_session.Get("Id"); };
            if (filter.Id != null)
            {
                // A non-numeric Id becomes 0, as in the other sections.
                int.TryParse(filter.Id, out int int_id);                
                result = result.Where(x => x.Id == int_id);
            }
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();


            // Page 2 with a PageSize of 10 skips 10 rows and takes the next 10.
            model.Records = result.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(result.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_3_get");

            return PartialView("DicExecutors/Reports/ReportRazdel_3_get", model);

        }

        /// <summary>
        /// Saves the six bed counts of submitted section 3 rows.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel3_edit(IEnumerable<ReportRazdel3_model> model)
        {
            var per = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (per != null) return per;

            UserAuthInfo info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {
                var r3 = _db.ReportRazdel3.Where(x=>x.Type==0).Where(x=>x.Executor==item.Executor).
                    Where(x => x.Accountingperiod == item.Accountingperiod).Where(x=>x.Id==item.Id).FirstOrDefault();
                if (r3 != null)
                {
                    // All six bed fields are overwritten from the submitted item, so a value the
                    // form leaves out is written with whatever the binder produced for it.
                    r3.Cntbeds11 = item.Cntbeds11;
                    r3.Cntbeds12 = item.Cntbeds12;
                    r3.Cntbeds13 = item.Cntbeds13;
                    r3.Cntbeds21 = item.Cntbeds21;
                    r3.Cntbeds22 = item.Cntbeds22;
                    r3.Cntbeds23 = item.Cntbeds23;
                    r3.Modifydate = DateTime.Now;
                    r3.Modifyuser = info.User_id;
                }
            }
            try
            { _db.SaveChanges(); }
            catch
            { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No)); }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));

        }

        /// <summary>
        /// Section 4_0 differs from the others: its build function runs on every request, whatever
        /// the executor's Propertyform, and no kind filter is applied.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel4_0_get(ReportRazdel4_0_ViewFilter filter)
        {
            ReportRazdel4_0_ViewModel model = new ReportRazdel4_0_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();            

            var info = new UserAuthInfo(_db, User.Identity.Name);
            // This create function takes three arguments, with no trailing 0.
            _db.Database.ExecuteSqlInterpolated($"select reportrazdel4_0_create({info.User_id},{filter.Period_id},{filter.Executor_id})");
            
            // Only Type 0 rows of the executor and period are shown.
            var result = _db.ReportRazdel40.Where(x => x.Executor == filter.Executor_id).
                Where(x => x.Accountingperiod == filter.Period_id).
                Where(x => x.Type == 0).AsQueryable();

            /************ Запомним значение поля в рабочей сессии для выделения записи в представлении *********/
            WorkSession current_session = new WorkSession(HttpContext, "reprazd4_0_groups");
            if (HttpContext.Request.Method == "POST")
            { current_session.Set("Id", filter.Id); }
            else
            { filter.Id = current_session.Get("Id"); };
            if (filter.Id != null)
            {
                // A non-numeric Id becomes 0, as in the other sections.
                int.TryParse(filter.Id, out int int_id);

                result = result.Where(x => x.Id == int_id);
            }
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();


            // Same paging rule as the other sections, ordered by Id.
            model.Records = result.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(result.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_4_0_get");

            return PartialView("DicExecutors/Reports/ReportRazdel_4_0_get", model);

        }

        /// <summary>
        /// Saves the availability flag and the two pass dates of submitted section 4_0 rows.
        /// </summary>
        [HttpPost]
        public IActionResult ReportRazdel4_0_edit(IEnumerable<ReportRazdel4_0_model> model)
        {
            var per = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (per != null) return per;

            UserAuthInfo info = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var item in model)
            {
                var r40 = _db.ReportRazdel40.Where(x => x.Type == 0).Where(x => x.Executor == item.Executor).
                    Where(x => x.Accountingperiod == item.Accountingperiod).Where(x => x.Id == item.Id).FirstOrDefault();
                if (r40 != null)
                {
                    // The submitted value is converted to a 16-bit integer for storage; this
                    // happens before the try block, so a failed conversion does not produce the
                    // EditFailure dialog.
                    r40.IsDostup = Convert.ToInt16(item.IsDostup);
                    r40.DatePass = item.DatePass;
                    r40.DateTimepass = item.DateTimepass;
                    r40.Modifydate = DateTime.Now;
                    r40.Modifyuser = info.User_id;
                }
            }
            // Changes from all items go out in one SaveChanges call; a failure returns EditFailure
            // with no reload.
            try
            { _db.SaveChanges(); }
            catch
            { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No)); }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }


    }
}
