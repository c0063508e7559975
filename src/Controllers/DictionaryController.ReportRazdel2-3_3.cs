/*
 * Four report sections (2, 3_1, 3_2 and 3_3) each get a pair of POST actions over the shared _db
 * context: a "get" that shows the rows of one executor and accounting period, and an "edit" that
 * saves changes to those rows. Each get may first call a database function with the user id,
 * period, executor and 0. It then filters the section's table to Type 0 rows and can narrow them
 * to one Id kept in a per-section WorkSession. It times the work with loadingTime and renders a
 * partial view. Each edit passes through Check_period, then updates matching rows and saves them
 * with one SaveChanges call.
 */
using ipra.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using ipra.Models.Pagination;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        //Отчет "Раздел 2. Наполняемость группы" - карточки
        //executor - основной поставщик
        [HttpPost]
        public IActionResult ReportRazdel2_get(ReportRazdel2_ViewFilter filter)
        {
            // The incoming filter object is also the model's Filter, so any later change to filter
            // (such as filter.Id from the session) shows up in model.Filter and in the view.
            var model = new ReportRazdel2_ViewModel() { Filter = filter };

            // The timer is started before the database function call, so the time handed to
            // SetProps includes that call as well as the queries.
            loadingTime.ToStart();

            // The numeric user id is looked up from the login name, because the database function
            // takes that id as its first argument.
            var u = new UserAuthInfo(_db, User.Identity.Name);
            //обновляем данные
            _db.Database.ExecuteSqlRaw(
                "select reportrazdel2_form({0},{1},{2},{3})", u.User_id, filter.Period_id, filter.Executor_id, 0);

            // This builds a query only; nothing is read until ToList and Count run below. Only
            // Type 0 rows are used, the same value the edit action matches on and the value passed
            // as the last argument of the function call.
            var data = _db.ReportRazdel2
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .AsQueryable();

            //workingSession
            var ws = new WorkSession(this.HttpContext, "reprazd2_groups");
            // On a POST the posted Id (null included) overwrites the value stored under "Id" in
            // the "reprazd2_groups" session. On any other method the stored value is read back
            // into filter.Id.
            if (HttpContext.Request.Method == "POST")
            {
                ws.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = ws.Get("Id");
            }

            if (filter.Id != null)
            {
                // If Id does not parse, TryParse sets number to 0, so the filter becomes Id == 0.
                // For example "12" selects row 12, and "x12" selects only rows whose Id is 0.
                int number = 0; int.TryParse(filter.Id, out number);
                data = data.Where(x => x.Id == number);
            }

            // This is true only when the period row exists and has IsClose set. A missing period
            // gives false.
            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // Section 2 loads every matching row, sorted by Propertyform, and does not use Skip or
            // Take. For that reason the total count and the count on the page are the same here.
            model.Records = data.OrderBy(c => c.Propertyform).ToList();

            loadingTime.ToEnd();
            // data.Count() runs a second query over the same filters. The page number is passed
            // through even though no paging was applied.
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_2_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_2_get", model);
        }


        //Данные редактора
        [HttpPost]
        public IActionResult ReportRazdel2_edit(IEnumerable<ReportRazdel2_model> model)
        {
            // Only the first item's period is checked. An empty list checks period 0. Any non-null
            // result, such as a message for a closed period, is returned before anything is
            // changed.
            IActionResult result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (result != null) return result;

            var u = new UserAuthInfo(_db, User.Identity.Name);

            //редактируем записи
            foreach (var item in model)
            {
                // A row is found by Type 0 plus the posted executor, period and Id, using one
                // query per item. Items that match nothing are skipped with no message.
                var oldRec = _db.ReportRazdel2
                                .Where(x => x.Type == 0 && x.Executor == item.Executor &&
                                             x.Accountingperiod == item.Accountingperiod &&
                                             x.Id == item.Id)
                                .FirstOrDefault();
                if (oldRec != null)
                {
                    // Only the three Isfor flags and the audit fields are copied. All other
                    // columns of the stored row stay as they are.
                    oldRec.Isforchild = item.Isforchild;
                    oldRec.Isfornotchild = item.Isfornotchild;
                    oldRec.Isforall = item.Isforall;
                    oldRec.Modifydate = DateTime.Now;
                    oldRec.Modifyuser = u.User_id;
                }
            }

            try
            {
                // Every row changed in the loop is written by this one call. Any exception gives
                // the EditFailure dialog instead of EditOk.
                _db.SaveChanges();
            }
            catch
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }

            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
        }



        //Отчет "Раздел 3_1. Организации социального обслуживания" - карточки
        //executor - поставщик
        [HttpPost]
        public IActionResult ReportRazdel3_1_get(ReportRazdel3_1_ViewFilter filter)
        {
            var model = new ReportRazdel3_1_ViewModel() { Filter = filter };

            loadingTime.ToStart();

            // The executor row is needed only for its Propertyform. If the executor is missing,
            // the null-conditional check below is false and the function is not called.
            var dicExecutor = _db.DicExecutors.Where(x => x.Id == filter.Executor_id).FirstOrDefault();

            // The database function runs only for executors with Propertyform 2. Other executors
            // see whatever rows already exist for that period.
            if (dicExecutor?.Propertyform == 2) //если МСУ
            {
                var u = new UserAuthInfo(_db, User.Identity.Name);
                //обновляем данные
                _db.Database.ExecuteSqlRaw(
                    "select reportrazdel3_1_form({0},{1},{2},{3})", u.User_id, filter.Period_id, filter.Executor_id, 0);
            }


            // Besides the shared filters, only rows with Socprotectorganizationkind greater than 1
            // are shown. Kinds 1 and below are left out of both the list and the count.
            var data = _db.ReportRazdel31
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .Where(x => x.Socprotectorganizationkind > 1)
                .AsQueryable();


            //workingSession
            var ws = new WorkSession(this.HttpContext, "reprazd3_1_groups");
            if (HttpContext.Request.Method == "POST")
            {
                // Section 3_1 stores its Id under its own session key, "reprazd3_1_groups", so the
                // selection does not mix with the other sections.
                ws.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = ws.Get("Id");
            }

            if (filter.Id != null)
            {
                int number = 0; int.TryParse(filter.Id, out number);
                data = data.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // Rows are paged by Id. For example, Page 3 with PageSize 20 skips 40 rows and takes
            // 20. Page 1 skips none.
            model.Records = data.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();
            // The first argument is the count of all filtered rows, not just this page. This lets
            // the view work out how many pages there are.
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_3_1_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_3_1_get", model);
        }


        //Данные редактора
        [HttpPost]
        public IActionResult ReportRazdel3_1_edit(IEnumerable<ReportRazdel3_1_model> model)
        {
            IActionResult result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (result != null) return result;

            var u = new UserAuthInfo(_db, User.Identity.Name);

            //редактируем записи
            foreach (var item in model)
            {
                // The lookup and the rule of skipping unmatched items are the same as in the
                // section 2 edit, but here they use the 3_1 table.
                var oldRec = _db.ReportRazdel31
                                .Where(x => x.Type == 0 && x.Executor == item.Executor &&
                                             x.Accountingperiod == item.Accountingperiod &&
                                             x.Id == item.Id)
                                .FirstOrDefault();
                if (oldRec != null)
                {
                    // The people-served, bed and visit counts are copied separately for adults and
                    // children.
                    oldRec.CntpersServAdult = item.CntpersServAdult;
                    oldRec.CntpersServChild = item.CntpersServChild;
                    oldRec.CntBedsAdult = item.CntBedsAdult;
                    oldRec.CntBedsChild = item.CntBedsChild;
                    oldRec.CntVisitsAdult = item.CntVisitsAdult;
                    oldRec.CntVisitsChild = item.CntVisitsChild;
                    oldRec.Modifydate = DateTime.Now;
                    oldRec.Modifyuser = u.User_id;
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


        //Отчет "Раздел 3_2. Образовательные организации" - карточки
        //executor - поставщик
        [HttpPost]
        public IActionResult ReportRazdel3_2_get(ReportRazdel3_2_ViewFilter filter)
        {
            var model = new ReportRazdel3_2_ViewModel() { Filter = filter };

            loadingTime.ToStart();

            var dicExecutor = _db.DicExecutors.Where(x => x.Id == filter.Executor_id).FirstOrDefault();

            // Section 3_2 calls its function only for executors with Propertyform 3.
            if (dicExecutor?.Propertyform == 3) //если Образование
            {
                var u = new UserAuthInfo(_db, User.Identity.Name);
                //обновляем данные
                _db.Database.ExecuteSqlRaw(
                    "select reportrazdel3_2_form({0},{1},{2},{3})", u.User_id, filter.Period_id, filter.Executor_id, 0);
            }


            // Rows with Educationorganizationkind 1 or below are left out.
            var data = _db.ReportRazdel32
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)
                .Where(x => x.Educationorganizationkind > 1)
                .AsQueryable();

            //workingSession
            var ws = new WorkSession(this.HttpContext, "reprazd3_2_groups");
            if (HttpContext.Request.Method == "POST")
            {
                ws.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = ws.Get("Id");
            }

            if (filter.Id != null)
            {
                int number = 0; int.TryParse(filter.Id, out number);
                data = data.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // This list is sorted by organization kind and not paged, like section 2.
            model.Records = data.OrderBy(c => c.Educationorganizationkind).ToList();

            loadingTime.ToEnd();
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_3_2_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_3_2_get", model);
        }


        //Данные редактора
        [HttpPost]
        public IActionResult ReportRazdel3_2_edit(IEnumerable<ReportRazdel3_2_model> model)
        {
            IActionResult result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (result != null) return result;

            var u = new UserAuthInfo(_db, User.Identity.Name);

            //редактируем записи
            foreach (var item in model)
            {
                // Section 3_2 edits copy the same six count fields as section 3_1, using the 3_2
                // table.
                var oldRec = _db.ReportRazdel32
                                .Where(x => x.Type == 0 && x.Executor == item.Executor &&
                                             x.Accountingperiod == item.Accountingperiod &&
                                             x.Id == item.Id)
                                .FirstOrDefault();
                if (oldRec != null)
                {
                    oldRec.CntpersServAdult = item.CntpersServAdult;
                    oldRec.CntpersServChild = item.CntpersServChild;
                    oldRec.CntBedsAdult = item.CntBedsAdult;
                    oldRec.CntBedsChild = item.CntBedsChild;
                    oldRec.CntVisitsAdult = item.CntVisitsAdult;
                    oldRec.CntVisitsChild = item.CntVisitsChild;
                    oldRec.Modifydate = DateTime.Now;
                    oldRec.Modifyuser = u.User_id;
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


        //Отчет "Раздел 3_3. Организации здравоохранения" - карточки
        //executor - поставщик
        [HttpPost]
        public IActionResult ReportRazdel3_3_get(ReportRazdel3_3_ViewFilter filter)
        {
            var model = new ReportRazdel3_3_ViewModel() { Filter = filter };

            loadingTime.ToStart();

            var dicExecutor = _db.DicExecutors.Where(x => x.Id == filter.Executor_id).FirstOrDefault();

            // Section 3_3 calls its function only for executors with Propertyform 4.
            if (dicExecutor?.Propertyform == 4) //если Здравоохранение
            {
                var u = new UserAuthInfo(_db, User.Identity.Name);
                //обновляем данные
                _db.Database.ExecuteSqlRaw(
                    "select reportrazdel3_3_form({0},{1},{2},{3})", u.User_id, filter.Period_id, filter.Executor_id, 0);
            }


            // Unlike 3_1 and 3_2, there is no filter on organization kind here, so every Type 0
            // row for the executor and period is shown.
            var data = _db.ReportRazdel33
                .Where(x => x.Executor == filter.Executor_id)
                .Where(x => x.Accountingperiod == filter.Period_id)
                .Where(x => x.Type == 0)                
                .AsQueryable();


            //workingSession
            var ws = new WorkSession(this.HttpContext, "reprazd3_3_groups");
            if (HttpContext.Request.Method == "POST")
            {
                ws.Set("Id", filter.Id);
            }
            else
            {
                filter.Id = ws.Get("Id");
            }

            if (filter.Id != null)
            {
                int number = 0; int.TryParse(filter.Id, out number);
                data = data.Where(x => x.Id == number);
            }

            model.Filter.Period_close = _db.AccountingPeriods.Where(x => x.Id == model.Filter.Period_id).Any(x => x.IsClose == true);

            // This uses the same Id order and paging as section 3_1. A PageSize of 20 on Page 2
            // would show rows 21–40.
            model.Records = data.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();
            model.SetProps(data.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "ReportRazdel_3_3_get");
            return PartialView("DicExecutors/Reports/ReportRazdel_3_3_get", model);
        }


        //Данные редактора
        [HttpPost]
        public IActionResult ReportRazdel3_3_edit(IEnumerable<ReportRazdel3_3_model> model)
        {
            IActionResult result = Check_period(model.FirstOrDefault()?.Accountingperiod ?? 0);
            if (result != null) return result;

            var u = new UserAuthInfo(_db, User.Identity.Name);

            //редактируем записи
            foreach (var item in model)
            {
                var oldRec = _db.ReportRazdel33
                                .Where(x => x.Type == 0 && x.Executor == item.Executor &&
                                             x.Accountingperiod == item.Accountingperiod &&
                                             x.Id == item.Id)
                                .FirstOrDefault();
                if (oldRec != null)
                {
                    // Section 3_3 rows store extracts and adult and child people served. Only
                    // these three fields, plus the audit fields, are copied.
                    oldRec.CntExtracts = item.CntExtracts;
                    oldRec.CntpersServAdult = item.CntpersServAdult;
                    oldRec.CntpersServChild = item.CntpersServChild;                    
                    oldRec.Modifydate = DateTime.Now;
                    oldRec.Modifyuser = u.User_id;
                }
            }

            try
            {
                // The same all-in-one save as the other edit actions, with the same EditFailure
                // and EditOk dialogs.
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
