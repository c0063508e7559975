/*
 * Serves sections 6.0 and 6.1 of a subject report with a get and an edit action each, following
 * the same pattern as the other section partials of DictionaryController. A get action calls a
 * database form function through an interpolated SQL call, reads the Type 0 rows of the period and
 * region, optionally narrows them to a remembered Id, sorts them by Id and returns a partial view
 * with paging properties set. An edit action checks the period of the first posted row, copies the
 * plan, employed, fact or need counts onto each matching stored row, stamps the modifier, and
 * saves once, reporting success or failure through a dialog view.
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
        [HttpPost]
        public IActionResult ReportSubjectRazdel6_0_get(ReportSubjectRazdel6_0_ViewFilter filter)
        {
            // The view model keeps the posted filter object itself, so the Period_close and Id
            // changes made below show up in the view.
            var model = new ReportSubjectRazdel6_0_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();
            // userData.User_id is the first argument of the form function called next, which must
            // run before the query so that the section rows exist; ExecuteSqlInterpolated turns
            // every interpolated value, the literal 0 as well, into a parameter.
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            // Создать записи в порядке
            _db.Database.ExecuteSqlInterpolated($@"select ReportSubjectRazdel6_0_Form({userData.User_id},{filter.Period_id},{filter.Region_id},{0})");
            // Unlike sections 5.6 and 5.7 there is no organization-kind filter, and every Type 0
            // row of the period and region is taken; AsQueryable keeps the variable typed as
            // IQueryable so the Id filter can reassign it.
            var query = _db.ReportSubjectRazdel60.Where(x => x.Accountingperiod == filter.Period_id)
                        .Where(x => x.Region == filter.Region_id).Where(x => x.Type == 0).AsQueryable();
           
            // The session prefix is specific to section 6.0, so the remembered Id does not mix
            // with other sections.
            var session = new WorkSession(HttpContext, "report_subject_razdel6_0");
            // On POST the posted Id is stored, a null clearing it; under any other method the
            // stored Id replaces the one in the filter.
            if (HttpContext.Request.Method == "POST")
                session.Set("Id", filter.Id);
            else
                filter.Id = session.Get("Id");
            if (filter.Id != null)
            {
                int value = 0;
                // A non-numeric Id leaves value at 0, so the query then asks for Id 0.
                int.TryParse(filter.Id, out value);
                query = query.Where(x => x.Id == value);
            }
            // Any(x => x.IsClose) gives true only when a period with that id exists and is closed.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose);
            // Rows are ordered by Id. The query itself is evaluated twice: once for this list and
            // again for query.Count() in SetProps.
            model.Records = query.OrderBy(d => d.Id).ToList();
            loadingTime.ToEnd();
            // The total comes from a second database count, while the page count comes from the
            // list already loaded, which holds the same filtered rows.
            model.SetProps(query.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel6_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel6_0_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel6_0_edit(IEnumerable<ReportSubjectRazdel6_0_model> model)
        {
            // The period of the first posted row is checked, or 0 when the post is empty; a
            // non-null result is returned before anything is touched.
            var chk = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (chk != null) return chk;
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var record in model)
            {
                // Each posted row must match a stored Type 0 row by region, period and Id; a
                // posted row without such a match is passed over silently.
                var record_db = _db.ReportSubjectRazdel60.Where(x => x.Type == 0)
                    .Where(x => x.Region == record.Region)
                    .Where(x => x.Accountingperiod == record.Accountingperiod)
                    .Where(x => x.Id == record.Id).FirstOrDefault();
                if (record_db != null)
                {
                    // All 21 plan, employed and fact counts are overwritten from the post, so a
                    // field the form leaves out arrives with the model's default and replaces the
                    // stored value.
                    record_db.CntpersTotalPlan = record.CntpersTotalPlan;
                    record_db.CntpersTotalEmployed = record.CntpersTotalEmployed;
                    record_db.CntpersTotalFact = record.CntpersTotalFact;
                    record_db.CntpersAdultPlan = record.CntpersAdultPlan;
                    record_db.CntpersAdultEmployed = record.CntpersAdultEmployed;
                    record_db.CntpersAdultFact = record.CntpersAdultFact;
                    record_db.CntpersAdultCentrPlan = record.CntpersAdultCentrPlan;
                    record_db.CntpersAdultCentrEmployed = record.CntpersAdultCentrEmployed;
                    record_db.CntpersAdultCentrFact = record.CntpersAdultCentrFact;
                    record_db.CntpersChildPlan = record.CntpersChildPlan;
                    record_db.CntpersChildEmployed = record.CntpersChildEmployed;
                    record_db.CntpersChildFact = record.CntpersChildFact;
                    record_db.CntpersChildCentrPlan = record.CntpersChildCentrPlan;
                    record_db.CntpersChildCentrEmployed = record.CntpersChildCentrEmployed;
                    record_db.CntpersChildCentrFact = record.CntpersChildCentrFact;
                    record_db.CntpersAllPlan = record.CntpersAllPlan;
                    record_db.CntpersAllEmployed = record.CntpersAllEmployed;
                    record_db.CntpersAllFact = record.CntpersAllFact;
                    record_db.CntpersAllCentrPlan = record.CntpersAllCentrPlan;
                    record_db.CntpersAllCentrEmployed = record.CntpersAllCentrEmployed;
                    record_db.CntpersAllCentrFact = record.CntpersAllCentrFact;
                    // The local server time and the current user's id mark only the rows that were
                    // found.
                    record_db.Modifydate = DateTime.Now;
                    record_db.Modifyuser = userData.User_id;
                }
            }
            // The changes of every matched row are sent in this one SaveChanges; an exception ends
            // in the EditFailure dialog and is not rethrown.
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

        [HttpPost]
        public IActionResult ReportSubjectRazdel6_1_get(ReportSubjectRazdel6_1_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel6_1_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();
            // Same sequence as section 6.0: the user id goes to the 6.1 form function, which has
            // to run before the rows are read.
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            // Создать записи в порядке
            _db.Database.ExecuteSqlInterpolated($@"select ReportSubjectRazdel6_1_Form({userData.User_id},{filter.Period_id},{filter.Region_id},{0})");
            // Every Type 0 row of the period and region in the 6.1 set, again without a kind
            // filter.
            var query = _db.ReportSubjectRazdel61.Where(x => x.Accountingperiod == filter.Period_id)
                        .Where(x => x.Region == filter.Region_id).Where(x => x.Type == 0).AsQueryable();
           
            // The session prefix keeps the 6.1 Id apart from 6.0.
            var session = new WorkSession(HttpContext, "report_subject_razdel6_1");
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
            // Sorted by Id, and evaluated again by query.Count() in SetProps.
            model.Records = query.OrderBy(d => d.Id).ToList();
            loadingTime.ToEnd();
            model.SetProps(query.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel6_1_get");
            return PartialView("Subject_reports/ReportSubjectRazdel6_1_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel6_1_edit(IEnumerable<ReportSubjectRazdel6_1_model> model)
        {
            // The period check uses the first posted row, or 0 when the post is empty.
            var chk = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (chk != null) return chk;
            var userData = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var record in model)
            {
                // Matching uses the same four keys as 6.0; posted rows with no stored counterpart
                // are skipped.
                var record_db = _db.ReportSubjectRazdel61.Where(x => x.Type == 0)
                    .Where(x => x.Region == record.Region)
                    .Where(x => x.Accountingperiod == record.Accountingperiod)
                    .Where(x => x.Id == record.Id).FirstOrDefault();
                if (record_db != null)
                {
                    // Section 6.1 keeps only need counts, eight columns copied over whole, so a
                    // missing form field overwrites the stored value with the default.
                    record_db.CntpersTotalNeed = record.CntpersTotalNeed;
                    record_db.CntpersTotalCentrNeed = record.CntpersTotalCentrNeed;
                    record_db.CntpersAdultNeed = record.CntpersAdultNeed;
                    record_db.CntpersAdultCentrNeed = record.CntpersAdultCentrNeed;
                    record_db.CntpersChildNeed = record.CntpersChildNeed;
                    record_db.CntpersChildCentrNeed = record.CntpersChildCentrNeed;
                    record_db.CntpersAllNeed = record.CntpersAllNeed;
                    record_db.CntpersAllCentrNeed = record.CntpersAllCentrNeed;
                    record_db.Modifydate = DateTime.Now;
                    record_db.Modifyuser = userData.User_id;
                }
            }
            // One save for all rows; a failure returns the EditFailure dialog.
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
