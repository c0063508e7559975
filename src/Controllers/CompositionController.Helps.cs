/*
 * Builds the paged list of help records: it starts from the VHelpitemsAll set, narrows it by the
 * signed-in user's role, applies up to twenty-seven filter values and up to twenty-four sort
 * columns, then either fetches one page for the view or passes every matching Id to a print
 * report. Filter and sort choices persist in a WorkSession: a POST writes the bound values there,
 * and any other request reads them back, so a plain GET redisplays the last search. The query
 * stays an IQueryable and does not run until the print branch, the page fetch or the count.
 * Dropdown lists for the view come from dictionary tables through ViewBag.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Linq;
using ipra.Models;
using ipra.Models.Pagination;



namespace ipra.Controllers
{
    public partial class CompositionController : Controller
    {
        /// <summary>
        /// Action for both showing and searching the list. The query is built in a fixed order:
        /// role restriction, then filters, then sorting, then either printing or paging. Because
        /// each step only adds Where or OrderBy calls to the same IQueryable, user filters can only
        /// narrow what the role allows and never widen it.
        /// </summary>
        public IActionResult Helps(Helps_ViewFilter filter)
        {
            // The model takes the filter here, and the filter is then filled from the session on
            // non-POST requests before it is used below.
            Helps_ViewModel model = new Helps_ViewModel() { Filter = filter };

            // The timer starts before any query work and is stopped before the total count runs,
            // so the count query is not part of the reported time.
            loadingTime.ToStart();

            // AsQueryable keeps the set composable, so every later Where and OrderBy becomes part
            // of a single database query.
            var records = _db.VHelpitemsAll.AsQueryable();

            // Looks up the current login name to get the role code and the region, oiv and
            // executor ids that the switch below compares against.
            UserAuthInfo UserInfo = new UserAuthInfo(_db, this.User.Identity.Name);
            // The switch has no default branch, so any role code other than these three leaves the
            // query unrestricted.
            switch (UserInfo.User_rolecode)
            {
                //Регион: видит записи своего региона
                case "ipra_reg":
                    records = records.Where(x => x.RegionId == UserInfo.User_region).AsQueryable();
                    break;
                //Орган власти: видит записи своего МПР
                case "ipra_ved":
                    records = records.Where(x => x.OivId == UserInfo.User_oiv);
                    break;
                //Орган реализации: видит записи МПР, где указан он как ответственный
                case "ipra_org":
                    records = records.Where(x => x.ExecutorId == UserInfo.User_executor);
                    break;
            }


            // Session store under the "ipra" name. The same keys must be used in the Set calls and
            // in the Get calls below, or a saved value will not come back.
            WorkSession WS = new WorkSession(this.HttpContext, "ipra");

            // A POST carries the search form, so its bound values are stored. Any other method,
            // such as a plain GET or a paging link, takes its values from the session instead.
            if (this.HttpContext.Request.Method == "POST")
            {
                //HELPS
                WS.Set("Id5", filter.Id5);
                WS.Set("Guid5", filter.Guid5);
                WS.Set("Helpcategory5", filter.Helpcategory5);
                WS.Set("Executor5", filter.Executor5);
                WS.Set("Status5", filter.Status5);
                WS.Set("Result5", filter.Result5);
                WS.Set("Executedate05", filter.Executedate05);
                WS.Set("Executedate15", filter.Executedate15);
                WS.Set("Ipra_id5", filter.Ipra_id5);
                WS.Set("Typeofsubmission5", filter.Typeofsubmission5);
                WS.Set("FIO5", filter.FIO5);
                WS.Set("Age05", filter.Age05);
                WS.Set("Age15", filter.Age15);
                WS.Set("Birthdate05", filter.Birthdate05);
                WS.Set("Birthdate15", filter.Birthdate15);
                WS.Set("PersonAddress5", filter.PersonAddress5);
                WS.Set("Enddate05", filter.Enddate05);
                WS.Set("Enddate15", filter.Enddate15);
                WS.Set("IsForChild5", filter.IsForChild5);
                WS.Set("Snils5", filter.Snils5);
                WS.Set("Disability_groups5", filter.Disability_groups5);
                WS.Set("Disability_couses5", filter.Disability_causes5);
                WS.Set("Protocolnum5", filter.Protocolnum5);
                WS.Set("Protocoldate05", filter.Protocoldate05);
                WS.Set("Protocoldate15", filter.Protocoldate15);
                WS.Set("Createdate05", filter.Createdate05);
                WS.Set("Createdate15", filter.Createdate15);

                //HELPS order
                WS.Set("Id5_order", filter.Id5_order.Order.ToString());
                WS.Set("Guid5_order", filter.Guid5_order.Order.ToString());
                WS.Set("Helpcategory5_order", filter.Helpcategory5_order.Order.ToString());
                WS.Set("Executor5_order", filter.Executor5_order.Order.ToString());
                WS.Set("Status5_order", filter.Status5_order.Order.ToString());
                WS.Set("Result5_order", filter.Result5_order.Order.ToString());
                WS.Set("Executedate5_order", filter.Executedate5_order.Order.ToString());
                WS.Set("Ipra_id5_order", filter.Ipra_id5_order.Order.ToString());
                WS.Set("FIO5_order", filter.Fio5_order.Order.ToString());
                WS.Set("Typeofsubmission5_order", filter.Typeofsubmission5_order.Order.ToString());
                WS.Set("Age5_order", filter.Age5_order.Order.ToString());
                WS.Set("Birthdate5_order", filter.Birthdate5_order.Order.ToString());
                WS.Set("PersonAddress5_order", filter.PersonAddress5_order.Order.ToString());
                WS.Set("Enddate5_order", filter.Enddate5_order.Order.ToString());
                WS.Set("IsForChild5_order", filter.IsForChild5_order.Order.ToString());
                WS.Set("Snils5_order", filter.Snils5_order.Order.ToString());
                WS.Set("Disability_groups5_order", filter.Disability_groups5_order.Order.ToString());
                WS.Set("Disability_causes5_order", filter.Disability_causes5_order.Order.ToString());
                WS.Set("Recipient5_order", filter.Recipient5_order.Order.ToString());
                WS.Set("Oiv5_order", filter.Oiv5_order.Order.ToString());
                WS.Set("Protocolnum5_order", filter.Protocolnum5_order.Order.ToString());
                WS.Set("Protocoldate5_order", filter.Protocoldate5_order.Order.ToString());
                WS.Set("Palliativecareneeded5_order", filter.Palliativecareneeded5_order.Order.ToString());
                WS.Set("Createdate5_order", filter.Createdate5_order.Order.ToString());
            }
            else
            {

                //HELPS
                filter.Id5 = WS.Get("Id5");
                filter.Guid5 = WS.Get("Guid5");
                filter.Helpcategory5 = WS.Get("Helpcategory5");
                filter.Executor5 = WS.Get("Executor5");
                // Numeric filters are restored with GetIntNull and text or date filters with Get.
                // The type used for each key must match how the view and the checks below treat
                // it, for example HasValue checks against int? fields.
                filter.Status5 = WS.GetIntNull("Status5");
                filter.Result5 = WS.GetIntNull("Result5");
                filter.Executedate05 = WS.Get("Executedate05");
                filter.Executedate15 = WS.Get("Executedate15");
                filter.Ipra_id5 = WS.GetIntNull("Ipra_id5");
                filter.Typeofsubmission5 = WS.Get("Typeofsubmission5");
                filter.FIO5 = WS.Get("FIO5");
                filter.Age05 = WS.Get("Age05");
                filter.Age15 = WS.Get("Age15");
                filter.Birthdate05 = WS.Get("Birthdate05");
                filter.Birthdate15 = WS.Get("Birthdate15");
                filter.PersonAddress5 = WS.Get("PersonAddress5");
                filter.Enddate05 = WS.Get("Enddate05");
                filter.Enddate15 = WS.Get("Enddate15");
                filter.IsForChild5 = WS.GetIntNull("IsForChild5");
                filter.Snils5 = WS.Get("Snils5");
                filter.Disability_groups5 = WS.GetIntNull("Disability_groups5");
                filter.Disability_causes5 = WS.GetIntNull("Disability_couses5");
                filter.Protocolnum5 = WS.Get("Protocolnum5");
                filter.Protocoldate05 = WS.Get("Protocoldate05");
                filter.Protocoldate15 = WS.Get("Protocoldate15");
                filter.Createdate05 = WS.Get("Createdate05");
                filter.Createdate15 = WS.Get("Createdate15");

                //HELPS order
                filter.Id5_order = WS.GetTypeOrder("Id5_order");
                filter.Guid5_order = WS.GetTypeOrder("Guid5_order");
                filter.Helpcategory5_order = WS.GetTypeOrder("Helpcategory5_order");
                filter.Executor5_order = WS.GetTypeOrder("Executor5_order");
                filter.Status5_order = WS.GetTypeOrder("Status5_order");
                filter.Result5_order = WS.GetTypeOrder("Result5_order");
                filter.Executedate5_order = WS.GetTypeOrder("Executedate5_order");
                filter.Ipra_id5_order = WS.GetTypeOrder("Ipra_id5_order");
                filter.Fio5_order = WS.GetTypeOrder("FIO5_order");
                filter.Typeofsubmission5_order = WS.GetTypeOrder("Typeofsubmission5_order");
                filter.Age5_order = WS.GetTypeOrder("Age5_order");
                filter.Birthdate5_order = WS.GetTypeOrder("Birthdate5_order");
                filter.PersonAddress5_order = WS.GetTypeOrder("PersonAddress5_order");
                filter.Enddate5_order = WS.GetTypeOrder("Enddate5_order");
                filter.Status5_order = WS.GetTypeOrder("Status5_order");
                filter.IsForChild5_order = WS.GetTypeOrder("IsForChild5_order");
                filter.Snils5_order = WS.GetTypeOrder("Snils5_order");
                filter.Disability_groups5_order = WS.GetTypeOrder("Disability_groups5_order");
                filter.Disability_causes5_order = WS.GetTypeOrder("Disability_causes5_order");
                filter.Recipient5_order = WS.GetTypeOrder("Recipient5_order");
                filter.Oiv5_order = WS.GetTypeOrder("Oiv5_order");
                filter.Protocolnum5_order = WS.GetTypeOrder("Protocolnum5_order");
                filter.Protocoldate5_order = WS.GetTypeOrder("Protocoldate5_order");
                filter.Palliativecareneeded5_order = WS.GetTypeOrder("Palliativecareneeded5_order");
                filter.Createdate5_order = WS.GetTypeOrder("Createdate5_order");
            }


            //HELPS
            if (filter.Id5 != null)
            {
                // If Id5 does not parse, TryParse leaves id at 0. For example, "abc" becomes 0, so
                // only rows with Id 0 are kept rather than the filter being ignored.
                int id = 0;
                int.TryParse(filter.Id5, out id);
                records = records.Where(x => x.Id == id).AsQueryable();
            }

            if (filter.Helpcategory5 != null)
            {
                // Text filters lower-case both sides and use Contains, which gives a
                // case-insensitive substring match: "ab" matches "xABy".
                records = records.Where(x => x.Helpcategory.ToLower().Contains(filter.Helpcategory5.ToLower())).AsQueryable();
            }

            if (filter.Guid5 != null)
            {
                // The Guid is converted to text, so a partial Guid such as its first few hex
                // characters is enough to match.
                records = records.Where(x => x.Guid.ToString().ToLower().Contains(filter.Guid5.ToLower())).AsQueryable();
            }

            if (filter.Executor5 != null)
            {
                records = records.Where(x => x.ExecutorName.ToLower().Contains(filter.Executor5.ToLower())).AsQueryable();
            }

            if (filter.Status5.HasValue)
            {
                // Status5 is compared as a nullable value. This branch is reached only when it has
                // a value, so the comparison behaves as an exact match.
                records = records.Where(x => x.StatusId == filter.Status5).AsQueryable();
            }

            if (filter.Result5.HasValue)
            {
                records = records.Where(x => x.ResultId == filter.Result5.Value).AsQueryable();
            }

            // Date bounds come in pairs. The name with 0 is the inclusive lower bound (>=) and the
            // name with 1 is the inclusive upper bound (<=). Each bound applies only if its text
            // parses, so an empty or malformed bound is ignored without an error, and either bound
            // can be used alone.
            if (DateTime.TryParse(filter.Executedate05, out _))
            {
                // Convert.ToDateTime parses the string again with the current culture, the same
                // culture TryParse used, so a value that passed the check converts to the same
                // date.
                records = records.Where(x => x.Executedate.Value >= Convert.ToDateTime(filter.Executedate05)).AsQueryable();
            }

            if (DateTime.TryParse(filter.Executedate15, out _))
            {
                records = records.Where(x => x.Executedate.Value <= Convert.ToDateTime(filter.Executedate15)).AsQueryable();
            }

            // Ipra_id5 is an int? compared by exact match against IId. Null means no filter.
            if (filter.Ipra_id5 != null) records = records.Where(x => x.IId == filter.Ipra_id5);
            if (filter.Typeofsubmission5 != null)
            {
                records = records.Where(x => x.Typeofsubmission.ToLower().Contains(filter.Typeofsubmission5.ToLower())).AsQueryable();
            }

            if (filter.FIO5 != null)
            {
                records = records.Where(x => x.Fio.ToLower().Contains(filter.FIO5.ToLower())).AsQueryable();
            }

            if (filter.Age05 != null)
            {
                // Age bounds parse the same way as Id5: non-numeric text becomes 0. As a lower
                // bound, 0 keeps every row whose Years value is 0 or more, while an upper bound of
                // 0 keeps only rows with Years 0 or less.
                int age = 0;
                int.TryParse(filter.Age05, out age);
                records = records.Where(x => x.Years >= age).AsQueryable();
            }

            if (filter.Age15 != null)
            {
                int age = 0;
                int.TryParse(filter.Age15, out age);
                records = records.Where(x => x.Years <= age).AsQueryable();
            }

            if (DateTime.TryParse(filter.Birthdate05, out _))
            {
                records = records.Where(x => x.Birthdate.Value >= Convert.ToDateTime(filter.Birthdate05)).AsQueryable();
            }

            if (DateTime.TryParse(filter.Birthdate15, out _))
            {
                records = records.Where(x => x.Birthdate.Value <= Convert.ToDateTime(filter.Birthdate15)).AsQueryable();
            }

            if (filter.PersonAddress5 != null)
            {
                records = records.Where(x => x.Address.ToLower().Contains(filter.PersonAddress5.ToLower())).AsQueryable();
            }

            if (DateTime.TryParse(filter.Enddate05, out _))
            {
                records = records.Where(x => x.Enddate.Value >= Convert.ToDateTime(filter.Enddate05)).AsQueryable();
            }

            if (DateTime.TryParse(filter.Enddate15, out _))
            {
                records = records.Where(x => x.Enddate.Value <= Convert.ToDateTime(filter.Enddate15)).AsQueryable();
            }

            if (filter.IsForChild5.HasValue)
            {
                // Only the value 1 means true. Every other value, for example 0 or 2, filters for
                // records where Isforchild is false.
                bool fl_child = filter.IsForChild5.Value == 1 ? true : false;
                records = records.Where(x => x.Isforchild == fl_child).AsQueryable();
            }

            if (filter.Snils5 != null)
            {
                records = records.Where(x => x.Snils.ToLower().Contains(filter.Snils5.ToLower())).AsQueryable();
            }

            if (filter.Disability_groups5.HasValue)
            {
                // The group and cause filters compare ids, while the matching sort blocks below
                // order by the display columns Disabilitygroup and Disabilitycause.
                records = records.Where(x => x.DisabilitygroupId == filter.Disability_groups5.Value).AsQueryable();
            }

            if (filter.Disability_causes5.HasValue)
            {
                records = records.Where(x => x.DisabilitycauseId.Value == filter.Disability_causes5.Value).AsQueryable();
            }

            if (filter.Protocolnum5 != null)
            {
                records = records.Where(x => x.Protocolnum.ToLower().Contains(filter.Protocolnum5.ToLower())).AsQueryable();
            }

            if (DateTime.TryParse(filter.Protocoldate05, out _))
            {
                records = records.Where(x => x.Protocoldate.Value >= Convert.ToDateTime(filter.Protocoldate05)).AsQueryable();
            }

            if (DateTime.TryParse(filter.Protocoldate15, out _))
            {
                records = records.Where(x => x.Protocoldate.Value <= Convert.ToDateTime(filter.Protocoldate15)).AsQueryable();
            }

            if (DateTime.TryParse(filter.Createdate05, out _))
            {
                // Unlike the other date ranges, the created value is cut to its date before
                // comparing. An upper bound of day D therefore keeps rows created at any time on
                // D, not only at midnight.
                records = records.Where(x => x.ICreatedate.Value.Date >= Convert.ToDateTime(filter.Createdate05)).AsQueryable();
            }

            if (DateTime.TryParse(filter.Createdate15, out _))
            {
                records = records.Where(x => x.ICreatedate.Value.Date <= Convert.ToDateTime(filter.Createdate15)).AsQueryable();
            }


            //HELPS order
            if (filter.Id5_order.Active)
            {
                // Sorting applies only to columns whose Active flag is set. Asc and Desc are
                // checked separately, so any other Order value adds no sort for that column.
                if (filter.Id5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Id);
                if (filter.Id5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Id);
            }

            // Each block calls OrderBy or OrderByDescending, not ThenBy. When several columns are
            // active, each one starts a new ordering on top of the query built so far, in the
            // sequence these blocks appear.
            if (filter.Guid5_order.Active)
            {
                // The Guid is ordered by its text form, which matches how the Guid5 filter
                // compares it.
                if (filter.Guid5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Guid.ToString());
                if (filter.Guid5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Guid.ToString());
            }

            if (filter.Helpcategory5_order.Active)
            {
                if (filter.Helpcategory5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Helpcategory);
                if (filter.Helpcategory5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Helpcategory);
            }

            if (filter.Executor5_order.Active)
            {
                if (filter.Executor5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.ExecutorName);
                if (filter.Executor5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.ExecutorName);
            }

            if (filter.Status5_order.Active)
            {
                // The Status sort uses the Status column, while the Status5 filter above compares
                // StatusId. Result and Executor follow the same split between a name for sorting
                // and an id or name for filtering.
                if (filter.Status5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Status);
                if (filter.Status5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Status);
            }

            if (filter.Result5_order.Active)
            {
                if (filter.Result5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.ResultName);
                if (filter.Result5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.ResultName);
            }

            if (filter.Executedate5_order.Active)
            {
                // Nullable dates are sorted by .Value, as are Birthdate, Enddate, Protocoldate and
                // ICreatedate below.
                if (filter.Executedate5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Executedate.Value);
                if (filter.Executedate5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Executedate.Value);
            }

            if (filter.Ipra_id5_order.Active)
            {
                if (filter.Ipra_id5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.IId);
                if (filter.Ipra_id5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.IId);
            }

            if (filter.Typeofsubmission5_order.Active)
            {
                if (filter.Typeofsubmission5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Typeofsubmission);
                if (filter.Typeofsubmission5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Typeofsubmission);
            }

            if (filter.Fio5_order.Active)
            {
                if (filter.Fio5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Fio);
                if (filter.Fio5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Fio);
            }

            if (filter.Age5_order.Active)
            {
                if (filter.Age5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Years);
                if (filter.Age5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Years);
            }

            if (filter.Birthdate5_order.Active)
            {
                if (filter.Birthdate5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Birthdate.Value);
                if (filter.Birthdate5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Birthdate.Value);
            }

            if (filter.PersonAddress5_order.Active)
            {
                if (filter.PersonAddress5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Address);
                if (filter.PersonAddress5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Address);
            }

            if (filter.Enddate5_order.Active)
            {
                if (filter.Enddate5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Enddate.Value);
                if (filter.Enddate5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Enddate.Value);
            }

            if (filter.IsForChild5_order.Active)
            {
                if (filter.IsForChild5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Isforchild);
                if (filter.IsForChild5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Isforchild);
            }

            if (filter.Snils5_order.Active)
            {
                if (filter.Snils5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Snils);
                if (filter.Snils5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Snils);
            }

            if (filter.Disability_groups5_order.Active)
            {
                if (filter.Disability_groups5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Disabilitygroup);
                if (filter.Disability_groups5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Disabilitygroup);
            }

            if (filter.Disability_causes5_order.Active)
            {
                if (filter.Disability_causes5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Disabilitycause);
                if (filter.Disability_causes5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Disabilitycause);
            }

            // Recipient, Oiv and Palliativecareneeded can be sorted on, but none of them has a
            // filter above.
            if (filter.Recipient5_order.Active)
            {
                if (filter.Recipient5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.RecipientName);
                if (filter.Recipient5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.RecipientName);
            }

            if (filter.Oiv5_order.Active)
            {
                if (filter.Oiv5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Oiv);
                if (filter.Oiv5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Oiv);
            }

            if (filter.Protocolnum5_order.Active)
            {
                if (filter.Protocolnum5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Protocolnum);
                if (filter.Protocolnum5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Protocolnum);
            }

            if (filter.Protocoldate5_order.Active)
            {
                if (filter.Protocoldate5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Protocoldate.Value);
                if (filter.Protocoldate5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Protocoldate.Value);
            }

            if (filter.Palliativecareneeded5_order.Active)
            {
                if (filter.Palliativecareneeded5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Palliativecareneeded);
                if (filter.Palliativecareneeded5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Palliativecareneeded);
            }

            if (filter.Createdate5_order.Active)
            {
                if (filter.Createdate5_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.ICreatedate.Value);
                if (filter.Createdate5_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.ICreatedate.Value);
            }


            //Печать
            if (filter.Print == true)
            {
                // In print mode the whole filtered and sorted set is used and paging is skipped;
                // the method returns the report result instead of the list view.
                filter.Print = false;
                // ToArray runs the query here, so the Ids reach the report in the current sort
                // order.
                var prhelps = records.Select(x => x.Id).ToArray();
                // The report controller is built by hand from this controller's own database
                // context, environment, configuration and scope factory, rather than being
                // resolved by the framework.
                ReportsController r = new ReportsController(_db, Environment, Configuration, _serviceScopeFactory);
                return r.Helps_print(prhelps);
            }


            // Page is 1-based. Page 1 skips 0 rows; with a page size of 20, page 3 skips 40 rows
            // and takes the next 20. ToList runs the query for that one page only.
            model.Records = records.Skip((filter.Page - 1) * model.PageInfo.PageSize).Take(model.PageInfo.PageSize).ToList();
            
            
            loadingTime.ToEnd();
            // records.Count() sends a second query for the total number of matching rows, which
            // SetProps needs alongside the size of the fetched page to work out paging.
            model.SetProps(records.Count(), loadingTime, model.Records.Count(), model.Filter.Page, "Helps");


            // Each dropdown is a SelectList of Id/Name pairs. Statuses and disability groups and
            // causes take their text from a Value column, and executors and results from Name.
            // Each list is loaded in full on every request.
            ViewBag.status = new SelectList(_db.DicStatuses.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");
            ViewBag.executors = new SelectList(_db.DicExecutors.Select(x => new { Id = x.Id, Name = x.Name }).ToList(), "Id", "Name");            
            ViewBag.results = new SelectList(_db.DicRehabEventExecuteResults.Select(x => new { Id = x.Id, Name = x.Name }).ToList(), "Id", "Name");
            ViewBag.disability_groups = new SelectList(_db.DicDisabilityGroups.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");
            ViewBag.disability_causes = new SelectList(_db.DicDisabilityCauses.Select(x => new { Id = x.Id, Name = x.Value }).ToList(), "Id", "Name");

            // The view is looked up by the explicit "Helps/Helps" path, not by the action name.
            return View("Helps/Helps", model);
        }

    }
}
