/*
 * Four actions each build a downloadable Excel report for one region and accounting period from a
 * template workbook. Each action looks up the period so its end date can go into the download
 * name. It then calls a database function with the current user's id, the period and the region,
 * and reads that region's and period's rows of type 1 from a matching table, ordered by Id. Values
 * from those rows are written into one named worksheet, at rows worked out from each row's index
 * fields. The workbook comes back as an .xlsx file, and its other sheets are left as they are in
 * the template.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ipra.Models;
using Microsoft.Extensions.Logging;
using Npgsql;
using System.Data;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using System.IO;
using OfficeOpenXml.ConditionalFormatting;
using OfficeOpenXml;
using OfficeOpenXml.DataValidation;
using System.Dynamic;
using System.Text.Json;
using Microsoft.AspNetCore.StaticFiles;
using OfficeOpenXml.DataValidation.Formulas.Contracts;
using livestock.Filters;

namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// Fills column 79 to 81 of sheet "стр.26" with section 8 answers; both parameters are
        /// nullable and are used as given in the filters and the database call.
        /// </summary>
        public IActionResult ReportSub80(int? region_id,int? period_id)
        {
            var templateName = "ReportSub80.xlsx";
            var filename = "ReportSub80_" + region_id + ".xlsx";
            // _paths resolves the template location. ExcelPackage loads it, and GetAsByteArray
            // builds the output in memory, so the template file itself is not saved over.
            FileInfo fileInfo = new FileInfo(_paths.GetReportPath(templateName));
            var accounting = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            // The period end date is added as yyyyMMdd, so region 12 gives a name of the form
            // ReportSub80_12_yyyyMMdd.xlsx.
            filename = "ReportSub80_" + region_id + "_" + accounting.EndDate.ToString("yyyyMMdd") + ".xlsx";
            // Only User_id from this object is used below, as the first argument of the database
            // function.
            UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

            using (var package = new ExcelPackage(fileInfo))
            {
                // Sheets are matched by exact name. If the template sheet is renamed, nothing is
                // filled in, the database call is skipped, and no error is raised.
                for (int index = 0; index < package.Workbook.Worksheets.Count; index++)
                {
                    var sheetInWork = package.Workbook.Worksheets[index];

                    if (sheetInWork.Name == "стр.26")
                    {
                        // The function runs before the table is read, and only when the target
                        // sheet exists. Its arguments go in as parameters, not as spliced SQL
                        // text.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel8_0_form({0},{1},{2})", uai.User_id, period_id, region_id);
                        var query = _db.ReportSubjectRazdel80.AsQueryable().Where(x => x.Region == region_id && x.Accountingperiod == period_id && x.Type == 1);
                        // Ordering by Id fixes the write order: when two rows map to the same
                        // cell, the row with the higher Id is written last and stays.
                        var answers = query.OrderBy(c => c.Id).ToList();

                        foreach (var answer in answers)
                        { 
                            // The sheet row is the index plus 4, so index 1 lands on row 5. EPPlus
                            // cells are 1-based and take [row, column].
                            int r = answer.Indexrepsubrazdel80 + 4;

                            sheetInWork.Cells[r, 79].Value = answer.IsEvaluation;

                            // A null date leaves the cell empty. Otherwise the date is written as
                            // dd.MM.yyyy text, not as an Excel date value.
                            sheetInWork.Cells[r, 80].Value = answer.DateFactevaluation?.ToString("dd.MM.yyyy");
                            // CntBal goes in as a string, so Excel holds it as text rather than as
                            // a number.
                            sheetInWork.Cells[r, 81].Value = answer.CntBal.ToString();
                        }
                    }
                }
                // The bytes are taken inside the using block, before the package is disposed.
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Same flow as ReportSub80 for section 9, filling column 140 of sheet "стр.27".
        /// </summary>
        public IActionResult ReportSub90(int? region_id, int? period_id)
        {
            var templateName = "ReportSub90.xlsx";
            var filename = "ReportSub90_" + region_id + ".xlsx";
            FileInfo fileInfo = new FileInfo(_paths.GetReportPath(templateName));
            var accounting = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportSub90_" + region_id + "_" + accounting.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);

            using (var package = new ExcelPackage(fileInfo))
            {
                for (int index = 0; index < package.Workbook.Worksheets.Count; index++)
                {
                    var sheetInWork = package.Workbook.Worksheets[index];

                    if (sheetInWork.Name == "стр.27")
                    {
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel9_0_form({0},{1},{2})", uai.User_id, period_id, region_id);
                        var query = _db.ReportSubjectRazdel90.AsQueryable().Where(x => x.Region == region_id && x.Accountingperiod == period_id && x.Type == 1);
                        var answers = query.OrderBy(c => c.Id).ToList();

                        foreach (var answer in answers)
                        {
                            // Again the index plus 4, so index 1 is row 5 and index 3 is row 7.
                            int r = answer.Indexrepsubrazdel90 + 4;

                            // Rows 5 and 7 get IsNeed. Every other row gets NormAkt in the same
                            // column 140.
                            if (r == 5 || r == 7)
                            {
                                sheetInWork.Cells[r, 140].Value = answer.IsNeed;
                            }
                            else
                            {
                                sheetInWork.Cells[r, 140].Value = answer.NormAkt;
                            }

                        }
                    }
                }
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Same flow for section 10, writing names into column 12 of sheet "стр.28".
        /// </summary>
        public IActionResult ReportSub100(int? region_id, int? period_id)
        {
            var templateName = "ReportSub100.xlsx";
            var filename = "ReportSub100_" + region_id + ".xlsx";
            FileInfo fileInfo = new FileInfo(_paths.GetReportPath(templateName));
            var accounting = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportSub100_" + region_id + "_" + accounting.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(fileInfo))
            {
                for (int index = 0; index < package.Workbook.Worksheets.Count; index++)
                {
                    var sheetInWork = package.Workbook.Worksheets[index];

                    if (sheetInWork.Name == "стр.28")
                    {
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel10_0_form({0},{1},{2})", uai.User_id, period_id, region_id);
                        var query = _db.ReportSubjectRazdel100.AsQueryable().Where(x => x.Region == region_id && x.Accountingperiod == period_id && x.Type == 1);
                        var answers = query.OrderBy(c => c.Id).ToList();

                        foreach (var answer in answers)
                        {
                            // Index 1 is a single row that always goes to row 6. Rows with any
                            // other index besides 2 are read but not written.
                            if (answer.Indexrepsubrazdel100 == 1)
                            {
                                sheetInWork.Cells[6, 12].Value = answer.NameOiv;
                            }
                            else if (answer.Indexrepsubrazdel100 == 2)
                            {
                                // Index 2 rows are placed by Number from row 7 upward, so Number 2
                                // lands on row 9.
                                int r = 7 + answer.Number;
                                sheetInWork.Cells[r, 12].Value = answer.NameOiv;
                            }
                        }
                    }
                }
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }

        /// <summary>
        /// Same flow for the next part of section 10, writing names into column 2 of sheet
        /// "стр.29". The rows here also expose their index as Indexrepsubrazdel100.
        /// </summary>
        public IActionResult ReportSub101(int? region_id, int? period_id)
        {
            var templateName = "ReportSub101.xlsx";
            var filename = "ReportSub101_" + region_id + ".xlsx";
            FileInfo fileInfo = new FileInfo(_paths.GetReportPath(templateName));
            var accounting = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            filename = "ReportSub101_" + region_id + "_" + accounting.EndDate.ToString("yyyyMMdd") + ".xlsx";
            UserAuthInfo uai = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(fileInfo))
            {
                for (int index = 0; index < package.Workbook.Worksheets.Count; index++)
                {
                    var sheetInWork = package.Workbook.Worksheets[index];

                    if (sheetInWork.Name == "стр.29")
                    {
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel10_1_form({0},{1},{2})", uai.User_id, period_id, region_id);
                        var query = _db.ReportSubjectRazdel101.AsQueryable().Where(x => x.Region == region_id && x.Accountingperiod == period_id && x.Type == 1);
                        var answers = query.OrderBy(c => c.Id).ToList();

                        foreach (var answer in answers)
                        {
                            // Each index from 3 to 10 has its own base row, and Number is added to
                            // that base.
                            int r = 0;
                            // Bases 5, 13, 21, 29, 37 and 45 are eight rows apart, while 52 and 59
                            // are seven apart. Index 4 with Number 3 therefore goes to row 16.
                            if (answer.Indexrepsubrazdel100 == 3)
                            {
                                r = 5 + answer.Number;
                            }
                            else if (answer.Indexrepsubrazdel100 == 4)
                            {
                                r = 13 + answer.Number;
                            }
                            else if(answer.Indexrepsubrazdel100 == 5)
                            {
                                r = 21 + answer.Number;
                            }
                            else if (answer.Indexrepsubrazdel100 == 6)
                            {
                                r = 29 + answer.Number;
                            }
                            else if(answer.Indexrepsubrazdel100 == 7)
                            {
                                r = 37 + answer.Number;
                            }
                            else if(answer.Indexrepsubrazdel100 == 8)
                            {
                                r = 45 + answer.Number;
                            }
                            else if(answer.Indexrepsubrazdel100 == 9)
                            {
                                r = 52 + answer.Number;
                            }
                            else if(answer.Indexrepsubrazdel100 == 10)
                            {
                                r = 59 + answer.Number;
                            }
                            else
                            {
                                r = 0;
                            }
                            // Every row, whatever its index, writes its name to column 2 of its
                            // computed row. Because rows are written in Id order, a later row
                            // overwrites an earlier one at the same cell.
                            sheetInWork.Cells[r, 2].Value = answer.NameNormAkt;
                        }
                    }
                }
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
            }
        }
    }
}
