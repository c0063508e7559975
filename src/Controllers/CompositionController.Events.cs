/*
 * Builds the filtered, sorted and paged list of event records from VRehabeventgroupsAll for the
 * Events view, or hands the whole filtered set to a print report. The query is narrowed first by
 * the caller's role, then by each filter field that has a value, and then ordered by each sort
 * column marked active. Filter and sort settings are kept in the session. A POST stores what the
 * form sent, and any other request reads the stored values back, so the list keeps its state
 * between requests. The record query is only composed until the print id list, the page fetch or
 * the total count runs it.
 */
using ipra.Controllers;
using ipra.Models;
using ipra.Models.Pagination;
using livestock.Filters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Npgsql;
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace ipra.Controllers
{
    public partial class CompositionController : Controller
    {

        /// <summary>
        /// Serves both the filter form post and plain requests. Page and Print always come from the
        /// bound filter because neither is written to the session, while every other filter and
        /// sort field is replaced from the session when the request is not a POST.
        /// </summary>
        public IActionResult Events(ipra.Models.Pagination.Events_ViewFilter filter)
        {
            // The page model holds this same filter instance, so values restored from the session
            // further down are the ones the view shows back in the form.
            ipra.Models.Pagination.Events_ViewModel page = new ipra.Models.Pagination.Events_ViewModel()
            {
                Filter = filter
            };
            // The timer covers query composition and the page fetch only. The total count and the
            // dropdown loading run after ToEnd, and the print path returns without ever calling
            // ToEnd.
            loadingTime.ToStart();

            // Kept as IQueryable so every Where and OrderBy below is added to a single query
            // instead of being run in memory over loaded rows.
            IQueryable<Models.VRehabeventgroupsAll> records = _db.VRehabeventgroupsAll.AsQueryable();
            // The caller's role code and the region, Oiv and executor ids used for scoping are
            // looked up from the authenticated user name. They decide which rows are visible
            // before any filter is applied.
            UserAuthInfo UserInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // Role scoping is applied before the user filters, and those filters only add further
            // Where conditions, so no filter choice can widen the visible set. A role code other
            // than the three handled here leaves the query unrestricted.
            switch (UserInfo.User_rolecode)
            {
                case "ipra_reg":
                    // Regional users see only rows whose RegionId equals their own region id.
                    records = records
                        .Where(x => x.RegionId == UserInfo.User_region)
                        .AsQueryable();
                    break;
                case "ipra_ved":
                    // Rows are limited to the caller's Oiv id.
                    records = records
                        .Where(x => x.OivId == UserInfo.User_oiv);
                    break;
                case "ipra_org":
                    // Rows are limited to those whose ExecutorId equals the caller's executor id.
                    records = records
                        .Where(x => x.ExecutorId == UserInfo.User_executor);
                    break;
            }

            // Session-backed store for this list's settings. The key strings in the write branch
            // and the read branch must match exactly, or a stored value will not come back on the
            // next request.
            WorkSession ws = new WorkSession(this.HttpContext, "ipra");

            // A POST makes the submitted values the remembered state. Any other method restores
            // that state and discards what model binding put into these fields.
            if (Request.Method == "POST")
            {
                // храним сессию о фильтрации и сортировке
                ws.Set("Id3", filter.Id3);
                ws.Set("Status3", filter.Status3);
                ws.Set("Grouptype3", filter.Grouptype3);
                ws.Set("Type3", filter.Type3);
                ws.Set("Subtype3", filter.Subtype3);
                // Date and age bounds are stored as the raw text typed into the form. Parsing
                // happens only later, when the filters are applied, so invalid text is remembered
                // as typed.
                ws.Set("Periodfrom03", filter.Periodfrom03);
                ws.Set("Periodfrom13", filter.Periodfrom13);
                ws.Set("Periodto03", filter.Periodto03);
                ws.Set("Periodto13", filter.Periodto13);
                ws.Set("Executor3", filter.Executor3);
                ws.Set("Result3", filter.Result3);
                ws.Set("Executedate03", filter.Executedate03);
                ws.Set("Executedate13", filter.Executedate13);
                ws.Set("Ipra_id3", filter.Ipra_id3);
                ws.Set("Typeofsubmission3", filter.Typeofsubmission3);
                ws.Set("FIO3", filter.FIO3);
                ws.Set("Age03", filter.Age03);
                ws.Set("Age13", filter.Age13);
                ws.Set("Birthdate03", filter.Birthdate03);
                ws.Set("Birthdate13", filter.Birthdate13);
                ws.Set("PersonAddress3", filter.PersonAddress3);
                ws.Set("Enddate03", filter.Enddate03);
                ws.Set("Enddate13", filter.Enddate13);
                ws.Set("IsForChild3", filter.IsForChild3);
                ws.Set("Snils3", filter.Snils3);
                ws.Set("Disability_groups3", filter.Disability_groups3);
                // The key Disability_couses3 is the one read back into Disability_causes3 in the
                // other branch. Both places must keep the same spelling.
                ws.Set("Disability_couses3", filter.Disability_causes3);
                ws.Set("Protocolnum3", filter.Protocolnum3);
                ws.Set("Protocoldate03", filter.Protocoldate03);
                ws.Set("Protocoldate13", filter.Protocoldate13);
                ws.Set("Createdate03", filter.Createdate03);
                ws.Set("Createdate13", filter.Createdate13);
                // Only the Order part of each sort setting is written, as its string form. On
                // later requests GetTypeOrder rebuilds the whole setting from the key alone.
                ws.Set("Id3_order", filter.Id3_order.Order.ToString());
                ws.Set("Status3_order", filter.Status3_order.Order.ToString());
                ws.Set("Grouptype3_order", filter.Grouptype3_order.Order.ToString());
                ws.Set("Type3_order", filter.Type3_order.Order.ToString());
                ws.Set("Subtype3_order", filter.Subtype3_order.Order.ToString());
                ws.Set("Periodfrom3_order", filter.Periodfrom3_order.Order.ToString());
                ws.Set("Periodto3_order", filter.Periodto3_order.Order.ToString());
                ws.Set("Executor3_order", filter.Executor3_order.Order.ToString());
                ws.Set("Result3_order", filter.Result3_order.Order.ToString());
                ws.Set("Executedate3_order", filter.Executedate3_order.Order.ToString());
                ws.Set("Ipra_id3_order", filter.Ipra_id3_order.Order.ToString());
                ws.Set("FIO3_order", filter.Fio3_order.Order.ToString());
                ws.Set("Typeofsubmission3_order", filter.Typeofsubmission3_order.Order.ToString());
                ws.Set("Age3_order", filter.Age3_order.Order.ToString());
                ws.Set("Birthdate3_order", filter.Birthdate3_order.Order.ToString());
                ws.Set("PersonAddress3_order", filter.PersonAddress3_order.Order.ToString());
                ws.Set("Enddate3_order", filter.Enddate3_order.Order.ToString());
                ws.Set("IsForChild3_order", filter.IsForChild3_order.Order.ToString());
                ws.Set("Snils3_order", filter.Snils3_order.Order.ToString());
                ws.Set("Disability_groups3_order", filter.Disability_groups3_order.Order.ToString());
                ws.Set("Disability_causes3_order", filter.Disability_causes3_order.Order.ToString());
                ws.Set("Recipient3_order", filter.Recipient3_order.Order.ToString());
                ws.Set("Oiv3_order", filter.Oiv3_order.Order.ToString());
                ws.Set("Protocolnum3_order", filter.Protocolnum3_order.Order.ToString());
                ws.Set("Protocoldate3_order", filter.Protocoldate3_order.Order.ToString());
                ws.Set("Palliativecareneeded3_order", filter.Palliativecareneeded3_order.Order.ToString());
                ws.Set("Createdate3_order", filter.Createdate3_order.Order.ToString());

            }
            else
            {
                // Restores each field from the key written in the POST branch. Id, dictionary-id
                // and Ipra_id fields go through GetIntNull so they come back as nullable numbers,
                // matching the null checks used by the filters below.
                filter.Id3 = ws.Get("Id3");
                filter.Status3 = ws.GetIntNull("Status3");
                filter.Grouptype3 = ws.GetIntNull("Grouptype3");
                filter.Type3 = ws.GetIntNull("Type3");
                filter.Subtype3 = ws.GetIntNull("Subtype3");
                filter.Periodfrom03 = ws.Get("Periodfrom03");
                filter.Periodfrom13 = ws.Get("Periodfrom13");
                filter.Periodto03 = ws.Get("Periodto03");
                filter.Periodto13 = ws.Get("Periodto13");
                filter.Executor3 = ws.Get("Executor3");
                filter.Result3 = ws.GetIntNull("Result3");
                filter.Executedate03 = ws.Get("Executedate03");
                filter.Executedate13 = ws.Get("Executedate13");
                filter.Ipra_id3 = ws.GetIntNull("Ipra_id3");
                filter.Typeofsubmission3 = ws.Get("Typeofsubmission3");
                filter.FIO3 = ws.Get("FIO3");
                filter.Age03 = ws.Get("Age03");
                filter.Age13 = ws.Get("Age13");
                filter.Birthdate03 = ws.Get("Birthdate03");
                filter.Birthdate13 = ws.Get("Birthdate13");
                filter.PersonAddress3 = ws.Get("PersonAddress3");
                filter.Enddate03 = ws.Get("Enddate03");
                filter.Enddate13 = ws.Get("Enddate13");
                filter.IsForChild3 = ws.GetIntNull("IsForChild3");
                filter.Snils3 = ws.Get("Snils3");
                filter.Disability_groups3 = ws.GetIntNull("Disability_groups3");
                filter.Disability_causes3 = ws.GetIntNull("Disability_couses3");
                filter.Protocolnum3 = ws.Get("Protocolnum3");
                filter.Protocoldate03 = ws.Get("Protocoldate03");
                filter.Protocoldate13 = ws.Get("Protocoldate13");
                filter.Createdate03 = ws.Get("Createdate03");
                filter.Createdate13 = ws.Get("Createdate13");
                // Sort settings come back through GetTypeOrder, so Active and Order seen by the
                // sorting blocks on a GET are whatever it produces for the stored text.
                filter.Id3_order = ws.GetTypeOrder("Id3_order");
                filter.Status3_order = ws.GetTypeOrder("Status3_order");
                filter.Grouptype3_order = ws.GetTypeOrder("Grouptype3_order");
                filter.Type3_order = ws.GetTypeOrder("Type3_order");
                filter.Subtype3_order = ws.GetTypeOrder("Subtype3_order");
                filter.Periodfrom3_order = ws.GetTypeOrder("Periodfrom3_order");
                filter.Periodto3_order = ws.GetTypeOrder("Periodto3_order");
                filter.Executor3_order = ws.GetTypeOrder("Executor3_order");
                filter.Result3_order = ws.GetTypeOrder("Result3_order");
                filter.Executedate3_order = ws.GetTypeOrder("Executedate3_order");
                filter.Ipra_id3_order = ws.GetTypeOrder("Ipra_id3_order");
                filter.Fio3_order = ws.GetTypeOrder("FIO3_order");
                filter.Typeofsubmission3_order = ws.GetTypeOrder("Typeofsubmission3_order");
                filter.Age3_order = ws.GetTypeOrder("Age3_order");
                filter.Birthdate3_order = ws.GetTypeOrder("Birthdate3_order");
                filter.PersonAddress3_order = ws.GetTypeOrder("PersonAddress3_order");
                filter.Enddate3_order = ws.GetTypeOrder("Enddate3_order");
                filter.Status3_order = ws.GetTypeOrder("Status3_order");
                filter.IsForChild3_order = ws.GetTypeOrder("IsForChild3_order");
                filter.Snils3_order = ws.GetTypeOrder("Snils3_order");
                filter.Disability_groups3_order = ws.GetTypeOrder("Disability_groups3_order");
                filter.Disability_causes3_order = ws.GetTypeOrder("Disability_causes3_order");
                filter.Recipient3_order = ws.GetTypeOrder("Recipient3_order");
                filter.Oiv3_order = ws.GetTypeOrder("Oiv3_order");
                filter.Protocolnum3_order = ws.GetTypeOrder("Protocolnum3_order");
                filter.Protocoldate3_order = ws.GetTypeOrder("Protocoldate3_order");
                filter.Palliativecareneeded3_order = ws.GetTypeOrder("Palliativecareneeded3_order");
                filter.Createdate3_order = ws.GetTypeOrder("Createdate3_order");
            }

            // When Id3 is not numeric, TryParse leaves value at 0 and the query then looks for Id
            // 0 rather than skipping the filter. For example, "12a" gives Id == 0, while "12"
            // gives Id == 12.
            if (filter.Id3 != null)
            {
                int value = 0;
                int.TryParse(filter.Id3, out value);
                records = records
                         .Where(x => x.Id == value);
            }

            // Equality filters on ids chosen from the dropdowns. A null value means the field was
            // left empty and adds no condition.
            if (filter.Status3 != null)
            {
                records = records
                         .Where(x => x.StatusId == filter.Status3);
            }

            if (filter.Grouptype3 != null)
            {
                records = records
                         .Where(x => x.GrouptypeId == filter.Grouptype3);
            }

            if (filter.Type3 != null)
            {
                records = records
                         .Where(x => x.TypeId == filter.Type3);
            }

            if (filter.Subtype3 != null)
            {
                records = records
                         .Where(x => x.SubtypeId == filter.Subtype3);
            }

            // Each date bound is applied only when its text parses as a date, so empty or
            // malformed input adds no condition. The 0-suffixed field is the inclusive lower bound
            // (>=) and the 1-suffixed field the inclusive upper bound (<=).
            if (DateTime.TryParse(filter.Periodfrom03, out _))
            {
                // Convert.ToDateTime parses the text a second time with the current culture, like
                // the TryParse guard above. It cannot fail here, because the guard already
                // succeeded on the same string.
                DateTime value = Convert.ToDateTime(filter.Periodfrom03);
                records = records
                         .Where(x => x.Periodfrom >= value);
            }

            if (DateTime.TryParse(filter.Periodfrom13, out _))
            {
                // A bare date parses to midnight. If Periodfrom carries a time of day, a value
                // later on the bound day falls outside this upper bound. The Createdate bounds
                // further down avoid this by comparing only the date part.
                DateTime value = Convert.ToDateTime(filter.Periodfrom13);
                records = records
                         .Where(x => x.Periodfrom <= value);
            }

            if (DateTime.TryParse(filter.Periodto03, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Periodto03);
                records = records
                         .Where(x => x.Periodto >= value);
            }

            if (DateTime.TryParse(filter.Periodto13, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Periodto13);
                records = records
                         .Where(x => x.Periodto <= value);
            }

            // Text filters lower-case both sides and use Contains, giving a case-insensitive
            // substring match. For example, "abc" matches "xABCy".
            if (filter.Executor3 != null)
            {
                records = records
                         .Where(x => x.ExecutorName.ToLower().Contains(filter.Executor3.ToLower()));
            }

            if (filter.Result3 != null)
            {
                records = records
                         .Where(x => x.ResultId == filter.Result3);
            }

            if (DateTime.TryParse(filter.Executedate03, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Executedate03);
                records = records
                         .Where(x => x.Executedate >= value);
            }

            if (DateTime.TryParse(filter.Executedate13, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Executedate13);
                records = records
                         .Where(x => x.Executedate <= value);
            }

            // Exact match of IId against the requested Ipra id. The condition is added only when
            // that id is present.
            if (filter.Ipra_id3 != null) records = records.Where(x => x.IId == filter.Ipra_id3);
            // Substring match on the submission type text, case-insensitive like the other text
            // filters.
            if (filter.Typeofsubmission3 != null)
            {
                records = records
                         .Where(x => x.Typeofsubmission.ToLower().Contains(filter.Typeofsubmission3.ToLower()));
            }

            if (filter.FIO3 != null)
            {
                // Case-insensitive substring match on Fio, so part of a value is enough to match.
                records = records
                            .Where(x => x.Fio.ToLower().Contains(filter.FIO3.ToLower()));
            }

            // A non-numeric age leaves the bound at 0. For example, "abc" in Age03 gives Years >=
            // 0, which keeps every row with a non-negative age.
            if (filter.Age03 != null)
            {
                int age = 0;
                int.TryParse(filter.Age03, out age);
                records = records
                         .Where(x => x.Years >= age);
            }

            if (filter.Age13 != null)
            {
                // With "abc" in Age13 the bound is 0, so only rows with Years <= 0 remain.
                int number = 0;
                int.TryParse(filter.Age13, out number);
                records = records
                         .Where(x => x.Years <= number);
            }

            // Birthdate bounds follow the same inclusive >= and <= rule as the other date pairs.
            if (DateTime.TryParse(filter.Birthdate03, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Birthdate03);
                records = records
                         .Where(x => x.Birthdate >= value);
            }

            if (DateTime.TryParse(filter.Birthdate13, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Birthdate13);
                records = records
                         .Where(x => x.Birthdate <= value);
            }

            if (filter.PersonAddress3 != null)
            {
                records = records
                         .Where(x => x.Address.ToLower().Contains(filter.PersonAddress3.ToLower()));
            }

            // Enddate bounds are applied only when their text parses as a date.
            if (DateTime.TryParse(filter.Enddate03, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Enddate03);
                records = records
                         .Where(x => x.Enddate >= value);
            }

            if (DateTime.TryParse(filter.Enddate13, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Enddate13);
                records = records
                         .Where(x => x.Enddate <= value);
            }

            // The filter value is turned into a bool. Only 1 selects Isforchild true, and 0 or any
            // other number selects false.
            if (filter.IsForChild3 != null)
            {
                bool result = (filter.IsForChild3 == 1) ? true : false;
                records = records
                         .Where(x => x.Isforchild == result);
            }

            // Snils is matched as a case-insensitive substring, so a partial number finds every
            // row containing it.
            if (filter.Snils3 != null)
            {
                records = records
                         .Where(x => x.Snils.ToLower().Contains(filter.Snils3.ToLower()));
            }

            // Disability group and cause filters compare ids chosen from the dropdowns loaded at
            // the end of this action.
            if (filter.Disability_groups3 != null)
            {
                records = records
                         .Where(x => x.DisabilitygroupId == filter.Disability_groups3);
            }

            if (filter.Disability_causes3 != null)
            {
                records = records
                         .Where(x => x.DisabilitycauseId == filter.Disability_causes3);
            }

            // The protocol number is matched as text, by case-insensitive substring rather than
            // equality.
            if (filter.Protocolnum3 != null)
            {
                records = records
                         .Where(x => x.Protocolnum.ToLower().Contains(filter.Protocolnum3.ToLower()));
            }

            // Protocoldate bounds compare the full stored value against the parsed bound.
            if (DateTime.TryParse(filter.Protocoldate03, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Protocoldate03);
                records = records
                         .Where(x => x.Protocoldate >= value);
            }

            if (DateTime.TryParse(filter.Protocoldate13, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Protocoldate13);
                records = records
                         .Where(x => x.Protocoldate <= value);
            }

            // The creation timestamp is cut to its date part before comparing. An upper bound of a
            // given day therefore includes rows created at any time that day, and a lower bound
            // includes the whole first day.
            if (DateTime.TryParse(filter.Createdate03, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Createdate03);
                records = records
                            .Where(x => x.ICreatedate.Value.Date >= value);
            }

            if (DateTime.TryParse(filter.Createdate13, out _))
            {
                DateTime value = Convert.ToDateTime(filter.Createdate13);
                records = records
                            .Where(x => x.ICreatedate.Value.Date <= value);
            }

            // Each active column calls OrderBy or OrderByDescending rather than ThenBy. When
            // several columns are active, the one applied last in this sequence becomes the
            // primary sort key. If Order is neither Asc nor Desc, the column adds no ordering even
            // though Active is set.
            if (filter.Id3_order.Active)
            {
                if (filter.Id3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Id);
                if (filter.Id3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Id);
            }
            // Sorting uses the displayed Status text, while filtering above compares StatusId.
            if (filter.Status3_order.Active)
            {
                if (filter.Status3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Status);
                if (filter.Status3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Status);
            }
            if (filter.Grouptype3_order.Active)
            {
                if (filter.Grouptype3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Grouptype);
                if (filter.Grouptype3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Grouptype);
            }
            if (filter.Type3_order.Active)
            {
                if (filter.Type3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Type);
                if (filter.Type3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Type);
            }
            // Sorting uses SubtypeName, while the filter compares SubtypeId.
            if (filter.Subtype3_order.Active)
            {
                if (filter.Subtype3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.SubtypeName);
                if (filter.Subtype3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.SubtypeName);
            }
            if (filter.Periodfrom3_order.Active)
            {
                if (filter.Periodfrom3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Periodfrom);
                if (filter.Periodfrom3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Periodfrom);
            }
            if (filter.Periodto3_order.Active)
            {
                if (filter.Periodto3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Periodto);
                if (filter.Periodto3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Periodto);
            }
            // Sorts by ExecutorName, the same field the executor text filter searches.
            if (filter.Executor3_order.Active)
            {
                if (filter.Executor3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.ExecutorName);
                if (filter.Executor3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.ExecutorName);
            }
            if (filter.Result3_order.Active)
            {
                if (filter.Result3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.ResultName);
                if (filter.Result3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.ResultName);
            }
            if (filter.Executedate3_order.Active)
            {
                if (filter.Executedate3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Executedate);
                if (filter.Executedate3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Executedate);
            }
            if (filter.Ipra_id3_order.Active)
            {
                if (filter.Ipra_id3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.IId);
                if (filter.Ipra_id3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.IId);
            }
            if (filter.Typeofsubmission3_order.Active)
            {
                if (filter.Typeofsubmission3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Typeofsubmission);
                if (filter.Typeofsubmission3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Typeofsubmission);
            }
            if (filter.Fio3_order.Active)
            {
                if (filter.Fio3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Fio);
                if (filter.Fio3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Fio);
            }
            // Sorts by the numeric Years value, not by Birthdate, although the two usually give
            // reverse orders of each other.
            if (filter.Age3_order.Active)
            {
                if (filter.Age3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Years);
                if (filter.Age3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Years);
            }
            if (filter.Birthdate3_order.Active)
            {
                if (filter.Birthdate3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Birthdate);
                if (filter.Birthdate3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Birthdate);
            }
            if (filter.PersonAddress3_order.Active)
            {
                if (filter.PersonAddress3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Address);
                if (filter.PersonAddress3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Address);
            }
            if (filter.Enddate3_order.Active)
            {
                if (filter.Enddate3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Enddate);
                if (filter.Enddate3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Enddate);
            }
            if (filter.IsForChild3_order.Active)
            {
                if (filter.IsForChild3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Isforchild);
                if (filter.IsForChild3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Isforchild);
            }
            if (filter.Snils3_order.Active)
            {
                if (filter.Snils3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Snils);
                if (filter.Snils3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Snils);
            }
            if (filter.Disability_groups3_order.Active)
            {
                if (filter.Disability_groups3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Disabilitygroup);
                if (filter.Disability_groups3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Disabilitygroup);
            }
            if (filter.Disability_causes3_order.Active)
            {
                if (filter.Disability_causes3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Disabilitycause);
                if (filter.Disability_causes3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Disabilitycause);
            }
            // Recipient and Oiv can be sorted but have no filter in this action.
            if (filter.Recipient3_order.Active)
            {
                if (filter.Recipient3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.RecipientName);
                if (filter.Recipient3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.RecipientName);
            }
            if (filter.Oiv3_order.Active)
            {
                if (filter.Oiv3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Oiv);
                if (filter.Oiv3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Oiv);
            }
            if (filter.Protocolnum3_order.Active)
            {
                if (filter.Protocolnum3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Protocolnum);
                if (filter.Protocolnum3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Protocolnum);
            }
            if (filter.Protocoldate3_order.Active)
            {
                if (filter.Protocoldate3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Protocoldate);
                if (filter.Protocoldate3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Protocoldate);
            }
            // Palliativecareneeded is sort-only here; no filter field reads it.
            if (filter.Palliativecareneeded3_order.Active)
            {
                if (filter.Palliativecareneeded3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.Palliativecareneeded);
                if (filter.Palliativecareneeded3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.Palliativecareneeded);
            }
            // This is the last sort applied, so when it is active it takes precedence over every
            // other active column.
            if (filter.Createdate3_order.Active)
            {
                if (filter.Createdate3_order.Order == TypeOrderCol.Asc)
                    records = records.OrderBy(x => x.ICreatedate);
                if (filter.Createdate3_order.Order == TypeOrderCol.Desc)
                    records = records.OrderByDescending(x => x.ICreatedate);
            }

            // Print turns the request into a report. It covers every filtered and sorted id, not
            // just the current page, and no page model or dropdown lists are built.
            if (filter.Print)
            {
                
                // Clears the flag on the filter object before the ids are read. Print is never
                // stored in the session, so it does not carry over to later requests.
                filter.Print = false;
                // ToArray runs the whole filtered query at this point. The array holds every
                // matching id in the final sort order.
                int[] ids=records
                    .Select(x=>x.Id)  
                .ToArray();

                // A ReportsController is created by hand from this controller's database context,
                // environment, configuration and scope factory. Its action result is returned
                // directly, so the response is whatever Events_print produces for these ids.
                ReportsController rc = new ReportsController(
                                                            _db,
                                                            Environment,
                                                            Configuration,
                                                            _serviceScopeFactory
                                                            );
                return rc.Events_print(ids);
                
            }

            // Page is 1-based. If PageSize is 20, Page 1 skips 0 rows and Page 3 skips 40 rows and
            // takes rows 41 to 60. The sorting above must already be composed, or page boundaries
            // follow whatever order the database returns.
            page.Records = records
                        .Skip((filter.Page - 1) * page.PageInfo.PageSize)
                        .Take(page.PageInfo.PageSize)
                        .ToList();

            // Stops the timer after the page fetch, so the elapsed time excludes the count query
            // and the dropdown loads.
            loadingTime.ToEnd();

            // records.Count() runs a second query over the full filtered set, without Skip or
            // Take, and supplies the total. The other arguments are the elapsed time, the number
            // of rows on this page, the current page number and the action name.
            page.SetProps(records.Count(), loadingTime, page.Records.Count(), page.Filter.Page, "Events");

            // Dropdown sources for the filter form are loaded as Id/Name pairs on every non-print
            // request. They ignore role scoping and the current filter, so every option is always
            // listed.
            ViewBag.status = new SelectList(_db.DicStatuses.Select(x => new { Id = x.Id, Name = x.Value })
                                                              .ToList(), "Id", "Name");
            
            ViewBag.grouptypes = new SelectList(_db.DicRehabEventTypes.Select(x => new { Id = x.Id, Name = x.Value })
                                                              .ToList(), "Id", "Name");
            // Type options are filled from DicRehabEventTypes, the same table used for grouptypes
            // just above.
            ViewBag.types = new SelectList(_db.DicRehabEventTypes.Select(x => new { Id = x.Id, Name = x.Value })
                                                              .ToList(), "Id", "Name");
            // Subtype options use the Name column, while status, types and disability lists use
            // Value.
            ViewBag.subtypes = new SelectList(_db.DicRehabEventSubtypes.Select(x => new { Id = x.Id, Name = x.Name })
                                                              .ToList(), "Id", "Name");
            ViewBag.executors = new SelectList(_db.DicExecutors.Select(x => new { Id = x.Id, Name = x.Name })
                                                              .ToList(), "Id", "Name");
            ViewBag.results = new SelectList(_db.DicRehabEventExecuteResults.Select(x => new { Id = x.Id, Name = x.Name })
                                                              .ToList(), "Id", "Name");
            ViewBag.disability_groups = new SelectList(_db.DicDisabilityGroups.Select(x => new { Id = x.Id, Name = x.Value })
                                                              .ToList(), "Id", "Name");
            ViewBag.disability_causes = new SelectList(_db.DicDisabilityCauses.Select(x => new { Id = x.Id, Name = x.Value })
                                                              .ToList(), "Id", "Name");

            // Renders the named view with the page model, which carries the page of records, the
            // filter state shown back in the form and the paging properties set above.
            return View("Events/Events", page);
        }
    }
}
