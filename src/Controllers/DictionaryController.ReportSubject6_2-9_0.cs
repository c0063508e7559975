/*
 * Serves four sections of a subject report (6.2, 7.0, 8.0 and 9.0) as pairs of read and edit
 * actions on the dictionary controller. Each read action first runs a database function for the
 * current user, period and region. It then queries that section's type 0 rows for the same period
 * and region, optionally narrowed to one Id kept in the session, and renders a partial view with
 * the period's closed flag and load timing. Each edit action checks the period, copies the
 * editable columns of the posted rows onto the matching stored rows, stamps the modifier and time,
 * saves everything in one call and answers with a dialog message.
 */
using ipra.Models;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        /// <summary>
        /// Returns the section 6.2 rows for one period and region, loaded in full without paging
        /// and ordered by Id.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel6_2_get(ReportSubjectRazdel6_2_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel6_2_ViewModel
            {
                Filter = filter
            };
            // Timing starts before the database function runs, so the reported load time covers
            // that call as well as the query.
            loadingTime.ToStart();
            // The user id resolved here is the first argument of the database function. The
            // function's last argument is 0, the same type value the query below filters on.
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            // Создать записи в порядке
            _db.Database.ExecuteSqlInterpolated($@"select ReportSubjectRazdel6_2_Form({userData.User_id},{filter.Period_id},{filter.Region_id},{0})");
            // The query is only composed here and not yet executed, so the Id filter added further
            // down is still part of the single SQL statement.
            var query = _db.ReportSubjectRazdel62.Where(x => x.Accountingperiod == filter.Period_id)
                        .Where(x => x.Region == filter.Region_id).Where(x => x.Type == 0).AsQueryable();
           
            // The session scope name keeps this section's stored Id apart from the other sections.
            // A POST writes the posted Id into the session, and any other method reads the last
            // stored Id back into the filter.
            var session = new WorkSession(HttpContext, "report_subject_razdel6_2");
            if (HttpContext.Request.Method == "POST")
                session.Set("Id", filter.Id);
            else
                filter.Id = session.Get("Id");
            // If the Id is not numeric, TryParse fails and value stays 0. For example, an Id of
            // "abc" makes the query match x.Id == 0.
            if (filter.Id != null)
            {
                int value = 0;
                int.TryParse(filter.Id, out value);
                query = query.Where(x => x.Id == value);
            }
            // Any returns false when no accounting period has this Id, so an unknown period is
            // reported as open.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            model.Records = query.OrderBy(d => d.Id).ToList();
            loadingTime.ToEnd();
            // The total passed to SetProps comes from a separate count query over the same
            // filters.
            model.SetProps(query.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel6_2_get");
            return PartialView("Subject_reports/ReportSubjectRazdel6_2_get", model);
        }

        /// <summary>
        /// Applies edits to section 6.2 rows, posted as a collection.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel6_2_edit(IEnumerable<ReportSubjectRazdel6_2_model> model)
        {
            // Only the first posted record's period is checked, and an empty collection passes 0.
            // Any non-null result from Check_period is returned at once, before anything is
            // changed.
            var chk = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (chk != null) return chk;
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var record in model)
            {
                // Each posted row is matched by Id together with region, period and type 0. A
                // posted Id outside that scope finds no row and is skipped without an error.
                var record_db = _db.ReportSubjectRazdel62.Where(x => x.Type == 0)
                    .Where(x => x.Region == record.Region)
                    .Where(x => x.Accountingperiod == record.Accountingperiod)
                    .Where(x => x.Id == record.Id).FirstOrDefault();
                if (record_db != null)
                {
                    // Only these six counters are copied, and every other column of the stored row
                    // keeps its value.
                    record_db.CntpersAll = record.CntpersAll;
                    record_db.CntpersCentrAll = record.CntpersCentrAll;
                    record_db.CntpersKvalif = record.CntpersKvalif;
                    record_db.CntpersCentrKvalif = record.CntpersCentrKvalif;
                    record_db.CntpersProf = record.CntpersProf;
                    record_db.CntpersCentrProf = record.CntpersCentrProf;
                    // The modify time is the server's local time from DateTime.Now.
                    record_db.Modifydate = DateTime.Now;
                    record_db.Modifyuser = userData.User_id;
                }
            }
            // All tracked changes go to the database in a single SaveChanges call. Any exception
            // is swallowed and reported only as EditFailure, and neither outcome asks the client
            // to reload.
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure,
                    DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk,
                    DialogMessage.Reload.No));
        }

        /// <summary>
        /// Follows the same flow as section 6.2, on the section 7.0 rows and their own session
        /// scope.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel7_0_get(ReportSubjectRazdel7_0_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel7_0_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            // Создать записи в порядке
            _db.Database.ExecuteSqlInterpolated($@"select ReportSubjectRazdel7_0_Form({userData.User_id},{filter.Period_id},{filter.Region_id},{0})");

            var query = _db.ReportSubjectRazdel70.Where(x => x.Accountingperiod == filter.Period_id)
                        .Where(x => x.Region == filter.Region_id).Where(x => x.Type == 0).AsQueryable();
            var session = new WorkSession(HttpContext, "report_subject_razdel7_0");
            if (HttpContext.Request.Method == "POST")
                session.Set("Id", filter.Id);
            else
                filter.Id = session.Get("Id");
            if (filter.Id != null)
            {
                int value = 0;
                int.TryParse(filter.Id, out value);
                query = query.Where(x => x.Id == value);
            }
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Rows are ordered by Indexrepsubrazdel70 rather than by Id, and all matching rows are
            // returned without paging.
            model.Records = query.OrderBy(d => d.Indexrepsubrazdel70).ToList();
            loadingTime.ToEnd();
            model.SetProps(query.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel7_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel7_0_get", model);
        }

        /// <summary>
        /// Applies edits to section 7.0 rows, with the same period check, row matching and single
        /// save as section 6.2.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel7_0_edit(IEnumerable<ReportSubjectRazdel7_0_model> model)
        {
            var chk = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (chk != null) return chk;
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var record in model)
            {
                var record_db = _db.ReportSubjectRazdel70.Where(x => x.Type == 0)
                .Where(x => x.Region == record.Region)
                .Where(x => x.Accountingperiod == record.Accountingperiod)
                .Where(x => x.Id == record.Id).FirstOrDefault();

                if (record_db != null)
                {
                    // Only these three counters are taken from the posted row.
                    record_db.CntMean = record.CntMean;
                    record_db.CntHigher = record.CntHigher;
                    record_db.CntExtra = record.CntExtra;
                    record_db.Modifydate = DateTime.Now;
                    record_db.Modifyuser = userData.User_id;
                }
            }
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure,
                    DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk,
                    DialogMessage.Reload.No));
        }

        /// <summary>
        /// Section 8.0 calls a creation function that takes three arguments, with no type argument,
        /// and returns its rows one page at a time.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel8_0_get(ReportSubjectRazdel8_0_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel8_0_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            // Создать записи в порядке
            _db.Database.ExecuteSqlInterpolated($@"select ReportSubjectRazdel8_0_Create({userData.User_id},{filter.Period_id},{filter.Region_id})");
            var query = _db.ReportSubjectRazdel80.Where(x => x.Accountingperiod == filter.Period_id)
                        .Where(x => x.Region == filter.Region_id).Where(x => x.Type == 0).AsQueryable();
            var session = new WorkSession(HttpContext, "report_subject_razdel8_0");
            if (HttpContext.Request.Method == "POST")
                session.Set("Id", filter.Id);
            else
                filter.Id = session.Get("Id");
            if (filter.Id != null)
            {
                int value = 0;
                int.TryParse(filter.Id, out value);
                query = query.Where(x => x.Id == value);
            }
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Paging skips (Page - 1) * PageSize rows. For example, page 3 with a page size of 20
            // skips 40 rows and takes the next 20, while page 1 skips none.
            model.Records = query.OrderBy(d => d.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize)
                .Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // The first argument counts every row matching the filters, not just the page, so the
            // view can work out the number of pages.
            model.SetProps(query.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel8_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel8_0_get", model);
        }

        /// <summary>
        /// Applies edits to section 8.0 rows, matched and saved the same way as in the other
        /// sections.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel8_0_edit(IEnumerable<ReportSubjectRazdel8_0_model> model)
        {
            var chk = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (chk != null) return chk;
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var record in model)
            {
                var record_db = _db.ReportSubjectRazdel80.Where(x => x.Type == 0)
                .Where(x => x.Region == record.Region)
                .Where(x => x.Accountingperiod == record.Accountingperiod)
                .Where(x => x.Id == record.Id).FirstOrDefault();

                if (record_db != null)
                {
                    // The posted IsEvaluation value is converted to a 16-bit integer before it is
                    // stored. The evaluation date and score are copied as they are.
                    record_db.IsEvaluation = Convert.ToInt16(record.IsEvaluation);
                    record_db.DateFactevaluation = record.DateFactevaluation;
                    record_db.CntBal = record.CntBal;
                    record_db.Modifydate = DateTime.Now;
                    record_db.Modifyuser = userData.User_id;
                }
            }
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure,
                    DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk,
                    DialogMessage.Reload.No));
        }

        /// <summary>
        /// Section 9.0 mirrors section 8.0: it uses a three-argument creation function, type 0
        /// rows, an optional Id from the session, and paging.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel9_0_get(ReportSubjectRazdel9_0_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel9_0_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            // Создать записи в порядке
            _db.Database.ExecuteSqlInterpolated($@"select ReportSubjectRazdel9_0_Create({userData.User_id},{filter.Period_id},{filter.Region_id})");
            var query = _db.ReportSubjectRazdel90.Where(x => x.Accountingperiod == filter.Period_id)
                       .Where(x => x.Region == filter.Region_id).Where(x => x.Type == 0).AsQueryable();
            var session = new WorkSession(HttpContext, "report_subject_razdel9_0");
            if (HttpContext.Request.Method == "POST")
                session.Set("Id", filter.Id);
            else
                filter.Id = session.Get("Id");
            if (filter.Id != null)
            {
                int value = 0;
                int.TryParse(filter.Id, out value);
                query = query.Where(x => x.Id == value);
            }
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Uses the same paging rule as section 8.0, so a page number below 1 would give a
            // negative skip count.
            model.Records = query.OrderBy(d => d.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize)
                .Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // Counts all filtered rows before paging, as in section 8.0.
            model.SetProps(query.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel9_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel9_0_get", model);
        }

        /// <summary>
        /// Applies edits to section 9.0 rows, with the same period check and single save as the
        /// other sections.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel9_0_edit(IEnumerable<ReportSubjectRazdel9_0_model> model)
        {
            var chk = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (chk != null) return chk;
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var record in model)
            {
                var record_db = _db.ReportSubjectRazdel90.Where(x => x.Type == 0)
                .Where(x => x.Region == record.Region)
                .Where(x => x.Accountingperiod == record.Accountingperiod)
                .Where(x => x.Id == record.Id).FirstOrDefault();

                if (record_db != null)
                {
                    // IsNeed is converted to a 16-bit integer the same way IsEvaluation is in
                    // section 8.0. NormAkt is copied unchanged.
                    record_db.IsNeed = Convert.ToInt16(record.IsNeed);
                    record_db.NormAkt = record.NormAkt;
                    record_db.Modifydate = DateTime.Now;
                    record_db.Modifyuser = userData.User_id;
                }
            }
            // Changes from every posted row are saved together, so a failure on one row means none
            // of this batch is reported as saved.
            try
            {
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure,
                    DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk,
                    DialogMessage.Reload.No));
        }

    }
}
