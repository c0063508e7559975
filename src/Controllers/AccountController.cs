/*
 * Manages user accounts, cookie sign-in and a table of login sessions that limits concurrent use.
 * The admin list pages filter and page users and sessions, and each keeps its filter in a
 * WorkSession so a GET restores what the last POST set. The edit and remove actions change rows
 * through the IpraDbContext and answer with a DialogMessage partial. Login checks the stored
 * password hash and, when the lic_limit_use property is enabled, calls Session_check to claim or
 * refresh a Users_sessions row before Authenticate issues the cookie. Logout signs out and calls
 * Session_check with is_login false to delete that row.
 */
using ipra.Models;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace ipra.Controllers
{
    /// <summary>
    /// Every action requires a signed-in user unless it is marked AllowAnonymous, and the admin
    /// actions further require the ipra_admin role.
    /// </summary>
    [Authorize]
    public class AccountController : Controller
    {
        /// <summary>
        /// Started before a list query is built and stopped after the page of records is fetched,
        /// then passed to SetProps with the results.
        /// </summary>
        public PageLoadingTime loadingTime = new PageLoadingTime();
        /// <summary>
        /// Static, so all requests hash and verify with one instance; VerifyHashedPassword reads
        /// the format and salt back out of the stored string itself.
        /// </summary>
        static readonly PasswordHasher<DicUsers> hasher = new PasswordHasher<DicUsers>(); // пароли хранятся хешем с солью
        public IConfiguration Configuration { get; }
        /// <summary>
        /// All reads and writes in this controller go through this context, and nothing is
        /// committed until one of the SaveChanges calls.
        /// </summary>
        private readonly IpraDbContext _db;
        /// <summary>
        /// Handed to PropsController.Get_prop whenever a license or session-time property is
        /// needed, so those values are read at each use rather than cached here.
        /// </summary>
        private readonly IServiceScopeFactory _serviceScopeFactory;

        public AccountController(IpraDbContext context, IServiceScopeFactory serviceScopeFactory, IConfiguration configuration)
        {
            _db = context;
            _serviceScopeFactory = serviceScopeFactory;
            Configuration = configuration;
        }

        /// <summary>
        /// A POST stores the posted filter in the session, and any other method overwrites the
        /// filter fields from the session. Paging links therefore keep the last search, while Page
        /// itself still comes from the request.
        /// </summary>
        [Authorize(Roles = "ipra_admin")]
        public IActionResult Users(UsersViewFilter filter)
        {
            UsersViewModel users = new UsersViewModel()
            {
                Filter = filter
            };
            loadingTime.ToStart();
            IQueryable<DicUsers> usersAsQ = _db.DicUsers.AsQueryable();
            WorkSession session = new WorkSession(HttpContext, "users"); //Дополнительный блок для сохранения фильтра между пребываниями на странице
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                session.Set("Name", filter.Name);
                session.Set("RegionUser", filter.RegionUser);
                session.Set("Blocked", filter.Blocked);
                session.Set("User", filter.User);
                session.Set("RoleId", filter.RoleId);
                session.Set("DateCreate", filter.DateCreate);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.Name = session.Get("Name");
                filter.RegionUser = session.Get("RegionUser");
                filter.Blocked = session.GetBool("Blocked");
                filter.User = session.Get("User");
                filter.RoleId = session.GetIntNull("RoleId");
                filter.DateCreate = session.Get("DateCreate");
            }
            // Matches the typed text anywhere in the id's digits, so "12" finds ids 12, 112 and
            // 120.
            if (filter.Id != null)
                usersAsQ = usersAsQ.Where(c => c.Id.ToString().Contains(filter.Id));
            // Both sides are lowercased, which makes the text filters case-insensitive; the region
            // filter goes through the RegionNavigation name, not the region id.
            if (filter.Name != null)
                usersAsQ = usersAsQ.Where(c => c.Username.ToLower().Contains(filter.Name.ToLower()));
            if (filter.User != null)
                usersAsQ = usersAsQ.Where(c => c.Fullname.ToLower().Contains(filter.User.ToLower()));
            if (filter.RegionUser != null)
                usersAsQ = usersAsQ.Where(c => c.RegionNavigation.Name.ToLower().Contains(filter.RegionUser.ToLower()));
            if (filter.RoleId != null)
                usersAsQ = usersAsQ.Where(c => c.Role == filter.RoleId);
            // Full role list for the filter dropdown on the page.
            ViewBag.roles = _db.DicRoles.ToList();
            // Ordering by Id keeps pages stable. With Page 3 and PageSize 20, it skips 40 rows and
            // takes rows 41–60.
            users.Records = usersAsQ.OrderBy(c => c.Id).Skip((filter.Page - 1) * users.PageInfo.PageSize).Take(users.PageInfo.PageSize).ToList(); //Обращения к бд они должны быть в конце блока формирования результата, после всех применения фильтров
            loadingTime.ToEnd();
            // The total comes from a separate COUNT over the filtered query, not from the page, so
            // the pager sees every matching row.
            users.SetProps(usersAsQ.Count(), loadingTime, users.Records.Count(), users.Filter.Page, nameof(Users));
            return View(users);
        }

        /// <summary>
        /// Returns the edit form as a partial. With no id the form is blank; with an id it is
        /// filled from the row, and the stored hash goes into both password fields so the form
        /// passes confirmation without retyping.
        /// </summary>
        [Authorize(Roles = "ipra_admin")]
        [HttpGet]
        public IActionResult User_edit(int? id)
        {
            RegisterModel model = new RegisterModel();
            if (id.HasValue)
            {
                DicUsers user = _db.DicUsers.Where(x => x.Id == id.Value).FirstOrDefault();
                // An id with no matching row gives an EditNothing dialog and no page reload.
                if (user == null)
                    return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditNothing, DialogMessage.Reload.No));
                model = new RegisterModel
                {
                    Id = user.Id,
                    Name = user.Username,
                    Password = user.Userpass,
                    ConfirmPassword = user.Userpass,
                    RoleId = user.Role,
                    RegionId = user.Region,
                    ExecutorId = user.Executor,
                    Fullname = user.Fullname,
                    OivId = user.Oiv
                };
            }
            // The queries project to Id and Name only, and the SelectLists use these two as value
            // and text.
            ViewBag.roles = new SelectList(_db.DicRoles.Select(x => new { Id = x.Id, Name = x.Name }), "Id", "Name");
            ViewBag.regions = new SelectList(_db.DicRegions.Select(x => new { Id = x.Id, Name = x.Name}), "Id", "Name");
            if (!id.HasValue)
            {
                // A new user's form starts with region 64 preselected.
                model.RegionId = 64;
            }
            ViewBag.oiv = new SelectList(_db.DicOiv.Select(x => new { Id = x.Id, Name = x.Name }), "Id", "Name");
            ViewBag.exec = new SelectList(_db.DicExecutors.Select(x => new { Id = x.Id, Name = x.Name }), "Id", "Name");
            return PartialView(model);
        }

        /// <summary>
        /// Validates the role/executor pairing, login uniqueness and region, then inserts when Id
        /// is 0 or updates the row otherwise. An invalid model redisplays the form with the
        /// dropdowns rebuilt, because ViewBag does not survive the round trip.
        /// </summary>
        [Authorize(Roles = "ipra_admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult User_edit(RegisterModel model)
        {
            if (model.RoleId != null)
            {
                // Roles 3 and 4 both need an executor organisation, and the error is attached to
                // the ExecutorId field.
                if (model.RoleId == 3 && model.ExecutorId == null)
                {
                    ModelState.AddModelError("ExecutorId", "Необходимо выбрать организацию исполнителя пользователя для данной роли");
                }
                if (model.RoleId == 4 && model.ExecutorId == null)
                {
                    ModelState.AddModelError("ExecutorId", "Необходимо выбрать организацию исполнителя пользователя для данной роли");
                }
            }
            if (model.Name != null)
            {//Проверяем не является ли имя уникальным
                bool loginExists = false;
                // A new user (Id 0) must not share a login with any row; an edited user is
                // compared only against other rows, so keeping one's own name passes.
                if (model.Id == 0)
                {
                    loginExists = _db.DicUsers.Where(x => x.Username == model.Name).Any();
                }
                else
                {
                    loginExists = _db.DicUsers.Where(x => x.Username == model.Name).Where(x => x.Id != model.Id).Any();
                }
                if (loginExists)
                    ModelState.AddModelError("", "Пользователь с таким логином уже существует");
            }
            // Region 0 counts as "not chosen".
            if (model.RegionId == 0)
            {
                ModelState.AddModelError("RegionId", "Необходимо выбрать регион пользователя");
            }
            if (ModelState.IsValid)
            {
                if (model.Id == 0)
                {
                    // A new user's password is always hashed here, and a null region is stored as
                    // 0.
                    DicUsers user = new DicUsers 
                    {
                        Username = model.Name,
                        Fullname = model.Fullname,
                        Role = model.RoleId.Value, //менять обязательно на значения в hidden "RoleId", которые соответствуют бд, кроме этого значения изменить требуется в asp.net классах в *.cs файлах : UserRoleType
                        Executor=model.ExecutorId,
                        Oiv=model.OivId,
                        Userpass = hasher.HashPassword(null, model.Password),
                        Region = model.RegionId.HasValue ? model.RegionId.Value : 0
                    };
                    _db.DicUsers.Add(user);
                    // A failed save is reported as EditFailure with no reload, and the form stays
                    // open.
                    try
                    {
                        _db.SaveChanges();
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.Yes));
                    }
                    catch (Exception)
                    {
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
                    }
                }
                else
                {
                    // The row is reloaded by id, so a user deleted since the form opened gives
                    // EditNothing.
                    DicUsers user = _db.DicUsers.Where(x => x.Id == model.Id).FirstOrDefault();
                    if (user == null)
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditNothing, DialogMessage.Reload.No));
                    user.Username = model.Name;
                    user.Fullname = model.Fullname;
                    user.Role = model.RoleId.Value; //менять обязательно на значения в hidden "RoleId", которые соответствуют бд, кроме этого значения изменить требуется в asp.net классах в *.cs файлах : UserRoleType
                    user.Executor = model.ExecutorId;
                    user.Oiv = model.OivId;
                    if (model.Password != user.Userpass) // форма возвращает сохраненный хеш, если пароль не меняли
                        user.Userpass = hasher.HashPassword(user, model.Password);
                    // A null region is stored as 0, the same as on insert.
                    user.Region = model.RegionId.HasValue ? model.RegionId.Value : 0;
                    try
                    {
                        _db.SaveChanges();
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditOk, DialogMessage.Reload.Yes));
                    }
                    catch (Exception)
                    {
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.EditFailure, DialogMessage.Reload.No));
                    }
                }
            }
            else
            {
                // Same four lists as the GET action, needed so the redisplayed form keeps its
                // dropdowns.
                ViewBag.roles = new SelectList(_db.DicRoles.Select(x => new { Id = x.Id, Name = x.Name}), "Id", "Name");
                ViewBag.regions = new SelectList(_db.DicRegions.Select(x => new { Id = x.Id, Name = x.Name}), "Id", "Name");
                ViewBag.oiv = new SelectList(_db.DicOiv.Select(x => new { Id = x.Id, Name = x.Name }), "Id", "Name");
                ViewBag.exec = new SelectList(_db.DicExecutors.Select(x => new { Id = x.Id, Name = x.Name }), "Id", "Name");
                return PartialView(model);
            }
        }

        /// <summary>
        /// Supplies the executor dropdown for the chosen role. Role 3 lists executors with
        /// IsDepartment true, role 4 lists those with IsDepartment false, and executor_id is
        /// preselected if present in the list.
        /// </summary>
        [HttpGet]
        public IActionResult Dic_executors_userrole_get(int? role_id, int? executor_id)
        {
            // Starts as an empty list, so a null role or any role other than 3 and 4 renders no
            // options.
            IEnumerable<SelectListItem> lst = new SelectList("", "Id", "Name"); ;
            if (role_id == 3)
            {
                lst = new SelectList(_db.DicExecutors.Where(x => x.IsDepartment == true).ToList(), "Id", "Name", executor_id);
            }
            else
            {
                if (role_id == 4)
                {
                    lst = new SelectList(_db.DicExecutors.Where(x => x.IsDepartment == false).ToList(), "Id", "Name", executor_id);
                }
            }
            return PartialView(lst);
        }

        [HttpGet]
        [AllowAnonymous]
        public IActionResult Login()
        {
            // An already signed-in visitor skips the form and goes to Home.
            if (User.Identity.IsAuthenticated)
            {
                return RedirectToAction("Index", "Home");
            }
            return View();
        }

        /// <summary>
        /// Checks the credentials, applies the optional session limit, then issues the cookie. The
        /// redirect back to the GET Login then forwards the now-authenticated user to Home.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        [AllowAnonymous]
        public async Task<IActionResult> Login(LoginModel model)
        {
            if (ModelState.IsValid)
            {
                DicUsers user = await _db.DicUsers.FirstOrDefaultAsync(x => x.Username == model.Name);
                // One message covers both an unknown login and a wrong password. Only Failed is
                // rejected, so SuccessRehashNeeded also signs in.
                if (user is null || hasher.VerifyHashedPassword(user, user.Userpass, model.Password) == PasswordVerificationResult.Failed)
                {
                    ModelState.AddModelError("", "Некорректные логин и(или) пароль");
                    return View(model);
                }

                // When the license limit is disabled, no Users_sessions row is created or checked
                // at login.
                Prop_lic_limit_use usr = (Prop_lic_limit_use)PropsController.Get_prop(Props_names.lic_limit_use, _serviceScopeFactory);
                if (usr.Enabled)
                {
                    // Every outcome other than Allowed returns the form with a message and no
                    // cookie.
                    switch (Session_check(user.Id))
                    {
                        case UserSession.Allowed:
                            break;
                        case UserSession.Error:
                            ModelState.AddModelError("", "Ошибка при входе в систему!");
                            return View(model);
                        case UserSession.Deny:
                            ModelState.AddModelError("", "Пользователь с таким логином уже вошел в систему!");
                            return View(model);
                        case UserSession.Max:
                            ModelState.AddModelError("", "Ограничение одновременного входа нескольких пользователей!");
                            return View(model);
                    }
                }

                // Runs only after the session check has passed, so a refused login never receives
                // a cookie.
                await Authenticate(model.Name); // аутентификация
                return RedirectToAction("Login", "Account");
            }
            return View(model);
        }

        /// <summary>
        /// With is_login true, enforces per-role caps on live sessions and then claims, refreshes
        /// or takes over the user's single session row. With is_login false, deletes that row.
        /// Every path returns Allowed unless a cap is hit, another live session blocks the login,
        /// or SaveChanges throws.
        /// </summary>
        public UserSession Session_check(int user_id, bool is_login = true)
        {
            // The user's own row is read before any stale rows are removed.
            Users_sessions session = _db.Users_sessions.Where(x => x.UserId == user_id).FirstOrDefault();
            if (is_login)
            {
                DicUsers user = _db.DicUsers.Where(x => x.Id == user_id).FirstOrDefault();
                // The "sa" login skips the caps and stale-row cleanup and is excluded from the
                // counts of other users.
                if (user.Username != "sa")
                { //Программное удаление старых сессий
                    // With a session time of 30 minutes at 12:00, the cutoff is 11:30. A row dated
                    // 11:45 counts as live, and one dated 11:20 is stale.
                    DateTime time = DateTime.Now.AddMinutes(-((Prop_lic_session_time)PropsController.Get_prop(Props_names.lic_session_time, _serviceScopeFactory)).Session_time_min);
                    // Only sessions of the same role are counted. Role 1 is capped by lic_admins
                    // and role 2 by lic_users, and other roles have no cap here. With a cap of 5
                    // and 5 live rows, the result is Max.
                    int count_users = _db.Users_sessions.Where(x => x.User.Role == user.Role).Where(x => x.Date > time).Where(x => x.User.Username != "sa").Count();
                    if (user.Role == 1 && count_users >= ((Prop_lic_admins)PropsController.Get_prop(Props_names.lic_admins, _serviceScopeFactory)).Count_admins)
                    {
                        return UserSession.Max;
                    }
                    else
                    {
                        if (user.Role == 2 && count_users >= ((Prop_lic_users)PropsController.Get_prop(Props_names.lic_users, _serviceScopeFactory)).Count_users)
                        {
                            return UserSession.Max;
                        }
                    }
                    // RemoveRange only marks these rows; they are deleted by whichever SaveChanges
                    // below runs, and the Deny return saves nothing.
                    List<Users_sessions> temp = _db.Users_sessions.Where(x => x.User.Role == user.Role).Where(x => x.Date <= time).Where(x => x.User.Username != "sa").ToList();
                    if (temp != null)
                        _db.Users_sessions.RemoveRange(temp);
                }
                if (session != null)
                {
                    // A row is treated as the same machine only if both the IP text and the
                    // User-Agent string match exactly.
                    if (session.Ip_adress == GetIp() && session.User_agent == GetAgent())
                    {
                        session.Date = DateTime.Now; //Идентификацию проходит тот же пользователь на том же компьютере по попозним данным, обновляем время сессии
                        try
                        {
                            _db.SaveChanges();
                        }
                        catch
                        {
                            return UserSession.Error;
                        }
                        return UserSession.Allowed;
                    }
                    // Example: with a 30-minute session time, a row last touched 45 minutes ago is
                    // taken over by the new IP and agent, while one touched 10 minutes ago gives
                    // Deny.
                    TimeSpan dif = DateTime.Now - session.Date;
                    if (dif.TotalMinutes >= ((Prop_lic_session_time)PropsController.Get_prop(Props_names.lic_session_time, _serviceScopeFactory)).Session_time_min)
                    {
                        session.Ip_adress = GetIp();
                        session.User_agent = GetAgent();
                        session.Date = DateTime.Now;
                        try
                        {
                            _db.SaveChanges();
                        }
                        catch
                        {
                            return UserSession.Error;
                        }
                        return UserSession.Allowed;
                    }
                    return UserSession.Deny; //Попытка идентификации этим или новым пользователем к открытой сессии другого пользоватля или сессии этого пользователя, но с другого компьютера
                }
                // First login with no existing row inserts a fresh one stamped with the current
                // IP, agent and time.
                session = new Users_sessions()
                {
                    UserId = user_id,
                    Ip_adress = GetIp(),
                    Date = DateTime.Now,
                    User_agent = GetAgent()
                };
                _db.Users_sessions.Add(session);
                try
                {
                    _db.SaveChanges();
                }
                catch
                {
                    return UserSession.Error;
                }
                return UserSession.Allowed;
            }
            // Logout path: deletes the user's row if it exists, and a missing row still counts as
            // success.
            if (session != null)
            {
                _db.Users_sessions.Remove(session);
                try
                {
                    _db.SaveChanges();
                }
                catch
                {
                    return UserSession.Error;
                }
                return UserSession.Allowed;
            }
            return UserSession.Allowed;
        }

        /// <summary>
        /// The connection's remote address as text, compared against the stored Ip_adress in
        /// Session_check.
        /// </summary>
        public string GetIp()
        {
            return Request.HttpContext.Connection.RemoteIpAddress.ToString();
        }

        public string GetAgent()
        {
            // The cast yields the header's text, or null when the header is absent.
            return (string)Request.Headers["User-Agent"];
        }

        /// <summary>
        /// Issues only the name claim. The authentication type "ApplicationCookie" makes the
        /// identity authenticated, and SignInAsync writes it with the "Cookies" scheme.
        /// </summary>
        private async Task Authenticate(string userName)
        {
            // создаем один claim
            var claims = new List<Claim>
            {
                new Claim(ClaimsIdentity.DefaultNameClaimType, userName)
            };
            // создаем объект ClaimsIdentity
            ClaimsIdentity id = new ClaimsIdentity(claims, "ApplicationCookie", ClaimsIdentity.DefaultNameClaimType, ClaimsIdentity.DefaultRoleClaimType);
            // установка аутентификационных куки
            await HttpContext.SignInAsync("Cookies", new ClaimsPrincipal(id));
        }

        public async Task<IActionResult> Logout()
        {
            // Signing out does not replace User for this request, so User.Identity.Name is still
            // readable on the next line.
            await HttpContext.SignOutAsync("Cookies");
            UserAuthInfo user = new UserAuthInfo(_db, User.Identity.Name);
            // Deletes the user's session row whether or not the license limit is enabled, which
            // frees the slot for the next login.
            Session_check(user.User_id, false);
            return RedirectToAction("Login", "Account");
        }

        /// <summary>
        /// Follows the same session-backed filter and paging pattern as Users, but lists newest
        /// sessions first by descending Id.
        /// </summary>
        [Authorize(Roles = "ipra_admin")]
        public ActionResult Users_sessions(Users_sessionsViewFilter filter)
        {
            Users_sessionsViewModel users_sessionsView = new Users_sessionsViewModel
            {
                Filter = filter
            };
            loadingTime.ToStart();
            IQueryable<Users_sessions> users_sessionsAsQ = _db.Users_sessions.AsQueryable();
            WorkSession session = new WorkSession(HttpContext, "users_sessions"); //Дополнительный блок для сохранения фильтра между пребываниями на странице
            if (HttpContext.Request.Method == "POST")
            {
                session.Set("Id", filter.Id);
                // The user-name filter is stored under the key "User", which is separate from the
                // "users" page's session because each WorkSession is built with its own name.
                session.Set("User", filter.User_name);
                session.Set("Date", filter.Date);
            }
            else
            {
                filter.Id = session.Get("Id");
                filter.User_name = session.Get("User");
                filter.Date = session.Get("Date");
            }
            if (filter.Id != null)
            {
                // The id substring match runs in memory over every session row, and the resulting
                // ids are then applied to the query with Contains.
                IEnumerable<int> temp = (from c in users_sessionsAsQ.ToList()
                                         where c.Id.ToString().Contains(filter.Id)
                                         select c.Id);
                users_sessionsAsQ = users_sessionsAsQ.Where(c => temp.Contains(c.Id));
            }
            if (filter.User_name != null)
            {
                users_sessionsAsQ = users_sessionsAsQ.Where(c => c.User.Username.ToLower().Contains(filter.User_name.ToLower()));
            }
            if (filter.Date != null)
            {
                DateFilterHelperResult date = DateFilterHelper.Date_parse(filter.Date);
                // Date_parse gives day, month and year parts, and a zero part becomes a condition
                // every date meets. Month 3 with day and year 0 matches sessions in March of any
                // year.
                users_sessionsAsQ = users_sessionsAsQ.Where(x => (date.Day > 0 ? x.Date.Day == date.Day : x.Date.Day > 0)).Where(x => (date.Month > 0 ? x.Date.Month == date.Month : x.Date.Month > 0)).Where(x => (date.Year > 0 ? x.Date.Year == date.Year : x.Date.Year > 0));
            }
            users_sessionsView.Records = users_sessionsAsQ.OrderByDescending(c => c.Id).Skip((filter.Page - 1) * users_sessionsView.PageInfo.PageSize).Take(users_sessionsView.PageInfo.PageSize).ToList(); //Обращения к бд они должны быть в конце блока формирования результата, после всех применения фильтров
            loadingTime.ToEnd();
            users_sessionsView.SetProps(users_sessionsAsQ.Count(), loadingTime, users_sessionsView.Records.Count(), users_sessionsView.Filter.Page, nameof(Users_sessions));
            return View(users_sessionsView);
        }

        /// <summary>
        /// A null id or a missing row gives RemoveNothing. A failed save gives RemoveFailure, while
        /// other exceptions are not caught here.
        /// </summary>
        [Authorize(Roles = "ipra_admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Users_session_remove(int? id)
        {
            if (id == null)
            {
                return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveNothing));
            }
            else
            {
                Users_sessions users_sessions = _db.Users_sessions.Where(x => x.Id == id).FirstOrDefault();
                if (users_sessions != null)
                {
                    // An admin cannot remove the session that belongs to their own login.
                    if (users_sessions.User.Username == User.Identity.Name)
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveFailure));
                    _db.Users_sessions.Remove(users_sessions);
                    try
                    {
                        _db.SaveChanges();
                        return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveOk, DialogMessage.Reload.Yes));
                    }
                    catch (Microsoft.EntityFrameworkCore.DbUpdateException) { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveFailure)); }
                }
                else
                    return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveNothing));
            }
        }

        /// <summary>
        /// Find checks entities the context already tracks before querying, and a DbUpdateException
        /// on save returns RemoveFailure without a reload.
        /// </summary>
        [Authorize(Roles = "ipra_admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult User_remove(int id)
        {
            DicUsers user = _db.DicUsers.Find(id);
            if (user != null)
            {
                _db.DicUsers.Remove(user);
                try
                { _db.SaveChanges(); }
                catch (Microsoft.EntityFrameworkCore.DbUpdateException) { return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveFailure, DialogMessage.Reload.No)); }
            }
            return PartialView(Paths.DialogMessage, new DialogMessage(DialogMessage.TypeMessage.RemoveOk, DialogMessage.Reload.Yes));
        }
    }
}
