/*
 * Serves four sections of a subject report (3.0, 4.0, 4.1 and 4.2), each through a pair of POST
 * actions. A "_get" action first runs a database function for the current user, period and region.
 * It then reads that section's Type 0 rows, narrows them by an Id kept in the session and returns
 * one page of them in a partial view. An "_edit" action asks Check_period whether editing may go
 * ahead, copies the posted counts onto matching tracked rows, and saves them all in one
 * SaveChanges call. Both action kinds share the _db context, and the get actions also share the
 * loadingTime timer.
 */
using System.Linq;

using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc;

using Microsoft.EntityFrameworkCore;

using ipra.Models;
using ipra.Models.Pagination;

namespace ipra.Controllers
{

    public partial class DictionaryController : Controller
{

    [HttpPost]
    public IActionResult ReportSubjectRazdel3_0_get(ReportSubjectRazdel3_0_ViewFilter filter)
    {
        var model = new ReportSubjectRazdel3_0_ViewModel() { Filter = filter };

        // The timer starts before the database function runs and stops after the page is fetched,
        // so the time passed to SetProps covers the whole read path.
        loadingTime.ToStart();
        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        // The database function runs before the table is queried, so the query below sees whatever
        // that function has done for this user, period, region and the Main period item type. EF
        // Core sends the four {n} values as parameters rather than splicing them into the SQL
        // text.
        _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel3_0_Form({0},{1},{2},{3})", uai.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);
        // The query is only composed here and runs later. It keeps rows of the chosen period and
        // region whose Type is 0; the edit action looks rows up with the same Type 0 condition.
        IQueryable<ReportSubjectRazdel30> records = (from x in _db.ReportSubjectRazdel30
                                        where ((x.Accountingperiod == filter.Period_id) && (x.Region == filter.Region_id)) && (x.Type == 0)
                                                     select x).AsQueryable();

        // The session store is keyed by the section name, so each section keeps its own Id filter
        // apart from the other sections.
        WorkSession work_session = new WorkSession(this.HttpContext, "report_subject_razdel3_0");
        // A POST stores the posted Id for this section. Any other method restores the stored Id
        // into the filter, so the last Id filter is reapplied.
        if (this.HttpContext.Request.Method == "POST")
            work_session.Set("Id", filter.Id);
        else
            filter.Id = work_session.Get("Id");

        if (filter.Id != null)
        {
            int tmp = 0;
            // When parsing fails, tmp stays 0. For example, an Id of "abc" or "" is not null, so
            // the filter becomes Id == 0 instead of being dropped.
            int.TryParse(filter.Id, out tmp);
            records = records.Where(x => x.Id == tmp);
        }

        // This is true only when the chosen period exists and is marked closed. An unknown
        // Period_id gives false.
        model.Filter.Period_close = (from x in _db.AccountingPeriods
                              where x.Id == model.Filter.Period_id
                              where x.IsClose
                              select x).Any();

        // Ordering by Id keeps pages stable between requests. For example, Page 3 with a page size
        // of 20 skips 40 rows and takes the next 20. This section keeps the model's own default
        // page size.
        model.Records = records
            .OrderBy(c => c.Id)
            .Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

        loadingTime.ToEnd();
        // records.Count() runs a separate count over all filtered rows before paging, while
        // model.Records.Count() counts only the rows on this page. SetProps gets both, plus the
        // page number and this action's name.
        model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel3_0_get));
        return PartialView("Subject_reports/ReportSubjectRazdel3_0_get", model);
    }

    [HttpPost]
    public IActionResult ReportSubjectRazdel3_0_edit(IEnumerable<ReportSubjectRazdel3_0_model> model)
    {
        // The period is taken from the first posted row only, and an empty post gives 0. When
        // Check_period returns a result, that result goes back unchanged and nothing is edited.
        var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
        if (check != null)
            return check;

        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        // Each posted row is found by its Type 0, region, period and Id, one query per row. A row
        // with no match is skipped without any message. Matched records stay tracked by the
        // context until SaveChanges.
        foreach (var row in model)
        {
            var record = (from x in _db.ReportSubjectRazdel30
                          where x.Type == 0
                          where x.Region == row.Region
                          where x.Accountingperiod == row.Accountingperiod
                          where x.Id == row.Id
                          select x).FirstOrDefault();
            if (record != null)
            {
                // Only the eight adult and child counts are copied, so other columns of the record
                // keep their stored values.
                record.CntAllAdult   = row.CntAllAdult;
                record.CntStac1Adult = row.CntStac1Adult;
                record.CntStac2Adult = row.CntStac2Adult;
                record.CntStac3Adult = row.CntStac3Adult;
                record.CntAllChild   = row.CntAllChild;
                record.CntStac1Child = row.CntStac1Child;
                record.CntStac2Child = row.CntStac2Child;
                record.CntStac3Child = row.CntStac3Child;
                // DateTime.Now stamps the server's local time, and Modifyuser records the id of
                // the user who made the edit.
                record.Modifydate    = System.DateTime.Now;
                record.Modifyuser    = uai.User_id;
            }
        }
        // A single SaveChanges writes every changed row together. If no row matched, it has
        // nothing to write.
        try
        {
                _db.SaveChanges();
        }
        catch
        {
            // Any exception from saving becomes an EditFailure dialog with Reload.No, and the
            // exception details are not passed on.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
        }
        // The success dialog also uses Reload.No, so the client is not told to reload the page.
        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
    }
    
    [HttpPost]
    public IActionResult ReportSubjectRazdel4_0_get(ReportSubjectRazdel4_0_ViewFilter filter)
    {
        var model = new ReportSubjectRazdel4_0_ViewModel() { Filter = filter };

        loadingTime.ToStart();
        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        // Same flow as section 3.0, but with this section's own form function and table.
        _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_0_Form({0},{1},{2},{3})", uai.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);
        IQueryable<ReportSubjectRazdel40> records = (from x in _db.ReportSubjectRazdel40
                                        where ((x.Accountingperiod == filter.Period_id) && (x.Region == filter.Region_id)) && (x.Type == 0)
                                                     select x).AsQueryable();

        // Section 4.0 uses its own session key, so its Id filter does not overlap with section
        // 3.0's.
        WorkSession work_session = new WorkSession(this.HttpContext, "report_subject_razdel4_0");
        if (this.HttpContext.Request.Method == "POST")
            work_session.Set("Id", filter.Id);
        else
            filter.Id = work_session.Get("Id");

        if (filter.Id != null)
        {
            int tmp = 0;
            int.TryParse(filter.Id, out tmp);
            records = records.Where(x => x.Id == tmp);
        }

        model.Filter.Period_close = (from x in _db.AccountingPeriods
                              where x.Id == model.Filter.Period_id
                              where x.IsClose
                              select x).Any();

        // This fixes the page size at 100 before paging. Page 2 therefore skips 100 rows and takes
        // rows 101 to 200 by Id.
        model.PageInfo.PageSize = 100;
        model.Records = records
            .OrderBy(c => c.Id)
            .Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

        loadingTime.ToEnd();
        model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel4_0_get));
        return PartialView("Subject_reports/ReportSubjectRazdel4_0_get", model);
    }

    [HttpPost]
    public IActionResult ReportSubjectRazdel4_0_edit(IEnumerable<ReportSubjectRazdel4_0_model> model)
    {
        // Same guard as in section 3.0: only the first posted row's period reaches Check_period.
        var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
        if (check != null)
            return check;

        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        foreach (var row in model)
        {
            // Rows are matched on the same four keys used for section 3.0.
            var record = (from x in _db.ReportSubjectRazdel40
                          where x.Type == 0
                          where x.Region == row.Region
                          where x.Accountingperiod == row.Accountingperiod
                          where x.Id == row.Id
                          select x).FirstOrDefault();
            if (record != null)
            {
                // Five totals and centre counts for adults and children are copied, together with
                // the modification stamp.
                record.CntAll        = row.CntAll;
                record.CntAllAdult   = row.CntAllAdult;
                record.CntCentrAdult = row.CntCentrAdult;
                record.CntAllChild   = row.CntAllChild;
                record.CntCentrChild = row.CntCentrChild;
                record.Modifydate    = System.DateTime.Now;
                record.Modifyuser    = uai.User_id;
            }
        }
        try
        {
                // As in the other edits, one save covers every matched row.
                _db.SaveChanges();
        }
        catch
        {
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
        }
        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
    }

    [HttpPost]
    public IActionResult ReportSubjectRazdel4_1_get(ReportSubjectRazdel4_1_ViewFilter filter)
    {
        var model = new ReportSubjectRazdel4_1_ViewModel() { Filter = filter };

        loadingTime.ToStart();
        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        // Section 4.1 calls its own form function with the same four arguments, including the Main
        // period item type.
        _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_1_Form({0},{1},{2},{3})", uai.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);
        IQueryable<ReportSubjectRazdel41> records = (from x in _db.ReportSubjectRazdel41
                                        where ((x.Accountingperiod == filter.Period_id) && (x.Region == filter.Region_id)) && (x.Type == 0)
                                                     select x).AsQueryable();

        // The Id filter for section 4.1 lives under its own session key.
        WorkSession work_session = new WorkSession(this.HttpContext, "report_subject_razdel4_1");
        if (this.HttpContext.Request.Method == "POST")
            work_session.Set("Id", filter.Id);
        else
            filter.Id = work_session.Get("Id");

        if (filter.Id != null)
        {
            int tmp = 0;
            int.TryParse(filter.Id, out tmp);
            records = records.Where(x => x.Id == tmp);
        }

        model.Filter.Period_close = (from x in _db.AccountingPeriods
                              where x.Id == model.Filter.Period_id
                              where x.IsClose
                              select x).Any();

        // Section 4.1 also pins the page size at 100.
        model.PageInfo.PageSize = 100;
        model.Records = records
            .OrderBy(c => c.Id)
            .Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

        loadingTime.ToEnd();
        model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel4_1_get));
        return PartialView("Subject_reports/ReportSubjectRazdel4_1_get", model);
    }

    [HttpPost]
    public IActionResult ReportSubjectRazdel4_1_edit(IEnumerable<ReportSubjectRazdel4_1_model> model)
    {
        // The period check happens before any lookup, so a refused edit costs no row queries.
        var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
        if (check != null)
            return check;

        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        foreach (var row in model)
        {
            // Rows are matched on the same four keys used by the get action's filter, plus Id.
            var record = (from x in _db.ReportSubjectRazdel41
                          where x.Type == 0
                          where x.Region == row.Region
                          where x.Accountingperiod == row.Accountingperiod
                          where x.Id == row.Id
                          select x).FirstOrDefault();
            if (record != null)
            {
                // The posted values are copied as all, adult and child triples: two appeal groups
                // and three hospital groups.
                record.Cntappeal1All      = row.Cntappeal1All;
                record.Cntappeal1Adult    = row.Cntappeal1Adult;
                record.Cntappeal1Child    = row.Cntappeal1Child;
                record.Cntappeal2All      = row.Cntappeal2All;
                record.Cntappeal2Adult    = row.Cntappeal2Adult;
                record.Cntappeal2Child    = row.Cntappeal2Child;
                record.Cnthospital1All    = row.Cnthospital1All;
                record.Cnthospital1Adult  = row.Cnthospital1Adult;
                record.Cnthospital1Child  = row.Cnthospital1Child;
                record.Cnthospital2All    = row.Cnthospital2All;
                record.Cnthospital2Adult  = row.Cnthospital2Adult;
                record.Cnthospital2Child  = row.Cnthospital2Child;
                record.Cnthospital3All    = row.Cnthospital3All;
                record.Cnthospital3Adult  = row.Cnthospital3Adult;
                record.Cnthospital3Child  = row.Cnthospital3Child;
                record.Modifydate         = System.DateTime.Now;
                record.Modifyuser         = uai.User_id;
            }
        }
        try
        {
                // A failure on any row turns the whole request into the failure dialog.
                _db.SaveChanges();
        }
        catch
        {
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
        }
        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
    }

    [HttpPost]
    public IActionResult ReportSubjectRazdel4_2_get(ReportSubjectRazdel4_2_ViewFilter filter)
    {
        var model = new ReportSubjectRazdel4_2_ViewModel() { Filter = filter };

        loadingTime.ToStart();
        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        // Unlike the other sections, section 4.2 calls a _Create function with only the user,
        // period and region, so no period item type is passed.
        _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel4_2_Create({0},{1},{2})", uai.User_id, filter.Period_id, filter.Region_id);
        IQueryable<ReportSubjectRazdel42> records = (from x in _db.ReportSubjectRazdel42
                                        where ((x.Accountingperiod == filter.Period_id) && (x.Region == filter.Region_id)) && (x.Type == 0)
                                                     select x).AsQueryable();

        // The Id filter for section 4.2 is kept under its own session key.
        WorkSession work_session = new WorkSession(this.HttpContext, "report_subject_razdel4_2");
        if (this.HttpContext.Request.Method == "POST")
            work_session.Set("Id", filter.Id);
        else
            filter.Id = work_session.Get("Id");

        if (filter.Id != null)
        {
            int tmp = 0;
            int.TryParse(filter.Id, out tmp);
            records = records.Where(x => x.Id == tmp);
        }

        model.Filter.Period_close = (from x in _db.AccountingPeriods
                              where x.Id == model.Filter.Period_id
                              where x.IsClose
                              select x).Any();

        // Section 4.2 shares the fixed page size of 100 with sections 4.0 and 4.1.
        model.PageInfo.PageSize = 100;
        model.Records = records
            .OrderBy(c => c.Id)
            .Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

        loadingTime.ToEnd();
        model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, nameof(ReportSubjectRazdel4_2_get));
        return PartialView("Subject_reports/ReportSubjectRazdel4_2_get", model);
    }

    [HttpPost]
    public IActionResult ReportSubjectRazdel4_2_edit(IEnumerable<ReportSubjectRazdel4_2_model> model)
    {
        // Only the first row's period is checked, as in every edit action here.
        var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
        if (check != null)
            return check;

        UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

        foreach (var row in model)
        {
            // Each posted row triggers its own lookup by Type 0, region, period and Id.
            var record = (from x in _db.ReportSubjectRazdel42
                          where x.Type == 0
                          where x.Region == row.Region
                          where x.Accountingperiod == row.Accountingperiod
                          where x.Id == row.Id
                          select x).FirstOrDefault();
            if (record != null)
            {
                // Four funding groups are copied, each with an adult and a child count.
                record.CntFunds1Adult     = row.CntFunds1Adult;
                record.CntFunds1Child     = row.CntFunds1Child;
                record.CntFunds2Adult     = row.CntFunds2Adult;
                record.CntFunds2Child     = row.CntFunds2Child;
                record.CntFunds3Adult     = row.CntFunds3Adult;
                record.CntFunds3Child     = row.CntFunds3Child;
                record.CntFunds4Adult     = row.CntFunds4Adult;
                record.CntFunds4Child     = row.CntFunds4Child;
                record.Modifydate         = System.DateTime.Now;
                record.Modifyuser         = uai.User_id;
            }
        }
        try
        {
                // All matched changes for section 4.2 are written in one SaveChanges call.
                _db.SaveChanges();
        }
        catch
        {
            // The failure dialog uses Reload.No, like the failure dialogs of the other sections.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
        }
        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
    }
}

}
