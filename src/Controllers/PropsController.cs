/*
 * Keeps application settings as rows in the Props_app table, where each row's Name is a
 * Props_names member and its Value is a JSON-serialized settings object. Props_setup inserts a
 * default row for each enum member that is missing. Index and Get_prop_view render the settings
 * for the "sa" account, and the Set_prop_* actions each load one row, change one field and write
 * the JSON back. Get_prop reads a setting from code that has no request-scoped context. The
 * setters and readers only find rows once Props_setup has seeded them.
 */
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using ipra.Models;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.IO.Compression;
using System.Net.Http.Headers;
using Npgsql;

using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Microsoft.Extensions.Options;

namespace ipra.Controllers
{
    /// <summary>
    /// Login is required for the whole controller, but only Index checks which user is calling.
    /// </summary>
    [Authorize]
    public class PropsController : Controller
    {
        readonly IpraDbContext _db;
        public PropsController(IpraDbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// Lists every stored setting row as a partial view for the settings page.
        /// </summary>
        public IActionResult Index()
        {
            // Only the account named "sa" may see the list; every other user is sent back to the
            // home page.
            if(User.Identity.Name != "sa") //нет доступа
            {
                return RedirectToAction("Index", "Home");
            }

            List<Props_app> props = new List<Props_app>();
            props = _db.Props_app.ToList();
            return PartialView(props);
        }

        /// <summary>
        /// Picks the partial view and model type from the setting's name, so each Props_names
        /// member needs its own case here and its own view under Props/.
        /// </summary>
        [HttpPost]
        public IActionResult Get_prop_view(string name)
        {
            var obj = new object();
            var path_view = "Props/";

            // If no row has this name, the view path stays at the bare "Props/" prefix and the
            // model is a plain object.
            var prop = _db.Props_app.Where(x => x.Name == name).FirstOrDefault();
            if(prop != null)
            {
                // Enum.Parse throws if the stored Name is not a Props_names member. The switch
                // then matches the boxed enum value against each case.
                switch (Enum.Parse(typeof(Props_names), prop.Name))
                {
                    case Props_names.lic_limit_use:
                        path_view += "Prop_lic_limit_use";
                        obj = JsonConvert.DeserializeObject<Prop_lic_limit_use>(prop.Value);
                        break;
                    case Props_names.lic_admins:
                        path_view += "Prop_lic_admins";
                        obj = JsonConvert.DeserializeObject<Prop_lic_admins>(prop.Value);
                        break;
                    case Props_names.lic_users:
                        path_view += "Prop_lic_users";
                        obj = JsonConvert.DeserializeObject<Prop_lic_users>(prop.Value);
                        break;
                    case Props_names.lic_session_time:
                        path_view += "Prop_lic_session_time";
                        obj = JsonConvert.DeserializeObject<Prop_lic_session_time>(prop.Value);
                        break;
                    default:
                        break;
                }
            }

            return PartialView(path_view, obj);
        }

        /// <summary>
        /// Static, so it can be called without a controller instance. It returns the deserialized
        /// settings object, or null when the row is missing, and the caller must cast the result to
        /// the Prop_* type that matches prop.
        /// </summary>
        public static object Get_prop( Props_names prop, IServiceScopeFactory scopeFactory)
        {
            object obj = null;
            // The "g" format gives the member name, such as "lic_admins", which is the key stored
            // in Name.
            var prop_str = prop.ToString("g");
            // Opens its own DI scope and takes a fresh context from it, so this also works outside
            // an HTTP request. The context is disposed together with the scope.
            using (var scope = scopeFactory.CreateScope())
            {
                var _db = scope.ServiceProvider.GetRequiredService<IpraDbContext>();

                var _prop = _db.Props_app.Where(x => x.Name == prop_str).FirstOrDefault();
                if (_prop != null)
                {
                    switch (prop)
                    {
                        case Props_names.lic_limit_use:
                            obj = JsonConvert.DeserializeObject<Prop_lic_limit_use>(_prop.Value);
                            break;
                        case Props_names.lic_admins:
                            obj = JsonConvert.DeserializeObject<Prop_lic_admins>(_prop.Value);
                            break;
                        case Props_names.lic_users:
                            obj = JsonConvert.DeserializeObject<Prop_lic_users>(_prop.Value);
                            break;
                        case Props_names.lic_session_time:
                            obj = JsonConvert.DeserializeObject<Prop_lic_session_time>(_prop.Value);
                            break;
                        default:
                            break;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Turns the license limit on or off. It returns an empty-string JSON when the row exists
        /// and null when the setting has not been seeded.
        /// </summary>
        [HttpPost]
        public JsonResult Set_prop_lic_limit_use(bool enable)
        {
            var enum_str = Props_names.lic_limit_use.ToString("g");
            var prop = _db.Props_app.Where(x => x.Name == enum_str).FirstOrDefault();
            if(prop != null)
            {
                // The setter round-trips the whole object, so Title and other fields stored in the
                // JSON keep their values and only Enabled changes.
                Prop_lic_limit_use obj = JsonConvert.DeserializeObject<Prop_lic_limit_use>(prop.Value);
                obj.Enabled = enable;
                // Re-assigning Value on the tracked entity is what makes SaveChanges write the
                // update.
                prop.Value = JsonConvert.SerializeObject(obj);
                _db.SaveChanges();
                return Json("");
            }
            return Json(null);
        }
        /// <summary>
        /// Same round trip as above, storing count in Count_admins. Any int is accepted as is.
        /// </summary>
        [HttpPost]
        public JsonResult Set_prop_lic_admins(int count)
        {
            var enum_str = Props_names.lic_admins.ToString("g");
            var prop = _db.Props_app.Where(x => x.Name == enum_str).FirstOrDefault();
            if (prop != null)
            {
                Prop_lic_admins obj = JsonConvert.DeserializeObject<Prop_lic_admins>(prop.Value);
                obj.Count_admins = count;
                prop.Value = JsonConvert.SerializeObject(obj);
                _db.SaveChanges();
                return Json("");
            }
            return Json(null);
        }
        /// <summary>
        /// Stores the session timeout in minutes through the same load, change and save pattern.
        /// </summary>
        [HttpPost]
        public JsonResult Set_prop_lic_session_time(int session_time_min)
        {
            var enum_str = Props_names.lic_session_time.ToString("g");
            var prop = _db.Props_app.Where(x => x.Name == enum_str).FirstOrDefault();
            if (prop != null)
            {
                Prop_lic_session_time obj = JsonConvert.DeserializeObject<Prop_lic_session_time>(prop.Value);
                obj.Session_time_min = session_time_min;
                prop.Value = JsonConvert.SerializeObject(obj);
                _db.SaveChanges();
                return Json("");
            }
            return Json(null);
        }
        /// <summary>
        /// Stores count in Count_users. The JSON result tells the caller whether the row existed.
        /// </summary>
        [HttpPost]
        public JsonResult Set_prop_lic_users(int count)
        {
            var enum_str = Props_names.lic_users.ToString("g");
            var prop = _db.Props_app.Where(x => x.Name == enum_str).FirstOrDefault();
            if (prop != null)
            {
                Prop_lic_users obj = JsonConvert.DeserializeObject<Prop_lic_users>(prop.Value);
                obj.Count_users = count;
                prop.Value = JsonConvert.SerializeObject(obj);
                _db.SaveChanges();
                return Json("");
            }
            return Json(null);
        }

        /// <summary>
        /// Seeds the defaults. It walks every Props_names member and adds only the missing rows, so
        /// values edited later survive repeated runs. It takes the context as a parameter so it can
        /// run before any request.
        /// </summary>
        public static void Props_setup(IpraDbContext _db)
        {
            foreach(var prop_enum in Enum.GetValues(typeof(Props_names)))
            {
                // ToString() on the boxed enum gives the member name, which matches the "g" format
                // used by the other methods.
                var prop_str = prop_enum.ToString();
                var prop = _db.Props_app.Where(x => x.Name == prop_str).FirstOrDefault();
                if (prop == null) //нету еще такой настройки, добиваем в БД по умолчанию
                {
                    var value = new object();
                    var prop_new = new Props_app();
                    // Each known member gets a default object, such as one admin, one user, a
                    // one-minute timeout or limits enabled, plus a display Title, all placed in
                    // the license group by Init.
                    switch (Enum.Parse(typeof(Props_names), prop_str))
                    {
                        case Props_names.lic_limit_use:
                            value = new Prop_lic_limit_use
                            {
                                Enabled = true,
                                Title = "Ограничения по лицензии",
                            };
                            prop_new.Init(prop_str, value, Props_groups.license);
                            break;
                        case Props_names.lic_admins:
                            value = new Prop_lic_admins
                            {
                                Count_admins = 1,
                                Title = "Количество администраторов",
                            };
                            prop_new.Init(prop_str, value, Props_groups.license);
                            break;
                        case Props_names.lic_users:
                            value = new Prop_lic_users
                            {
                                Count_users = 1,
                                Title = "Количество пользователей",
                            };
                            prop_new.Init(prop_str, value, Props_groups.license);
                            break;
                        case Props_names.lic_session_time:
                            value = new Prop_lic_session_time
                            {
                                Session_time_min = 1,
                                Title = "Время ожидания сессии",
                            };
                            prop_new.Init(prop_str, value, Props_groups.license);
                            break;
                        default:
                            break;
                    }
                    // Gates the insert on Init having produced a non-empty Value.
                    if (prop_new.Value.Length > 0)
                    {
                        _db.Props_app.Add(prop_new);
                        // Saves after each insert, so the rows seeded before a failure stay in the
                        // database.
                        _db.SaveChanges();
                    }
                }
            }
        }
    }
}
