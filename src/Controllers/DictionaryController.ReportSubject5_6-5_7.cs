/*
 * Serves sections 5.6 and 5.7 of a subject report: a get action and an edit action for each. The
 * two section pairs repeat the same pattern. Each get action first calls a database function that
 * forms the section rows for the user, period and region, then reads and filters those rows,
 * remembers an Id filter in the session, and renders a partial view. Each edit action checks the
 * period, copies the posted counts onto the matching stored rows, stamps who changed them and
 * when, and saves everything with one SaveChanges call, answering with a dialog message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ipra.Models;
using ipra.Models.Pagination;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        /*раздел 5.6*/
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_6_get(ReportSubjectRazdel5_6_ViewFilter filter)
        {
            // The view model holds the posted filter itself, so the later writes to model.Filter
            // (Period_close, a restored Id) change the same object that the action reads from.
            ReportSubjectRazdel5_6_ViewModel model = new ReportSubjectRazdel5_6_ViewModel() { Filter = filter };

            // loadingTime is a controller field; the ToStart here and the ToEnd after the list
            // loads bound the span that SetProps receives.
            loadingTime.ToStart();

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
            // Must run before the query below, because this database function forms the section
            // 5.6 rows that the query then reads; EF Core sends the {0}..{3} placeholders as
            // command parameters, and the fourth argument is the Main period item type as an int.
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_6_Form({0},{1},{2},{3})", user.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);

            // The query stays deferred, so the Where added below for Id composes into the same
            // SQL; it keeps rows of Type 0 whose Cultureorganizationkind is above 1.
            var records = _db.ReportSubjectRazdel56.Where(x => x.Accountingperiod == filter.Period_id)
                                                .Where(x => x.Region == filter.Region_id)
                                                .Where(x => x.Type == 0)
                                                .Where(x => x.Cultureorganizationkind > 1);

            // The session prefix is specific to this section, so the Id stored here is kept apart
            // from the Id stored by section 5.7.
            WorkSession _session = new WorkSession(HttpContext, "report_subject_razdel5_6");
            // On POST the posted Id, null included, overwrites the stored one; under any other
            // method the stored Id is put back into the filter.
            if (HttpContext.Request.Method == "POST") _session.Set("Id", filter.Id);
            else filter.Id = _session.Get("Id");

            if (filter.Id != null)
            {
                int number = 0;
                // If parsing fails, number stays 0, so an Id of "abc" narrows the list to rows
                // with Id 0 rather than leaving it unfiltered.
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            // True only when a period with this id exists and is closed; an unknown period id
            // gives false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();
            // Materialized once here, while records is still a query, so the records.Count() in
            // the next SetProps call makes a separate database count.
            model.Records = records.OrderBy(d => d.Cultureorganizationkind).ToList();

            loadingTime.ToEnd();

            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel5_6_get");

            return PartialView("Subject_reports/ReportSubjectRazdel5_6_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_6_edit(IEnumerable<ReportSubjectRazdel5_6_model> model)
        {
            // An empty post has no first item, so period 0 is checked. A non-null result from
            // Check_period is returned as it is, and nothing is changed.
            IActionResult ret = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (ret != null) return ret;

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var m in model)
            {
                // Each posted row is matched by Type 0, region, period and Id together. A posted
                // Id under another region or period finds nothing and is skipped without any
                // error.
                var dr = _db.ReportSubjectRazdel56.Where(x => x.Type == 0)
                                                    .Where(x => x.Region == m.Region)
                                                    .Where(x => x.Accountingperiod == m.Accountingperiod)
                                                    .Where(x => x.Id == m.Id).FirstOrDefault();
                if (dr != null)
                {
                    dr.CntAdult = m.CntAdult;
                    dr.CntChild = m.CntChild;
                    dr.CntAll = m.CntAll;
                    dr.Modifydate = DateTime.Now;
                    dr.Modifyuser = user.User_id;
                }
            }
            // All rows matched in the loop are written by this one SaveChanges call. Any exception
            // is turned into the EditFailure dialog instead of propagating, and an empty post
            // still ends in EditOk.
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

        /*раздел 5.7*/
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_7_get(ReportSubjectRazdel5_7_ViewFilter filter)
        {
            // Same flow as section 5.6, using the 5.7 entity set, database function, session key
            // and view.
            ReportSubjectRazdel5_7_ViewModel model = new ReportSubjectRazdel5_7_ViewModel() { Filter = filter };

            loadingTime.ToStart();

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_7_Form({0},{1},{2},{3})", user.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);

            // Keeps rows of Type 0 whose Sportorganizationkind is above 1; this is the only filter
            // that differs from 5.6 apart from the entity set.
            var records = _db.ReportSubjectRazdel57.Where(x => x.Accountingperiod == filter.Period_id)
                                                .Where(x => x.Region == filter.Region_id)
                                                .Where(x => x.Type == 0)
                                                .Where(x => x.Sportorganizationkind > 1);

            // A separate session prefix, so the remembered Id of 5.7 does not leak into 5.6.
            WorkSession _session = new WorkSession(HttpContext, "report_subject_razdel5_7");
            if (HttpContext.Request.Method == "POST") _session.Set("Id", filter.Id);
            else filter.Id = _session.Get("Id");

            if (filter.Id != null)
            {
                int number = 0;
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();
            // Sorted by Sportorganizationkind, the same column the Where above uses to select
            // rows.
            model.Records = records.OrderBy(d => d.Sportorganizationkind).ToList();

            loadingTime.ToEnd();

            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel5_7_get");

            return PartialView("Subject_reports/ReportSubjectRazdel5_7_get", model);
        }

        [HttpPost]
        public IActionResult ReportSubjectRazdel5_7_edit(IEnumerable<ReportSubjectRazdel5_7_model> model)
        {
            // As in 5.6, the period of the first posted row decides whether editing is allowed,
            // and an empty post checks period 0.
            IActionResult ret = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (ret != null) return ret;

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var m in model)
            {
                // Rows are looked up one at a time by the same four keys as in 5.6, and unmatched
                // rows are skipped.
                var dr = _db.ReportSubjectRazdel57.Where(x => x.Type == 0)
                                                    .Where(x => x.Region == m.Region)
                                                    .Where(x => x.Accountingperiod == m.Accountingperiod)
                                                    .Where(x => x.Id == m.Id).FirstOrDefault();
                if (dr != null)
                {
                    dr.CntAdult = m.CntAdult;
                    dr.CntChild = m.CntChild;
                    dr.CntAll = m.CntAll;
                    dr.Modifydate = DateTime.Now;
                    dr.Modifyuser = user.User_id;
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
