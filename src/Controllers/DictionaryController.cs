/*
 * Lists, filters and pages the accounting periods and a set of simple dictionaries, and edits and
 * deletes accounting periods. Each list action follows the same path: wrap the incoming filter in
 * a view model, start loadingTime, and build a query over one table. A POST stores the filter
 * fields in a WorkSession named after the section; a GET reads them back. The action then narrows
 * the query by each filled field, takes one page ordered by Id, and passes the total count, timing
 * and page to SetProps before rendering. The edit and remove actions answer with partial views,
 * either the edit form or a DialogMessage that tells the page whether to reload.
 */
using ipra.Models;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        /// <summary>
        /// Every action in this part reads from and saves through this context.
        /// </summary>
        private readonly IpraDbContext _db;

        /// <summary>
        /// The same filter object is also model.Filter, so fields restored from the work session
        /// further down also show in the rendered filter form.
        /// </summary>
        public IActionResult AccountingPeriods(AccountingPeriods_ViewFilter filter)
        {
            AccountingPeriods_ViewModel model = new AccountingPeriods_ViewModel
            {
                Filter = filter
            };
            // Started before the query is built and stopped after the page is loaded, so the
            // recorded time covers the filtering and the page fetch. The count query in SetProps
            // comes after ToEnd and is not part of it.
            loadingTime.ToStart();

            // Stays an IQueryable while the filters are added, so every Where below becomes part
            // of one database query run at ToList.
            var items = _db.AccountingPeriods.AsQueryable();

            // The "AccountingPeriods" name keeps these saved values apart from the other sections,
            // which each pass their own name.
            WorkSession workSession = new WorkSession(this.HttpContext, "AccountingPeriods");

            // A POST means the user has just submitted the filter form, so those values are saved.
            // Any other request (paging, coming back to the page) restores the last saved ones, so
            // the filter survives navigation. Page is neither saved nor restored; it always comes
            // from the current request.
            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Code", filter.Code);
                workSession.Set("Begin_date", filter.Begin_date);
                workSession.Set("End_date", filter.End_date);
                workSession.Set("IsAccess", filter.IsAccess);
                workSession.Set("IsClose", filter.IsClose);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Code = workSession.Get("Code");
                filter.Begin_date = workSession.Get("Begin_date");
                filter.End_date = workSession.Get("End_date");
                filter.IsAccess = workSession.GetBool("IsAccess");
                filter.IsClose = workSession.GetBool("IsClose");
            }

            // filter
            if (filter.Id != null)
            {
                // If the text is not a number, TryParse leaves 0, so "abc" filters on Id == 0
                // rather than being ignored.
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Code != null)
            {
                // Case-insensitive substring match: both sides are lower-cased, so "Q1" finds
                // "q1-open". A non-null empty string passes the check and matches every row.
                items = items.Where(x => x.Code.ToLower().Contains(filter.Code.ToLower()));
            }

            if (filter.Begin_date != null)
            {
                // Each date part from Date_parse is used only when above 0. With month 3 and day
                // and year at 0, day and year fall back to the "> 0" test, which any calendar date
                // passes, so the result is every period that begins in any March.
                var temp = DateFilterHelper.Date_parse(filter.Begin_date);
                items = items.Where(x => temp.Day > 0 ? x.BeginDate.Day == temp.Day : x.BeginDate.Day > 0)
                                .Where(x => temp.Month > 0 ? x.BeginDate.Month == temp.Month : x.BeginDate.Month > 0)
                                .Where(x => temp.Year > 0 ? x.BeginDate.Year == temp.Year : x.BeginDate.Year > 0);
            }

            if (filter.End_date != null)
            {
                // Same part-by-part matching as for the begin date, applied to EndDate.
                var temp = DateFilterHelper.Date_parse(filter.End_date);
                items = items.Where(x => temp.Day > 0 ? x.EndDate.Day == temp.Day : x.EndDate.Day > 0)
                                .Where(x => temp.Month > 0 ? x.EndDate.Month == temp.Month : x.EndDate.Month > 0)
                                .Where(x => temp.Year > 0 ? x.EndDate.Year == temp.Year : x.EndDate.Year > 0);
            }

            // Only a checked box narrows the list. False or null adds no condition, so unchecking
            // shows both open and blocked periods rather than only one kind.
            if (filter.IsAccess == true)
            {
                items = items.Where(x => x.IsAccess == true);
            }

            if (filter.IsClose == true)
            {
                items = items.Where(x => x.IsClose == true);
            }

            // Ordering by Id gives stable pages. The offset is (Page - 1) * PageSize, so page 3
            // with a page size of 20 skips 40 rows and takes rows 41 to 60.
            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();
            // items.Count() runs a second query over the filtered but unpaged set, giving the
            // total for the pager, while Records.Count() is only the rows on this page.
            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "AccountingPeriods");

            return View("AccountingPeriods/AccountingPeriods", model);
        }
        
        /// <summary>
        /// Returns the edit form as a partial view. Without an id it is an empty entity whose Id is
        /// 0, which the POST action treats as a new record.
        /// </summary>
        [HttpGet]
        public IActionResult AccountingPeriod_edit(int? id)
        {
            AccountingPeriods model = new AccountingPeriods();

            if (id != null)
            {
                // The stored record replaces the blank one. FirstOrDefault yields null when no row
                // has this id.
                model = _db.AccountingPeriods.Where(x => x.Id == id).FirstOrDefault();
            }

            return PartialView("AccountingPeriods/AccountingPeriod_edit", model);
        }

        /// <summary>
        /// Saves the posted form. An Id of 0 inserts a new row; any other Id updates the row with
        /// that key.
        /// </summary>
        [HttpPost]
        public IActionResult AccountingPeriod_edit(AccountingPeriods model) 
        {
            // On failed validation nothing is saved, and the same form comes back with the posted
            // values and their errors.
            if (ModelState.IsValid)
            {
                // Marking the entry Modified updates every mapped column from the posted values,
                // so a field left out of the form is written with its default.
                if (model.Id == 0)
                    _db.AccountingPeriods.Add(model);
                else
                    _db.Entry(model).State = EntityState.Modified;

                // Any exception from the save becomes an EditFailure message with no reload, so
                // the page keeps its current data.
                try
                {
                    _db.SaveChanges();
                    return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.Yes));
                }
                catch
                {
                    return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
                }
            }
            else
            {
                return PartialView("AccountingPeriods/AccountingPeriod_edit", model);
            }
        }

        /// <summary>
        /// Requires the antiforgery token, so only a request carrying a valid token deletes.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AccountingPeriod_remove(int id)
        {
            // Find looks up the row by primary key.
            AccountingPeriods model = _db.AccountingPeriods.Find(id);
            if (model != null)
            {
                _db.AccountingPeriods.Remove(model);
                try
                {
                    _db.SaveChanges();
                    return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveOk, DialogMessage.Reload.Yes));
                }
                catch (DbUpdateException)
                {
                    // Only DbUpdateException is turned into a failure message; any other exception
                    // from the save is not caught here.
                    return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveFailure, DialogMessage.Reload.No));
                }
            }

            // An id with no matching row is reported as a successful removal, with a reload, the
            // same as a real delete.
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveOk, DialogMessage.Reload.Yes));
        }


        /// <summary>
        /// A simple dictionary list. It runs the same session, filter and paging steps as
        /// AccountingPeriods, with only Id and Value in the filter and SimpleDic_ViewModel as the
        /// model.
        /// </summary>
        public IActionResult DicCitizenships(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            var items = _db.DicCitizenships.AsQueryable();

            // The session name matches the action, so each dictionary keeps its own saved Id and
            // Value.
            var workSession = new WorkSession(this.HttpContext, "DicCitizenships");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                // A non-numeric Id becomes 0 here too and filters on Id == 0.
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                // Lower-cases both sides, so the match on Value ignores case and finds the text
                // anywhere in the entry.
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            // Pages are ordered by Id; page 1 skips nothing and takes PageSize rows.
            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            // The section name passed here is the same one used for the work session.
            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicCitizenships");
            return View("DicCitizenships/DicCitizenships", model);
        }

        /// <summary>
        /// Same steps as DicCitizenships over DicDisabilityCauses, with its own session name and
        /// view.
        /// </summary>
        public IActionResult DicDisabilityCauses(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // Filters build on this query and run only when the page is loaded with ToList.
            var items = _db.DicDisabilityCauses.AsQueryable();

            var workSession = new WorkSession(this.HttpContext, "DicDisabilityCauses");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicDisabilityCauses");
            return View("DicDisabilityCauses/DicDisabilityCauses", model);
        }

        /// <summary>
        /// Same steps over DicDisabilityGroups, storing its filter under the "DicDisabilityGroups"
        /// session name.
        /// </summary>
        public IActionResult DicDisabilityGroups(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // Id and Value filters narrow this table the same way as in the other dictionaries.
            var items = _db.DicDisabilityGroups.AsQueryable();

            var workSession = new WorkSession(this.HttpContext, "DicDisabilityGroups");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicDisabilityGroups");
            return View("DicDisabilityGroups/DicDisabilityGroups", model);
        }

        /// <summary>
        /// Same steps over DicDistricts, with the filter saved on POST and restored on other
        /// requests.
        /// </summary>
        public IActionResult DicDistricts(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // Queried from DicDistricts, ordered by Id and paged with the same offset formula.
            var items = _db.DicDistricts.AsQueryable();

            WorkSession workSession = new WorkSession(this.HttpContext, "DicDistricts");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            //filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicDistricts");
            return View("DicDistricts/DicDistricts", model);
        }

        /// <summary>
        /// Same steps over DicGradeLifeRestrictions, with its own session name and view.
        /// </summary>
        public IActionResult DicGradeLifeRestrictions(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };

            loadingTime.ToStart();

            // An empty Value filter is skipped only when it is null; an empty string matches every
            // row.
            var items = _db.DicGradeLifeRestrictions.AsQueryable();

            var workSession = new WorkSession(this.HttpContext, "DicGradeLifeRestrictions");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicGradeLifeRestrictions");
            return View("DicGradeLifeRestrictions/DicGradeLifeRestrictions", model);
        }

        /// <summary>
        /// Same steps over DicGradeRehabResults. Here the query is typed explicitly as IQueryable,
        /// which behaves the same as var.
        /// </summary>
        public IActionResult DicGradeRehabResults(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // The Where calls below replace this variable with narrowed queries over the same
            // table.
            IQueryable<DicGradeRehabResults> items = _db.DicGradeRehabResults.AsQueryable();

            WorkSession workSession = new WorkSession(this.HttpContext, "DicGradeRehabResults");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicGradeRehabResults");
            return View("DicGradeRehabResults/DicGradeRehabResults", model);
        }

        /// <summary>
        /// Same steps over DicGroupTsrs, using its own session name so its saved filter stays
        /// separate.
        /// </summary>
        public IActionResult DicGroupTsrs(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // The total and the page are both taken from this filtered query.
            IQueryable<DicGroupTsrs> items = _db.DicGroupTsrs.AsQueryable();

            WorkSession workSession = new WorkSession(this.HttpContext, "DicGroupTsrs");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicGroupTsrs");
            return View("DicGroupTsrs/DicGroupTsrs", model);
        }

        /// <summary>
        /// Same steps over DicHelpCategorys, with Id and Value restored from its session on GET
        /// requests.
        /// </summary>
        public IActionResult DicHelpCategorys(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // Filtered by Id and Value, then paged by Id like the other dictionaries.
            IQueryable<DicHelpCategorys> items = _db.DicHelpCategorys.AsQueryable();

            WorkSession workSession = new WorkSession(this.HttpContext, "DicHelpCategorys");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                items = items.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }

            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicHelpCategorys");
            return View("DicHelpCategorys/DicHelpCategorys", model);
        }

        /// <summary>
        /// Same steps over DicLaborKinds, except that the text filter is matched against a
        /// different field, shown below.
        /// </summary>
        public IActionResult DicLaborKinds(SimpleDic_ViewFilter filter)
        {
            SimpleDic_ViewModel model = new SimpleDic_ViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();

            // Rows come from DicLaborKinds and are narrowed by the filter before paging.
            IQueryable<DicLaborKinds> items = _db.DicLaborKinds.AsQueryable();

            WorkSession workSession = new WorkSession(this.HttpContext, "DicLaborKinds");

            if (this.HttpContext.Request.Method == "POST")
            {
                workSession.Set("Id", filter.Id);
                workSession.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = workSession.Get("Id");
                filter.Value = workSession.Get("Value");
            }

            // filter
            if (filter.Id != null)
            {
                int number = 0;
                Int32.TryParse(filter.Id, out number);
                items = items.Where(x => x.Id == number);
            }

            if (filter.Value != null)
            {
                // Here the filter's Value is matched against Comment, not Value, with the same
                // case-insensitive substring test.
                items = items.Where(x => x.Comment.ToLower().Contains(filter.Value.ToLower()));
            }

            // Paging uses the same offset: (Page - 1) times the page size.
            model.Records = items.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            // The total from items.Count() counts the rows that match Comment, not only the
            // current page.
            model.SetProps(items.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicLaborKinds");
            return View("DicLaborKinds/DicLaborKinds", model);
        }
    }
}
