/*
 * Serves one page of a filtered, sorted and paged list of records from the `VTsrAll` view, or
 * hands the same selection to a print report. It first narrows the rows to what the current user's
 * role may see. A POST saves every filter value and every column's sort direction into a
 * `WorkSession`. Any other request reads them back into the filter, so paging links and plain
 * reloads reuse the last posted criteria. The filters and sorts are then composed onto one
 * `IQueryable`, so the database only runs it when the page, the count or the print id list is
 * materialised.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using System.Security.Claims;
using Microsoft.EntityFrameworkCore;
using ipra.Models;
using Microsoft.AspNetCore.Routing;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using livestock.Filters;

namespace ipra.Controllers
{
    public partial class CompositionController : Controller
    {

        /// <summary>
        /// Builds the `Tsrs_ViewModel` and returns either the list view or the report result. The
        /// incoming `filter` is both the model-bound input and the object that gets overwritten
        /// from the session on non-POST requests. `Page` and `Print` are never saved or restored,
        /// so they always come from the current request.
        /// </summary>
        public IActionResult Tsrs(Tsrs_ViewFilter filter)
        {
            // The model is created before the filter is restored or changed, and `m.Filter.Page`
            // is later read from it, so the model must end up holding the same filter values that
            // drove the query.
            Tsrs_ViewModel m = new Tsrs_ViewModel() { Filter = filter };
            // The timer starts here and stops only after the page of records is fetched. So the
            // measured time covers role lookup, session work, query building and the page query,
            // but not the total count run as an argument to `SetProps`.
            loadingTime.ToStart();
            // Every later `Where` and `OrderBy` is only composed onto this query; nothing runs
            // against the database until `ToArray`, `ToList` or `Count` is called.
            var rows = _db.VTsrAll.AsQueryable();
            //Видит только то, что относится к его роли
            var UserInfo = new UserAuthInfo(_db, this.User.Identity.Name);
            // Only three role codes add a restriction, each on a different key of the user's
            // profile. A role code matching none of the cases leaves `rows` as the full view.
            switch (UserInfo.User_rolecode)
            {
                case "ipra_reg":
                    // A regional user sees only rows whose `RegionId` equals their own region.
                    rows = rows.Where(x => x.RegionId == UserInfo.User_region).AsQueryable();
                    break;
                case "ipra_ved":
                    // A user under this role sees only rows for their own `OivId`.
                    rows = rows.Where(x => x.OivId == UserInfo.User_oiv);
                    break;
                case "ipra_org":
                    // An executor-level user sees only rows assigned to their own executor id.
                    rows = rows.Where(x => x.ExecutorId == UserInfo.User_executor);
                    break;
            }

            // `WorkSession` is opened under the name "ipra", and the keys below are its storage
            // names. Each key written in the POST branch must match, string for string, the key
            // read back in the other branch, or the value silently resets on the next GET.
            var ws = new WorkSession(HttpContext, "ipra");
            // Only a POST stores criteria. A GET with query-string filter values has them replaced
            // by whatever the session holds.
            if (HttpContext.Request.Method == "POST")
            {
                // Range filters are stored as pairs. A name with 0 before the trailing 4 is the
                // lower bound and one with 1 is the upper bound, for example `Quantity04` and
                // `Quantity14`.
                ws.Set("Id4", filter.Id4);
                ws.Set("Grouptsr4", filter.Grouptsr4);
                ws.Set("Tsr4", filter.Tsr4);
                ws.Set("Quantity04", filter.Quantity04);
                ws.Set("Quantity14", filter.Quantity14);
                ws.Set("Periodfrom04", filter.Periodfrom04);
                ws.Set("Periodfrom14", filter.Periodfrom14);
                ws.Set("Periodto04", filter.Periodto04);
                ws.Set("Periodto14", filter.Periodto14);
                ws.Set("Executor4", filter.Executor4);
                ws.Set("Status4", filter.Status4);
                ws.Set("Result4", filter.Result4);
                ws.Set("Executedate04", filter.Executedate04);
                ws.Set("Executedate14", filter.Executedate14);
                ws.Set("Ipra_id4", filter.Ipra_id4);
                ws.Set("Typeofsubmission4", filter.Typeofsubmission4);
                ws.Set("FIO4", filter.FIO4);
                ws.Set("Age04", filter.Age04);
                ws.Set("Age14", filter.Age14);
                ws.Set("Birthdate04", filter.Birthdate04);
                ws.Set("Birthdate14", filter.Birthdate14);
                ws.Set("PersonAddress4", filter.PersonAddress4);
                ws.Set("Enddate04", filter.Enddate04);
                ws.Set("Enddate14", filter.Enddate14);
                ws.Set("IsForChild4", filter.IsForChild4);
                ws.Set("Snils4", filter.Snils4);
                ws.Set("Disability_groups4", filter.Disability_groups4);
                // This key string is the one read back in the restore branch below for
                // `Disability_causes4`. The two places must stay identical.
                ws.Set("Disability_couses4", filter.Disability_causes4);
                ws.Set("Protocolnum4", filter.Protocolnum4);
                ws.Set("Protocoldate04", filter.Protocoldate04);
                ws.Set("Protocoldate14", filter.Protocoldate14);
                ws.Set("Createdate04", filter.Createdate04);
                ws.Set("Createdate14", filter.Createdate14);

                // Only each column's `Order` value is stored, as its enum name. `GetTypeOrder`
                // turns that string back into the per-column order object used below.
                ws.Set("Id4_order", filter.Id4_order.Order.ToString());
                ws.Set("Grouptsr4_order", filter.Grouptsr4_order.Order.ToString());
                ws.Set("Tsr4_order", filter.Tsr4_order.Order.ToString());
                ws.Set("Quantity4_order", filter.Quantity4_order.Order.ToString());
                ws.Set("Periodfrom4_order", filter.Periodfrom4_order.Order.ToString());
                ws.Set("Periodto4_order", filter.Periodto4_order.Order.ToString());
                ws.Set("Executor4_order", filter.Executor4_order.Order.ToString());
                ws.Set("Status4_order", filter.Status4_order.Order.ToString());
                ws.Set("Result4_order", filter.Result4_order.Order.ToString());
                ws.Set("Executedate4_order", filter.Executedate4_order.Order.ToString());
                ws.Set("Ipra_id4_order", filter.Ipra_id4_order.Order.ToString());
                // The session key is spelled `FIO4_order` while the property is `Fio4_order`. The
                // restore branch reads the same `FIO4_order` key.
                ws.Set("FIO4_order", filter.Fio4_order.Order.ToString());
                ws.Set("Typeofsubmission4_order", filter.Typeofsubmission4_order.Order.ToString());
                ws.Set("Age4_order", filter.Age4_order.Order.ToString());
                ws.Set("Birthdate4_order", filter.Birthdate4_order.Order.ToString());
                ws.Set("PersonAddress4_order", filter.PersonAddress4_order.Order.ToString());
                ws.Set("Enddate4_order", filter.Enddate4_order.Order.ToString());
                ws.Set("IsForChild4_order", filter.IsForChild4_order.Order.ToString());
                ws.Set("Snils4_order", filter.Snils4_order.Order.ToString());
                ws.Set("Disability_groups4_order", filter.Disability_groups4_order.Order.ToString());
                ws.Set("Disability_causes4_order", filter.Disability_causes4_order.Order.ToString());
                // `Recipient4`, `Oiv4` and `Palliativecareneeded4` have only a sort entry. There
                // is no matching filter value, so these columns can be sorted but not filtered
                // here.
                ws.Set("Recipient4_order", filter.Recipient4_order.Order.ToString());
                ws.Set("Oiv4_order", filter.Oiv4_order.Order.ToString());
                ws.Set("Protocolnum4_order", filter.Protocolnum4_order.Order.ToString());
                ws.Set("Protocoldate4_order", filter.Protocoldate4_order.Order.ToString());
                ws.Set("Palliativecareneeded4_order", filter.Palliativecareneeded4_order.Order.ToString());
                ws.Set("Createdate4_order", filter.Createdate4_order.Order.ToString());
            }
            else
            {
                // String-typed criteria come back through `Get`, while id-style criteria use
                // `GetIntNull`. The nullable ints keep "not chosen" apart from an actual id.
                filter.Id4 = ws.Get("Id4");
                filter.Grouptsr4 = ws.GetIntNull("Grouptsr4");
                filter.Tsr4 = ws.Get("Tsr4");
                filter.Quantity04 = ws.Get("Quantity04");
                filter.Quantity14 = ws.Get("Quantity14");
                filter.Periodfrom04 = ws.Get("Periodfrom04");
                filter.Periodfrom14 = ws.Get("Periodfrom14");
                filter.Periodto04 = ws.Get("Periodto04");
                filter.Periodto14 = ws.Get("Periodto14");
                filter.Executor4 = ws.Get("Executor4");
                filter.Status4 = ws.GetIntNull("Status4");
                filter.Result4 = ws.GetIntNull("Result4");
                filter.Executedate04 = ws.Get("Executedate04");
                filter.Executedate14 = ws.Get("Executedate14");
                filter.Ipra_id4 = ws.GetIntNull("Ipra_id4");
                filter.Typeofsubmission4 = ws.Get("Typeofsubmission4");
                filter.FIO4 = ws.Get("FIO4");
                filter.Age04 = ws.Get("Age04");
                filter.Age14 = ws.Get("Age14");
                filter.Birthdate04 = ws.Get("Birthdate04");
                filter.Birthdate14 = ws.Get("Birthdate14");
                filter.PersonAddress4 = ws.Get("PersonAddress4");
                filter.Enddate04 = ws.Get("Enddate04");
                filter.Enddate14 = ws.Get("Enddate14");
                filter.IsForChild4 = ws.GetIntNull("IsForChild4");
                filter.Snils4 = ws.Get("Snils4");
                filter.Disability_groups4 = ws.GetIntNull("Disability_groups4");
                filter.Disability_causes4 = ws.GetIntNull("Disability_couses4");
                filter.Protocolnum4 = ws.Get("Protocolnum4");
                filter.Protocoldate04 = ws.Get("Protocoldate04");
                filter.Protocoldate14 = ws.Get("Protocoldate14");
                filter.Createdate04 = ws.Get("Createdate04");
                filter.Createdate14 = ws.Get("Createdate14");

                // Restoring the order objects here is what keeps the sort direction across paging,
                // since a GET page link carries only the page number.
                filter.Id4_order = ws.GetTypeOrder("Id4_order");
                filter.Grouptsr4_order = ws.GetTypeOrder("Grouptsr4_order");
                filter.Tsr4_order = ws.GetTypeOrder("Tsr4_order");
                filter.Quantity4_order = ws.GetTypeOrder("Quantity4_order");
                filter.Periodfrom4_order = ws.GetTypeOrder("Periodfrom4_order");
                filter.Periodto4_order = ws.GetTypeOrder("Periodto4_order");
                filter.Executor4_order = ws.GetTypeOrder("Executor4_order");
                filter.Status4_order = ws.GetTypeOrder("Status4_order");
                filter.Result4_order = ws.GetTypeOrder("Result4_order");
                filter.Executedate4_order = ws.GetTypeOrder("Executedate4_order");
                filter.Ipra_id4_order = ws.GetTypeOrder("Ipra_id4_order");
                filter.Fio4_order = ws.GetTypeOrder("FIO4_order");
                filter.Typeofsubmission4_order = ws.GetTypeOrder("Typeofsubmission4_order");
                filter.Age4_order = ws.GetTypeOrder("Age4_order");
                filter.Birthdate4_order = ws.GetTypeOrder("Birthdate4_order");
                filter.PersonAddress4_order = ws.GetTypeOrder("PersonAddress4_order");
                filter.Enddate4_order = ws.GetTypeOrder("Enddate4_order");
                filter.Status4_order = ws.GetTypeOrder("Status4_order");
                filter.IsForChild4_order = ws.GetTypeOrder("IsForChild4_order");
                filter.Snils4_order = ws.GetTypeOrder("Snils4_order");
                filter.Disability_groups4_order = ws.GetTypeOrder("Disability_groups4_order");
                filter.Disability_causes4_order = ws.GetTypeOrder("Disability_causes4_order");
                filter.Recipient4_order = ws.GetTypeOrder("Recipient4_order");
                filter.Oiv4_order = ws.GetTypeOrder("Oiv4_order");
                filter.Protocolnum4_order = ws.GetTypeOrder("Protocolnum4_order");
                filter.Protocoldate4_order = ws.GetTypeOrder("Protocoldate4_order");
                filter.Palliativecareneeded4_order = ws.GetTypeOrder("Palliativecareneeded4_order");
                filter.Createdate4_order = ws.GetTypeOrder("Createdate4_order");
            }

            // The text is parsed into an int. A value that fails to parse leaves `number` at 0, so
            // for example "abc" filters on `Id == 0`. An empty string is not null, so it takes the
            // same path.
            if (filter.Id4 != null)
            {
                Int32.TryParse(filter.Id4, out int number);
                rows = rows.Where(x => x.Id == number);
            }
            // The nullable id is compared directly, so only an explicitly chosen group narrows the
            // rows.
            if (filter.Grouptsr4.HasValue)
            {
                rows = rows.Where(x => x.TsrGrouptsrId == filter.Grouptsr4);
            }
            if (filter.Tsr4 != null)
            {
                // Both sides are lower-cased, giving a case-insensitive substring match. For
                // example, "Wheel" matches "electric wheelchair".
                rows = rows.Where(x => x.TsrName.ToLower().Contains(filter.Tsr4.ToLower()));
            }
            if (filter.Quantity04 != null)
            {
                // Both bounds are inclusive. `Quantity04` "2" with `Quantity14` "5" keeps
                // quantities 2 through 5. An unparsable bound becomes 0, so an upper bound like
                // "x" keeps only quantities at or below 0.
                Int32.TryParse(filter.Quantity04, out int number);
                rows = rows.Where(x => x.Quantity >= number);
            }
            if (filter.Quantity14 != null)
            {
                Int32.TryParse(filter.Quantity14, out int number);
                rows = rows.Where(x => x.Quantity <= number);
            }
            // Date bounds, unlike numeric ones, are applied only when the text parses as a date,
            // so an invalid date is ignored rather than turned into a default. A bare day parses
            // to midnight. An upper bound therefore excludes values later that same day if the
            // column holds a time of day.
            if (DateTime.TryParse(filter.Periodfrom04, out _))
            {
                rows = rows.Where(x => x.Periodfrom >= Convert.ToDateTime(filter.Periodfrom04));
            }
            if (DateTime.TryParse(filter.Periodfrom14, out _))
            {
                rows = rows.Where(x => x.Periodfrom <= Convert.ToDateTime(filter.Periodfrom14));
            }
            if (DateTime.TryParse(filter.Periodto04, out _))
            {
                rows = rows.Where(x => x.Periodto >= Convert.ToDateTime(filter.Periodto04));
            }
            if (DateTime.TryParse(filter.Periodto14, out _))
            {
                rows = rows.Where(x => x.Periodto <= Convert.ToDateTime(filter.Periodto14));
            }
            // The executor is matched by name text, not by id, using the same case-insensitive
            // substring rule as the other text filters.
            if (filter.Executor4 != null)
            {
                rows = rows.Where(x => x.ExecutorName.ToLower().Contains(filter.Executor4.ToLower()));
            }
            // Status and result are matched by id. The sort section below orders them by their
            // display columns instead.
            if (filter.Status4.HasValue)
            {
                rows = rows.Where(x => x.StatusId == filter.Status4);
            }
            if (filter.Result4.HasValue)
            {
                rows = rows.Where(x => x.ResultId == filter.Result4);
            }
            // The execution date range follows the same inclusive, parse-checked rule as the
            // period bounds above.
            if (DateTime.TryParse(filter.Executedate04, out _))
            {
                rows = rows.Where(x => x.Executedate >= Convert.ToDateTime(filter.Executedate04));
            }
            if (DateTime.TryParse(filter.Executedate14, out _))
            {
                rows = rows.Where(x => x.Executedate <= Convert.ToDateTime(filter.Executedate14));
            }
            // The IPRA id is a nullable int restored with `GetIntNull`, so an empty session entry
            // does not filter.
            if (filter.Ipra_id4 != null) rows = rows.Where(x => x.IId == filter.Ipra_id4);
            if (filter.Typeofsubmission4 != null)
            {
                // The submission type is matched as text, with the same case-insensitive substring
                // rule.
                rows = rows.Where(x => x.Typeofsubmission.ToLower().Contains(filter.Typeofsubmission4.ToLower()));
            }
            if (filter.FIO4 != null)
            {
                rows = rows.Where(x => x.Fio.ToLower().Contains(filter.FIO4.ToLower()));
            }
            if (filter.Age04 != null)
            {
                // Age bounds filter on the `Years` column, both inclusive. As with quantity, an
                // unparsable bound becomes 0.
                Int32.TryParse(filter.Age04, out int number);
                rows = rows.Where(x => x.Years >= number);
            }
            if (filter.Age14 != null)
            {
                Int32.TryParse(filter.Age14, out int number);
                rows = rows.Where(x => x.Years <= number);
            }
            // Birth date bounds are inclusive and skipped when they do not parse as dates.
            if (DateTime.TryParse(filter.Birthdate04, out _))
            {
                rows = rows.Where(x => x.Birthdate >= Convert.ToDateTime(filter.Birthdate04));
            }
            if (DateTime.TryParse(filter.Birthdate14, out _))
            {
                rows = rows.Where(x => x.Birthdate <= Convert.ToDateTime(filter.Birthdate14));
            }
            if (filter.PersonAddress4 != null)
            {
                // The person's address is matched as a case-insensitive substring.
                rows = rows.Where(x => x.Address.ToLower().Contains(filter.PersonAddress4.ToLower()));
            }
            if (DateTime.TryParse(filter.Enddate04, out _))
            {
                rows = rows.Where(x => x.Enddate >= Convert.ToDateTime(filter.Enddate04));
            }
            if (DateTime.TryParse(filter.Enddate14, out _))
            {
                rows = rows.Where(x => x.Enddate <= Convert.ToDateTime(filter.Enddate14));
            }
            if (filter.IsForChild4.HasValue)
            {
                // Only the value 1 means "for a child". Any other stored number, such as 0 or 2,
                // filters for `Isforchild == false`.
                bool boolValue = filter.IsForChild4.Value == 1 ? true : false;
                rows = rows.Where(x => x.Isforchild == boolValue);
            }
            if (filter.Snils4 != null)
            {
                // The SNILS filter is a substring match, so a partial number narrows the list
                // without a full value.
                rows = rows.Where(x => x.Snils.ToLower().Contains(filter.Snils4.ToLower()));
            }
            if (filter.Disability_groups4.HasValue)
            {
                // Disability group and cause are compared by id against the dropdown selections
                // loaded at the end of this method.
                rows = rows.Where(x => x.DisabilitygroupId == filter.Disability_groups4);
            }
            if (filter.Disability_causes4.HasValue)
            {
                rows = rows.Where(x => x.DisabilitycauseId == filter.Disability_causes4);
            }
            if (filter.Protocolnum4 != null)
            {
                // The protocol number is matched as text, so partial numbers work.
                rows = rows.Where(x => x.Protocolnum.ToLower().Contains(filter.Protocolnum4.ToLower()));
            }
             if (DateTime.TryParse(filter.Protocoldate04, out _))
            {
                rows = rows.Where(x => x.Protocoldate >= Convert.ToDateTime(filter.Protocoldate04));
            }
            if (DateTime.TryParse(filter.Protocoldate14, out _))
            {
                rows = rows.Where(x => x.Protocoldate <= Convert.ToDateTime(filter.Protocoldate14));
            }
            if (DateTime.TryParse(filter.Createdate04, out _))
            {
                // Only the date part of the creation timestamp is compared. With both bounds set
                // to the same day, every record created on that day is kept whatever its time.
                rows = rows.Where(x => x.ICreatedate.Value.Date >= Convert.ToDateTime(filter.Createdate04));
            }
            if (DateTime.TryParse(filter.Createdate14, out _))
            {
                rows = rows.Where(x => x.ICreatedate.Value.Date <= Convert.ToDateTime(filter.Createdate14));
            }

            // Each active column starts a new `OrderBy` rather than a `ThenBy`. When several
            // columns are active, the one checked last in this sequence decides the primary order.
            // With no active column the query has no ordering, so which rows land on each page is
            // left to the database.
            if (filter.Id4_order.Active)
            {
                if (filter.Id4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Id);
                if (filter.Id4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Id);
            }
            if (filter.Grouptsr4_order.Active)
            {
                // Sorting uses the group's display column `TsrGrouptsr`, while filtering above
                // uses `TsrGrouptsrId`.
                if (filter.Grouptsr4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.TsrGrouptsr);
                if (filter.Grouptsr4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.TsrGrouptsr);
            }
            if (filter.Tsr4_order.Active)
            {
                if (filter.Tsr4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.TsrName);
                if (filter.Tsr4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.TsrName);
            }
            if (filter.Quantity4_order.Active)
            {
                if (filter.Quantity4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Quantity);
                if (filter.Quantity4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Quantity);
            }
            if (filter.Periodfrom4_order.Active)
            {
                if (filter.Periodfrom4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Periodfrom);
                if (filter.Periodfrom4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Periodfrom);
            }
            if (filter.Periodto4_order.Active)
            {
                if (filter.Periodto4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Periodto);
                if (filter.Periodto4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Periodto);
            }
            if (filter.Executor4_order.Active)
            {
                if (filter.Executor4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.ExecutorName);
                if (filter.Executor4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.ExecutorName);
            }
            if (filter.Status4_order.Active)
            {
                // Status sorts by the `Status` column, not by the `StatusId` used in filtering.
                if (filter.Status4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Status);
                if (filter.Status4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Status);
            }
            if (filter.Result4_order.Active)
            {
                // The result column sorts by `ResultName`, although its filter uses `ResultId`.
                if (filter.Result4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.ResultName);
                if (filter.Result4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.ResultName);
            }
            if (filter.Executedate4_order.Active)
            {
                if (filter.Executedate4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Executedate);
                if (filter.Executedate4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Executedate);
            }
            if (filter.Ipra_id4_order.Active)
            {
                if (filter.Ipra_id4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.IId);
                if (filter.Ipra_id4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.IId);
            }
            if (filter.Typeofsubmission4_order.Active)
            {
                if (filter.Typeofsubmission4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Typeofsubmission);
                if (filter.Typeofsubmission4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Typeofsubmission);
            }
            if (filter.Fio4_order.Active)
            {
                if (filter.Fio4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Fio);
                if (filter.Fio4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Fio);
            }
            if (filter.Age4_order.Active)
            {
                if (filter.Age4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Years);
                if (filter.Age4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Years);
            }
            if (filter.Birthdate4_order.Active)
            {
                if (filter.Birthdate4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Birthdate);
                if (filter.Birthdate4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Birthdate);
            }
            if (filter.PersonAddress4_order.Active)
            {
                if (filter.PersonAddress4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Address);
                if (filter.PersonAddress4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Address);
            }
            if (filter.Enddate4_order.Active)
            {
                if (filter.Enddate4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Enddate);
                if (filter.Enddate4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Enddate);
            }
            if (filter.IsForChild4_order.Active)
            {
                // Sorting a boolean ascending puts false before true.
                if (filter.IsForChild4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Isforchild);
                if (filter.IsForChild4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Isforchild);
            }
            if (filter.Snils4_order.Active)
            {
                if (filter.Snils4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Snils);
                if (filter.Snils4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Snils);
            }
            if (filter.Disability_groups4_order.Active)
            {
                if (filter.Disability_groups4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Disabilitygroup);
                if (filter.Disability_groups4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Disabilitygroup);
            }
            if (filter.Disability_causes4_order.Active)
            {
                if (filter.Disability_causes4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Disabilitycause);
                if (filter.Disability_causes4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Disabilitycause);
            }
            if (filter.Recipient4_order.Active)
            {
                // Recipient, OIV and palliative-care sorts act on columns that have no filter in
                // this action.
                if (filter.Recipient4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.RecipientName);
                if (filter.Recipient4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.RecipientName);
            }
            if (filter.Oiv4_order.Active)
            {
                if (filter.Oiv4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Oiv);
                if (filter.Oiv4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Oiv);
            }
            if (filter.Protocolnum4_order.Active)
            {
                if (filter.Protocolnum4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Protocolnum);
                if (filter.Protocolnum4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Protocolnum);
            }
            if (filter.Protocoldate4_order.Active)
            {
                if (filter.Protocoldate4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Protocoldate);
                if (filter.Protocoldate4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Protocoldate);
            }
            if (filter.Palliativecareneeded4_order.Active)
            {
                if (filter.Palliativecareneeded4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.Palliativecareneeded);
                if (filter.Palliativecareneeded4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.Palliativecareneeded);
            }
            if (filter.Createdate4_order.Active)
            {
                // This sort uses the full creation timestamp, while the creation filter above
                // compares only the date.
                if (filter.Createdate4_order.Order == TypeOrderCol.Asc) rows = rows.OrderBy(x => x.ICreatedate);
                if (filter.Createdate4_order.Order == TypeOrderCol.Desc) rows = rows.OrderByDescending(x => x.ICreatedate);
            }

            // Print mode takes over the whole response: no page is cut and no view model is
            // filled.
            if (filter.Print)
            {
                // The flag is cleared on the filter object. Because `Print` is never saved to the
                // session, a later GET cannot retrigger printing.
                filter.Print = false;
                // Ids are taken from the full filtered and sorted query, not just the current
                // page, so the report covers every matching row in the chosen order.
                var rows_ids = rows.Select(x => x.Id).ToArray();
                // The report controller is built directly with this controller's own dependencies.
                // Because the framework did not create it, it does not get the current request
                // context attached.
                var report = new ReportsController(_db, Environment, Configuration, _serviceScopeFactory);
                return report.Tsrs_print(rows_ids);
            }

            // `Page` is 1-based. Page 3 with a `PageSize` of 20 skips 40 rows and takes 20, and
            // page 1 skips none. The size is read from the model before `SetProps` runs.
            m.Records = rows.Skip((filter.Page - 1) * m.PageInfo.PageSize).Take(m.PageInfo.PageSize).ToList();

            // The timer stops before `rows.Count()` below runs, so the reported time excludes that
            // second query.
            loadingTime.ToEnd();
            // `rows.Count()` runs a separate query for the total number of matches, used for
            // paging. `m.Records.Count()` is only the size of the page just fetched.
            m.SetProps(rows.Count(), loadingTime, m.Records.Count(), m.Filter.Page, "Tsrs");

            // Each dropdown list is reloaded from its dictionary table on every request. The
            // values are projected to `Id` and `Name` so the `SelectList` field names match, and
            // the view must use these same `ViewBag` keys.
            ViewBag.status = new SelectList(_db.DicStatuses.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");
            ViewBag.grouptsrs = new SelectList(_db.DicGroupTsrs.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");
            ViewBag.tsrs = new SelectList(_db.DicTsrs.Select(x => new { Id = x.Id, Name = x.Name }).ToList(), "Id", "Name");
            ViewBag.executors = new SelectList(_db.DicExecutors.Select(x => new { Id = x.Id, Name = x.Name }).ToList(), "Id", "Name");
            ViewBag.results = new SelectList(_db.DicRehabEventExecuteResults.Select(x => new { Id = x.Id, Name = x.Name }).ToList(), "Id", "Name");
            ViewBag.disability_groups = new SelectList(_db.DicDisabilityGroups.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");
            ViewBag.disability_causes = new SelectList(_db.DicDisabilityCauses.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");


            // The view is named by an explicit path under this controller's views, so the view
            // itself does not need to be named after the action.
            return View("Tsrs/Tsrs", m);
        }

    }


}
