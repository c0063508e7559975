/*
 * Runs a database function for the current user, a chosen period and a region, and reports only
 * success or failure in the shared dialog partial view, with no page reload.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using OfficeOpenXml;
using ipra.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        public Models.Pagination.PageLoadingTime loadingTime = new Models.Pagination.PageLoadingTime();

        public IActionResult Subject_report_form_all(int selected_period, int region_id)
        {
            UserAuthInfo ua = new UserAuthInfo(_db, User.Identity.Name);
            try
            {
                // EF Core turns the {0}..{2} placeholders into database parameters, so the three
                // values are not spliced into the SQL text; any result of the function is
                // discarded.
                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel_form_all({0},{1},{2})", ua.User_id, selected_period, region_id);

                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.No));
            }
            catch (Exception)
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
            }
        }
    }
}
