/*
 * Loads and saves rows of four report tables, ReportSubjectRazdel51 to ReportSubjectRazdel54, with
 * one read action and one edit action for each table, all sharing the controller's _db context and
 * loadingTime timer. Each read action first calls a database function that fills rows for the
 * current user, period and region. It then filters those rows by period, region and type 0, can
 * narrow them to one Id kept in a session slot for that table, and renders a partial view. Each
 * edit action checks the period through Check_period, copies the posted numbers onto matching
 * tracked rows and writes them all with one SaveChanges call, answering with a dialog message.
 */
using ipra.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using ipra.Models.Pagination;
using Npgsql;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        /// <summary>
        /// Returns one page of section 5.1 rows for the filter's period and region, along with
        /// paging data, the load time and whether the period is closed.
        /// </summary>
        public IActionResult ReportSubjectRazdel5_1_get(ReportSubjectRazdel5_1_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel5_1_ViewModel();
            model.Filter = filter;

            loadingTime.ToStart();
            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // The form function must run before the query below, because the query reads only what
            // the function has put in the table for this user, period and region. The trailing 0
            // matches the Type == 0 filter used here and in the edit action.
            _db.Database.ExecuteSqlRaw($"select ReportSubjectRazdel5_1_Form({uInfo.User_id},{filter.Period_id},{filter.Region_id},{0})");

            // The query is only composed here; nothing is read until ToList or Count runs, so the
            // Id filter added below still reaches SQL.
            var records = _db.ReportSubjectRazdel51.AsQueryable().Where(x => x.Accountingperiod == filter.Period_id && x.Region == filter.Region_id && x.Type == 0);

            // A request that is not a POST restores the last Id from this table's session slot,
            // and a POST stores the posted Id, even a null one, which clears the restored
            // narrowing.
            var s = new WorkSession(this.HttpContext, "report_subject_razdel5_1"); if (this.HttpContext.Request.Method != "POST") { filter.Id = s.Get("Id"); } else { s.Set("Id", filter.Id); }
            // A non-numeric Id leaves n at 0, so the filter then matches only a row whose Id is 0.
            if (filter.Id != null) { int n = 0; int.TryParse(filter.Id, out n); records = records.Where(x => x.Id == n); }

            // True only when the period row exists and is flagged IsClose; an unknown Period_id
            // gives false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            // Example: with Page 3 and a PageSize of 20, Skip(40).Take(20) returns rows 41 to 60
            // in Id order. Ordering before Skip keeps pages stable between requests.
            model.Records = records
                                .OrderBy(d => d.Id)
                                .Skip((filter.Page - 1) * model.PageInfo.PageSize)
                                .Take(model.PageInfo.PageSize)
                                .ToList();

            loadingTime.ToEnd();
            // records.Count() runs a second query for the total of all matching rows, not just
            // this page; because ToEnd has already run, that query falls outside the measured
            // time.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel5_1_get));

            return PartialView("Subject_reports/ReportSubjectRazdel5_1_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_1_edit(IEnumerable<ReportSubjectRazdel5_1_model> model)
        {
            // Only the first posted item's period is checked, so the whole batch is assumed to
            // share one period. An empty batch passes period 0. Any non-null result from
            // Check_period ends the request before anything is changed.
            IActionResult accessDenied = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (accessDenied != null) return accessDenied;

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);
            foreach (ReportSubjectRazdel5_1_model item in model)
            {
                // The row must match Id, region, period and type 0 together; a posted item that
                // matches no row is skipped without any error.
                ReportSubjectRazdel51 record = _db.ReportSubjectRazdel51.Where(x => x.Type == 0).Where(x => x.Region == item.Region).Where(x => x.Accountingperiod == item.Accountingperiod).Where(x => x.Id == item.Id).FirstOrDefault();
                if (record != null)
                {
                    record.CntAllFact = item.CntAllFact;
                    record.CntAllPlan = item.CntAllPlan;
                    record.CntRegFact = item.CntRegFact;
                    record.CntRegPlan = item.CntRegPlan;
                    record.CntMunFact = item.CntMunFact;
                    record.CntMunPlan = item.CntMunPlan;
                    record.CntOtherFact = item.CntOtherFact;
                    record.CntOtherPlan = item.CntOtherPlan;
                    // Changes are only made on tracked entities here and stay in memory until the
                    // single SaveChanges below writes them all.
                    record.Modifydate = System.DateTime.Now;
                    record.Modifyuser = uInfo.User_id;
                }
            }

            try
            {
                // Any exception from the save, of whatever kind, becomes the EditFailure dialog;
                // neither dialog asks the page to reload.
                _db.SaveChanges();
            }
            catch { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No)); }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_2_get(ReportSubjectRazdel5_2_ViewFilter filter)
        {
            // Same flow as the 5.1 read action, applied to the 5.2 table with its own form
            // function and session slot.
            var model = new ReportSubjectRazdel5_2_ViewModel();
            model.Filter = filter;

            loadingTime.ToStart();
            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // As in 5.1, the form function has to run before the rows below are read.
            _db.Database.ExecuteSqlRaw($"select ReportSubjectRazdel5_2_Form({uInfo.User_id},{filter.Period_id},{filter.Region_id},{0})");

            var records = _db.ReportSubjectRazdel52.AsQueryable().Where(x => x.Accountingperiod == filter.Period_id && x.Region == filter.Region_id && x.Type == 0);

            // Uses a session slot separate from 5.1, so a stored Id does not carry over between
            // sections.
            var s = new WorkSession(this.HttpContext, "report_subject_razdel5_2"); if (this.HttpContext.Request.Method != "POST") { filter.Id = s.Get("Id"); } else { s.Set("Id", filter.Id); }
            if (filter.Id != null) { int n = 0; int.TryParse(filter.Id, out n); records = records.Where(x => x.Id == n); }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            model.Records = records
                                .OrderBy(d => d.Id)
                                .Skip((filter.Page - 1) * model.PageInfo.PageSize)
                                .Take(model.PageInfo.PageSize)
                                .ToList();

            loadingTime.ToEnd();
            // The total comes from the full filtered query, while the page count comes from the
            // list already loaded.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel5_2_get));

            return PartialView("Subject_reports/ReportSubjectRazdel5_2_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_2_edit(IEnumerable<ReportSubjectRazdel5_2_model> model)
        {
            // Same period check as in 5.1: the first item's period, or 0 when nothing was posted.
            IActionResult accessDenied = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (accessDenied != null) return accessDenied;

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);
            foreach (ReportSubjectRazdel5_2_model item in model)
            {
                // A row is updated only when Id, region, period and type 0 all match the posted
                // item.
                ReportSubjectRazdel52 record = _db.ReportSubjectRazdel52.Where(x => x.Type == 0).Where(x => x.Region == item.Region).Where(x => x.Accountingperiod == item.Accountingperiod).Where(x => x.Id == item.Id).FirstOrDefault();
                if (record != null)
                {
                    // The total and the per-group numbers are each copied as posted; none is
                    // recomputed from the others here.
                    record.CntAll = item.CntAll;
                    record.CntRegAdult = item.CntRegAdult;
                    record.CntRegChild = item.CntRegChild;
                    record.CntRegAll = item.CntRegAll;
                    record.CntMunAdult = item.CntMunAdult;
                    record.CntMunChild = item.CntMunChild;
                    record.CntMunAll = item.CntMunAll;
                    record.CntOtherAdult = item.CntOtherAdult;
                    record.CntOtherChild = item.CntOtherChild;
                    record.CntOtherAll = item.CntOtherAll;
                    record.Modifydate = System.DateTime.Now;
                    record.Modifyuser = uInfo.User_id;
                }
            }

            try
            {
                _db.SaveChanges();
            }
            catch { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No)); }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_3_get(ReportSubjectRazdel5_3_ViewFilter filter)
        {
            // Same flow as the 5.1 read action, applied to the 5.3 table.
            var model = new ReportSubjectRazdel5_3_ViewModel();
            model.Filter = filter;

            loadingTime.ToStart();
            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // The 5.3 form function fills the rows that this request reads afterwards.
            _db.Database.ExecuteSqlRaw($"select ReportSubjectRazdel5_3_Form({uInfo.User_id},{filter.Period_id},{filter.Region_id},{0})");

            var records = _db.ReportSubjectRazdel53.AsQueryable().Where(x => x.Accountingperiod == filter.Period_id && x.Region == filter.Region_id && x.Type == 0);

            var s = new WorkSession(this.HttpContext, "report_subject_razdel5_3"); if (this.HttpContext.Request.Method != "POST") { filter.Id = s.Get("Id"); } else { s.Set("Id", filter.Id); }
            if (filter.Id != null) { int n = 0; int.TryParse(filter.Id, out n); records = records.Where(x => x.Id == n); }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            model.Records = records
                                .OrderBy(d => d.Id)
                                .Skip((filter.Page - 1) * model.PageInfo.PageSize)
                                .Take(model.PageInfo.PageSize)
                                .ToList();

            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel5_3_get));

            return PartialView("Subject_reports/ReportSubjectRazdel5_3_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_3_edit(IEnumerable<ReportSubjectRazdel5_3_model> model)
        {
            // Same first-item period check as the other edit actions.
            IActionResult accessDenied = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (accessDenied != null) return accessDenied;

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);
            foreach (ReportSubjectRazdel5_3_model item in model)
            {
                ReportSubjectRazdel53 record = _db.ReportSubjectRazdel53.Where(x => x.Type == 0).Where(x => x.Region == item.Region).Where(x => x.Accountingperiod == item.Accountingperiod).Where(x => x.Id == item.Id).FirstOrDefault();
                if (record != null)
                {
                    record.CntOrg = item.CntOrg;
                    // The posted IsAvailability value goes through Convert.ToInt16 before being
                    // stored in the row's 16-bit field.
                    record.IsAvailability = System.Convert.ToInt16(item.IsAvailability);
                    record.Cntbeds11 = item.Cntbeds11;
                    record.Cntbeds12 = item.Cntbeds12;
                    record.Cntbeds13 = item.Cntbeds13;
                    record.Cntbeds21 = item.Cntbeds21;
                    record.Cntbeds22 = item.Cntbeds22;
                    record.Cntbeds23 = item.Cntbeds23;
                    record.Modifydate = System.DateTime.Now;
                    record.Modifyuser = uInfo.User_id;
                }
            }

            try
            {
                _db.SaveChanges();
            }
            catch
            {
                // Any exception from the save gives the failure dialog, and the batch is reported
                // as not saved.
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_4_get(ReportSubjectRazdel5_4_ViewFilter filter)
        {
            // Same flow as the other read actions, except that the 5.4 rows are neither paged nor
            // ordered by Id.
            var model = new ReportSubjectRazdel5_4_ViewModel();
            model.Filter = filter;

            loadingTime.ToStart();
            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            _db.Database.ExecuteSqlRaw($"select ReportSubjectRazdel5_4_Form({uInfo.User_id},{filter.Period_id},{filter.Region_id},{0})");

            // Besides period, region and type 0, rows whose Socprotectorganizationkind is 6, 13 or
            // 15 are left out of both the list and the total count.
            var records = _db.ReportSubjectRazdel54.AsQueryable().Where(x => x.Accountingperiod == filter.Period_id && x.Region == filter.Region_id && x.Type == 0)
                .Where(x => x.Socprotectorganizationkind != 6).Where(x => x.Socprotectorganizationkind != 13).Where(x => x.Socprotectorganizationkind != 15);

            var s = new WorkSession(this.HttpContext, "report_subject_razdel5_4"); if (this.HttpContext.Request.Method != "POST") { filter.Id = s.Get("Id"); } else { s.Set("Id", filter.Id); }
            if (filter.Id != null) { int n = 0; int.TryParse(filter.Id, out n); records = records.Where(x => x.Id == n); }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();

            // Every matching row is loaded in Socprotectorganizationkind order with no Skip or
            // Take, so the view gets the full set at once.
            model.Records = records
                                .OrderBy(d => d.Socprotectorganizationkind)
                                .ToList();

            loadingTime.ToEnd();
            // Page is still passed to SetProps, but the list already holds every row, so the
            // record count and the total are equal here.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel5_4_get));

            return PartialView("Subject_reports/ReportSubjectRazdel5_4_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_4_edit(IEnumerable<ReportSubjectRazdel5_4_model> model)
        {
            // Same first-item period check as the other edit actions.
            IActionResult accessDenied = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (accessDenied != null) return accessDenied;

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);
            foreach (ReportSubjectRazdel5_4_model item in model)
            {
                // The match uses Id, region, period and type 0 only; the kind exclusions of the
                // read action are not applied here.
                ReportSubjectRazdel54 record = _db.ReportSubjectRazdel54.Where(x => x.Type == 0).Where(x => x.Region == item.Region).Where(x => x.Accountingperiod == item.Accountingperiod).Where(x => x.Id == item.Id).FirstOrDefault();
                if (record != null)
                {
                    // Adult, child and total numbers are stored exactly as posted, with no check
                    // that they add up.
                    record.CntAdult = item.CntAdult;
                    record.CntChild = item.CntChild;
                    record.CntAll = item.CntAll;
                    record.Modifydate = System.DateTime.Now;
                    record.Modifyuser = uInfo.User_id;
                }
            }

            try
            {
                _db.SaveChanges();
            }
            catch { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No)); }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
    }
}
