/*
 * Handles several tables of a subject report inside the controller: "get" actions fill a table for
 * one accounting period and region, and "edit" actions save values typed into those tables. Most
 * get actions first call a database function that rebuilds the table's rows. They then keep the
 * requested row Id in a per-report WorkSession, query rows with Type 0 for the period and region,
 * mark whether the period is closed and hand a paged or ordered list to a partial view. Edit
 * actions check the period of the first posted row and copy the posted fields onto matching stored
 * rows. They stamp the modify date and user, commit everything with one SaveChanges call and
 * answer with a dialog message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ipra.Models;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace ipra.Controllers
{
    /// <summary>
    /// Контроллер
    /// </summary>
    public partial class DictionaryController : Controller
    {
        /// <summary>
        /// Таблица 10.1
        /// </summary>
        /// <returns>Отчет</returns>
        [HttpPost]
        public IActionResult ReportSubjectRazdel10_1_edit(IEnumerable<ReportSubjectRazdel10_1_model> model)
        {
            // Only the first posted row's period is checked, and an empty post passes 0; a
            // non-null result from Check_period is returned as is and nothing is saved.
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;

            // The user id resolved here stamps Modifyuser on every row changed in the loop.
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var row in model)
            {
                // A stored row is matched on Type 0, region, period and Id together, so a posted
                // row whose region or period differs from the stored one finds nothing and is
                // silently skipped.
                var item = _db.ReportSubjectRazdel101.Where(x => x.Type == 0 && x.Region == row.Region && x.Accountingperiod == row.Accountingperiod && x.Id == row.Id).FirstOrDefault();
                if (item != null)
                {
                    // In this table only NameNormAkt is editable; the change sits on the tracked
                    // entity until SaveChanges.
                    item.NameNormAkt = row.NameNormAkt;
                    item.Modifydate = DateTime.Now;
                    item.Modifyuser = auth.User_id;
                }
            }

            try
            {
                // All rows changed in the loop are committed in this single call, after the loop.
                _db.SaveChanges();
            }
            catch
            {
                // Any exception from saving becomes the generic edit-failure dialog, and its
                // details are discarded.
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        /// <summary>
        /// Таблица 11
        /// </summary>
        /// <returns>Отчет</returns>
        [HttpPost]
        public IActionResult ReportSubjectRazdel11_0_get(ReportSubjectRazdel11_0_ViewFilter filter)
        {
            // The model holds the same filter object, so setting model.Filter.Period_close also
            // sets it on filter.
            var model = new ReportSubjectRazdel11_0_ViewModel { Filter = filter };

            // loadingTime measures the span between ToStart and ToEnd; the other get actions pass
            // it to SetProps.
            loadingTime.ToStart();

            // The WorkSession is keyed by report name: a POST stores the filter's Id, and any
            // other method restores the Id saved earlier.
            var wss = new WorkSession(HttpContext, "report_subject_razdel11_0");
            if (HttpContext.Request.Method == "POST") wss.Set("Id", filter.Id);
            else filter.Id = wss.Get("Id");

            int number = 0;
            if (filter.Id != null) _ = int.TryParse(filter.Id, out number);

            // This is true only when a period with Period_id exists and is closed; a missing
            // period yields false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose == true).Any();

            loadingTime.ToEnd();

            // No rows are loaded or paged here; the view gets only the filter with Period_close
            // set.
            return PartialView("Subject_reports/ReportSubjectRazdel11_0_get", model);
        }

        /// <summary>
        /// Таблица 1.0
        /// </summary>
        /// <returns>Отчет</returns>
        [HttpPost]
        public IActionResult ReportSubjectRazdel1_0_get(ReportSubjectRazdel1_0_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel1_0_ViewModel { Filter = filter };

            loadingTime.ToStart();

            //Пересчет
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            string sql = "select ReportSubjectRazdel1_0_Create({0},{1},{2})";
            // The rebuild runs before the rows are read, so the query below sees its output;
            // ExecuteSqlRaw turns the {0}..{2} placeholders into parameters instead of splicing
            // text. It runs on every call, page changes included.
            _db.Database.ExecuteSqlRaw(sql, auth.User_id, filter.Period_id, filter.Region_id);

            var wss = new WorkSession(HttpContext, "report_subject_razdel1_0");
            if (HttpContext.Request.Method == "POST") wss.Set("Id", filter.Id);
            else filter.Id = wss.Get("Id");

            // The query is deferred: the filters added below are composed and run only at ToList
            // and Count.
            var records = _db.ReportSubjectRazdel10
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Region == filter.Region_id)
                .Where(x => x.Type == 0)
                .AsQueryable();

            int number = 0;
            if (filter.Id != null)
            {
                // A non-numeric Id leaves number at 0, so for example "abc" filters the table to
                // Id == 0 and usually shows nothing.
                _ = int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose == true).Any();

            // Ordering by Id keeps pages stable; with PageSize 20, page 1 skips 0 and takes 20,
            // and page 3 skips 40 and takes the next 20.
            model.Records = records.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            // records.Count() issues a second, unpaged query, so SetProps receives the full total
            // next to the number of rows on this page.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel1_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel1_0_get", model);
        }
        /// <summary>
        /// Saves edits to table 1.0 in the same way as the 10.1 edit, but for its count columns.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel1_0_edit(IEnumerable<ReportSubjectRazdel1_0_model> model)
        {
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;

            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var row in model)
            {
                var item = _db.ReportSubjectRazdel10.Where(x => x.Type == 0 && x.Region == row.Region && x.Accountingperiod == row.Accountingperiod && x.Id == row.Id).FirstOrDefault();
                if (item != null)
                {
                    // Each count column of the stored row is overwritten with the posted value.
                    item.CntAll = row.CntAll;
                    item.CntWomanAll = row.CntWomanAll;
                    item.CntWoman1859 = row.CntWoman1859;
                    item.CntManAll = row.CntManAll;
                    item.CntMan1859 = row.CntMan1859;
                    item.CntChildMan03 = row.CntChildMan03;
                    item.CntChildWoman03 = row.CntChildWoman03;
                    item.CntChildMan47 = row.CntChildMan47;
                    item.CntChildWoman47 = row.CntChildWoman47;
                    item.CntChildMan817 = row.CntChildMan817;
                    item.CntChildWoman817 = row.CntChildWoman817;
                    item.Modifydate = DateTime.Now;
                    item.Modifyuser = auth.User_id;
                }
            }

            try
            {
                // Changes to all matched rows go to the database in this one call.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        /// <summary>
        /// Таблица 2.0
        /// </summary>
        /// <returns>Отчет</returns>
        [HttpPost]
        public IActionResult ReportSubjectRazdel2_0_get(ReportSubjectRazdel2_0_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel2_0_ViewModel { Filter = filter };

            loadingTime.ToStart();

            //Пересчет
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            string sql = "select ReportSubjectRazdel2_0_Form({0},{1},{2},{3})";
            // This table is rebuilt by a different function, which takes a fourth argument: the
            // Main period item type cast to int.
            _db.Database.ExecuteSqlRaw(sql, auth.User_id, filter.Period_id, filter.Region_id, (int)EnumMtbContainer.PeriodItemType.Main);

            // Building the query before the WorkSession step makes no difference, because it does
            // not run until the Id filter has been added.
            var records = _db.ReportSubjectRazdel20
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Region == filter.Region_id)
                .Where(x => x.Type == 0)
                .AsQueryable();

            var wss = new WorkSession(HttpContext, "report_subject_razdel2_0");
            if (HttpContext.Request.Method == "POST") wss.Set("Id", filter.Id);
            else filter.Id = wss.Get("Id");

            int number = 0;
            if (filter.Id != null)
            {
                _ = int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose == true).Any();

            // Paging works as in table 1.0: skip (Page - 1) * PageSize rows ordered by Id, then
            // take PageSize.
            model.Records = records.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel2_0_get");
            return PartialView("Subject_reports/ReportSubjectRazdel2_0_get", model);
        }
        /// <summary>
        /// Saves edits to table 2.0, whose rows add three Stac count columns to the sex and age
        /// counts.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel2_0_edit(IEnumerable<ReportSubjectRazdel2_0_model> model)
        {
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;

            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var row in model)
            {
                var item = _db.ReportSubjectRazdel20.Where(x => x.Type == 0 && x.Region == row.Region && x.Accountingperiod == row.Accountingperiod && x.Id == row.Id).FirstOrDefault();
                if (item != null)
                {
                    // Every editable column is replaced from the posted row; the modify stamps
                    // follow.
                    item.CntAll = row.CntAll;
                    item.CntStac1 = row.CntStac1;
                    item.CntStac2 = row.CntStac2;
                    item.CntStac3 = row.CntStac3;
                    item.CntWomanAll = row.CntWomanAll;
                    item.CntWoman1859 = row.CntWoman1859;
                    item.CntManAll = row.CntManAll;
                    item.CntMan1859 = row.CntMan1859;
                    item.CntChildMan03 = row.CntChildMan03;
                    item.CntChildWoman03 = row.CntChildWoman03;
                    item.CntChildMan47 = row.CntChildMan47;
                    item.CntChildWoman47 = row.CntChildWoman47;
                    item.CntChildMan817 = row.CntChildMan817;
                    item.CntChildWoman817 = row.CntChildWoman817;
                    item.Modifydate = DateTime.Now;
                    item.Modifyuser = auth.User_id;
                }
            }

            try
            {
                // One SaveChanges call commits every matched row, or the failure dialog is shown.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }

        /// <summary>
        /// Таблица 2.1
        /// </summary>
        /// <returns>Отчет</returns>
        [HttpPost]
        public IActionResult ReportSubjectRazdel2_1_get(ReportSubjectRazdel2_1_ViewFilter filter)
        {
            var model = new ReportSubjectRazdel2_1_ViewModel { Filter = filter };

            loadingTime.ToStart();

            //Пересчет
            var auth = new UserAuthInfo(_db, User.Identity.Name);
            string sql = "select ReportSubjectRazdel2_1_Create({0},{1},{2})";
            // The rebuild for table 2.1 takes only the user, the period and the region.
            _db.Database.ExecuteSqlRaw(sql, auth.User_id, filter.Period_id, filter.Region_id);

            var records = _db.ReportSubjectRazdel21
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Region == filter.Region_id)
                .Where(x => x.Type == 0)
                .AsQueryable();

            // The Id persistence follows the same POST-store, otherwise-restore rule, under this
            // report's own session key.
            var wss = new WorkSession(HttpContext, "report_subject_razdel2_1");
            if (HttpContext.Request.Method == "POST") wss.Set("Id", filter.Id);
            else filter.Id = wss.Get("Id");

            int number = 0;
            if (filter.Id != null)
            {
                _ = int.TryParse(filter.Id, out number);
                records = records.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Where(x => x.IsClose == true).Any();

            // This table is not paged: all matching rows come back ordered by Indexrepsubrazdel21,
            // and filter.Page is only passed along to SetProps.
            model.Records = records.OrderBy(c => c.Indexrepsubrazdel21).ToList();

            loadingTime.ToEnd();

            // Because nothing is skipped, the total and the shown count are the same unless the
            // data changes between the two queries.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportSubjectRazdel2_1_get");
            return PartialView("Subject_reports/ReportSubjectRazdel2_1_get", model);
        }
        /// <summary>
        /// Saves edits to table 2.1, which keeps adult and child counts in parallel Stac columns.
        /// </summary>
        [HttpPost]
        public IActionResult ReportSubjectRazdel2_1_edit(IEnumerable<ReportSubjectRazdel2_1_model> model)
        {
            var check = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (check != null) return check;

            var auth = new UserAuthInfo(_db, User.Identity.Name);
            foreach (var row in model)
            {
                var item = _db.ReportSubjectRazdel21.Where(x => x.Type == 0 && x.Region == row.Region && x.Accountingperiod == row.Accountingperiod && x.Id == row.Id).FirstOrDefault();
                if (item != null)
                {
                    // Adult and child columns are copied independently from the posted row.
                    item.CntAllAdult = row.CntAllAdult;
                    item.CntStac1Adult = row.CntStac1Adult;
                    item.CntStac2Adult = row.CntStac2Adult;
                    item.CntStac3Adult = row.CntStac3Adult;
                    item.CntAllChild = row.CntAllChild;
                    item.CntStac1Child = row.CntStac1Child;
                    item.CntStac2Child = row.CntStac2Child;
                    item.CntStac3Child = row.CntStac3Child;
                    item.Modifydate = DateTime.Now;
                    item.Modifyuser = auth.User_id;
                }
            }

            try
            {
                // The single commit covers the whole posted batch.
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
