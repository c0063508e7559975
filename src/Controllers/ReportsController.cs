/*
 * Builds Excel downloads of selected records: each of the four print actions takes an array of
 * ids, loads the matching rows from one database view, puts them back into the order the ids were
 * passed in, and fills the first sheet of an .xlsx template located through Paths. Each writes
 * today's date into cell A2, writes one record per row from a fixed start row, inserts a copy of
 * the current row's formatting below it before moving on, and then deletes the one spare row left
 * at the end. The filled workbook is returned as a file named after its template. Requests with
 * too many ids, and any exception during the export, redirect back to a list page; exceptions are
 * first logged by Log_error through a logger taken from a new service scope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ipra.Models;
using livestock.Filters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using OfficeOpenXml;

namespace ipra.Controllers
{
    [Authorize()]
    [TypeFilter(typeof(UserActivityFilter))]
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// Database context that every print action queries for its view rows.
        /// </summary>
        private readonly IpraDbContext _db;
        /// <summary>
        /// Used only by Log_error, to resolve a logger inside a short-lived scope.
        /// </summary>
        private readonly IServiceScopeFactory _serviceScopeFactory;
        /// <summary>
        /// Stored here and also passed to Paths in the constructor, which uses it to resolve
        /// template locations.
        /// </summary>
        private readonly IWebHostEnvironment Environment;
        private readonly IConfiguration Configuration;
        /// <summary>
        /// Built in the constructor from the environment and configuration; GetReportPath turns a
        /// template file name into its full path.
        /// </summary>
        private readonly Paths _paths;

        /// <summary>
        /// Exports VRehabeventgroupsAll rows for the given ids into the Events_print.xlsx template,
        /// with 27 columns per row. Too many ids, or any failure, sends the user back to the Events
        /// action of Composition.
        /// </summary>
        public IActionResult Events_print(int[] ids)
        {

            // Serves both as the template file name and as the name of the downloaded file.
            string file_name = "Events_print.xlsx";
            // Upper bound on ids per export. Exactly 10000 still passes; 10001 redirects before
            // the database is queried.
            int max_ids = 10000;


            // FileInfo only describes the path. The template is not opened until the ExcelPackage
            // below is created.
            FileInfo template_file = new FileInfo(_paths.GetReportPath(file_name));


            if (ids.Length > max_ids)
            {
                return RedirectToAction("Events", "Composition");
            }

            // Covers the query, template loading and sheet filling, so a missing template or a
            // database error ends in Log_error and a redirect instead of an error page.
            try
            {

                //выбираем нужные мероприятия
                var list_db = _db.VRehabeventgroupsAll.Where(x => ids.Contains(x.Id)).ToList();
                //будем загружать значения списка в нужном порядке
                var print_list = new List<VRehabeventgroupsAll>();
                // The Contains query returns rows in database order, so this loop walks ids in
                // request order and picks each row out of the loaded list. Ids with no row are
                // skipped, and a repeated id repeats its row. For example, ids [7, 3, 7] with rows
                // 3 and 7 present produce the rows 7, 3, 7.
                foreach (var id in ids)
                {
                    var i = list_db.Where(x => x.Id == id).FirstOrDefault();
                    if (i != null)
                    {
                        print_list.Add(i);
                    }
                }


                // The package keeps its changes in memory, and GetAsByteArray serializes them.
                // Save is never called, so the template file on disk stays as it was for the next
                // export.
                using (var package = new ExcelPackage(template_file))
                {

                    ExcelWorksheet worksheet = package.Workbook.Worksheets[0];

                    // The "D" long date pattern follows the current culture, so the wording of the
                    // date depends on the server's or request's culture.
                    string dateNow = DateTime.Today.ToString("D");

                    worksheet.Cells[2, 1].Value = dateNow;

                    // The first record goes to row 4, and the rows above it keep the template's
                    // content. The template's row 4 is the formatted model row that gets copied
                    // downward.
                    int start_row = 4;

                    foreach (var list in print_list)
                    {
                        worksheet.Cells[start_row, 1].Value = list.Id;
                        worksheet.Cells[start_row, 2].Value = list.Status;
                        worksheet.Cells[start_row, 3].Value = list.Grouptype;
                        // Nullable dates are written as dd.MM.yyyy text rather than as Excel
                        // dates. A null date becomes an empty string.
                        worksheet.Cells[start_row, 4].Value = list.Periodfrom != null ? list.Periodfrom.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 5].Value = list.Periodto != null ? list.Periodto.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 6].Value = list.Type;
                        worksheet.Cells[start_row, 7].Value = list.SubtypeName;
                        worksheet.Cells[start_row, 8].Value = list.ExecutorName;
                        worksheet.Cells[start_row, 9].Value = list.Executedate != null ? list.Executedate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 10].Value = list.ResultName;
                        worksheet.Cells[start_row, 11].Value = list.IId;
                        worksheet.Cells[start_row, 12].Value = list.Typeofsubmission;
                        worksheet.Cells[start_row, 13].Value = list.Fio;
                        worksheet.Cells[start_row, 14].Value = list.Years;
                        worksheet.Cells[start_row, 15].Value = list.Birthdate != null ? list.Birthdate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 16].Value = list.Address;
                        worksheet.Cells[start_row, 17].Value = list.Enddate != null ? list.Enddate.Value.ToString("dd.MM.yyyy") : "";
                        // Compares the nullable flag with true, so both null and false give
                        // "Взрослый".
                        worksheet.Cells[start_row, 18].Value = list.Isforchild == true ? "Ребенок" : "Взрослый";
                        worksheet.Cells[start_row, 19].Value = list.Snils;
                        worksheet.Cells[start_row, 20].Value = list.Disabilitygroup;
                        worksheet.Cells[start_row, 21].Value = list.Disabilitycause;
                        worksheet.Cells[start_row, 22].Value = list.RecipientName;
                        worksheet.Cells[start_row, 23].Value = list.Oiv;
                        worksheet.Cells[start_row, 24].Value = list.Protocolnum;
                        worksheet.Cells[start_row, 25].Value = list.Protocoldate != null ? list.Protocoldate.Value.ToString("dd.MM.yyyy") : "";
                        // As with Isforchild, a null flag is shown as "Нет".
                        worksheet.Cells[start_row, 26].Value = list.Palliativecareneeded == true ? "Да" : "Нет";
                        worksheet.Cells[start_row, 27].Value = list.Createdate != null ? list.Createdate.Value.ToString("dd.MM.yyyy") : "";

                        // Inserts one row below the current one and copies the current row's style
                        // into it. A formatted empty row therefore always sits under the last
                        // record. For example, after writing row 4, a new row 5 gets row 4's style
                        // and the next record is written there.
                        worksheet.InsertRow(start_row + 1, 1, start_row);

                        // After the loop, start_row points at the spare inserted row, which
                        // DeleteRow removes. With no matching records it points at the template's
                        // own row 4, so that row is deleted instead.
                        start_row++;
                    }

                    //удаляем последнюю строку
                    worksheet.DeleteRow(start_row);

                    // Returns the serialized workbook with the standard .xlsx MIME type. It runs
                    // inside the using block so the bytes are taken before the package is
                    // disposed.
                    return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", file_name);
                }
            }
            catch (Exception e)
            {
                // The user is only redirected and sees no message; the exception details go to the
                // log.
                Log_error(e);
                return RedirectToAction("Events", "Composition");
            }
        }

        /// <summary>
        /// Same flow as Events_print, but over VHelpitemsAll with the Helps_print.xlsx template and
        /// 24 columns. It redirects to the Helps action of Composition.
        /// </summary>
        public IActionResult Helps_print(int[] ids)
        {

            string file_name = "Helps_print.xlsx";
            int max_ids = 10000;

            // The template is located by the same name that the download will carry.
            FileInfo template_file = new FileInfo(_paths.GetReportPath(file_name));


            if (ids.Length > max_ids)
            {
                return RedirectToAction("Helps", "Composition");
            }

            try
            {

                //выбираем нужные Услуги
                var list_db = _db.VHelpitemsAll.Where(x => ids.Contains(x.Id)).ToList();
                //будем загружать значения списка в нужном порядке
                var print_list = new List<VHelpitemsAll>();
                // Restores the caller's id order. Missing ids are dropped and duplicate ids are
                // written twice.
                foreach (var id in ids)
                {
                    var i = list_db.Where(x => x.Id == id).FirstOrDefault();
                    if (i != null)
                    {
                        print_list.Add(i);
                    }
                }


                using (var package = new ExcelPackage(template_file))
                {

                    ExcelWorksheet worksheet = package.Workbook.Worksheets[0];

                    string dateNow = DateTime.Today.ToString("D");

                    worksheet.Cells[2, 1].Value = dateNow;

                    // Like the events template, data starts on row 4, with the date in A2 above.
                    int start_row = 4;

                    foreach (var list in print_list)
                    {
                        worksheet.Cells[start_row, 1].Value = list.Id;
                        worksheet.Cells[start_row, 2].Value = list.Guid;
                        worksheet.Cells[start_row, 3].Value = list.Helpcategory;
                        worksheet.Cells[start_row, 4].Value = list.ExecutorName;
                        // Null execution dates give an empty cell, not a zero date.
                        worksheet.Cells[start_row, 5].Value = list.Executedate != null ? list.Executedate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 6].Value = list.Status;
                        worksheet.Cells[start_row, 7].Value = list.ResultName;
                        worksheet.Cells[start_row, 8].Value = list.IId;
                        worksheet.Cells[start_row, 9].Value = list.Typeofsubmission;
                        worksheet.Cells[start_row, 10].Value = list.Fio;
                        worksheet.Cells[start_row, 11].Value = list.Years;
                        worksheet.Cells[start_row, 12].Value = list.Birthdate != null ? list.Birthdate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 13].Value = list.Address;
                        worksheet.Cells[start_row, 14].Value = list.Enddate != null ? list.Enddate.Value.ToString("dd.MM.yyyy") : "";
                        // A null Isforchild counts as adult here too.
                        worksheet.Cells[start_row, 15].Value = list.Isforchild == true ? "Ребенок" : "Взрослый";
                        worksheet.Cells[start_row, 16].Value = list.Snils;
                        worksheet.Cells[start_row, 17].Value = list.Disabilitygroup;
                        worksheet.Cells[start_row, 18].Value = list.Disabilitycause;
                        worksheet.Cells[start_row, 19].Value = list.RecipientName;
                        worksheet.Cells[start_row, 20].Value = list.Oiv;
                        worksheet.Cells[start_row, 21].Value = list.Protocolnum;
                        worksheet.Cells[start_row, 22].Value = list.Protocoldate != null ? list.Protocoldate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 23].Value = list.Palliativecareneeded == true ? "Да" : "Нет";
                        worksheet.Cells[start_row, 24].Value = list.Createdate != null ? list.Createdate.Value.ToString("dd.MM.yyyy") : "";

                        // Copies the current row's formatting into a new row below, so the next
                        // record lands on a styled row.
                        worksheet.InsertRow(start_row + 1, 1, start_row);

                        // On exit, start_row indexes the trailing blank row, which the DeleteRow
                        // call then removes.
                        start_row++;
                    }

                    //удаляем последнюю строку
                    worksheet.DeleteRow(start_row);

                    // Download name equals the template name, Helps_print.xlsx.
                    return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", file_name);
                }
            }
            catch (Exception e)
            {
                // Logged, then the user goes back to the Helps list.
                Log_error(e);
                return RedirectToAction("Helps", "Composition");
            }
        }

        /// <summary>
        /// Exports VIpraAll rows to the IpraOrg_print.xlsx template. It shows RecipientName and Oiv
        /// near the front, in columns 3 and 4, and redirects to Index_orgs of Home on overflow or
        /// failure.
        /// </summary>
        public IActionResult IpraOrg_print(int[] ids)
        {

            string file_name = "IpraOrg_print.xlsx";
            int max_ids = 10000;

            FileInfo template_file = new FileInfo(_paths.GetReportPath(file_name));


            if (ids.Length > max_ids)
            {
                return RedirectToAction("Index_orgs", "Home");
            }

            try
            {

                //выбираем нужные программы
                var list_db = _db.VIpraAll.Where(x => ids.Contains(x.Id)).ToList();
                //будем загружать значения списка в нужном порядке
                var print_list = new List<VIpraAll>();
                // The same ordering pass as the other exports. The output follows ids, skipping
                // unknown ones.
                foreach(var id in ids)
                {
                    var i = list_db.Where(x => x.Id == id).FirstOrDefault();
                    if (i != null)
                    {
                        print_list.Add(i);
                    }
                }


                using (var package = new ExcelPackage(template_file))
                {

                    ExcelWorksheet worksheet = package.Workbook.Worksheets[0];

                    string dateNow = DateTime.Today.ToString("D");

                    worksheet.Cells[2, 1].Value = dateNow;

                    // Data starts on row 5 for this template, one row lower than the events and
                    // helps templates. Row 5 is the model row that gets copied and finally
                    // removed.
                    int start_row = 5;

                    foreach(var list in print_list)
                    {
                        worksheet.Cells[start_row, 1].Value = list.Id;
                        worksheet.Cells[start_row, 2].Value = list.Typeofsubmission;
                        worksheet.Cells[start_row, 3].Value = list.RecipientName;
                        worksheet.Cells[start_row, 4].Value = list.Oiv;
                        worksheet.Cells[start_row, 5].Value = list.PersonFio;
                        worksheet.Cells[start_row, 6].Value = list.PersonYears;
                        worksheet.Cells[start_row, 7].Value = list.PersonBirthdate != null ? list.PersonBirthdate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 8].Value = list.PersonAddress;
                        worksheet.Cells[start_row, 9].Value = list.Enddate != null ? list.Enddate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 10].Value = list.CntAllEvents;
                        // Column 11 shows the sum of the two Tsrs counts rather than either one
                        // alone. Column 14 does the same for the executed counts.
                        worksheet.Cells[start_row, 11].Value = list.CntAllTsrs1 + list.CntAllTsrs2;
                        worksheet.Cells[start_row, 12].Value = list.CntAllHelps;
                        worksheet.Cells[start_row, 13].Value = list.CntExEvents;
                        worksheet.Cells[start_row, 14].Value = list.CntExTsrs1 + list.CntExTsrs2;
                        worksheet.Cells[start_row, 15].Value = list.CntExHelps;
                        worksheet.Cells[start_row, 16].Value = list.Status;
                        // Null or false are both shown as adult.
                        worksheet.Cells[start_row, 17].Value = list.Isforchild == true ? "Ребенок" : "Взрослый";
                        worksheet.Cells[start_row, 18].Value = list.PersonSnils;
                        worksheet.Cells[start_row, 19].Value = list.Disabilitygroup;
                        worksheet.Cells[start_row, 20].Value = list.Disabilitycause;
                        worksheet.Cells[start_row, 21].Value = list.Protocolnum;
                        worksheet.Cells[start_row, 22].Value = list.Protocoldate != null ? list.Protocoldate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 23].Value = list.Palliativecareneeded == true ? "Да" : "Нет";
                        worksheet.Cells[start_row, 24].Value = list.Createdate != null ? list.Createdate.Value.ToString("dd.MM.yyyy") : "";

                        // Copies the current row's style into the row inserted below it.
                        worksheet.InsertRow(start_row + 1, 1, start_row);

                        // When the loop ends, start_row names the unused styled row deleted just
                        // after.
                        start_row++;
                    }

                    //удаляем последнюю строку
                    worksheet.DeleteRow(start_row);

                    return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", file_name);
                }
            }
            catch (Exception e)
            {
                Log_error(e);
                // Failures return to the organisation list page used by the overflow check.
                return RedirectToAction("Index_orgs", "Home");
            }
        }

        /// <summary>
        /// Reads the same VIpraAll view as IpraOrg_print but uses the Ipra_print.xlsx template. Its
        /// column layout differs: RecipientName and Oiv move to columns 19 and 20, and person data
        /// starts in column 3. It redirects to Index of Home.
        /// </summary>
        public IActionResult Ipra_print(int[] ids)
        {

            string file_name = "Ipra_print.xlsx";
            int max_ids = 10000;

            FileInfo template_file = new FileInfo(_paths.GetReportPath(file_name));


            if (ids.Length > max_ids)
            {
                return RedirectToAction("Index", "Home");
            }

            try
            {

                //выбираем нужные программы
                var list_db = _db.VIpraAll.Where(x => ids.Contains(x.Id)).ToList();
                //будем загружать значения списка в нужном порядке
                var print_list = new List<VIpraAll>();
                // Keeps the request order of ids. Rows whose id is absent from the view are
                // silently left out.
                foreach (var id in ids)
                {
                    var i = list_db.Where(x => x.Id == id).FirstOrDefault();
                    if (i != null)
                    {
                        print_list.Add(i);
                    }
                }


                using (var package = new ExcelPackage(template_file))
                {

                    ExcelWorksheet worksheet = package.Workbook.Worksheets[0];

                    string dateNow = DateTime.Today.ToString("D");

                    worksheet.Cells[2, 1].Value = dateNow;

                    // Row 5 again, matching the layout of this template.
                    int start_row = 5;

                    foreach (var list in print_list)
                    {
                        worksheet.Cells[start_row, 1].Value = list.Id;
                        worksheet.Cells[start_row, 2].Value = list.Typeofsubmission;
                        worksheet.Cells[start_row, 3].Value = list.PersonFio;
                        worksheet.Cells[start_row, 4].Value = list.PersonYears;
                        worksheet.Cells[start_row, 5].Value = list.PersonBirthdate != null ? list.PersonBirthdate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 6].Value = list.PersonAddress;
                        worksheet.Cells[start_row, 7].Value = list.Enddate != null ? list.Enddate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 8].Value = list.CntAllEvents;
                        // The Tsrs total is the sum of the two counts, and column 12 repeats this
                        // for the executed ones.
                        worksheet.Cells[start_row, 9].Value = list.CntAllTsrs1 + list.CntAllTsrs2;
                        worksheet.Cells[start_row, 10].Value = list.CntAllHelps;
                        worksheet.Cells[start_row, 11].Value = list.CntExEvents;
                        worksheet.Cells[start_row, 12].Value = list.CntExTsrs1 + list.CntExTsrs2;
                        worksheet.Cells[start_row, 13].Value = list.CntExHelps;
                        worksheet.Cells[start_row, 14].Value = list.Status;
                        worksheet.Cells[start_row, 15].Value = list.Isforchild == true ? "Ребенок" : "Взрослый";
                        worksheet.Cells[start_row, 16].Value = list.PersonSnils;
                        worksheet.Cells[start_row, 17].Value = list.Disabilitygroup;
                        worksheet.Cells[start_row, 18].Value = list.Disabilitycause;
                        worksheet.Cells[start_row, 19].Value = list.RecipientName;
                        worksheet.Cells[start_row, 20].Value = list.Oiv;
                        worksheet.Cells[start_row, 21].Value = list.Protocolnum;
                        worksheet.Cells[start_row, 22].Value = list.Protocoldate != null ? list.Protocoldate.Value.ToString("dd.MM.yyyy") : "";
                        worksheet.Cells[start_row, 23].Value = list.Palliativecareneeded == true ? "Да" : "Нет";
                        worksheet.Cells[start_row, 24].Value = list.Createdate != null ? list.Createdate.Value.ToString("dd.MM.yyyy") : "";

                        // Styles the next row from the current one before start_row moves on.
                        worksheet.InsertRow(start_row + 1, 1, start_row);

                        start_row++;
                    }

                    //удаляем последнюю строку
                    worksheet.DeleteRow(start_row);

                    // Sends Ipra_print.xlsx as the download.
                    return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", file_name);
                }
            }
            catch (Exception e)
            {
                Log_error(e);
                // Logs the exception, then returns to the main list.
                return RedirectToAction("Index", "Home");
            }
        }


        /// <summary>
        /// Takes its dependencies from dependency injection. Paths is built here from the same
        /// environment and configuration, so every action resolves templates the same way.
        /// </summary>
        public ReportsController(IpraDbContext db, IWebHostEnvironment _environment,
                            IConfiguration configuration, IServiceScopeFactory serviceScopeFactory)
        {
            _db = db;
            Environment = _environment;
            Configuration = configuration;

            _serviceScopeFactory = serviceScopeFactory;
            _paths = new Paths(_environment, configuration);
        }
        // ошибка формирования отчета в журнал (контроллер создают и другие контроллеры, поэтому журнал берется из служб)
        private void Log_error(Exception e)
        {
            // The scope lives only for this one log call. The logger is resolved on each failure
            // and the scope is disposed right after.
            using (var scope = _serviceScopeFactory.CreateScope())
                scope.ServiceProvider.GetRequiredService<ILogger<ReportsController>>().LogError(e, "Отчет Excel не сформирован");
        }

        /// <summary>
        /// Puts the resolved path of "1.txt" into ViewBag.path and renders the default view for
        /// this action, which shows where GetReportPath points.
        /// </summary>
        public IActionResult Test()
        {
            ViewBag.path = _paths.GetReportPath("1.txt");

            return View();
        }
    }
}
