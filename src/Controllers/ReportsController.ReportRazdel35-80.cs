/*
 * Builds Excel downloads from fixed templates for one executor and one accounting period. Each
 * action opens its own xlsx template and names the download after the executor id and the period
 * end date. It then finds the worksheet with one fixed name and writes the rows read for that
 * executor and period into fixed columns. Each row is placed by a kind or category number plus an
 * offset. ReportRazdel50, 60 and 70 first call a database function with the current user, period
 * and executor ids and then read Type 1 rows; ReportRazdel35 does the same only for executors
 * whose Propertyform is 6. ReportRazdel40, 41 and 80 read Type 0 rows without such a call.
 */
using ipra.Models;
using livestock.Filters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using OfficeOpenXml;
using System;
using System.IO;
using System.Linq;

namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// Fills the sheet named "стр.06 (2)" in ReportOrg35.xlsx, but only for an executor whose
        /// Propertyform is 6. For any other executor, or an id with no match, the template comes
        /// back unfilled under the dated name.
        /// </summary>
        public IActionResult ReportRazdel35(int? executor_id, int? period_id)
        {
            string path = "ReportOrg35.xlsx";
            string attachmentname = "ReportOrg35_" + executor_id.ToString() + ".xlsx";
            var file = new FileInfo(_paths.GetReportPath(path));
            // The period record is looked up only to supply EndDate for the download name.
            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            // The name joins executor_id and the period end date as yyyyMMdd, e.g. executor 12
            // gives ReportOrg35_12_ followed by the eight date digits. A null executor_id renders
            // as an empty string, leaving two underscores in a row.
            attachmentname = "ReportOrg35_" + executor_id.ToString() + "_"+ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
            // authInfo supplies User_id, the first argument of the database function call below.
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            // The package is opened on the template file and disposed at the end of the using
            // block, so the response bytes must be taken inside it, as the return does.
            using (var pack = new ExcelPackage(file))
            {
                // Worksheets are matched by exact name; when none is named "стр.06 (2)", nothing
                // is written.
                for (var w = 0; w < pack.Workbook.Worksheets.Count; w++)
                {
                    var worksheet = pack.Workbook.Worksheets[w];
                    if (worksheet.Name == "стр.06 (2)")
                    {
                        // The null-conditional makes a missing executor compare as not equal to 6,
                        // so both the function call and the fill are skipped.
                        if (executor?.Propertyform == 6)
                        {
                            // ExecuteSqlRaw passes the {0}, {1}, {2} placeholders as parameters
                            // rather than splicing them into the SQL text. The call comes before
                            // the Type 1 rows are read, so the read sees the database as the
                            // function left it.
                            _db.Database.ExecuteSqlRaw("select reportrazdel3_5_form({0},{1},{2})", authInfo.User_id, period_id, executor_id);
                            // Ordering by Id means that if two rows share a kind, the one with the
                            // higher Id is written last and its values remain in the sheet.
                            var rows = _db.ReportRazdel35.Where(x => x.Executor == executor_id).
                                                                   Where(x => x.Accountingperiod == period_id).
                                                                   Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();
                            foreach (var item in rows)
                            {
                                // Kinds of 1 or below are not written. Kind 2 maps to sheet row 6
                                // and kind 3 to row 7. Adult counts go to column 79 (CA, since
                                // EPPlus indices are one-based) and child counts to column 80.
                                if (item.Sportorganizationkind > 1)
                                {
                                    int i = item.Sportorganizationkind  + 4;
                                    worksheet.Cells[i, 79].Value = item.CntpersServAdult;
                                    worksheet.Cells[i, 80].Value = item.CntpersServChild;
                                }
                            }
                        }
                    }
                }
        
                // GetAsByteArray serializes the edited package in memory without saving it over
                // the template, so the next request starts from the same blank form.
                return File(pack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", attachmentname);
             }
        }


        /// <summary>
        /// Fills the sheet "стр.07" in ReportOrg40.xlsx from Type 0 rows; no database function is
        /// called first.
        /// </summary>
        public IActionResult ReportRazdel40(int? executor_id, int? period_id)
        {
            string path = "ReportOrg40.xlsx";
            string attachmentname = "ReportOrg40_" + executor_id.ToString() + ".xlsx";
            var file = new FileInfo(_paths.GetReportPath(path));
            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            attachmentname = "ReportOrg40_" + executor_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (var pack = new ExcelPackage(file))
            {
                for (var w = 0; w < pack.Workbook.Worksheets.Count; w++)
                {
                    var worksheet = pack.Workbook.Worksheets[w];
                    if (worksheet.Name == "стр.07")
                    {
                        var rows = _db.ReportRazdel40.Where(x => x.Executor == executor_id).
                                                                Where(x => x.Accountingperiod == period_id).
                                                                Where(x => x.Type == 0).AsQueryable().OrderBy(c => c.Id).ToList();
                        // All three target cells are fixed (column 94, rows 5 to 7), so each row
                        // overwrites the previous one and only the row with the highest Id stays
                        // in the file. With no rows, the cells keep the template contents.
                        foreach (var item in rows)
                        {
                            worksheet.Cells[5, 94].Value = item.IsDostup;
                            // Both dates are written as text with a two-digit month, a dot and a
                            // four-digit year. A null date makes ?. yield null, which is stored as
                            // the cell value.
                            worksheet.Cells[6, 94].Value = item.DatePass?.ToString("MM.yyyy");
                            worksheet.Cells[7, 94].Value = item.DateTimepass?.ToString("MM.yyyy");
                        }
                    }
                }
                return File(pack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", attachmentname);
            }
        }

        /// <summary>
        /// Fills "стр.08" in ReportOrg41.xlsx from Type 0 rows, one sheet row per Invalidcategory
        /// value.
        /// </summary>
        public IActionResult ReportRazdel41(int? executor_id, int? period_id)
        {
            string path = "ReportOrg41.xlsx";
            string attachmentname = "ReportOrg41_" + executor_id.ToString() + ".xlsx";
            var file = new FileInfo(_paths.GetReportPath(path));
            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            attachmentname = "ReportOrg41_" + executor_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (var pack = new ExcelPackage(file))
            {
                for (var w = 0; w < pack.Workbook.Worksheets.Count; w++)
                {
                    var worksheet = pack.Workbook.Worksheets[w];
                    if (worksheet.Name == "стр.08")
                    {
                        var rows = _db.ReportRazdel41.Where(x => x.Executor == executor_id).
                                                                Where(x => x.Accountingperiod == period_id).
                                                                Where(x => x.Type == 0).AsQueryable().OrderBy(c => c.Id).ToList();
                        foreach (var item in rows)
                        {
                            // Category plus 4 gives the sheet row, e.g. category 1 goes to row 5
                            // and category 3 to row 7. The four flags fill columns 94 to 97 of
                            // that row.
                            int i = item.Invalidcategory  + 4;
                            worksheet.Cells[i, 94].Value = item.IsStdost1;
                            worksheet.Cells[i, 95].Value = item.IsStdost2;
                            worksheet.Cells[i, 96].Value = item.IsStdost3;
                            worksheet.Cells[i, 97].Value = item.IsStdost4;
                        }
                    }
                }

                return File(pack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", attachmentname);
            }
        }

        /// <summary>
        /// Fills "стр.09" in ReportOrg50.xlsx from Type 1 rows after calling reportrazdel5_0_form.
        /// </summary>
        public IActionResult ReportRazdel50(int? executor_id, int? period_id)
        {
            string path = "ReportOrg50.xlsx";
            string attachmentname = "ReportOrg50_" + executor_id.ToString() + ".xlsx";
            var file = new FileInfo(_paths.GetReportPath(path));
            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            attachmentname = "ReportOrg50_" + executor_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (var pack = new ExcelPackage(file))
            {
                for (var w = 0; w < pack.Workbook.Worksheets.Count; w++)
                {
                    var worksheet = pack.Workbook.Worksheets[w];
                    if (worksheet.Name == "стр.09")
                    {
                        // Unlike ReportRazdel35, this call has no executor condition. It runs each
                        // time the report is requested and the sheet is found, before the rows are
                        // read.
                        _db.Database.ExecuteSqlRaw("select reportrazdel5_0_form({0},{1},{2})", authInfo.User_id, period_id, executor_id);

                        var rows = _db.ReportRazdel50.Where(x => x.Executor == executor_id).
                                                                Where(x => x.Accountingperiod == period_id).
                                                                Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();
                        foreach (var item in rows)
                        {
                            // The offset here is 5, not 4: Medicalactivitykind 1 lands in row 6
                            // and kind 2 in row 7. Adult and child flags go to columns 79 and 80.
                            int i = item.Medicalactivitykind + 5;
                            worksheet.Cells[i, 79].Value = item.IsAdult;
                            worksheet.Cells[i, 80].Value = item.IsChild;
                        }
                    }
                }
                return File(pack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", attachmentname);
            }
        }


        /// <summary>
        /// Fills "стр.10" in ReportOrg60.xlsx after calling reportrazdel6_0_form, one sheet row per
        /// Educationlevel value.
        /// </summary>
        public IActionResult ReportRazdel60(int? executor_id, int? period_id)
        {
            string path = "ReportOrg60.xlsx";
            string attachmentname = "ReportOrg60_" + executor_id.ToString() + ".xlsx";
            var file = new FileInfo(_paths.GetReportPath(path));
            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            attachmentname = "ReportOrg60_" + executor_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (var pack = new ExcelPackage(file))
            {
                for (var w = 0; w < pack.Workbook.Worksheets.Count; w++)
                {
                    var worksheet = pack.Workbook.Worksheets[w];

                    if (worksheet.Name == "стр.10")
                    {
                        _db.Database.ExecuteSqlRaw("select reportrazdel6_0_form({0},{1},{2})", authInfo.User_id, period_id, executor_id);

                        var rows = _db.ReportRazdel60.Where(x => x.Executor == executor_id).
                                                                Where(x => x.Accountingperiod == period_id).
                                                                Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();
                        foreach (var item in rows)
                        {
                            // Educationlevel plus 4 picks the row (level 2 goes to row 6), and the
                            // single IsThere value goes to column 109.
                            int i = item.Educationlevel + 4;
                            worksheet.Cells[i, 109].Value = item.IsThere;
                        }
                    }
                }
                return File(pack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", attachmentname);
            }
        }


        /// <summary>
        /// Fills "стр.11" in ReportOrg70.xlsx after calling reportrazdel7_0_form, writing person
        /// and service counts per Rehabdirection.
        /// </summary>
        public IActionResult ReportRazdel70(int? executor_id, int? period_id)
        {
            string path = "ReportOrg70.xlsx";
            string attachmentname = "ReportOrg70_" + executor_id.ToString() + ".xlsx";
            var file = new FileInfo(_paths.GetReportPath(path));
            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            attachmentname = "ReportOrg70_" + executor_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (var pack = new ExcelPackage(file))
            {
                for (var w = 0; w < pack.Workbook.Worksheets.Count; w++)
                {
                    var worksheet = pack.Workbook.Worksheets[w];

                    if (worksheet.Name == "стр.11")
                    {
                        _db.Database.ExecuteSqlRaw("select reportrazdel7_0_form({0},{1},{2})", authInfo.User_id, period_id, executor_id);

                        var rows = _db.ReportRazdel70.Where(x => x.Executor == executor_id).
                                                                Where(x => x.Accountingperiod == period_id).
                                                                Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();
                        foreach (var item in rows)
                        {
                            // The row is Rehabdirection plus 5, so direction 1 is row 6. Columns
                            // 79 and 82 hold totals computed here rather than read from the row.
                            // For example, 3 adults and 2 children give 5 in column 79, then 3 and
                            // 2 in columns 80 and 81. Service counts follow the same pattern in
                            // columns 82 to 84.
                            int i = item.Rehabdirection + 5;
                            worksheet.Cells[i, 79].Value = item.CntpersServAdult + item.CntpersServChild;
                            worksheet.Cells[i, 80].Value = item.CntpersServAdult;
                            worksheet.Cells[i, 81].Value = item.CntpersServChild;
                            worksheet.Cells[i, 82].Value = item.CntservAdult + item.CntservChild;
                            worksheet.Cells[i, 83].Value = item.CntservAdult;
                            worksheet.Cells[i, 84].Value = item.CntservChild;
                        }
                    }
                }
                return File(pack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", attachmentname);
            }
        }


        /// <summary>
        /// Fills "стр.12" in ReportOrg80.xlsx from Type 0 rows, with no preceding function call.
        /// </summary>
        public IActionResult ReportRazdel80(int? executor_id, int? period_id)
        {
            string path = "ReportOrg80.xlsx";
            string attachmentname = "ReportOrg80_" + executor_id.ToString() + ".xlsx";
            var file = new FileInfo(_paths.GetReportPath(path));
            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            attachmentname = "ReportOrg80_" + executor_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (var pack = new ExcelPackage(file))
            {
                for (var w = 0; w < pack.Workbook.Worksheets.Count; w++)
                {
                    var worksheet = pack.Workbook.Worksheets[w];

                    if (worksheet.Name == "стр.12")
                    {
                        var rows = _db.ReportRazdel80.Where(x => x.Executor == executor_id).
                                                                Where(x => x.Accountingperiod == period_id).
                                                                Where(x => x.Type == 0).AsQueryable().OrderBy(c => c.Id).ToList();
                        foreach (var item in rows)
                        {
                            // Activitykind plus 5 selects the row, e.g. kind 1 is row 6. The four
                            // subdivision flags fill columns 87 to 90, and a later row with the
                            // same kind overwrites an earlier one.
                            int i = item.Activitykind + 5;
                            worksheet.Cells[i, 87].Value = item.IsSubdiv1;
                            worksheet.Cells[i, 88].Value = item.IsSubdiv2;
                            worksheet.Cells[i, 89].Value = item.IsSubdiv3;
                            worksheet.Cells[i, 90].Value = item.IsSubdiv4;
                        }
                    }
                }
                return File(pack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", attachmentname);
            }
        }
    }
}
