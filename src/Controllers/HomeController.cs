/*
 * Shows the main program registry in two scopes: all records visible to the user's role, and the
 * records in which the user's executor takes part. Both actions build a base query and hand it to
 * Registry. Registry stores the filter and sort fields in the session on POST and reads them back
 * on every request, applies text, value and range filters, and sets the sort order. It then either
 * passes every filtered Id to a print action of ReportsController or loads one page for the view.
 * Range and Order build their conditions from expression trees, so all filtering and sorting run
 * in the database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ipra.Models;
using ipra.Models.Pagination;
using livestock.Filters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace ipra.Controllers
{
    /// <summary>
    /// Every action needs a signed-in user except Error, which opts out through AllowAnonymous.
    /// </summary>
    [Authorize]
    public class HomeController : Controller
    {
        /// <summary>
        /// These four dependencies are kept only to construct a ReportsController in Reports().
        /// </summary>
        private readonly IpraDbContext _db;
        private readonly IServiceScopeFactory _serviceScopeFactory;
        private readonly IWebHostEnvironment Environment;
        private readonly IConfiguration Configuration;
        /// <summary>
        /// A new timer comes with each controller instance; Registry starts and stops it around the
        /// query and hands it to SetProps.
        /// </summary>
        public PageLoadingTime loadingTime = new PageLoadingTime();

        public HomeController(IpraDbContext context, IWebHostEnvironment environment, IConfiguration configuration, IServiceScopeFactory serviceScopeFactory)
        {
            _db = context;
            Environment = environment;
            Configuration = configuration;
            _serviceScopeFactory = serviceScopeFactory;
        }

        // Реестр ИПРА: записи по роли пользователя (регион, ведомство, организация)
        [TypeFilter(typeof(UserActivityFilter))]
        public IActionResult Index(Ipra_ViewFilter filter)
        {
            // The view model keeps the bound filter, so the values that Registry restores from the
            // session reach the view.
            Ipra_ViewModel page = new Ipra_ViewModel() { Filter = filter };
            IQueryable<VIpraAllTemp> records = _db.Set<VIpraAllTemp>().AsQueryable();
            UserAuthInfo UserInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // Only these three role codes narrow the set, by region, body or executor; any other
            // role code leaves the query over every record.
            switch (UserInfo.User_rolecode)
            {
                case "ipra_reg":
                    records = records.Where(x => x.RegionId == UserInfo.User_region);
                    break;
                case "ipra_ved":
                    records = records.Where(x => x.OivId == UserInfo.User_oiv);
                    break;
                case "ipra_org":
                    records = records.Where(x => x.ExecutorId == UserInfo.User_executor);
                    break;
            }

            // The two lambdas let the shared Registry store the page into this model's typed
            // Records and print with this registry's report.
            return Registry(filter, page, records, "1", nameof(Index), r => page.Records = r, ids => Reports().Ipra_print(ids));
        }

        // Реестр ИПРА организации: программы, в которых участвует исполнитель пользователя
        [TypeFilter(typeof(UserActivityFilter))]
        public IActionResult Index_orgs(IpraOrg_ViewFilter filter)
        {
            IpraOrg_ViewModel page = new IpraOrg_ViewModel() { Filter = filter };
            UserAuthInfo UserInfo = new UserAuthInfo(_db, this.User.Identity.Name);
            // A user without an executor is treated as executor 0.
            int executor = UserInfo.User_executor ?? 0;
            // A program counts when the executor sits in any of the four executor slots; the Id
            // query stays deferred, so the Contains below becomes a subquery in the same SQL.
            IQueryable<int> ids_executor = _db.VIpraAllExecutor
                .Where(x => x.Executor1Id == executor || x.Executor2Id == executor || x.Executor3Id == executor || x.Executor4Id == executor)
                .Select(x => x.Id);
            IQueryable<VIpraAllTemp> records = _db.Set<VIpraAllTemp>().Where(x => ids_executor.Contains(x.Id));

            // Suffix "2" makes Registry read the filter fields that end in 2, such as Id2 and
            // Fio2_order.
            return Registry(filter, page, records, "2", nameof(Index_orgs), r => page.Records = r, ids => Reports().IpraOrg_print(ids));
        }

        [AllowAnonymous]
        public IActionResult Error()
        {
            // Uses the current Activity id when there is one, and the request trace identifier
            // otherwise.
            ViewBag.RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier;
            return View();
        }

        /// <summary>
        /// Builds a new ReportsController that shares this controller's database context and
        /// configuration, only for its print methods.
        /// </summary>
        private ReportsController Reports() => new ReportsController(_db, Environment, Configuration, _serviceScopeFactory);

        // Общая часть Index и Index_orgs: поля фильтров различаются только суффиксом n ("1" / "2")
        private IActionResult Registry(BaseViewFilter filter, BaseViewModel page, IQueryable<VIpraAllTemp> records, string n,
            string action, Action<List<VIpraAllTemp>> setRecords, Func<int[], IActionResult> print)
        {
            loadingTime.ToStart();
            // The prefix becomes "ipra_home1_" or "ipra_home2_", so the two registries keep
            // separate remembered filters.
            WorkSession ws = new WorkSession(this.HttpContext, "ipra_home" + n + "_");

            // Clearing wipes every session value under the prefix and redirects to the same
            // action, which then starts with empty filters.
            if (filter.ClearFilter)
            {
                ws.ClearFilter(ws.GetPrefix());
                return RedirectToAction(action);
            }

            // храним сессию о фильтрации и сортировке: POST задает, иначе берем из сессии
            foreach (PropertyInfo p in filter.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Only the properties declared on the concrete filter type take part, not
                // inherited ones, and each is expected to be OrderCol, int? or string, because the
                // read-back below handles only those three.
                if (Request.Method == "POST")
                {
                    object value = p.GetValue(filter);
                    // A sort column is stored as the text of its Order; any other value is stored
                    // through ToString, and null stays null.
                    ws.Set(p.Name, value is OrderCol order ? order.Order.ToString() : value?.ToString());
                }
                // This read-back runs on every request, POST included, so the filter always holds
                // what the session holds. For example, a GET for page 2 still sees Fio1 posted
                // earlier.
                p.SetValue(filter, p.PropertyType == typeof(OrderCol) ? ws.GetTypeOrder(p.Name)
                                 : p.PropertyType == typeof(int?) ? ws.GetIntNull(p.Name) : ws.Get(p.Name));
            }
            // V reads any filter property by name through reflection. S and O add the suffix: with
            // n "2", S("Id") reads Id2 and O("Id") reads Id2_order.
            object V(string name) => filter.GetType().GetProperty(name).GetValue(filter);
            string S(string name) => (string)V(name + n);
            OrderCol O(string name) => (OrderCol)V(name + n + "_order");

            string id = S("Id");
            if (id != null)
            {
                // A value that does not parse leaves 0, so the list narrows to Id 0.
                int.TryParse(id, out int value);
                records = records.Where(x => x.Id == value);
            }
            // The five text filters use Contains with ToLower on both sides, so a Fio of "ива"
            // also matches "Иванов".
            string typeofsubmission = S("Typeofsubmission");
            if (typeofsubmission != null)
                records = records.Where(x => x.Typeofsubmission.ToLower().Contains(typeofsubmission.ToLower()));
            string fio = S("FIO");
            if (fio != null)
                records = records.Where(x => x.PersonFio.ToLower().Contains(fio.ToLower()));
            string address = S("PersonAddress");
            if (address != null)
                records = records.Where(x => x.PersonAddress.ToLower().Contains(address.ToLower()));
            string snils = S("Snils");
            if (snils != null)
                records = records.Where(x => x.PersonSnils.ToLower().Contains(snils.ToLower()));
            string protocolnum = S("Protocolnum");
            if (protocolnum != null)
                records = records.Where(x => x.Protocolnum.ToLower().Contains(protocolnum.ToLower()));
            // Status, group and cause are exact id matches, and each applies only when a value is
            // set.
            int? status = (int?)V("Status" + n);
            if (status != null)
                records = records.Where(x => x.StatusId == status);
            int? child = (int?)V("IsForChild" + n);
            if (child != null)
            {
                // Only 1 selects the child programs; any other number selects the rest.
                bool result = child == 1;
                records = records.Where(x => x.Isforchild == result);
            }
            int? group = (int?)V("Disability_groups" + n);
            if (group != null)
                records = records.Where(x => x.DisabilitygroupId == group);
            int? cause = (int?)V("Disability_causes" + n);
            if (cause != null)
                records = records.Where(x => x.DisabilitycauseId == cause);
            // "1" keeps records with CntDelay above 0, and any other non-null value keeps the
            // complement.
            string delayed = S("Delayed");
            if (delayed != null)
                records = delayed == "1" ? records.Where(x => x.CntDelay > 0) : records.Where(x => !(x.CntDelay > 0));
            string adjust = S("Adjust");
            // "1" keeps records that have Detailsadjustable, and any other value keeps those
            // without it.
            if (adjust != null)
                records = adjust == "1" ? records.Where(x => x.Detailsadjustable != null) : records.Where(x => x.Detailsadjustable == null);

            // Each Range call adds inclusive bounds. For example, Age1 "1" with Age0 "18" and
            // nothing else set gives PersonYears between 18 and... rather, Age0 "18" alone adds
            // only PersonYears >= 18, and Age1 "30" with it adds <= 30 as well.
            records = Range(records, x => x.PersonYears, S("Age0"), S("Age1"));
            records = Range(records, x => x.PersonBirthdate, S("Birthdate0"), S("Birthdate1"));
            records = Range(records, x => x.CntAllEvents, S("EventsCount0"), S("EventsCount1"));
            // The two TSR counts are added before the comparison, so 2 + 3 passes a bound of 5.
            records = Range(records, x => x.CntAllTsrs1 + x.CntAllTsrs2, S("TsrCount0"), S("TsrCount1"));
            records = Range(records, x => x.CntAllHelps, S("HelpCount0"), S("HelpCount1"));
            records = Range(records, x => x.CntExEvents, S("EventResultCount0"), S("EventResultCount1"));
            records = Range(records, x => x.CntExTsrs1 + x.CntExTsrs2, S("TsrResultCount0"), S("TsrResultCount1"));
            records = Range(records, x => x.CntExHelps, S("HelpResultCount0"), S("HelpResultCount1"));
            records = Range(records, x => x.Enddate, S("Enddate0"), S("Enddate1"));
            records = Range(records, x => x.Protocoldate, S("Protocoldate0"), S("Protocoldate1"));
            records = Range(records, x => x.CntDelay, S("Delay0"), S("Delay1"));
            // Comparing on .Date makes a creation bound match whole days: Createdate1 of 10.03
            // keeps every record created on 10.03.
            records = Range(records, x => x.Createdate.Value.Date, S("Createdate0"), S("Createdate1"));

            // сортировка: действует последний выбранный столбец, без выбора - по коду
            records = records.OrderBy(x => x.Id);
            // Each active column calls a fresh OrderBy rather than ThenBy, which replaces the
            // ordering before it, so when several are active the one lower in this list decides
            // the order.
            records = Order(records, O("Id"), x => x.Id);
            records = Order(records, O("Fio"), x => x.PersonFio);
            records = Order(records, O("Typeofsubmission"), x => x.Typeofsubmission);
            records = Order(records, O("Age"), x => x.PersonYears);
            records = Order(records, O("Birthdate"), x => x.PersonBirthdate);
            records = Order(records, O("PersonAddress"), x => x.PersonAddress);
            records = Order(records, O("EventsCount"), x => x.CntAllEvents);
            records = Order(records, O("TsrsCount"), x => x.CntAllTsrs1 + x.CntAllTsrs2);
            records = Order(records, O("HelpCount"), x => x.CntAllHelps);
            // This sorts on a bool, false before true in ascending order.
            records = Order(records, O("Delayed"), x => x.CntDelay > 0);
            records = Order(records, O("EventsResultCount"), x => x.CntExEvents);
            records = Order(records, O("TsrsResultCount"), x => x.CntExTsrs1 + x.CntExTsrs2);
            records = Order(records, O("HelpResultCount"), x => x.CntExHelps);
            records = Order(records, O("Enddate"), x => x.Enddate);
            records = Order(records, O("Status"), x => x.Status);
            records = Order(records, O("IsForChild"), x => x.Isforchild);
            records = Order(records, O("Adjust"), x => x.DetailsadjustableNumber);
            records = Order(records, O("Snils"), x => x.PersonSnils);
            records = Order(records, O("Disability_groups"), x => x.Disabilitygroup);
            records = Order(records, O("Disability_causes"), x => x.Disabilitycause);
            records = Order(records, O("Recipient"), x => x.RecipientName);
            records = Order(records, O("Oiv"), x => x.Oiv);
            records = Order(records, O("Protocolnum"), x => x.Protocolnum);
            records = Order(records, O("Protocoldate"), x => x.Protocoldate);
            records = Order(records, O("Delay"), x => x.CntDelay);
            records = Order(records, O("Palliativecareneeded"), x => x.Palliativecareneeded);
            records = Order(records, O("Createdate"), x => x.Createdate);

            // Print resets the flag on the filter and sends every filtered Id, not only the
            // current page, to the registry's print delegate.
            if (filter.Print)
            {
                filter.Print = false;
                return print(records.Select(x => x.Id).ToArray());
            }

            // Page is counted from 1: page 3 with a PageSize of 20 skips 40 rows and takes 20.
            List<VIpraAllTemp> list = records
                        .Skip((filter.Page - 1) * page.PageInfo.PageSize)
                        .Take(page.PageInfo.PageSize)
                        .ToList();
            setRecords(list);

            loadingTime.ToEnd();

            // The total is a separate count of the whole filtered query, while the third argument
            // is the size of this page.
            page.SetProps(records.Count(), loadingTime, list.Count, filter.Page, action);

            // Each of the three lists is loaded in full for the filter dropdowns, with Value shown
            // as the name.
            ViewBag.status = new SelectList(_db.DicStatuses.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");
            ViewBag.disability_groups = new SelectList(_db.DicDisabilityGroups.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");
            ViewBag.disability_causes = new SelectList(_db.DicDisabilityCauses.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");

            // The view is chosen by action name, so Index and Index_orgs each render their own
            // view with the shared logic.
            return View(action, page);
        }

        // from <= key <= to; числа из формы (нечисло - 0, как в Events), даты через Convert.ToDateTime
        private static IQueryable<VIpraAllTemp> Range<K>(IQueryable<VIpraAllTemp> records, Expression<Func<VIpraAllTemp, K>> key, string from, string to)
        {
            // Unwraps Nullable so that int? or DateTime? keys are recognised as int or DateTime.
            Type type = Nullable.GetUnderlyingType(typeof(K)) ?? typeof(K);
            foreach (var (text, lower) in new[] { (from, true), (to, false) })
            {
                // A missing bound is skipped. A date bound that does not parse is skipped too,
                // while a numeric bound that does not parse becomes 0 on the next line rather than
                // being skipped.
                if (text == null || type == typeof(DateTime) && !DateTime.TryParse(text, out _)) continue;
                // Convert.ChangeType turns the int into the key's underlying type, for instance
                // decimal, so the constant matches the key.
                object value = type == typeof(DateTime) ? Convert.ToDateTime(text)
                             : Convert.ChangeType(int.TryParse(text, out int number) ? number : 0, type);
                // The constant is typed as K itself, which may be nullable, so both sides of the
                // comparison share the same type.
                Expression bound = Expression.Constant(value, typeof(K));
                // Reuses the key's body and parameter, which gives, for example, x =>
                // x.PersonYears >= 18 that EF Core can translate.
                records = records.Where(Expression.Lambda<Func<VIpraAllTemp, bool>>(
                    lower ? Expression.GreaterThanOrEqual(key.Body, bound) : Expression.LessThanOrEqual(key.Body, bound), key.Parameters));
            }
            return records;
        }

        private static IQueryable<VIpraAllTemp> Order<K>(IQueryable<VIpraAllTemp> records, OrderCol order, Expression<Func<VIpraAllTemp, K>> key)
        {
            // An inactive column leaves the query as it is, and so does an Order that is neither
            // Asc nor Desc.
            if (!order.Active) return records;
            if (order.Order == TypeOrderCol.Asc) return records.OrderBy(key);
            if (order.Order == TypeOrderCol.Desc) return records.OrderByDescending(key);
            return records;
        }
    }
}
