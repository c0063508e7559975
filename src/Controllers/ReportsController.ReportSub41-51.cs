/*
 * Builds downloadable Excel reports, one action per report, and every action follows the same
 * steps. An action looks up the accounting period to build the output file name, resolves the
 * signed-in user, and opens a template workbook with EPPlus. It finds the one worksheet whose name
 * matches the report. For that sheet it calls a database function with the user, period and
 * region, reads the matching table filtered by region, period and Type 1, and writes each row's
 * counts into fixed cells. The filled workbook is returned as an xlsx download, and every other
 * sheet keeps its template content.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using ipra.Models;
using Microsoft.EntityFrameworkCore;
using System.IO;
using OfficeOpenXml;
using Microsoft.AspNetCore.Hosting;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using livestock.Filters;

namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// Fills sheet "стр.7" of the ReportSub41 template. Both parameters are nullable and pass
        /// unchanged into the database function and the filters. A null region_id becomes an empty
        /// string in the file name, giving "ReportSub41__" followed by the date part.
        /// </summary>
        public IActionResult ReportSub41(int? region_id, int? period_id)
        {
            string template = "ReportSub41.xlsx";
            string outputFileName = "ReportSub41_" + region_id.ToString() + ".xlsx";
            // _paths turns the bare template file name into a full path. The template is opened
            // read-only through ExcelPackage, and the result is built in memory rather than
            // written back to this file.
            var templatePath = new FileInfo(_paths.GetReportPath(template));

            // The period is fetched only for its EndDate, which goes into the download name.
            var ac_period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            // The final name has the form ReportSub41_<region>_<period end as yyyyMMdd>.xlsx, so
            // downloads for different regions or periods do not collide.
            outputFileName = "ReportSub41_" + region_id.ToString() + "_" + ac_period.EndDate.ToString("yyyyMMdd") + ".xlsx";

            // The User_id from this object is the first argument of the database function below,
            // alongside period and region.
            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // открываем книгу Excel
            using (ExcelPackage pck = new ExcelPackage(templatePath))

            {

                // Перебираем все страницы текущей книги
                for (int a = 0; a < pck.Workbook.Worksheets.Count; a++)
                {
                    // Перебираем страницы по порядку
                    ExcelWorksheet sheet = pck.Workbook.Worksheets[a];

                    // The name comparison is exact and case-sensitive. If the template has no
                    // sheet with this name, the database is never called and the template comes
                    // back unchanged.
                    if (sheet.Name == "стр.7")
                    {
                        //Получаем данные
                        _db.Database
                            .ExecuteSqlInterpolated($"select reportsubjectrazdel4_1_form({uInfo.User_id},{period_id},{region_id})"); // На сервере

                        // The function call above runs first, so this query sees whatever that
                        // call produced for this user, period and region. ExecuteSqlInterpolated
                        // sends the interpolated values as parameters, not as SQL text. Only rows
                        // with Type 1 are read, ordered by Id.
                        var list = _db.ReportSubjectRazdel41.Where(x => x.Region == region_id).
                            Where(x => x.Accountingperiod == period_id).
                             Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();

                        int row;
                        // Rows are written in Id order. If two rows map to the same sheet row, the
                        // values from the higher Id are the ones left in the cells.
                        foreach (var svod_item in list)
                        {
                            // Diseasemainclass picks the sheet row with an offset of 7. Class 1
                            // lands on row 8 and class 3 on row 10.
                            row = svod_item.Diseasemainclass + 7;

                            // Columns 72 to 86 hold five groups of three in the order all, adult,
                            // child. The first two groups are appeal counts and the last three are
                            // hospital counts.
                            sheet.Cells[row, 72].Value = svod_item.Cntappeal1All;
                            sheet.Cells[row, 73].Value = svod_item.Cntappeal1Adult;
                            sheet.Cells[row, 74].Value = svod_item.Cntappeal1Child;
                            sheet.Cells[row, 75].Value = svod_item.Cntappeal2All;
                            sheet.Cells[row, 76].Value = svod_item.Cntappeal2Adult;
                            sheet.Cells[row, 77].Value = svod_item.Cntappeal2Child;
                            sheet.Cells[row, 78].Value = svod_item.Cnthospital1All;
                            sheet.Cells[row, 79].Value = svod_item.Cnthospital1Adult;
                            sheet.Cells[row, 80].Value = svod_item.Cnthospital1Child;
                            sheet.Cells[row, 81].Value = svod_item.Cnthospital2All;
                            sheet.Cells[row, 82].Value = svod_item.Cnthospital2Adult;
                            sheet.Cells[row, 83].Value = svod_item.Cnthospital2Child;
                            sheet.Cells[row, 84].Value = svod_item.Cnthospital3All;
                            sheet.Cells[row, 85].Value = svod_item.Cnthospital3Adult;
                            sheet.Cells[row, 86].Value = svod_item.Cnthospital3Child;
                        }

                    }
                }

                // GetAsByteArray serialises the workbook before the using block disposes the
                // package. The content type is the standard xlsx MIME type, and outputFileName
                // becomes the download name.
                return File(pck.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", outputFileName); ;
            }
        }

        /// <summary>
        /// Same flow as ReportSub41 but for sheet "стр.9", the reportsubjectrazdel4_2_form function
        /// and the ReportSubjectRazdel42 table.
        /// </summary>
        public IActionResult ReportSub42(int? region_id, int? period_id)
        {
            string template = "ReportSub42.xlsx";
            string outputFileName = "ReportSub42_" + region_id.ToString() + ".xlsx";
            var templatePath = new FileInfo(_paths.GetReportPath(template));

            // EndDate from this period supplies the yyyyMMdd part of the download name.
            var ac_period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            outputFileName = "ReportSub42_" + region_id.ToString() + "_" + ac_period.EndDate.ToString("yyyyMMdd") + ".xlsx";

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // открываем книгу Excel
            using (ExcelPackage pck = new ExcelPackage(templatePath))

            {

                // Перебираем все страницы текущей книги
                for (int a = 0; a < pck.Workbook.Worksheets.Count; a++)
                {
                    // Перебираем страницы по порядку
                    ExcelWorksheet sheet = pck.Workbook.Worksheets[a];

                    // Only this sheet is touched; every other sheet of the template is passed
                    // through as it is.
                    if (sheet.Name == "стр.9")
                    {
                        //Получаем данные
                        _db.Database
                            .ExecuteSqlInterpolated($"select reportsubjectrazdel4_2_form({uInfo.User_id},{period_id},{region_id})"); // На сервере

                        // This read has to follow the reportsubjectrazdel4_2_form call, and it
                        // keeps only Type 1 rows for the requested region and period.
                        var list = _db.ReportSubjectRazdel42.Where(x => x.Region == region_id).
                            Where(x => x.Accountingperiod == period_id).
                             Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();

                        int row;
                        foreach (var svod_item in list)
                        {
                            // The offset here is 5. Indexrepsubrazdel42 of 1 writes row 6, and 4
                            // writes row 9.
                            row = svod_item.Indexrepsubrazdel42 + 5;

                            // Columns 79 to 86 are four adult/child pairs, one pair for each
                            // CntFunds number from 1 to 4. This sheet has no total column.
                            sheet.Cells[row, 79].Value = svod_item.CntFunds1Adult;
                            sheet.Cells[row, 80].Value = svod_item.CntFunds1Child;
                            sheet.Cells[row, 81].Value = svod_item.CntFunds2Adult;
                            sheet.Cells[row, 82].Value = svod_item.CntFunds2Child;
                            sheet.Cells[row, 83].Value = svod_item.CntFunds3Adult;
                            sheet.Cells[row, 84].Value = svod_item.CntFunds3Child;
                            sheet.Cells[row, 85].Value = svod_item.CntFunds4Adult;
                            sheet.Cells[row, 86].Value = svod_item.CntFunds4Child;
                        }

                    }
                }

                return File(pck.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", outputFileName); ;
            }
        }

        /// <summary>
        /// Same flow for sheet "стр.10", using reportsubjectrazdel4_3_form and the
        /// ReportSubjectRazdel43 table.
        /// </summary>
        public IActionResult ReportSub43(int? region_id, int? period_id)
        {
            string template = "ReportSub43.xlsx";
            string outputFileName = "ReportSub43_" + region_id.ToString() + ".xlsx";
            var templatePath = new FileInfo(_paths.GetReportPath(template));

            var ac_period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            outputFileName = "ReportSub43_" + region_id.ToString() + "_" + ac_period.EndDate.ToString("yyyyMMdd") + ".xlsx";

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // открываем книгу Excel
            using (ExcelPackage pck = new ExcelPackage(templatePath))

            {

                // Перебираем все страницы текущей книги
                for (int a = 0; a < pck.Workbook.Worksheets.Count; a++)
                {
                    // Перебираем страницы по порядку
                    ExcelWorksheet sheet = pck.Workbook.Worksheets[a];

                    // If the template lacks "стр.10", the database is not called and the template
                    // is returned as is.
                    if (sheet.Name == "стр.10")
                    {
                        //Получаем данные
                        _db.Database
                            .ExecuteSqlInterpolated($"select reportsubjectrazdel4_3_form({uInfo.User_id},{period_id},{region_id})"); // На сервере

                        // The filters match the other actions: region, accounting period, Type 1,
                        // ordered by Id.
                        var list = _db.ReportSubjectRazdel43.Where(x => x.Region == region_id).
                            Where(x => x.Accountingperiod == period_id).
                             Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();

                        int row;
                        foreach (var svod_item in list)
                        {
                            // The offset is 4 on this sheet, so Indexrepsubrazdel43 of 1 writes
                            // row 5 and 2 writes row 6.
                            row = svod_item.Indexrepsubrazdel43 + 4;

                            // Only two cells per row are written here: CntAll in column 79 and
                            // CntFiliall in column 80.
                            sheet.Cells[row, 79].Value = svod_item.CntAll;
                            sheet.Cells[row, 80].Value = svod_item.CntFiliall;
                        }

                    }
                }

                return File(pck.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", outputFileName); ;
            }
        }

        /// <summary>
        /// Same flow for sheet "стр.11", using reportsubjectrazdel4_3_1_form and the
        /// ReportSubjectRazdel431 table.
        /// </summary>
        public IActionResult ReportSub431(int? region_id, int? period_id)
        {
            string template = "ReportSub431.xlsx";
            string outputFileName = "ReportSub431_" + region_id.ToString() + ".xlsx";
            var templatePath = new FileInfo(_paths.GetReportPath(template));

            var ac_period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            outputFileName = "ReportSub431_" + region_id.ToString() + "_" + ac_period.EndDate.ToString("yyyyMMdd") + ".xlsx";

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // открываем книгу Excel
            using (ExcelPackage pck = new ExcelPackage(templatePath))

            {

                // Перебираем все страницы текущей книги
                for (int a = 0; a < pck.Workbook.Worksheets.Count; a++)
                {
                    // Перебираем страницы по порядку
                    ExcelWorksheet sheet = pck.Workbook.Worksheets[a];

                    // Only the sheet with this name gets data.
                    if (sheet.Name == "стр.11")
                    {
                        //Получаем данные
                        _db.Database
                            .ExecuteSqlInterpolated($"select reportsubjectrazdel4_3_1_form({uInfo.User_id},{period_id},{region_id})"); // На сервере

                        // The rows read here come after the reportsubjectrazdel4_3_1_form call for
                        // the same user, period and region.
                        var list = _db.ReportSubjectRazdel431.Where(x => x.Region == region_id).
                            Where(x => x.Accountingperiod == period_id).
                             Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();

                        int row;
                        foreach (var svod_item in list)
                        {
                            // The offset is 5, so Indexrepsubrazdel431 of 1 writes row 6.
                            row = svod_item.Indexrepsubrazdel431 + 5;

                            // Column 79 is computed here rather than read from the table. CntAdult
                            // 3 and CntChild 2 give 5, and columns 80 and 81 then show those two
                            // parts.
                            sheet.Cells[row, 79].Value = svod_item.CntAdult + svod_item.CntChild;
                            sheet.Cells[row, 80].Value = svod_item.CntAdult;
                            sheet.Cells[row, 81].Value = svod_item.CntChild;
                        }
                    }
                }

                return File(pck.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", outputFileName); ;
            }
        }

        /// <summary>
        /// Same flow for sheet "стр.12", using reportsubjectrazdel4_4_form and the
        /// ReportSubjectRazdel44 table. One row of this sheet is laid out differently from the
        /// rest.
        /// </summary>
        public IActionResult ReportSub44(int? region_id, int? period_id)
        {
            string template = "ReportSub44.xlsx";
            string outputFileName = "ReportSub44_" + region_id.ToString() + ".xlsx";
            var templatePath = new FileInfo(_paths.GetReportPath(template));

            var ac_period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            outputFileName = "ReportSub44_" + region_id.ToString() + "_" + ac_period.EndDate.ToString("yyyyMMdd") + ".xlsx";

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // открываем книгу Excel
            using (ExcelPackage pck = new ExcelPackage(templatePath))

            {

                // Перебираем все страницы текущей книги
                for (int a = 0; a < pck.Workbook.Worksheets.Count; a++)
                {
                    // Перебираем страницы по порядку
                    ExcelWorksheet sheet = pck.Workbook.Worksheets[a];

                    // No other sheet of the template is modified.
                    if (sheet.Name == "стр.12")
                    {
                        //Получаем данные
                        _db.Database
                            .ExecuteSqlInterpolated($"select reportsubjectrazdel4_4_form({uInfo.User_id},{period_id},{region_id})"); // На сервере

                        // The query runs after the reportsubjectrazdel4_4_form call and keeps Type
                        // 1 rows for this region and period.
                        var list = _db.ReportSubjectRazdel44.Where(x => x.Region == region_id).
                            Where(x => x.Accountingperiod == period_id).
                             Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();

                        int row;
                        foreach (var svod_item in list)
                        {
                            // The offset is 5, so Indexrepsubrazdel44 of 1 gives row 6 and 2 gives
                            // row 7.
                            row = svod_item.Indexrepsubrazdel44 + 5;

                            // Row 6, meaning index 1, takes only CntExtracts in column 79. Every
                            // other index skips column 79 and fills columns 80 to 82 instead.
                            if (row == 6)
                            {
                                sheet.Cells[row, 79].Value = svod_item.CntExtracts;
                            }
                            else
                            {
                                // The total in column 80 is computed here. CntAdult 4 plus
                                // CntChild 1 gives 5, and columns 81 and 82 show the two parts.
                                sheet.Cells[row, 80].Value = svod_item.CntAdult + svod_item.CntChild;
                                sheet.Cells[row, 81].Value = svod_item.CntAdult;
                                sheet.Cells[row, 82].Value = svod_item.CntChild;
                            }
                        }
                    }
                }

                return File(pck.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", outputFileName); ;
            }
        }

        /// <summary>
        /// Same flow for sheet "стр.13", using reportsubjectrazdel5_0_form and the
        /// ReportSubjectRazdel50 table.
        /// </summary>
        public IActionResult ReportSub50(int? region_id, int? period_id)
        {
            string template = "ReportSub50.xlsx";
            string outputFileName = "ReportSub50_" + region_id.ToString() + ".xlsx";
            var templatePath = new FileInfo(_paths.GetReportPath(template));

            var ac_period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            outputFileName = "ReportSub50_" + region_id.ToString() + "_" + ac_period.EndDate.ToString("yyyyMMdd") + ".xlsx";

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // открываем книгу Excel
            using (ExcelPackage pck = new ExcelPackage(templatePath))

            {

                // Перебираем все страницы текущей книги
                for (int a = 0; a < pck.Workbook.Worksheets.Count; a++)
                {
                    // Перебираем страницы по порядку
                    ExcelWorksheet sheet = pck.Workbook.Worksheets[a];

                    // The download contains data only on this sheet.
                    if (sheet.Name == "стр.13")
                    {
                        //Получаем данные
                        _db.Database
                            .ExecuteSqlInterpolated($"select reportsubjectrazdel5_0_form({uInfo.User_id},{period_id},{region_id})"); // На сервере

                        // The read follows the reportsubjectrazdel5_0_form call and filters on
                        // region, period and Type 1.
                        var list = _db.ReportSubjectRazdel50.Where(x => x.Region == region_id).
                            Where(x => x.Accountingperiod == period_id).
                             Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();

                        int row;
                        foreach (var svod_item in list)
                        {
                            // The offset is 6, so Indexrepsubrazdel50 of 1 writes row 7 and 3
                            // writes row 9.
                            row = svod_item.Indexrepsubrazdel50 + 6;

                            // Six columns from 79 to 84 are written: CntAll first, then CntSelo,
                            // CntFed, CntReg, CntMun and CntOther as stored. No sum is computed in
                            // code.
                            sheet.Cells[row, 79].Value = svod_item.CntAll;
                            sheet.Cells[row, 80].Value = svod_item.CntSelo;
                            sheet.Cells[row, 81].Value = svod_item.CntFed;
                            sheet.Cells[row, 82].Value = svod_item.CntReg;
                            sheet.Cells[row, 83].Value = svod_item.CntMun;
                            sheet.Cells[row, 84].Value = svod_item.CntOther;
                        }
                    }
                }

                return File(pck.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", outputFileName); ;
            }
        }
        /// <summary>
        /// Same flow for sheet "стр.14", using reportsubjectrazdel5_1_form and the
        /// ReportSubjectRazdel51 table.
        /// </summary>
        public IActionResult ReportSub51(int? region_id, int? period_id)
        {
            string template = "ReportSub51.xlsx";
            string outputFileName = "ReportSub51_" + region_id.ToString() + ".xlsx";
            var templatePath = new FileInfo(_paths.GetReportPath(template));

            var ac_period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            outputFileName = "ReportSub51_" + region_id.ToString() + "_" + ac_period.EndDate.ToString("yyyyMMdd") + ".xlsx";

            UserAuthInfo uInfo = new UserAuthInfo(_db, this.User.Identity.Name);

            // открываем книгу Excel
            using (ExcelPackage pck = new ExcelPackage(templatePath))

            {

                // Перебираем все страницы текущей книги
                for (int a = 0; a < pck.Workbook.Worksheets.Count; a++)
                {
                    // Перебираем страницы по порядку
                    ExcelWorksheet sheet = pck.Workbook.Worksheets[a];

                    // Only this sheet gets data; the rest of the template is returned as is.
                    if (sheet.Name == "стр.14")
                    {
                        //Получаем данные
                        _db.Database
                            .ExecuteSqlInterpolated($"select reportsubjectrazdel5_1_form({uInfo.User_id},{period_id},{region_id})"); // На сервере

                        // The rows read here come after the reportsubjectrazdel5_1_form call for
                        // the same user, period and region.
                        var list = _db.ReportSubjectRazdel51.Where(x => x.Region == region_id).
                            Where(x => x.Accountingperiod == period_id).
                             Where(x => x.Type == 1).AsQueryable().OrderBy(c => c.Id).ToList();

                        int row;
                        foreach (var svod_item in list)
                        {
                            // The row comes from the Indexrepsubrazdel50 property of these rows
                            // with an offset of 6, so index 1 writes row 7.
                            row = svod_item.Indexrepsubrazdel50 + 6;

                            // Columns 79 to 86 alternate fact and plan values for four groups in
                            // order: All, Reg, Mun and Other.
                            sheet.Cells[row, 79].Value = svod_item.CntAllFact;
                            sheet.Cells[row, 80].Value = svod_item.CntAllPlan;
                            sheet.Cells[row, 81].Value = svod_item.CntRegFact;
                            sheet.Cells[row, 82].Value = svod_item.CntRegPlan;
                            sheet.Cells[row, 83].Value = svod_item.CntMunFact;
                            sheet.Cells[row, 84].Value = svod_item.CntMunPlan;
                            sheet.Cells[row, 85].Value = svod_item.CntOtherFact;
                            sheet.Cells[row, 86].Value = svod_item.CntOtherPlan;
                        }
                    }
                }

                // The bytes are produced before the package is disposed, and the name carries the
                // region and period end date.
                return File(pck.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", outputFileName); ;
            }
        }
    }
}
