/*
 * Serves paged, filterable list pages for simple lookup tables, plus one partial view of
 * organization kinds. Each list action follows the same sequence. It wraps the bound filter in a
 * view model and starts the timer. It then saves the posted filter fields into a WorkSession named
 * after the page, or restores them from it on other requests. Next it narrows the table query by
 * the optional filters and fetches one ordered page. Finally it stops the timer, passes the totals
 * to SetProps and renders that table's view. DicTsrs extends this sequence with Code and Name
 * filters, and its Value filter looks at a related group record instead of the row itself.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using ipra.Models;
using Npgsql;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        // GET: DicPersonAddressTypes
        public IActionResult DicPersonAddressTypes(SimpleDic_ViewFilter filter)
        {
            // The model holds the bound filter from the start; the filter's fields are then
            // changed in place below before the query reads them.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            // The timer starts before the query is built and stops after the page is fetched. The
            // total count passed to SetProps is computed after ToEnd, so only the page fetch falls
            // inside the measured time.
            loadingTime.ToStart();
            // The query stays an IQueryable, so each Where below adds to one deferred query and
            // nothing runs until ToList and Count.
            var records = _db.DicPersonAddressTypes.AsQueryable();
            // Each action passes its own name here, the same string it later hands to SetProps.
            var session = new WorkSession(HttpContext, "DicPersonAddressTypes");
            // A POST saves whatever the form sent, including nulls for cleared fields. Any other
            // method overwrites the bound Id and Value with the saved ones, so a plain page link
            // keeps the last posted filter. Page is not stored and always comes from the current
            // request.
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            // When TryParse fails, number stays 0. For example, Id "abc" is not null, so the query
            // keeps only rows with Id 0.
            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            // Both sides are lowered, so the match ignores case. Value "home" keeps a row whose
            // Value is "Home address".
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            // Ordering by Id gives Skip and Take a fixed sequence. With Page 3 and PageSize 20,
            // the query skips 40 rows and returns rows 41 to 60; with Page 1 it skips 0.
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // records.Count() runs a second query over the filtered, unpaged set. That total is
            // passed next to the number of rows actually fetched for this page.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicPersonAddressTypes");
            // The view path is the table's folder followed by a view of the same name.
            return View("DicPersonAddressTypes/DicPersonAddressTypes", model);
        }

        // GET: DicPersonDocTypes
        public IActionResult DicPersonDocTypes(SimpleDic_ViewFilter filter)
        {
            // Same sequence as DicPersonAddressTypes, reading DicPersonDocTypes under its own
            // session name and view.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicPersonDocTypes.AsQueryable();
            // The session name differs per action, so this page does not reuse the filter saved by
            // the other pages.
            var session = new WorkSession(HttpContext, "DicPersonDocTypes");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            // Non-numeric Id text leaves number at 0 here as well, so the list matches Id 0.
            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicPersonDocTypes");
            return View("DicPersonDocTypes/DicPersonDocTypes", model);
        }

        // GET: DicPlaceKinds
        public IActionResult DicPlaceKinds(SimpleDic_ViewFilter filter)
        {
            // Same sequence again for DicPlaceKinds.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicPlaceKinds.AsQueryable();
            var session = new WorkSession(HttpContext, "DicPlaceKinds");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            // Paging works as above: Page n skips (n - 1) times PageSize rows.
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicPlaceKinds");
            return View("DicPlaceKinds/DicPlaceKinds", model);
        }

        // GET: DicPlaceTypes
        public IActionResult DicPlaceTypes(SimpleDic_ViewFilter filter)
        {
            // Same sequence again for DicPlaceTypes.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicPlaceTypes.AsQueryable();
            var session = new WorkSession(HttpContext, "DicPlaceTypes");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            // Value is matched as a case-insensitive substring of the row's own Value column.
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicPlaceTypes");
            return View("DicPlaceTypes/DicPlaceTypes", model);
        }

        // GET: DicRecipientTypеs
        public IActionResult DicRecipientTypеs(SimpleDic_ViewFilter filter)
        {
            // Same sequence for the recipient types table. The action name, session name, SetProps
            // name and view path are all spelled identically.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicRecipientTypes.AsQueryable();
            var session = new WorkSession(HttpContext, "DicRecipientTypеs");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // This name must stay identical to the one given to WorkSession and the view folder,
            // since all three are spelled the same way here.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicRecipientTypеs");
            return View("DicRecipientTypеs/DicRecipientTypеs", model);
        }

        // GET: DicRehabEventTypes
        public IActionResult DicRehabEventTypes(SimpleDic_ViewFilter filter)
        {
            // Same sequence again for DicRehabEventTypes.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicRehabEventTypes.AsQueryable();
            var session = new WorkSession(HttpContext, "DicRehabEventTypes");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // The total comes from the filtered query, so with a Value filter it counts only
            // matching rows, not the whole table.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicRehabEventTypes");
            return View("DicRehabEventTypes/DicRehabEventTypes", model);
        }

        // GET: DicRehabPotentials
        public IActionResult DicRehabPotentials(SimpleDic_ViewFilter filter)
        {
            // Same sequence again for DicRehabPotentials.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicRehabPotentials.AsQueryable();
            var session = new WorkSession(HttpContext, "DicRehabPotentials");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                // On a GET, a filter value missing from the saved state comes back into the filter
                // as returned by session.Get and decides below whether that filter applies.
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicRehabPotentials");
            return View("DicRehabPotentials/DicRehabPotentials", model);
        }

        // GET: DicRehabPrognozs
        public IActionResult DicRehabPrognozs(SimpleDic_ViewFilter filter)
        {
            // Same sequence again for DicRehabPrognozs.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicRehabPrognozs.AsQueryable();
            var session = new WorkSession(HttpContext, "DicRehabPrognozs");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            // A page past the last one skips every row and returns an empty list, while the total
            // count is unchanged.
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicRehabPrognozs");
            return View("DicRehabPrognozs/DicRehabPrognozs", model);
        }

        // GET: DicSectionTypes
        public IActionResult DicSectionTypes(SimpleDic_ViewFilter filter)
        {
            // Same sequence again for DicSectionTypes.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicSectionTypes.AsQueryable();
            var session = new WorkSession(HttpContext, "DicSectionTypes");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicSectionTypes");
            return View("DicSectionTypes/DicSectionTypes", model);
        }

        // GET: DicTerritorySubjects
        public IActionResult DicTerritorySubjects(SimpleDic_ViewFilter filter)
        {
            // Same sequence again for DicTerritorySubjects, the last of the plain Id and Value
            // pages.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicTerritorySubjects.AsQueryable();
            var session = new WorkSession(HttpContext, "DicTerritorySubjects");
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            if (filter.Value != null) { records = records.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower())); }
                        
            model.Records = records.OrderBy(c=>c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicTerritorySubjects");
            // The view is looked up under the DicTerritorySubjects folder, following the same
            // naming pattern.
            return View("DicTerritorySubjects/DicTerritorySubjects", model);
        }

        /// <summary>
        /// The injected context is kept for every action in this partial class, including the list
        /// actions above.
        /// </summary>
        public DictionaryController(IpraDbContext db)
        {
            _db = db;
        }
        /// <summary>
        /// Returns the default view with no model.
        /// </summary>
        public IActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// form_id picks which organization-kind table is loaded and which partial view renders it.
        /// checked_ids and form_id are copied into the model unchanged.
        /// </summary>
        public IActionResult Get_orgs_kinds(int form_id, int[] checked_ids)
        {
            Orgs_kinds_model model = new() { Checked_ids = checked_ids, Propertyform = form_id};
            string url = "";
            // The checks are separate ifs, but the ids are distinct, so at most one matches. For
            // example, form_id 3 loads the education kinds and renders
            // "DicExecutors/Orgs_kinds/Edu". Each match loads its whole table with no filter or
            // paging.
            if (form_id == 1) { model.Records = _db.DicMedicalOrganizationKinds.ToList();url = "Med"; }
            if (form_id == 2) { model.Records = _db.DicSocProtectOrganizationKinds.ToList();url = "Soc"; }
            if (form_id == 3) { model.Records = _db.DicEducationOrganizationKinds.ToList();url = "Edu"; }
            if (form_id == 5) { model.Records = _db.DicCultureOrganizationKinds.ToList();url = "Cult"; }
            if (form_id == 6) { model.Records = _db.DicSportOrganizationKinds.ToList();url = "Sport"; }
            // Ids with no table, such as 4 or 0, leave url empty, and the request gets an empty
            // content response instead of a partial view.
            if (url == "")
            { return Content(""); }
            return PartialView("DicExecutors/Orgs_kinds/" + url, model);

        }
        // GET: DicTsrs
        public IActionResult DicTsrs(SimpleDic_ViewFilter filter)
        {
            // Same sequence as the simple pages, but with two extra filter fields, Code and Name.
            SimpleDic_ViewModel model = new ()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            var records = _db.DicTsrs.AsQueryable();
            // Uses its own session name, so these four saved fields are kept apart from the other
            // pages.
            var session = new WorkSession(HttpContext, "DicTsrs");
            if (HttpContext.Request.Method == "POST")
            {
                // All four fields are saved together on POST and restored together on other
                // requests, so a cleared field is saved as posted.
                session.Set("Id", filter.Id);
                session.Set("Value", filter.Value);
                session.Set("Code", filter.Code);
                session.Set("Name", filter.Name);
            }
            else
            {
                // The restored values overwrite the bound ones just as in the simpler actions, so
                // paging links keep all four filters.
                filter.Id = session.Get("Id");
                filter.Value = session.Get("Value");
                filter.Code = session.Get("Code");
                filter.Name = session.Get("Name");
            } // Filter

            if (filter.Id != null) { int number = 0; int.TryParse(filter.Id, out number); records = records.Where(x => x.Id == number); }
            // Value here is matched against the related GrouptsrNavigation record's Value, not a
            // column of the row itself.
            if (filter.Value != null) { records = records.Where(x => x.GrouptsrNavigation.Value.ToLower().Contains(filter.Value.ToLower())); }
            // Code and Name are independent case-insensitive substring filters, combined with AND
            // alongside any Id and Value filters.
            if (filter.Code != null) { records = records.Where(x => x.Code.ToLower().Contains(filter.Code.ToLower())); }
            if (filter.Name != null) { records = records.Where(x => x.Name.ToLower().Contains(filter.Name.ToLower())); }

            // Paging and ordering by Id work as in the other actions.
            model.Records = records.OrderBy(c => c.Id).Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            loadingTime.ToEnd();
            // The total counts rows matching all active filters together, including the group
            // match.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "DicTsrs");
            return View("DicTsrs/DicTsrs", model);
        }
    }
}
