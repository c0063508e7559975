/*
 * Serves report section 5.5 and its subsections 5.5.1, 5.5.2 and 5.5.3, each as a pair of POST
 * actions. Each get action calls a database function with the current user, period and region. It
 * then reads that section's Type 0 rows for the period and region, optionally narrowed to one Id
 * kept in a per-section session store, and renders a partial view with paging data and whether the
 * period is closed. Each edit action checks the period with Check_period, copies the edited
 * counters onto matching stored rows, stamps who changed them and when, and saves everything in
 * one SaveChanges call. Edits only update rows that already exist; nothing here inserts rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using Npgsql;
using System.Data;
using ipra.Models;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using OfficeOpenXml;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using System.Net.Http;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        /*===============================================================================================================================================================================*/
        /*раздел 5.5*/
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_get(ReportSubjectRazdel5_5_ViewFilter filter){

            // The filter object is shared with the model, so Period_close, set further down, and a
            // session-restored Id both reach the view through Filter.
            ReportSubjectRazdel5_5_ViewModel model = new ReportSubjectRazdel5_5_ViewModel() { Filter = filter };

            // loadingTime is a controller-level timer started before the database function runs,
            // so the measured time includes building the table; ToEnd stops it before SetProps
            // reads it.
            loadingTime.ToStart();

            // User_id is passed to the database function below, and ExecuteSqlRaw turns the
            // {0}..{3} placeholders into parameters. The fourth argument is the Main item type,
            // which the 5.5.x subsection functions do not take. The records query is only built
            // here and runs later, so it sees what the function produced.
            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
            /*запуск таблицы*/
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_Form({0},{1},{2},{3})", user.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);
            /*формирование запроса неотображённых*/
            var records = _db.ReportSubjectRazdel55.Where(x => x.Accountingperiod == filter.Period_id)
                                                .Where(x => x.Region == filter.Region_id)
                                                .Where(x => x.Type == 0)
                                                .Where(x => x.Educationorganizationkind > 1);

            #region фильтрация
                // The session store is keyed by the section name, so the Id filter of 5.5 never
                // leaks into 5.5.1 to 5.5.3.
                WorkSession _session = new WorkSession(HttpContext, "report_subject_razdel5_5");
                /*фильтр*/
                if (HttpContext.Request.Method == "POST"){
                    // On POST the submitted Id is stored even when it is null, which clears an
                    // earlier filter; on other methods the stored value is read back into the
                    // filter.
                    _session.Set("Id", filter.Id);
                }
                else{
                    filter.Id = _session.Get("Id");
                }

                // Null means no Id filter. Text that is not a number makes TryParse leave number
                // at 0, so for example "abc" or an empty string filters on Id 0, while "42" keeps
                // only row 42.
                if (filter.Id != null)
                {
                    int number = 0;
                    int.TryParse(filter.Id, out number);
                    records = records.Where(x => x.Id == number);
                }
            #endregion

            // Period_close is true only when a period with this Id exists and is marked closed; an
            // unknown period Id gives false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();
            // Section 5.5 is not paged: every matching row with Educationorganizationkind above 1
            // is loaded and ordered by that kind.
            model.Records = records.OrderBy(d => d.Educationorganizationkind).ToList();

            loadingTime.ToEnd();

            // records.Count() runs a separate count query over the filtered rows. Here it equals
            // the loaded row count, because no Skip or Take was applied.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel5_5_get");

            return PartialView("Subject_reports/ReportSubjectRazdel5_5_get", model);
        }
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_edit(IEnumerable<ReportSubjectRazdel5_5_model> model){
            /*проверка периода*/
                IActionResult ret = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
                // Only the first row's period is passed to Check_period, and the other rows'
                // periods are not checked by it; an empty list passes 0. A non-null result returns
                // before any row is touched.
                if (ret != null) return ret;
            
            // Its User_id becomes Modifyuser on every row changed below.
            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
           
            // The client-sent Region, Accountingperiod and Id pick the stored row, always
            // restricted to Type 0. A submitted row with no match is skipped without any error.
            foreach (var m in model)
            {
                var dr = _db.ReportSubjectRazdel55.Where(x => x.Type == 0)
                                                    .Where(x => x.Region == m.Region)
                                                    .Where(x => x.Accountingperiod == m.Accountingperiod)
                                                    .Where(x => x.Id == m.Id).FirstOrDefault();
                if (dr != null)
                {
                    // Only CntAdult, CntChild and CntAll are copied, exactly as sent and without
                    // checks here; Educationorganizationkind and the key fields are never changed.
                    dr.CntAdult = m.CntAdult;
                    dr.CntChild = m.CntChild;
                    dr.CntAll = m.CntAll;

                    // DateTime.Now is the server's local time.
                    dr.Modifydate = DateTime.Now;
                    dr.Modifyuser = user.User_id;
                }
            }
            // One SaveChanges covers all rows, and EF Core runs it in a transaction by default
            // where the provider supports it. A failure means no rows are saved and the failure
            // dialog is shown.
            try
            {
                _db.SaveChanges();
            }
            catch
            {        
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
                    
            }
            // The success dialog is returned even when no submitted row matched a stored one.
            // Reload.No leaves the page as it is.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
        /*===============================================================================================================================================================================*/
        /*раздел 5.5.1*/
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_1_get(ReportSubjectRazdel5_5_1_ViewFilter filter)
        {

            // 5.5.1 follows the same flow as 5.5 but is paged and has no kind filter.
            ReportSubjectRazdel5_5_1_ViewModel model = new ReportSubjectRazdel5_5_1_ViewModel() { Filter = filter };

            loadingTime.ToStart();

            // The 5.5.1 function takes only user, period and region.
            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
            /*запуск таблицы*/
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_1_Create({0},{1},{2})", user.User_id, filter.Period_id, filter.Region_id);
            /*формирование запроса неотображённых*/
            var records = _db.ReportSubjectRazdel551.Where(x => x.Accountingperiod == filter.Period_id)
                                                .Where(x => x.Region == filter.Region_id)
                                                .Where(x => x.Type == 0);

            #region фильтрация
            // This section keeps its own session key, so its Id filter is separate from the other
            // sections.
            WorkSession _session = new WorkSession(HttpContext, "report_subject_razdel5_5_1");
            /*фильтр*/
            if (HttpContext.Request.Method == "POST")
            {
                _session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = _session.Get("Id");
            }

            // Same Id rule as in 5.5: non-numeric text filters on Id 0.
            if (filter.Id != null)
            {
                int number = 0;
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }
            #endregion
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();
            // Rows are ordered by Id and paged. With Page 3 and a PageSize of 20 this skips 40
            // rows and takes the next 20. The PageSize value comes from the model's PageInfo.
            model.Records = records.OrderBy(d => d.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();

            // The total counts every filtered row across all pages, while the second count is only
            // the rows on this page; SetProps gets both together with the page number.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel5_5_1_get");

            return PartialView("Subject_reports/ReportSubjectRazdel5_5_1_get", model);
        }
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_1_edit(IEnumerable<ReportSubjectRazdel5_5_1_model> model)
        {
            /*проверка периода*/
            IActionResult ret = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            // If the period check returns a result, no row is loaded or changed.
            if (ret != null) return ret;

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);

            // Stored rows are matched on Type 0, region, period and Id, the same as in 5.5.
            foreach (var m in model)
            {
                var dr = _db.ReportSubjectRazdel551.Where(x => x.Type == 0)
                                                    .Where(x => x.Region == m.Region)
                                                    .Where(x => x.Accountingperiod == m.Accountingperiod)
                                                    .Where(x => x.Id == m.Id).FirstOrDefault();
                if (dr != null)
                {
                    // CntAll, CntSurveyAll and CntSurveyConclusion are copied as sent; other
                    // columns stay as they were.
                    dr.CntAll = m.CntAll;
                    dr.CntSurveyAll = m.CntSurveyAll;
                    dr.CntSurveyConclusion= m.CntSurveyConclusion;

                    dr.Modifydate = DateTime.Now;
                    dr.Modifyuser = user.User_id;
                }
            }
            // All changed rows are saved in one call; an exception returns the failure dialog
            // instead of propagating.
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
        /*===============================================================================================================================================================================*/
        /*раздел 5.5.2*/
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_2_get(ReportSubjectRazdel5_5_2_ViewFilter filter)
        {

            // 5.5.2 repeats the 5.5.1 flow against its own table, database function and session
            // key.
            ReportSubjectRazdel5_5_2_ViewModel model = new ReportSubjectRazdel5_5_2_ViewModel() { Filter = filter };

            loadingTime.ToStart();

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
            /*запуск таблицы*/
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_2_Create({0},{1},{2})", user.User_id, filter.Period_id, filter.Region_id);
            /*формирование запроса неотображённых*/
            var records = _db.ReportSubjectRazdel552.Where(x => x.Accountingperiod == filter.Period_id)
                                                .Where(x => x.Region == filter.Region_id)
                                                .Where(x => x.Type == 0);

            #region фильтрация
            // This is a separate session key, so the Id filter stored for 5.5.2 does not affect
            // the other sections.
            WorkSession _session = new WorkSession(HttpContext, "report_subject_razdel5_5_2");
            /*фильтр*/
            if (HttpContext.Request.Method == "POST")
            {
                _session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = _session.Get("Id");
            }

            if (filter.Id != null)
            {
                int number = 0;
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }
            #endregion
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();
            // Paging works the same way: for example, Page 1 skips 0 rows and takes one PageSize
            // of rows ordered by Id.
            model.Records = records.OrderBy(d => d.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();

            // The total again counts every filtered row on all pages.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel5_5_2_get");

            return PartialView("Subject_reports/ReportSubjectRazdel5_5_2_get", model);
        }
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_2_edit(IEnumerable<ReportSubjectRazdel5_5_2_model> model)
        {
            /*проверка периода*/
            IActionResult ret = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            // Only the first row's period is passed to the check.
            if (ret != null) return ret;

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var m in model)
            {
                var dr = _db.ReportSubjectRazdel552.Where(x => x.Type == 0)
                                                    .Where(x => x.Region == m.Region)
                                                    .Where(x => x.Accountingperiod == m.Accountingperiod)
                                                    .Where(x => x.Id == m.Id).FirstOrDefault();
                if (dr != null)
                {
                    // Only CntPprAll and CntPprEvent are editable in this section.
                    dr.CntPprAll = m.CntPprAll;
                    dr.CntPprEvent= m.CntPprEvent;

                    dr.Modifydate = DateTime.Now;
                    dr.Modifyuser = user.User_id;
                }
            }
            // A single save covers every matched row; a failure shows the failure dialog.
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
        /*===============================================================================================================================================================================*/
        /*раздел 5.5.3*/
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_3_get(ReportSubjectRazdel5_5_3_ViewFilter filter)
        {

            // 5.5.3 repeats the same paged flow against its own table and database function.
            ReportSubjectRazdel5_5_3_ViewModel model = new ReportSubjectRazdel5_5_3_ViewModel() { Filter = filter };

            loadingTime.ToStart();

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
            /*запуск таблицы*/
            _db.Database.ExecuteSqlRaw("select ReportSubjectRazdel5_5_3_Create({0},{1},{2})", user.User_id, filter.Period_id, filter.Region_id);
            /*формирование запроса неотображённых*/
            var records = _db.ReportSubjectRazdel553.Where(x => x.Accountingperiod == filter.Period_id)
                                                .Where(x => x.Region == filter.Region_id)
                                                .Where(x => x.Type == 0);

            #region фильтрация
            // This is the session key for 5.5.3's Id filter.
            WorkSession _session = new WorkSession(HttpContext, "report_subject_razdel5_5_3");
            /*фильтр*/
            if (HttpContext.Request.Method == "POST")
            {
                _session.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = _session.Get("Id");
            }

            if (filter.Id != null)
            {
                int number = 0;
                int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }
            #endregion
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose).Any();
            // Rows are ordered by Id and cut to the requested page.
            model.Records = records.OrderBy(d => d.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();

            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel5_5_3_get");

            return PartialView("Subject_reports/ReportSubjectRazdel5_5_3_get", model);
        }
        [HttpPost]
        public IActionResult ReportSubjectRazdel5_5_3_edit(IEnumerable<ReportSubjectRazdel5_5_3_model> model)
        {
            /*проверка периода*/
            IActionResult ret = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            // A closed or rejected period stops the action before any lookup.
            if (ret != null) return ret;

            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);

            foreach (var m in model)
            {
                var dr = _db.ReportSubjectRazdel553.Where(x => x.Type == 0)
                                                    .Where(x => x.Region == m.Region)
                                                    .Where(x => x.Accountingperiod == m.Accountingperiod)
                                                    .Where(x => x.Id == m.Id).FirstOrDefault();
                if (dr != null)
                {
                    // CntAll, Cnt9class and Cnt11class are copied as sent, and the row is then
                    // stamped with the modify date and user.
                    dr.CntAll = m.CntAll;
                    dr.Cnt9class= m.Cnt9class;
                    dr.Cnt11class = m.Cnt11class;
                    dr.Modifydate = DateTime.Now;
                    dr.Modifyuser = user.User_id;
                }
            }
            try
            {
                // All matched rows are saved in one call; an exception returns the failure dialog.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));

            }
            // Success is reported even when no submitted row matched a stored one.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }
    }
}
