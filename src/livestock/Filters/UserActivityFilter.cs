/*
 * Action filter that, while the lic_limit_use property is enabled, lets an action run only if the
 * user's stored session row matches the request's remote IP and User-Agent. A match refreshes the
 * row's Date and saves it. Any other case, including no row or an anonymous user, replaces the
 * result with a redirect to Account/Logout before the action runs. With the property disabled the
 * filter does nothing.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using ipra.Models;
using Microsoft.Extensions.DependencyInjection;
using ipra.Controllers;
using Microsoft.AspNetCore.Http;

namespace livestock.Filters
{
    
    public class UserActivityFilter : Attribute, IActionFilter
    {
        private readonly IpraDbContext _db;
        private readonly IServiceScopeFactory _serviceScopeFactory;
        public UserActivityFilter(IpraDbContext context, IServiceScopeFactory serviceScopeFactory)
        {
            _db = context;
            _serviceScopeFactory = serviceScopeFactory;
        }

        public void OnActionExecuting(ActionExecutingContext context)
        {
            // The property is fetched through the scope factory on every action and cast to
            // Prop_lic_limit_use; the cast throws if Get_prop returns another type.
            if (((Prop_lic_limit_use)PropsController.Get_prop(Props_names.lic_limit_use, _serviceScopeFactory)).Enabled)
            {
                // Anonymous requests pass an empty name to UserAuthInfo.
                string name = context.HttpContext.User.Identity.IsAuthenticated ? context.HttpContext.User.Identity.Name : string.Empty;
                UserAuthInfo userAI = new UserAuthInfo(_db, name);
                // Only the first session row for the user is compared, so a second row with other
                // client values is never considered.
                var qq = _db.Users_sessions.Where(x => x.UserId == userAI.User_id).FirstOrDefault();
                string ip = context.HttpContext.Connection.RemoteIpAddress.ToString();
                string useraent = (string)context.HttpContext.Request.Headers["User-Agent"];
                // All three must match: an account whose session was saved from one browser, then
                // used from another IP or browser, is redirected.
                if (qq != null && qq.Ip_adress == ip && qq.User_agent == useraent)
                {   // обновим время работы
                    qq.Date = DateTime.Now;
                    // A failed save is swallowed, so the request continues even if the new
                    // timestamp was not stored.
                    try
                    {
                        _db.SaveChanges(); 
                    }
                    catch { };
                }
                else // не авторизированный запрос - отправим на страницу учетки для авторизации
                {
                    // Setting Result short-circuits the pipeline: the action does not run and the
                    // redirect is returned instead.
                    context.Result = new RedirectToRouteResult(
                        new Microsoft.AspNetCore.Routing.RouteValueDictionary{
                            {"controller", "Account"},
                            {"action", "Logout"}
                        }
                    );
                    return;
                }
            }
        }

        /// <summary>
        /// Nothing runs after the action.
        /// </summary>
        public void OnActionExecuted(ActionExecutedContext context)
        {
        
        }
    }
}
