/*
 * Serves three dictionary screens: a filtered, paged list of units, a tree of executors for
 * picking, and a filtered, paged list of executors. Both lists save their filter to the session on
 * POST and read it back on GET, so paging links keep the last submitted filter. Executor queries
 * are first narrowed by the user's role code and then by each filled filter field, all combined
 * with AND. Each list is sorted before paging, fetched one page at a time, and sent to the view
 * with the total count and the measured loading time.
 */
using ipra.Models;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using OfficeOpenXml;
using System;
using System.Linq;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {

        #region Units
        /// <summary>
        /// единицы измерения
        /// </summary>
        public IActionResult DicUnits(SimpleDic_ViewFilter filter)
        {
            var v = new SimpleDic_ViewModel();
            v.Filter = filter;

            // The timer covers the page fetch only; the total Count below runs after ToEnd, so it
            // is not included in the measured time.
            loadingTime.ToStart();

            var query = _db.DicUnits.AsQueryable();

            // The session scope "DicUnits" keeps this screen's saved filter apart from other
            // screens.
            var sess = new WorkSession(HttpContext, "DicUnits");

            // A POST stores the submitted filter. Any other request replaces Id and Value with the
            // stored ones, so values from a GET query string are ignored.
            if (HttpContext.Request.Method == "POST")
            {
                sess.Set("Id", filter.Id);
                sess.Set("Value", filter.Value);
            }
            else
            {
                filter.Id = sess.Get("Id");
                filter.Value = sess.Get("Value");
            }


            if (filter.Id != null)
            {
                var f = 0;
                // TryParse leaves f at 0 when the text is not a number, so "abc" filters on Id ==
                // 0.
                int.TryParse(filter.Id, out f);
                query = query.Where(x => x.Id == f);
            }

            if (filter.Value != null)
            {
                // Both sides are lower-cased, so the match ignores case and finds any substring:
                // "kg" matches "Kg" and "1 KG".
                query = query.Where(x => x.Value.ToLower().Contains(filter.Value.ToLower()));
            }
           
            // Page is 1-based. With page 3 and a page size of 20, the query skips 40 rows and
            // takes 20.
            v.Records = query
                .OrderBy(c => c.Id)
                .Skip((filter.Page - 1) * v.PageInfo.PageSize)
                .Take(v.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();

            // query.Count() runs a second query over the whole filtered set to get the total for
            // the pager, separate from the page of records.
            v.SetProps(query.Count(), loadingTime, v.Records.Count(), v.Filter.Page, "DicUnits");

            return View("DicUnits/DicUnits", v);
        }
        #endregion

        #region Executors
        /// <summary>
        /// исполнители - список для выбора в дереве
        /// </summary>
        public IActionResult DicExecutors_tree_get(int? current_top_level)
        {
            // The role code and the user's region and executor come from the database entry for
            // the login name.
            UserAuthInfo UserInfo = new UserAuthInfo(_db, User.Identity.Name);

            // The view gets the chosen top level unchanged. It is not used to filter the tree
            // here.
            ViewBag.current_top_level = current_top_level;

            switch (UserInfo.User_rolecode)
            {
                case "ipra_reg":
                    // A regional user sees every executor in their own region.
                    var model_region = _db.DicExecutors.Where(x => x.Region == UserInfo.User_region)
                       .Select(x => new DicExecutor_tree_model
                       {
                           Id = x.Id,
                           Pid = x.Pid,
                           Name = x.Name,
                       }).ToArray();
                    return View("DicExecutors/DicExecutors_tree_get", model_region);

                case "ipra_ved":
                    // A department user sees their own executor and its direct children only, not
                    // deeper levels.
                    var model_ved = _db.DicExecutors.Where(x => x.Pid == UserInfo.User_executor || x.Id == UserInfo.User_executor)
                       .Select(x => new DicExecutor_tree_model
                       {
                           Id = x.Id,
                           Pid = x.Pid,
                           Name = x.Name,
                       }).ToArray();
                    return View("DicExecutors/DicExecutors_tree_get", model_ved);

                case "ipra_org":
                    // An organisation user sees just their own executor.
                    var model_org = _db.DicExecutors.Where(x => x.Id == UserInfo.User_executor)
                       .Select(x => new DicExecutor_tree_model
                       {
                           Id = x.Id,
                           Pid = x.Pid,
                           Name = x.Name,
                       }).ToArray();
                    return View("DicExecutors/DicExecutors_tree_get", model_org);

                default:
                    // Any other role code, including an empty one, gets the whole tree.
                    var model = _db.DicExecutors
                    .Select(x => new DicExecutor_tree_model
                    {
                        Id = x.Id,
                        Pid = x.Pid,
                        Name = x.Name,
                    }).ToArray();

                    return View("DicExecutors/DicExecutors_tree_get", model);
            }
        }

        /// <summary>
        /// список исполнителей в разделе Справочники
        /// </summary>
        public IActionResult DicExecutors(DicExecutors_ViewFilter filter)
        {
            UserAuthInfo UserInfo = new UserAuthInfo(_db, User.Identity.Name);

            var v = new DicExecutors_ViewModel();
            v.Filter = filter;

            loadingTime.ToStart();

            var query = _db.DicExecutors.AsQueryable();


            // The role limit is applied before the user's filters, so filters can only narrow what
            // the role allows.
            switch (UserInfo.User_rolecode)
            {
                case "ipra_reg":
                    query = query.Where(x => x.Region == UserInfo.User_region);
                    break;

                case "ipra_ved":
                    query = query.Where(x => x.Pid == UserInfo.User_executor || x.Id == UserInfo.User_executor);
                    break;

                case "ipra_org":
                    query = query.Where(x => x.Id == UserInfo.User_executor);
                    break;

                default:
                    break;
            }

            // This screen's filter is saved under its own session scope. The POST/GET handling
            // works the same way as in DicUnits.
            var sess = new WorkSession(HttpContext, "DicExecutors");

            if (HttpContext.Request.Method == "POST")
            {
                sess.Set("Id", filter.Id);
                sess.Set("Code", filter.Code);
                sess.Set("Name", filter.Name);
                sess.Set("Phones", filter.Phones);
                sess.Set("Pid", filter.Pid);
                sess.Set("Region", filter.Region);
                sess.Set("Form_orgs", filter.Form_orgs);
                sess.Set("Forms", filter.Forms);
                sess.Set("Address", filter.Address);
                sess.Set("CurrentTopLevel", filter.Current_top_level);
            }
            else
            {
                filter.Id = sess.Get("Id");
                filter.Code = sess.Get("Code");
                filter.Name = sess.Get("Name");
                filter.Phones = sess.Get("Phones");
                // Numeric fields are read back as nullable ints, while Id and the text fields stay
                // strings.
                filter.Pid = sess.GetIntNull("Pid");
                filter.Region = sess.GetIntNull("Region");
                filter.Form_orgs = sess.GetIntNull("Form_orgs");
                filter.Forms = sess.GetIntNull("Forms");
                filter.Address = sess.Get("Address");
                filter.Current_top_level = sess.GetIntNull("CurrentTopLevel");
            }

            // Only one level of the hierarchy is listed: the direct children of the chosen node,
            // or just the root executors (no parent) when no node is chosen.
            if (filter.Current_top_level != null)
            {
                query = query.Where(x => x.Pid == filter.Current_top_level.Value);
            }
            else
            {
                query = query.Where(x => x.Pid == null);
            }

            if (filter.Id != null)
            {
                var f = 0;
                // As above, text that is not a number becomes 0 and filters on Id == 0.
                int.TryParse(filter.Id, out f);
                query = query.Where(x => x.Id == f);
            }

            if (filter.Code != null)
            {
                query = query.Where(x => x.Code.ToLower().Contains(filter.Code.ToLower()));
            }

            if (filter.Name != null)
            {
                query = query.Where(x => x.Name.ToLower().Contains(filter.Name.ToLower()));
            }

            // This adds to the level condition above. A Pid that differs from Current_top_level
            // gives no rows.
            if (filter.Pid != null)
            {
                query = query.Where(x => x.Pid == filter.Pid.Value);
            }

            if (filter.Region != null)
            {
                query = query.Where(x => x.Region == filter.Region.Value);
            }

            if (filter.Form_orgs != null)
            {
                query = query.Where(x => x.Propertyformorg == filter.Form_orgs.Value);
            }

            if (filter.Forms != null)
            {
                query = query.Where(x => x.Propertyform == filter.Forms.Value);
            }

            if (filter.Address != null)
            {
                query = query.Where(x => x.JurAddress.ToLower().Contains(filter.Address.ToLower()));
            }

            // The order runs by the parent's code, then the names of region, organisational form
            // and property form. Skip/Take depend on this order to cut consistent pages.
            query = query.OrderBy(x => x.P.Code).ThenBy(x => x.RegionNavigation.Name).ThenBy(x => x.PropertyformorgNavigation.Name).ThenBy(x => x.PropertyformNavigation.Name);

            // The Include calls come after Skip/Take, so related rows are loaded only for the
            // records on this page.
            v.Records = query
                .Skip((filter.Page - 1) * v.PageInfo.PageSize)
                .Take(v.PageInfo.PageSize)
                .Include(x => x.PropertyformorgNavigation)
                .Include(x => x.DicExecutorKinds)
                .Include(x => x.LastaccountingperiodNavigation)
                .ToList();

            loadingTime.ToEnd();

            v.SetProps(query.Count(), loadingTime, v.Records.Count(), v.Filter.Page, "DicExecutors");

            // These select lists fill the filter dropdowns. The parent list holds every executor
            // marked IsDepartment and does not apply the role limit.
            ViewBag.parent_orgs = new SelectList(_db.DicExecutors.Where(x => x.IsDepartment).Select(x => new { x.Id, x.Name }).ToList(), "Id", "Name");
            ViewBag.regions = new SelectList(_db.DicRegions.Select(x => new { x.Id, x.Name }).ToList(), "Id", "Name");
            ViewBag.form_orgs = new SelectList(_db.DicPropertyFormOrgs.Select(x => new { x.Id, x.Name }).ToList(), "Id", "Name");
            ViewBag.forms = new SelectList(_db.DicPropertyForms.Select(x => new { x.Id, x.Name }).ToList(), "Id", "Name");

            return View("DicExecutors/DicExecutors", v);
        }
        #endregion
    }
}
