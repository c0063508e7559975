/*
 * Lists uploaded files with filtering, sorting and paging, stores new uploads, returns stored file
 * contents and shows the rows loaded from one upload. Filter and sort choices are written to the
 * session on POST and read back on GET, so a plain reload keeps the last view. Each upload first
 * saves a header row to get its generated Id, then saves a content row that points to it through
 * Pid. For xml and csv files, a database function is then run on the saved content row. The print
 * path hands the full filtered Id list to a ReportsController built from this controller's own
 * dependencies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ipra.Models;
using ipra.Models.Pagination;
using OfficeOpenXml;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Data;
using NpgsqlTypes;
using Npgsql;
using System.IO.Compression;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;

namespace ipra.Controllers
{
    public class FilesController : Controller
    {
        private readonly IpraDbContext _db;
        /// <summary>
        /// Kept, like Environment and Configuration, only so Upload can construct a
        /// ReportsController when printing.
        /// </summary>
        private readonly IServiceScopeFactory _serviceScopeFactory;

        private readonly IWebHostEnvironment Environment;
        private readonly IConfiguration Configuration;

        public FilesController(IpraDbContext db, IWebHostEnvironment _environment, IConfiguration configuration, IServiceScopeFactory serviceScopeFactory)
        {
            _db = db;
            Environment = _environment;
            Configuration = configuration;
            _serviceScopeFactory = serviceScopeFactory;
        }

        /// <summary>
        /// Started before the query is built and stopped after the page is fetched; the elapsed
        /// time is handed to SetProps for display.
        /// </summary>
        public Models.Pagination.PageLoadingTime loadingTime = new Models.Pagination.PageLoadingTime();

        public IActionResult Upload(Models.Pagination.Uploaded_files_ViewFilter filter)
        {
            Uploaded_files_ViewModel c = new Uploaded_files_ViewModel { Filter = filter };

            loadingTime.ToStart();
            var records = _db.VXmlTmpAll.AsQueryable();

            // Session store for this page's filter; its name keeps it apart from the "log_files"
            // store used by Log.
            WorkSession ws = new Models.Pagination.WorkSession(HttpContext, "uploaded_files");

            // A POST carries a new filter, which is saved; a GET restores the last saved one, so a
            // reload or plain navigation shows the same filtered view.
            if (HttpContext.Request.Method == "POST")
            {
                ws.Set("Id5", filter.Id5);
                ws.Set("Tuser5", filter.Tuser5);
                ws.Set("FileName5", filter.FileName5);
                ws.Set("FileExt5", filter.FileExt5);
                ws.Set("Log5", filter.Log5);
                ws.Set("Createdate05", filter.Createdate05);
                ws.Set("Createdate15", filter.Createdate15);
                // Sort direction is stored as text and turned back into an order object by
                // GetTypeOrder on GET.
                ws.Set("Id5_order", filter.Id5_order.Order.ToString());
                ws.Set("Tuser5_order", filter.Tuser5_order.Order.ToString());
                ws.Set("FileName5_order", filter.FileName5_order.Order.ToString());
                ws.Set("FileExt5_order", filter.FileExt5_order.Order.ToString());
                ws.Set("Log5_order", filter.Log5_order.Order.ToString());
                ws.Set("Createdate5_order", filter.Createdate5_order.Order.ToString());
            }
            else // GET
            {
                filter.Id5 = ws.Get("Id5");
                filter.Tuser5 = ws.GetIntNull("Tuser5");
                filter.FileName5 = ws.Get("FileName5");
                filter.FileExt5 = ws.Get("FileExt5");
                filter.Log5 = ws.Get("Log5");
                filter.Createdate05 = ws.Get("Createdate05");
                filter.Createdate15 = ws.Get("Createdate15");

                filter.Id5_order = ws.GetTypeOrder("Id5_order");
                filter.Tuser5_order = ws.GetTypeOrder("Tuser5_order");
                filter.FileName5_order = ws.GetTypeOrder("FileName5_order");
                filter.FileExt5_order = ws.GetTypeOrder("FileExt5_order");
                filter.Log5_order = ws.GetTypeOrder("Log5_order");
                filter.Createdate5_order = ws.GetTypeOrder("Createdate5_order");
            }
            // An Id that does not parse leaves n at 0, so "abc" filters to Id == 0 rather than
            // skipping the filter.
            if (filter.Id5 != null)
            {
                int n = 0;
                int.TryParse(filter.Id5, out n);
                records = records.Where(x => x.Id == n);
            }
            if (filter.Tuser5 != null)
            {
                records = records.Where(x => x.Tuser == filter.Tuser5.Value);
            }
            if (filter.FileName5 != null)
            {
                // Case-insensitive substring match, because both sides are lowered: "Rep" matches
                // "report.xml".
                records = records.Where(x => x.FileName.ToLower().Contains(filter.FileName5.ToLower()));
            }
            if (filter.FileExt5 != null)
            {
                records = records.Where(x => x.FileExt.ToLower().Contains(filter.FileExt5.ToLower()));
            }
            if (filter.Log5 != null)
            {
                records = records.Where(x => x.Log.ToLower().Contains(filter.Log5.ToLower()));
            }
            // Each date bound applies only when its text parses, and it compares only the date
            // part of Createdate, so equal from and to values keep every row created on that day.
            if (DateTime.TryParse(filter.Createdate05, out _))
            {
                records = records.Where(x => x.Createdate.Value.Date >= Convert.ToDateTime(filter.Createdate05));
            }
            if (DateTime.TryParse(filter.Createdate15, out _))
            {
                records = records.Where(x => x.Createdate.Value.Date <= Convert.ToDateTime(filter.Createdate15));
            }
            // Each active column replaces the ordering set before it. When several are active, the
            // last one checked here (Createdate) becomes the sort key; when none is active, the
            // database decides the order.
            if (filter.Id5_order.Active == true)
            {
                if (filter.Id5_order.Order == Models.Pagination.TypeOrderCol.Asc)
                {
                    records = records.OrderBy(x => x.Id);
                }
                if (filter.Id5_order.Order == Models.Pagination.TypeOrderCol.Desc)
                {
                    records = records.OrderByDescending(x => x.Id);
                }
            }
            // Sorting by user uses Username, while filtering by user uses the numeric Tuser id.
            if (filter.Tuser5_order.Active == true)
            {
                if (filter.Tuser5_order.Order == Models.Pagination.TypeOrderCol.Asc)
                {
                    records = records.OrderBy(x => x.Username);
                }
                if (filter.Tuser5_order.Order == Models.Pagination.TypeOrderCol.Desc)
                {
                    records = records.OrderByDescending(x => x.Username);
                }
            }

            if (filter.FileName5_order.Active == true)
            {
                if (filter.FileName5_order.Order == Models.Pagination.TypeOrderCol.Asc)
                {
                    records = records.OrderBy(x => x.FileName);
                }
                if (filter.FileName5_order.Order == Models.Pagination.TypeOrderCol.Desc)
                {
                    records = records.OrderByDescending(x => x.FileName);
                }
            }
            if (filter.FileExt5_order.Active == true)
            {
                if (filter.FileExt5_order.Order == Models.Pagination.TypeOrderCol.Asc)
                {
                    records = records.OrderBy(x => x.FileExt);
                }
                if (filter.FileExt5_order.Order == Models.Pagination.TypeOrderCol.Desc)
                {
                    records = records.OrderByDescending(x => x.FileExt);
                }
            }
            if (filter.Log5_order.Active == true)
            {
                if (filter.Log5_order.Order == Models.Pagination.TypeOrderCol.Asc)
                {
                    records = records.OrderBy(x => x.Log);
                }
                if (filter.Log5_order.Order == Models.Pagination.TypeOrderCol.Desc)
                {
                    records = records.OrderByDescending(x => x.Log);
                }
            }
            if (filter.Createdate5_order.Active == true)
            {
                if (filter.Createdate5_order.Order == Models.Pagination.TypeOrderCol.Asc)
                {
                    records = records.OrderBy(x => x.Createdate.Value);
                }
                if (filter.Createdate5_order.Order == Models.Pagination.TypeOrderCol.Desc)
                {
                    records = records.OrderByDescending(x => x.Createdate.Value);
                }
            }

            // Print is reset before delegating. The report receives every filtered Id in the
            // current sort order, not just the current page.
            if (filter.Print == true)
            {
                filter.Print = false;
                int[] ids = records.Select(x => x.Id).ToArray();
                var reports = new ReportsController(_db, Environment, Configuration, _serviceScopeFactory);
                return reports.Xml_tmp_print(ids);
            }

            // Page is 1-based: page 3 with a page size of 20 skips 40 rows and takes 20.
            c.Records = records.Skip((filter.Page - 1) * c.PageInfo.PageSize).Take(c.PageInfo.PageSize).ToList();

            loadingTime.ToEnd();
            // The total comes from a separate Count over the filtered query; the shown count comes
            // from the fetched page.
            c.SetProps(records.Count(), loadingTime, c.Records.Count(), c.Filter.Page, "Upload");

            // Users for the filter dropdown, with Id as the value and Username as the text.
            ViewBag.users = new SelectList(_db.DicUsers.Select(x => new { Id = x.Id, Name = x.Username}).ToList(), "Id", "Name");

            return View(c);
        }

        [HttpPost]
        public async Task<IActionResult> Upload_one_file(IFormFile uploadedFile) // загрузка файла
        {
            // A missing file skips all writes and just returns to the list.
            if (uploadedFile != null)
            {
                // The header is saved first so its generated Id exists before the content row
                // references it through Pid; both rows share the same user and timestamp.
                Xml_zag xml_zag1 = new Xml_zag { Tuser = new UserAuthInfo(_db, User.Identity.Name).User_id, Createdate = DateTime.Now };
                _db.Xml_zag.Add(xml_zag1);
                await _db.SaveChangesAsync();
                Xml_tmp xml_file = new Xml_tmp { Pid = xml_zag1.Id, Tuser = xml_zag1.Tuser, Createdate = xml_zag1.Createdate, File_name = uploadedFile.FileName };

                // The whole file is buffered in memory and stored as a byte array in
                // Xml_data_field.
                using (var memoryStream = new MemoryStream())
                {
                    await uploadedFile.CopyToAsync(memoryStream);
                    xml_file.Xml_data_field = memoryStream.ToArray();

                    _db.Xml_tmp.Add(xml_file);
                    await _db.SaveChangesAsync();
                }
            }

            return RedirectToAction("Upload");
        }
        [HttpPost]
        public async Task<IActionResult> Upload_file() // загрузка файла
        {
            // Collects the Id of each saved content row for the response message.
            List<int> ids = new List<int>();
            // Each file gets its own header and content row with separate saves, so an exception
            // partway through leaves the earlier files already stored.
            foreach (IFormFile formFile in Request.Form.Files)
            {
                Xml_zag xml_zag1 = new Xml_zag();
                xml_zag1.Tuser = new UserAuthInfo(_db, User.Identity.Name).User_id;
                xml_zag1.Createdate = DateTime.Now;
                _db.Xml_zag.Add(xml_zag1);
                await _db.SaveChangesAsync();

                Xml_tmp xml_file = new Xml_tmp();

                using (var memoryStream = new MemoryStream())
                {
                    await formFile.CopyToAsync(memoryStream);
                    xml_file.Pid = xml_zag1.Id;
                    xml_file.Tuser = xml_zag1.Tuser;
                    xml_file.Createdate = xml_zag1.Createdate;

                    xml_file.Xml_data_field = memoryStream.ToArray();
                    xml_file.File_name = formFile.FileName;

                    _db.Xml_tmp.Add(xml_file);
                    // This save fills in xml_file.Id, which the conversion call below needs.
                    await _db.SaveChangesAsync();

                    // The extension is compared without its dot and in lower case, so "Data.XML"
                    // gives "xml"; files of other types are stored but not converted.
                    string ext_file = Path.GetExtension(formFile.FileName).TrimStart('.').ToLower();
                    if (ext_file == "xml")
                    {
                        _db.Database.ExecuteSqlRaw("select public.xml_to_table({0})", xml_file.Id);
                    }
                    else if (ext_file == "csv")
                    {
                        _db.Database.ExecuteSqlRaw("select public.csv_to_table({0})", xml_file.Id);
                    }
                }
                ids.Add(xml_file.Id);
            }
            // A form with no files leaves the list empty and returns the retry message.
            if (ids.Any())
                return Json("Файл был успешно загружен! ID:" + string.Join(", ", ids));

            return Json("Попробуйте загрузить файл снова.");
        }

        [HttpGet]
        public IActionResult Download_file(int id)
        {
            Xml_tmp file = _db.Xml_tmp.Where(x => x.Id == id).FirstOrDefault();

            // A row with no content is handled the same as a missing row.
            if (file != null && file.Xml_data_field != null)
            {
                // Sent as text/plain under the stored file name, whatever the file's real type.
                return File(file.Xml_data_field, "text/plain", file.File_name);
            }
            return null;
        }

        /// <summary>
        /// id selects the upload whose rows are shown; the filter only narrows those rows by row
        /// Id.
        /// </summary>
        public IActionResult Log(Models.Pagination.Log_files_ViewFilter filter, int id)
        {
            Log_files_ViewModel c = new Log_files_ViewModel { Filter = filter };

            loadingTime.ToStart();
            // Only Inp2022 rows whose Pid equals the given upload id are considered.
            var records = _db.Inp2022.Where(x => x.Pid == id).AsQueryable();

            WorkSession ws = new Models.Pagination.WorkSession(HttpContext, "log_files");

            if (HttpContext.Request.Method == "POST")
            {
                ws.Set("Id", filter.Id);
            }
            else // GET
            {
                filter.Id = ws.Get("Id");
            }

            if (filter.Id != null)
            {
                int n = 0;
                // Same parse rule as Upload: an unparsable Id filters to 0.
                int.TryParse(filter.Id, out n);
                records = records.Where(x => x.Id == n);
            }

            // The upload id is put back into the filter so the view model carries it along with
            // the rows.
            c.Filter.Pid = id;
            // Every matching row is loaded in Id order; Page is passed to SetProps, but no Skip or
            // Take is applied here.
            c.Records = records.OrderBy(x => x.Id).ToList();
            
            loadingTime.ToEnd();
            c.SetProps(records.Count(), loadingTime, c.Records.Count(), c.Filter.Page, "Log");

            return PartialView(c);
        }
    }
}
