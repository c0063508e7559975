/*
 * Six actions each build one Excel report section for an executor and an accounting period. Each
 * opens an xlsx template from the report path and finds one worksheet by exact name. It then runs
 * a database function through ExecuteSqlRaw, reads the matching report table back and writes
 * chosen fields into fixed cells, turning a numeric kind field plus an offset into a row. The
 * workbook is returned as a download. The SQL call always comes before the query, so the rows read
 * are those present after the function has run. Apart from section 2, each action writes data only
 * when the executor's Propertyform equals its own value (1 to 5).
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using livestock.Filters;
using ipra.Models;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Microsoft.Extensions.Logging;


using System.Data;



namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// Fills only the sheet named "стр.03" of ReportOrg2.xlsx, and unlike the other actions
        /// here it does so without checking the executor's Propertyform. A null executor_id
        /// concatenates as an empty string, giving a name starting "ReportOrg2__".
        /// </summary>
        public IActionResult ReportRazdel2(int? executor_id,int? period_id)
        {
            string path_to_xlsx_form = "ReportOrg2.xlsx";
            string filename = "ReportOrg2_" + executor_id + ".xlsx";
            FileInfo template = new FileInfo(_paths.GetReportPath(path_to_xlsx_form));

            // The period is read only to put its EndDate, formatted as yyyyMMdd, into the download
            // name, so executor 7 yields a name of the form ReportOrg2_7_yyyyMMdd.xlsx.
            var accountingPeriod = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportOrg2_" + executor_id + "_"+ accountingPeriod.EndDate.ToString("yyyyMMdd") + ".xlsx";
            // Only User_id from this object is used, as the first argument of the SQL function.
            UserAuthInfo userLogged = new UserAuthInfo(this._db, User.Identity.Name);
            // GetAsByteArray is called inside the using block so the bytes are taken before the
            // package is disposed; the template file on disk is not written because the result is
            // returned as bytes.
            using (ExcelPackage package = new ExcelPackage(template))
            {
                // Sheets are matched by exact name, so a renamed sheet in the template is simply
                // skipped and the download carries no data.
                for (var i = 0; i < package.Workbook.Worksheets.Count; i++)
                {
                    var worksheet = package.Workbook.Worksheets[i];

                    if (worksheet.Name == "стр.03")
                    {
                        // The {0},{1},{2} placeholders become database parameters rather than text
                        // spliced into the SQL; the function's return value is discarded.
                        _db.Database.ExecuteSqlRaw("select reportrazdel2_form({0},{1},{2})", userLogged.User_id, period_id, executor_id);
                        // Filtered by executor only, not by period; ordering by Id means a later
                        // row aimed at the same cell overwrites an earlier one.
                        var list = _db.ReportRazdel2.Where(x => x.Executor == executor_id).AsQueryable().OrderBy(c => c.Id).ToList();
                        foreach (var k in list)
                        {
                            // Row is Propertyform plus 4, e.g. Propertyform 5 goes to row 9 and 6
                            // to row 10.
                            var pos = k.Propertyform + 4;
                            // Rows past 10 shift down by one, so Propertyform 7 lands on row 12
                            // and row 11 is never written.
                            if (pos > 10) pos += 1;
                            // Columns 79, 80 and 81 are CA, CB and CC in sheet lettering.
                            worksheet.Cells[pos, 79].Value = k.Isforchild;
                            worksheet.Cells[pos, 80].Value = k.Isfornotchild;
                            worksheet.Cells[pos, 81].Value = k.Isforall;

                        }
                    }

                }

                // The content type is the standard xlsx MIME type; filename becomes the name the
                // browser saves under.
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Fills sheet "стр.04" of ReportOrg3.xlsx, but only for an executor whose Propertyform is
        /// 1.
        /// </summary>
        public IActionResult ReportRazdel3(int? executor_id, int? period_id)
        {
            string path_to_xlsx_form = "ReportOrg3.xlsx";
            string filename = "ReportOrg3_" + executor_id + ".xlsx";
            FileInfo template = new FileInfo(_paths.GetReportPath(path_to_xlsx_form));

            var accountingPeriod = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportOrg3_" + executor_id + "_" + accountingPeriod.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo userLogged = new UserAuthInfo(this._db, User.Identity.Name);
            // The executor is fetched once, before the sheet loop, so its Propertyform decides
            // whether any data is written.
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();
            using (ExcelPackage package = new ExcelPackage(template))
            {
                for (var i = 0; i < package.Workbook.Worksheets.Count; i++)
                {
                    var worksheet = package.Workbook.Worksheets[i];

                    if (worksheet.Name == "стр.04")
                    {
                        // When no executor matches, the lifted comparison of null with 1 is false;
                        // the SQL function then never runs and the template comes back unchanged.
                        if (executor?.Propertyform == 1) 
                        {
                            _db.Database.ExecuteSqlRaw("select reportrazdel3_form({0},{1},{2})", userLogged.User_id, period_id, executor_id);
                            // Unlike section 2, rows are filtered by executor, period and Type 1
                            // together.
                            var list = _db.ReportRazdel3.Where(x => x.Executor == executor_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();
                            foreach (var k in list)
                            {
                                // Kinds of 1 or less are skipped; others go to kind plus 5, e.g.
                                // kind 2 to row 7 and kind 4 to row 9.
                                if (k.Medicalorganizationkind > 1)
                                {
                                    var pos = k.Medicalorganizationkind + 5;
                                    // The six bed counts fill columns 61 to 66, BI to BN.
                                    worksheet.Cells[pos, 61].Value = k.Cntbeds11;
                                    worksheet.Cells[pos, 62].Value = k.Cntbeds12;
                                    worksheet.Cells[pos, 63].Value = k.Cntbeds13;
                                    worksheet.Cells[pos, 64].Value = k.Cntbeds21;
                                    worksheet.Cells[pos, 65].Value = k.Cntbeds22;
                                    worksheet.Cells[pos, 66].Value = k.Cntbeds23;
                                }
                            }

                        }
                    }

                }

                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Fills sheet "стр.05" of ReportOrg31.xlsx for executors with Propertyform 2; its SQL
        /// function takes a fourth argument fixed at 1.
        /// </summary>
        public IActionResult ReportRazdel31(int? executor_id,int? period_id)
        {
            string path_to_xlsx_form = "ReportOrg31.xlsx";
            string filename = "ReportOrg31_" + executor_id + ".xlsx";
            FileInfo template = new FileInfo(_paths.GetReportPath(path_to_xlsx_form));

            var accountingPeriod = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportOrg31_" + executor_id + "_" + accountingPeriod.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo userLogged = new UserAuthInfo(this._db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();
            using (ExcelPackage package = new ExcelPackage(template))
            {
                for (var i = 0; i < package.Workbook.Worksheets.Count; i++)
                {
                    var worksheet = package.Workbook.Worksheets[i];

                    if (worksheet.Name == "стр.05")
                    {
                        if (executor?.Propertyform == 2)
                        {
                            _db.Database.ExecuteSqlRaw("select reportrazdel3_1_form({0},{1},{2},{3})", userLogged.User_id, period_id, executor_id, 1);
                            var list = _db.ReportRazdel31
                                .Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id)
                                .Where(x => x.Type == 1)
                                .AsQueryable().OrderBy(c => c.Id).ToList();
                            foreach (var k in list)
                            {
                                // Kinds of 1 or less are skipped; the rest map to kind plus 5,
                                // e.g. kind 3 to row 8.
                                if (k.Socprotectorganizationkind > 1)
                                {
                                    var pos = k.Socprotectorganizationkind + 5;
                                    // Kinds 6 and 7 (rows 11 and 12) get only person and visit
                                    // counts, leaving bed columns 81 and 82 as the template has
                                    // them.
                                    if (pos == 11 || pos == 12)
                                    {
                                        worksheet.Cells[pos, 79].Value = k.CntpersServAdult;
                                        worksheet.Cells[pos, 80].Value = k.CntpersServChild;
                                        worksheet.Cells[pos, 83].Value = k.CntVisitsAdult;
                                        worksheet.Cells[pos, 84].Value = k.CntVisitsChild;
                                    }
                                    else
                                    {
                                        // Every other row gets all six counts across columns 79 to
                                        // 84.
                                        worksheet.Cells[pos, 79].Value = k.CntpersServAdult;
                                        worksheet.Cells[pos, 80].Value = k.CntpersServChild;
                                        worksheet.Cells[pos, 81].Value = k.CntBedsAdult;
                                        worksheet.Cells[pos, 82].Value = k.CntBedsChild;
                                        worksheet.Cells[pos, 83].Value = k.CntVisitsAdult;
                                        worksheet.Cells[pos, 84].Value = k.CntVisitsChild;
                                    }
                                }
                            }

                        }
                    }

                }

                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Uses the same sheet name "стр.05" as section 3.1 but its own template ReportOrg32.xlsx,
        /// and writes only for executors with Propertyform 3.
        /// </summary>
        public IActionResult ReportRazdel32(int? executor_id, int? period_id)
        {
            string path_to_xlsx_form = "ReportOrg32.xlsx";
            string filename = "ReportOrg32_" + executor_id + ".xlsx";
            FileInfo template = new FileInfo(_paths.GetReportPath(path_to_xlsx_form));

            var accountingPeriod = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportOrg32_" + executor_id + "_" + accountingPeriod.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo userLogged = new UserAuthInfo(this._db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();
            using (ExcelPackage package = new ExcelPackage(template))
            {
                for (var i = 0; i < package.Workbook.Worksheets.Count; i++)
                {
                    var worksheet = package.Workbook.Worksheets[i];

                    if (worksheet.Name == "стр.05")
                    {
                        if (executor?.Propertyform == 3)
                        {
                            // As in section 3.1, the function receives a constant 1 as its fourth
                            // argument.
                            _db.Database.ExecuteSqlRaw("select reportrazdel3_2_form({0},{1},{2},{3})", userLogged.User_id, period_id, executor_id, 1);
                            var list = _db.ReportRazdel32
                                .Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id)
                                .Where(x => x.Type == 1)
                                .AsQueryable().OrderBy(c => c.Id).ToList();
                            foreach (var k in list)
                            {
                                // Row is kind plus 7, with no lower bound check, so kind 0 is
                                // written to row 7.
                                var pos = k.Educationorganizationkind + 7;
                                switch (pos)
                                {
                                    // Rows 8, 11 and 14 (kinds 1, 4 and 7) fall into this empty
                                    // case and receive nothing.
                                    case 8:
                                    case 11:
                                    case 14:
                                        break;
                                    default:
                                        
                                        // Only row 10 (kind 3) gets the bed counts in columns 81
                                        // and 82; the other rows reaching the default get person
                                        // and visit counts in 79, 80, 83 and 84.
                                        if (pos == 10)
                                        {
                                            worksheet.Cells[pos, 79].Value = k.CntpersServAdult;
                                            worksheet.Cells[pos, 80].Value = k.CntpersServChild;
                                            worksheet.Cells[pos, 81].Value = k.CntBedsAdult;
                                            worksheet.Cells[pos, 82].Value = k.CntBedsChild;
                                            worksheet.Cells[pos, 83].Value = k.CntVisitsAdult;
                                            worksheet.Cells[pos, 84].Value = k.CntVisitsChild;
                                        }
                                        else
                                        {
                                            worksheet.Cells[pos, 79].Value = k.CntpersServAdult;
                                            worksheet.Cells[pos, 80].Value = k.CntpersServChild;
                                            worksheet.Cells[pos, 83].Value = k.CntVisitsAdult;
                                            worksheet.Cells[pos, 84].Value = k.CntVisitsChild;
                                        }
                                        break;
                                }
                               
                            }

                        }
                    }

                }

                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Fills sheet "стр.06" of ReportOrg33.xlsx for executors with Propertyform 4.
        /// </summary>
        public IActionResult ReportRazdel33(int? executor_id, int? period_id)
        {
            string path_to_xlsx_form = "ReportOrg33.xlsx";
            string filename = "ReportOrg33_" + executor_id + ".xlsx";
            FileInfo template = new FileInfo(_paths.GetReportPath(path_to_xlsx_form));

            var accountingPeriod = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportOrg33_" + executor_id + "_" + accountingPeriod.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo userLogged = new UserAuthInfo(this._db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();
            using (ExcelPackage package = new ExcelPackage(template))
            {
                for (var i = 0; i < package.Workbook.Worksheets.Count; i++)
                {
                    var worksheet = package.Workbook.Worksheets[i];

                    if (worksheet.Name == "стр.06")
                    {
                        if (executor?.Propertyform == 4)
                        {
                            _db.Database.ExecuteSqlRaw("select reportrazdel3_3_form({0},{1},{2})", userLogged.User_id, period_id, executor_id);
                            var list = _db.ReportRazdel33
                                .Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id)
                                .Where(x => x.Type == 1)
                                .AsQueryable().OrderBy(c => c.Id).ToList();
                            foreach (var k in list)
                            {
                                // Row is Indexname plus 6 with no filtering, so Indexname 0 maps
                                // to row 6 and Indexname 2 to row 8.
                                var pos = k.Indexname + 6;
                                // Row 6 takes the single CntExtracts value in column 79, while all
                                // other rows put person counts one column to the right, in 80 and
                                // 81.
                                if (pos == 6)
                                {
                                    worksheet.Cells[pos, 79].Value = k.CntExtracts;
                                }
                                else 
                                {
                                    worksheet.Cells[pos, 80].Value = k.CntpersServAdult;
                                    worksheet.Cells[pos, 81].Value = k.CntpersServChild;
                                }
                            }

                        }
                    }

                }

                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Fills the sheet named exactly "стр.06 (2)", space and parentheses included, of
        /// ReportOrg34.xlsx for executors with Propertyform 5.
        /// </summary>
        public IActionResult ReportRazdel34(int? executor_id, int? period_id)
        {
            string path_to_xlsx_form = "ReportOrg34.xlsx";
            string filename = "ReportOrg34_" + executor_id + ".xlsx";
            FileInfo template = new FileInfo(_paths.GetReportPath(path_to_xlsx_form));

            var accountingPeriod = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportOrg34_" + executor_id + "_" + accountingPeriod.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo userLogged = new UserAuthInfo(this._db, User.Identity.Name);
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();
            using (ExcelPackage package = new ExcelPackage(template))
            {
                for (var i = 0; i < package.Workbook.Worksheets.Count; i++)
                {
                    var worksheet = package.Workbook.Worksheets[i];

                    if (worksheet.Name == "стр.06 (2)")
                    {
                        if (executor?.Propertyform == 5)
                        {
                            _db.Database.ExecuteSqlRaw("select reportrazdel3_4_form({0},{1},{2})", userLogged.User_id, period_id, executor_id);
                            var list = _db.ReportRazdel34
                                .Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id)
                                .Where(x => x.Type == 1)
                                .AsQueryable().OrderBy(c => c.Id).ToList();
                            foreach (var k in list)
                            {
                                // Kinds of 1 or less are skipped; the rest use an offset of 4
                                // rather than 5, so kind 2 lands on row 6 and kind 5 on row 9.
                                if (k.Cultureorganizationkind > 1)
                                {
                                    var pos = k.Cultureorganizationkind + 4;
                                    // Only the adult and child person counts are written, into
                                    // columns 79 and 80.
                                    worksheet.Cells[pos, 79].Value = k.CntpersServAdult;
                                    worksheet.Cells[pos, 80].Value = k.CntpersServChild;
                                }
                            }

                        }
                    }

                }

                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

    }
}
