/*
 * Fills a copy of an Excel workbook template for one region and one accounting period, and returns
 * it as a downloadable .xlsx file. The action first loads the period, the region and the current
 * user's record. It then walks every worksheet of the template and chooses the filling code by the
 * sheet's name. Most sheets call a database function with the user, period and region ids, read
 * the matching Type 1 rows of one ReportSubjectRazdel table in a fixed order, and write each
 * record's counts into fixed columns of a row derived from the record's index or kind. Running
 * totals are declared inside the sheet loop, so each sheet starts from zero. Any exception inside
 * the try block is logged, and the user is redirected instead of receiving a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using ipra.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using OfficeOpenXml;

namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// Action taking nullable region and period ids from the request. The same pair filters
        /// every query and is passed to every database function below, so one pair selects all data
        /// in the workbook. On success it returns the filled workbook as a file. When anything
        /// inside the try block throws, it returns a redirect to the Subject_reports action of the
        /// Dictionary controller.
        /// </summary>
        public IActionResult ReportSub(int? region_id, int? period_id)
        {
            // Template workbook name, turned into a full path by _paths.GetReportPath. The
            // workbook is opened from that path and filled in memory.
            string fileSource = "ReportSub.xlsx";
            // Provisional download name built from the region id alone. A null region_id turns
            // into an empty string here, giving "ReportSub_.xlsx". The name is replaced inside the
            // try block once the period's end date is known.
            string fileName = "ReportSub_" + region_id.ToString() + ".xlsx";

            // Only describes the path. Nothing is read from it until the ExcelPackage below opens
            // it inside the try block.
            FileInfo existingFile = new FileInfo(_paths.GetReportPath(fileSource));
            // Everything from the period lookup to building the file runs inside this try, so a
            // failure at any step ends in the catch below rather than in a partial download.
            try
            {

                // FirstOrDefault returns null when no period has this id. The EndDate access on
                // the next line then throws, and control goes to the catch and the redirect.
                var accountingPeriod = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
                // Final download name: "ReportSub_", the region id, an underscore, the period's
                // end date as eight yyyyMMdd digits, then ".xlsx". For region 12 that is
                // "ReportSub_12_" followed by those digits.
                fileName = "ReportSub_" + region_id.ToString() + "_"+ accountingPeriod.EndDate.ToString("yyyyMMdd") + ".xlsx";

            // The region is filtered by its id and ordered by Id. Only sheet "стр.1" reads it, to
            // print the region's name.
            var Regions = _db.DicRegions.Where(x => x.Id == region_id).AsQueryable();
            var listRegions = Regions.OrderBy(c => c.Id).ToList();


            // Looks up the current user's record from the database by the identity name. Its
            // User_id is the first argument of every database function called below. It is built
            // once, before the sheet loop, so one lookup serves all sheets.
            UserAuthInfo authInfo = new UserAuthInfo(_db, User.Identity.Name);


                // The using block disposes the package when the method leaves. The byte array for
                // the response is produced inside this block, before disposal, so the workbook is
                // still open when it is serialized.
                using (ExcelPackage package = new ExcelPackage(existingFile))
                {
                    // Sheets are visited by index in the template's own order. That order also
                    // decides the order of the database function calls. No values carry from one
                    // sheet to the next.
                    for (int i = 0; i < package.Workbook.Worksheets.Count; i++)
                    {
                        // Each sheet is fetched by position and then handled only by its Name, so
                        // renaming a sheet in the template changes which code fills it.
                        ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                        // Scratch variables for one sheet. Because they are declared inside the
                        // loop, every sheet starts with an empty Period and all counters at zero.
                        // Several sheets reuse these counters as generic totals (for example,
                        // culture and sport totals on "стр.21"), so read each one by where it is
                        // written, not by its name.
                        string Period = "";
                        int sumCntWoman1, sumCntWoman2, sumCntMan1, sumCntMan2, sumCntChild1, sumCntChild2, sumCntChild3, sumCntChild4, sumCntChild5;
                        sumCntWoman1 = sumCntWoman2 = sumCntMan1 = sumCntMan2 = sumCntChild1 = sumCntChild2 = sumCntChild3 = sumCntChild4 = sumCntChild5 = 0;

                        // Sheet names must match exactly. A sheet whose name has no case here
                        // reaches default and keeps its template contents. The local `sum`,
                        // declared in the "стр.2" section, shares the whole switch's scope, and
                        // later sections reuse it as a total or as a row number.
                        switch (worksheet.Name)
                        {
                            // First sheet: header text only, with no database function and no
                            // counts.
                            case "стр.1":
                                // "D" is the long date pattern of the current culture, so the
                                // wording of both dates depends on the server's culture settings.
                                // Both dates come from the period loaded above.
                                Period = "за отчетный период с " + accountingPeriod.BeginDate.ToString("D") + " по " + accountingPeriod.EndDate.ToString("D");
                                // The period text goes to row 7, column 27 of the sheet.
                                worksheet.Cells[7, 27].Value = Period;

                                // Each pass overwrites Period with a region name, so the loop
                                // leaves the name of the last region in the list. With the Id
                                // filter, that is the requested region.
                                foreach (var item in listRegions)
                                {
                                    // If no region matches, the loop body never runs, and Period
                                    // still holds the period text, which is then written a second
                                    // time in the next cell.
                                    Period = item.Name;
                                }

                                // Row 8, column 32 receives the region name, or the period text
                                // when the region list is empty.
                                worksheet.Cells[8, 32].Value = Period;

                                break;

                            // Unlike the other numbered sheets, "стр.2" calls no database function
                            // before its query and reads Type 0 rows instead of Type 1.
                            case "стр.2":
                                var reportSubject2 = _db.ReportSubjectRazdel10.Where(x => x.Region == region_id)
                            .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 0).AsQueryable();

                                // The list is ordered by its index, so rows are written top to
                                // bottom. Each record's sheet row is index + 6.
                                var listReportSubject2 = reportSubject2.OrderBy(c => c.Indexrepsubrazdel10).ToList();

                                foreach (var rs in listReportSubject2)
                                {
                                    // Example: index 1 maps to row 7, index 2 to row 8, and index
                                    // 3 to row 9. Any other index falls to default and writes
                                    // nothing.
                                    switch (rs.Indexrepsubrazdel10 + 6)
                                    {
                                        // Row 7 gets no per-record values here. Its column 79 is
                                        // filled after the loop with the sum of rows 8 and 9.
                                        case 7:
                                          
                                            break;

                                        case 8:
                                            // sumCntWoman1 holds women plus men despite its name.
                                            // For example, 40 women and 25 men give 65 in column
                                            // 79 of row 8, with the parts and the 18–59 counts in
                                            // columns 80 to 83.
                                            sumCntWoman1 = rs.CntWomanAll + rs.CntManAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 79].Value = sumCntWoman1;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 80].Value = rs.CntWomanAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 81].Value = rs.CntWoman1859;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 82].Value = rs.CntManAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 83].Value = rs.CntMan1859;

                                         
                                            break;

                                        case 9:
                                            // sumCntWoman2 holds the children total over six age
                                            // and sex buckets. It goes to column 79 of row 9, with
                                            // each bucket in columns 84 to 89.
                                            sumCntWoman2 = rs.CntChildMan03 + rs.CntChildWoman03 + rs.CntChildMan47 + rs.CntChildWoman47 + rs.CntChildMan817 + rs.CntChildWoman817;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 79].Value = sumCntWoman2;

                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 84].Value = rs.CntChildMan03;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 85].Value = rs.CntChildWoman03;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 86].Value = rs.CntChildMan47;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 87].Value = rs.CntChildWoman47;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 88].Value = rs.CntChildMan817;
                                            worksheet.Cells[(rs.Indexrepsubrazdel10 + 6), 89].Value = rs.CntChildWoman817;
                                            break;

                                        // Records with an index other than 2 or 3 add nothing to
                                        // the totals.
                                        default:
                                            break;
                                    }
                                }

                                // Row 7, column 79 gets adults plus children, for example 65 + 30
                                // = 95. If row 8 or row 9 is missing, its part stays at the zero
                                // set for this sheet.
                                int sum = sumCntWoman1 + sumCntWoman2;
                                worksheet.Cells[7, 79].Value = sum;
                                break;

                            // This and later sheets share one pattern: call a database function,
                            // query its table for this region and period, then copy fields into
                            // cells.
                            case "стр.3":

                                // The function runs before the query, so anything it writes for
                                // this user, period and region is already in place when the rows
                                // are read. EF Core turns the {0},{1},{2} placeholders into
                                // parameters rather than pasting the values into the SQL text.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel2_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);
                                var reportSubject3 = _db.ReportSubjectRazdel20.Where(x => x.Region == region_id)
                                              .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                // Ordered by index, so row 7 (index 1) is handled before rows 8 to
                                // 11. The totals below depend on this order.
                                var listReportSubject3 = reportSubject3.OrderBy(c => c.Indexrepsubrazdel20).ToList();

                                foreach (var rs in listReportSubject3)
                                {

                                    // Only rows 7 to 11 (indexes 1 to 5) get cells. Row 7 fills
                                    // every column group. Rows 8 and 9 fill the CntAll/CntStac
                                    // columns and the adult columns. Rows 10 and 11 fill the
                                    // CntAll/CntStac columns and the child columns. All other rows
                                    // are skipped.
                                    switch (rs.Indexrepsubrazdel20 + 6)
                                    {
                                        case 7:
                                            // Both totals are first seeded from row 7's own parts,
                                            // so they have a value even when rows 8 or 10 are
                                            // absent. The `sum` set here is replaced after the
                                            // loop.
                                            sumCntWoman1 = rs.CntWomanAll + rs.CntManAll;
                                            sumCntWoman2 = rs.CntChildMan03 + rs.CntChildWoman03 + rs.CntChildMan47 + rs.CntChildWoman47 + rs.CntChildMan817 + rs.CntChildWoman817;
                                            sum = sumCntWoman1;

                                            // Row 7, column 79 gets CntAll here, but the total
                                            // written after the loop lands in the same cell and
                                            // replaces it.
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 79].Value = rs.CntAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 80].Value = rs.CntStac1;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 81].Value = rs.CntStac2;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 82].Value = rs.CntStac3;

                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 83].Value = rs.CntWomanAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 84].Value = rs.CntWoman1859;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 85].Value = rs.CntManAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 86].Value = rs.CntMan1859;

                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 87].Value = rs.CntChildMan03;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 88].Value = rs.CntChildWoman03;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 89].Value = rs.CntChildMan47;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 90].Value = rs.CntChildWoman47;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 91].Value = rs.CntChildMan817;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 92].Value = rs.CntChildWoman817;

                                            break;

                                        case 8:
                                        case 9:
                                            // Only row 8 replaces the adult total. Because the
                                            // list is sorted ascending, row 8 runs after row 7 and
                                            // its value wins. For example, row 7 gives 50 and row
                                            // 8 gives 48, so 48 is used. Row 9 is written but not
                                            // counted.
                                            if (rs.Indexrepsubrazdel20 + 6 == 8)
                                                sumCntWoman1 = rs.CntWomanAll + rs.CntManAll;

                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 79].Value = rs.CntAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 80].Value = rs.CntStac1;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 81].Value = rs.CntStac2;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 82].Value = rs.CntStac3;

                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 83].Value = rs.CntWomanAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 84].Value = rs.CntWoman1859;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 85].Value = rs.CntManAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 86].Value = rs.CntMan1859;

                                            break;

                                        case 10:
                                        case 11:
                                            // In the same way, only row 10 replaces the children
                                            // total seeded from row 7. Row 11 is written but not
                                            // counted.
                                            if (rs.Indexrepsubrazdel20 + 6 == 10)
                                                sumCntWoman2 = rs.CntChildMan03 + rs.CntChildWoman03 + rs.CntChildMan47 + rs.CntChildWoman47 + rs.CntChildMan817 + rs.CntChildWoman817;

                                            // Rows 10 and 11 skip columns 83 to 86, so their adult
                                            // cells keep the template's contents.
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 79].Value = rs.CntAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 80].Value = rs.CntStac1;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 81].Value = rs.CntStac2;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 82].Value = rs.CntStac3;

                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 87].Value = rs.CntChildMan03;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 88].Value = rs.CntChildWoman03;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 89].Value = rs.CntChildMan47;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 90].Value = rs.CntChildWoman47;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 91].Value = rs.CntChildMan817;
                                            worksheet.Cells[(rs.Indexrepsubrazdel20 + 6), 92].Value = rs.CntChildWoman817;

                                            break;

                                        default:
                                            break;
                                    }
                                }
                                // The final total goes to row 7, column 79, for example 48 + 20 =
                                // 68. With no rows at all, both parts stay 0, and 0 is written.
                                sum = sumCntWoman1 + sumCntWoman2;
                                worksheet.Cells[7, 79].Value = sum;
                                break;

                            // Fills columns 140 to 147 with adult and child figures. The sheet row
                            // is index + 6.
                            case "стр.4":

                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel2_1_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject4 = _db.ReportSubjectRazdel21.Where(x => x.Region == region_id)
                                             .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject4 = reportSubject4.OrderBy(c => c.Indexrepsubrazdel21).ToList();

                                foreach (var rs in listReportSubject4)
                                {
                                    // The switch picks a column subset by target row. Worked
                                    // example: index 7 maps to row 13, and index 12 maps to row
                                    // 18.
                                    switch (rs.Indexrepsubrazdel21 + 6)
                                    {
                                        // Row 13 gets the adult total in column 140 and all child
                                        // columns, but none of the adult breakdown in columns 141
                                        // to 143.
                                        case 13:

                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 140].Value = rs.CntAllAdult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 144].Value = rs.CntAllChild;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 145].Value = rs.CntStac1Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 146].Value = rs.CntStac2Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 147].Value = rs.CntStac3Child;
                                            break;

                                        // Row 18 gets only the child columns, 144 to 147. Its
                                        // adult cells keep the template's contents.
                                        case 18:
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 144].Value = rs.CntAllChild;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 145].Value = rs.CntStac1Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 146].Value = rs.CntStac2Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 147].Value = rs.CntStac3Child;
                                            break;

                                        // Every other row gets the full adult set (140 to 143) and
                                        // the full child set (144 to 147).
                                        default:
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 140].Value = rs.CntAllAdult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 141].Value = rs.CntStac1Adult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 142].Value = rs.CntStac2Adult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 143].Value = rs.CntStac3Adult;

                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 144].Value = rs.CntAllChild;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 145].Value = rs.CntStac1Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 146].Value = rs.CntStac2Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel21 + 6), 147].Value = rs.CntStac3Child;
                                            break;
                                    }
                                }
                                break;

                            // Same column layout as "стр.4", with row = index + 6.
                            case "стр.5":

                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel3_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject5 = _db.ReportSubjectRazdel30.Where(x => x.Region == region_id)
                                             .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject5 = reportSubject5.OrderBy(c => c.Indexrepsubrazdel30).ToList();

                                foreach (var rs in listReportSubject5)
                                {
                                    switch (rs.Indexrepsubrazdel30 + 6)
                                    {
                                        // Rows 11 and 12 (indexes 5 and 6) get only child columns
                                        // 144 to 147.
                                        case 11:
                                        case 12:
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 144].Value = rs.CntAllChild;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 145].Value = rs.CntStac1Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 146].Value = rs.CntStac2Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 147].Value = rs.CntStac3Child;
                                            break;

                                        // All other rows get both the adult and the child column
                                        // groups.
                                        default:
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 140].Value = rs.CntAllAdult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 141].Value = rs.CntStac1Adult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 142].Value = rs.CntStac2Adult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 143].Value = rs.CntStac3Adult;

                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 144].Value = rs.CntAllChild;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 145].Value = rs.CntStac1Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 146].Value = rs.CntStac2Child;
                                            worksheet.Cells[(rs.Indexrepsubrazdel30 + 6), 147].Value = rs.CntStac3Child;
                                            break;
                                    }
                                }
                                break;

                            // Row offset on this sheet is +7, one more than on most sheets, so
                            // index 1 lands on row 8.
                            case "стр.6":

                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel4_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject6 = _db.ReportSubjectRazdel40.Where(x => x.Region == region_id)
                                             .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject6 = reportSubject6.OrderBy(c => c.Indexrepsubrazdel40).ToList();

                                foreach (var rs in listReportSubject6)
                                {
                                    // Each record writes five values into columns 79 to 83, with
                                    // no switch. Every index is written, whatever its value.
                                    worksheet.Cells[(rs.Indexrepsubrazdel40 + 7), 79].Value = rs.CntAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel40 + 7), 80].Value = rs.CntAllAdult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel40 + 7), 81].Value = rs.CntCentrAdult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel40 + 7), 82].Value = rs.CntAllChild;
                                    worksheet.Cells[(rs.Indexrepsubrazdel40 + 7), 83].Value = rs.CntCentrChild;
                                }

                                break;

                            case "стр.7":

                                // Records are keyed by Diseasemainclass rather than by an index
                                // column, and row = class + 7. For example, class 1 maps to row 8.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel4_1_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject7 = _db.ReportSubjectRazdel41.Where(x => x.Region == region_id)
                                             .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject7 = reportSubject7.OrderBy(c => c.Diseasemainclass).ToList();

                                foreach (var rs in listReportSubject7)
                                {
                                    // Columns 72 to 77 hold two triples of appeal counts (all,
                                    // adult, child). Columns 78 to 86 hold three such triples of
                                    // hospital counts.
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 72].Value = rs.Cntappeal1All;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 73].Value = rs.Cntappeal1Adult;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 74].Value = rs.Cntappeal1Child;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 75].Value = rs.Cntappeal2All;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 76].Value = rs.Cntappeal2Adult;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 77].Value = rs.Cntappeal2Child;

                                    worksheet.Cells[(rs.Diseasemainclass + 7), 78].Value = rs.Cnthospital1All;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 79].Value = rs.Cnthospital1Adult;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 80].Value = rs.Cnthospital1Child;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 81].Value = rs.Cnthospital2All;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 82].Value = rs.Cnthospital2Adult;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 83].Value = rs.Cnthospital2Child;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 84].Value = rs.Cnthospital3All;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 85].Value = rs.Cnthospital3Adult;
                                    worksheet.Cells[(rs.Diseasemainclass + 7), 86].Value = rs.Cnthospital3Child;
                                }
                                break;

                            case "стр.9":
                                // Row = index + 5, so index 1 maps to row 6. Eight columns, 79 to
                                // 86, hold four adult/child pairs.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel4_2_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject9 = _db.ReportSubjectRazdel42.Where(x => x.Region == region_id)
                                            .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject9 = reportSubject9.OrderBy(c => c.Indexrepsubrazdel42).ToList();

                                foreach (var rs in listReportSubject9)
                                {

                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 79].Value = rs.CntFunds1Adult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 80].Value = rs.CntFunds1Child;
                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 81].Value = rs.CntFunds2Adult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 82].Value = rs.CntFunds2Child;
                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 83].Value = rs.CntFunds3Adult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 84].Value = rs.CntFunds3Child;

                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 85].Value = rs.CntFunds4Adult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel42 + 5), 86].Value = rs.CntFunds4Child;
                                }
                                break;

                            case "стр.10":
                                // Row = index + 4, so index 1 maps to row 5. Only columns 79 and
                                // 80 are written.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel4_3_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject10 = _db.ReportSubjectRazdel43.Where(x => x.Region == region_id)
                                      .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject10 = reportSubject10.OrderBy(c => c.Indexrepsubrazdel43).ToList();

                                foreach (var rs in listReportSubject10)
                                {
    
                                    worksheet.Cells[(rs.Indexrepsubrazdel43 + 4), 79].Value = rs.CntAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel43 + 4), 80].Value = rs.CntFiliall;
                                }

                                break;

                            case "стр.11":
                                // Row = index + 5. Column 79 is computed as adult plus child, for
                                // example 12 + 8 = 20, with the parts in columns 80 and 81.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel4_3_1_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject11 = _db.ReportSubjectRazdel431.Where(x => x.Region == region_id)
                                      .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject11 = reportSubject11.OrderBy(c => c.Indexrepsubrazdel431).ToList();


                                foreach (var rs in listReportSubject11)
                                {

                                    worksheet.Cells[(rs.Indexrepsubrazdel431 + 5), 79].Value = rs.CntAdult + rs.CntChild;
                                    worksheet.Cells[(rs.Indexrepsubrazdel431 + 5), 80].Value = rs.CntAdult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel431 + 5), 81].Value = rs.CntChild;

                                }

                                break;

                            case "стр.12":
                                // Row = index + 5, and the layout depends on the row.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel4_4_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject12 = _db.ReportSubjectRazdel44.Where(x => x.Region == region_id)
                                           .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();

                                var listReportSubject12 = reportSubject12.OrderBy(c => c.Indexrepsubrazdel44).ToList();
                                
                                foreach (var rs in listReportSubject12)
                                {
                                    // Row 6 (index 1) gets only CntExtracts in column 79. Every
                                    // other row fills columns 80 to 82, with adult plus child in
                                    // column 80, and leaves column 79 untouched.
                                    switch (rs.Indexrepsubrazdel44+5)
                                    {
                                        case 6:
                                            worksheet.Cells[(rs.Indexrepsubrazdel44 + 5), 79].Value = rs.CntExtracts;
                                            break;
                                        default:
                                            worksheet.Cells[(rs.Indexrepsubrazdel44 + 5), 80].Value = rs.CntAdult + rs.CntChild;
                                            worksheet.Cells[(rs.Indexrepsubrazdel44 + 5), 81].Value = rs.CntAdult;
                                            worksheet.Cells[(rs.Indexrepsubrazdel44 + 5), 82].Value = rs.CntChild;
                                            break;
                                    }
                                   
                                }
                                break;

                            case "стр.13":
                                // Row = index + 6. Six counts fill columns 79 to 84.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject13 = _db.ReportSubjectRazdel50.Where(x => x.Region == region_id)
                                     .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject13 = reportSubject13.OrderBy(c => c.Indexrepsubrazdel50).ToList();

                                foreach (var rs in listReportSubject13)
                                {
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 79].Value = rs.CntAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 80].Value = rs.CntSelo;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 81].Value = rs.CntFed;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 82].Value = rs.CntReg;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 83].Value = rs.CntMun;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 84].Value = rs.CntOther;
                                }

                                break;

                            case "стр.14":
                                // The Razdel51 rows are ordered and placed by a property named
                                // Indexrepsubrazdel50, with row = that value + 6.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_1_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject14 = _db.ReportSubjectRazdel51.Where(x => x.Region == region_id)
                                     .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject14 = reportSubject14.OrderBy(c => c.Indexrepsubrazdel50).ToList();

                                foreach (var rs in listReportSubject14)
                                {
                                    // Four fact/plan pairs fill columns 79 to 86, with the fact
                                    // value first in each pair.
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 79].Value = rs.CntAllFact;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 80].Value = rs.CntAllPlan;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 81].Value = rs.CntRegFact;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 82].Value = rs.CntRegPlan;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 83].Value = rs.CntMunFact;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 84].Value = rs.CntMunPlan;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 85].Value = rs.CntOtherFact;
                                    worksheet.Cells[(rs.Indexrepsubrazdel50 + 6), 86].Value = rs.CntOtherPlan;
                                }
                                break;

                            case "стр.15":
                                // Row = index + 6. Ten columns, 79 to 88, hold the total and then
                                // three adult/child/all triples.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_2_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject15 = _db.ReportSubjectRazdel52.Where(x => x.Region == region_id)
                                      .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject15 = reportSubject15.OrderBy(c => c.Indexrepsubrazdel52).ToList();

                                foreach (var rs in listReportSubject15)
                                {
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 79].Value = rs.CntAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 80].Value = rs.CntRegAdult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 81].Value = rs.CntRegChild;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 82].Value = rs.CntRegAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 83].Value = rs.CntMunAdult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 84].Value = rs.CntMunChild;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 85].Value = rs.CntMunAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 86].Value = rs.CntOtherAdult;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 87].Value = rs.CntOtherChild;
                                    worksheet.Cells[(rs.Indexrepsubrazdel52 + 6), 88].Value = rs.CntOtherAll;
                                }
                                break;

                            case "стр.16":
                                // Rows come from Medicalorganizationkind + 5, ordered by that
                                // kind.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_3_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject16 = _db.ReportSubjectRazdel53.Where(x => x.Region == region_id)
                                     .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject16 = reportSubject16.OrderBy(c => c.Medicalorganizationkind).ToList();

                                foreach (var rs in listReportSubject16)
                                {
                                    // Rows 6, 17 and 27 (kinds 1, 12 and 22) skip column 66, so
                                    // IsAvailability is written only for other kinds. Every row
                                    // gets CntOrg in column 65 and the six bed counts in columns
                                    // 67 to 72.
                                    switch (rs.Medicalorganizationkind + 5)
                                    {
                                        case 6:
                                        case 17:
                                        case 27:
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 65].Value = rs.CntOrg;

                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 67].Value = rs.Cntbeds11;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 68].Value = rs.Cntbeds12;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 69].Value = rs.Cntbeds13;

                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 70].Value = rs.Cntbeds21;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 71].Value = rs.Cntbeds22;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 72].Value = rs.Cntbeds23;
                                            break;
                                        default:
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 65].Value = rs.CntOrg;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 66].Value = rs.IsAvailability;

                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 67].Value = rs.Cntbeds11;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 68].Value = rs.Cntbeds12;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 69].Value = rs.Cntbeds13;

                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 70].Value = rs.Cntbeds21;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 71].Value = rs.Cntbeds22;
                                            worksheet.Cells[(rs.Medicalorganizationkind + 5), 72].Value = rs.Cntbeds23;
                                            break;
                                    }
                                }
                                break;

                            case "стр.17":
                                // This sheet takes two sections: social protection kinds first,
                                // then education kinds further down.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_4_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject17 = _db.ReportSubjectRazdel54.Where(x => x.Region == region_id)
                                     .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject17 = reportSubject17.OrderBy(c => c.Socprotectorganizationkind).ToList();

                                foreach (var rs in listReportSubject17)
                                {
                                    // The row offset shrinks as the kind grows: below 6 it is +5,
                                    // from 6 to 13 it is +4, and above 13 it is +3. For example,
                                    // kind 3 maps to row 8, kind 10 to row 14, and kind 20 to row
                                    // 23.
                                    if (rs.Socprotectorganizationkind < 6)
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 5), 79].Value = rs.CntAdult;
                                    else if ((rs.Socprotectorganizationkind > 5) && (rs.Socprotectorganizationkind < 14))
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 4), 79].Value = rs.CntAdult;
                                    else if ((rs.Socprotectorganizationkind > 13))
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 3), 79].Value = rs.CntAdult;

                                    // The same three-way row choice is repeated for the child
                                    // count in column 80.
                                    if (rs.Socprotectorganizationkind < 6)
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 5), 80].Value = rs.CntChild;
                                    else if ((rs.Socprotectorganizationkind > 5) && (rs.Socprotectorganizationkind < 14))
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 4), 80].Value = rs.CntChild;
                                    else if ((rs.Socprotectorganizationkind > 13))
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 3), 80].Value = rs.CntChild;

                                    // The same three-way row choice again, for the total in column
                                    // 81.
                                    if (rs.Socprotectorganizationkind < 6)
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 5), 81].Value = rs.CntAll;
                                    else if ((rs.Socprotectorganizationkind > 5) && (rs.Socprotectorganizationkind < 14))
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 4), 81].Value = rs.CntAll;
                                    else if ((rs.Socprotectorganizationkind > 13))
                                        worksheet.Cells[(rs.Socprotectorganizationkind + 3), 81].Value = rs.CntAll;
                                }


                                // The second database function runs only after the social
                                // protection cells are written. Its rows start lower on the same
                                // sheet.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_form({0},{1},{2})", authInfo.User_id, period_id, region_id);
                                var reportSubject18 = _db.ReportSubjectRazdel55.Where(x => x.Region == region_id)
                                         .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                // Rows come from Educationorganizationkind + 23, so kind 1 maps to
                                // row 24.
                                var listReportSubject18 = reportSubject18.OrderBy(c => c.Educationorganizationkind).ToList();

                                foreach (var rs in listReportSubject18)
                                {
                                    // Rows 25 and 33 (kinds 2 and 10) get only the child count in
                                    // column 80. All other rows get adult, child and total in
                                    // columns 79 to 81.
                                    switch (rs.Educationorganizationkind+23)
                                    {
                                        case 25:
                                        case 33:
                                            worksheet.Cells[(rs.Educationorganizationkind + 23), 80].Value = rs.CntChild;
                                            break;
                                        default:
                                            worksheet.Cells[(rs.Educationorganizationkind + 23), 79].Value = rs.CntAdult;
                                            worksheet.Cells[(rs.Educationorganizationkind + 23), 80].Value = rs.CntChild;
                                            worksheet.Cells[(rs.Educationorganizationkind + 23), 81].Value = rs.CntAll;
                                            break;
                                    }
                                }
                                break;

                            case "стр.18":
                                // Row = index + 5, written in columns 119 to 121.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_1_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject19 = _db.ReportSubjectRazdel551.Where(x => x.Region == region_id)
                                     .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject19 = reportSubject19.OrderBy(c => c.Indexrepsubrazdel551).ToList();

                                foreach (var rs in listReportSubject19)
                                {
                                    // Row 6 (index 1) gets only CntAll in column 119. Other rows
                                    // get the two survey counts in columns 120 and 121.
                                    switch (rs.Indexrepsubrazdel551 + 5)
                                    {
                                        case 6:
                                            worksheet.Cells[(rs.Indexrepsubrazdel551 + 5), 119].Value = rs.CntAll;
                                            break;
                                        default:
                                            worksheet.Cells[(rs.Indexrepsubrazdel551 + 5), 120].Value = rs.CntSurveyAll;
                                            worksheet.Cells[(rs.Indexrepsubrazdel551 + 5), 121].Value = rs.CntSurveyConclusion;
                                            break;
                                    }
                                }
                                break;

                            case "стр.19":
                                // Row = index + 5, with two counts in columns 119 and 120.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_2_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject20 = _db.ReportSubjectRazdel552.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject20 = reportSubject20.OrderBy(c => c.Indexrepsubrazdel552).ToList();

                                foreach (var rs in listReportSubject20)
                                {
                                    worksheet.Cells[(rs.Indexrepsubrazdel552 + 5), 119].Value = rs.CntPprAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel552 + 5), 120].Value = rs.CntPprEvent;
                                }
                                break;

                            case "стр.20":
                                // Row = index + 4. Values go to column 72, then to columns 85 and
                                // 86, skipping the columns in between.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_3_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject21 = _db.ReportSubjectRazdel553.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject21 = reportSubject21.OrderBy(c => c.Indexrepsubrazdel553).ToList();

                                foreach (var rs in listReportSubject21)
                                {
                                    worksheet.Cells[(rs.Indexrepsubrazdel553+4), 72].Value = rs.CntAll;
                                    worksheet.Cells[(rs.Indexrepsubrazdel553 + 4), 85].Value = rs.Cnt9class;
                                    worksheet.Cells[(rs.Indexrepsubrazdel553 + 4), 86].Value = rs.Cnt11class;
                                }
                                break;

                            case "стр.21":
                                // This sheet takes two sections: culture organization kinds, then
                                // sport organization kinds, each with its own totals row.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_6_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject22 = _db.ReportSubjectRazdel56.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject22 = reportSubject22.OrderBy(c => c.Cultureorganizationkind).ToList();

                                foreach (var rs in listReportSubject22)
                                {
                                    // Culture kind 1 is left out of the totals. Kinds 2 and above
                                    // add into sumCntWoman1 (adult), sumCntWoman2 (child) and
                                    // sumCntMan1 (all). For example, adult counts of 4 and 6 for
                                    // kinds 2 and 3 give 10.
                                    if (rs.Cultureorganizationkind > 1)
                                    {
                                        sumCntWoman1 += rs.CntAdult;
                                        sumCntWoman2 += rs.CntChild;
                                        sumCntMan1 += rs.CntAll;
                                    }
                                    // Every kind is also written at row kind + 5, so kind 1 lands
                                    // on row 6.
                                    worksheet.Cells[(rs.Cultureorganizationkind+5), 79].Value = rs.CntAdult;
                                    worksheet.Cells[(rs.Cultureorganizationkind + 5), 80].Value = rs.CntChild;
                                    worksheet.Cells[(rs.Cultureorganizationkind + 5), 81].Value = rs.CntAll;
                                }
                                // The totals go to row 6 and replace the values written there for
                                // kind 1. If only kind 1 exists, the totals are 0.
                                worksheet.Cells[6, 79].Value = sumCntWoman1;
                                worksheet.Cells[6, 80].Value = sumCntWoman2;
                                worksheet.Cells[6, 81].Value = sumCntMan1;

                                // The sport section runs after the culture cells are written. It
                                // uses the counters not touched above.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_7_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject31 = _db.ReportSubjectRazdel57.Where(x => x.Region == region_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject31 = reportSubject31.OrderBy(c => c.Sportorganizationkind).ToList();

                                foreach (var rs in listReportSubject31)
                                {
                                    // Sport kind 1 is neither summed nor written. Every kind above
                                    // 1 adds to the grand totals in sumCntChild3, sumCntChild4 and
                                    // sumCntChild5.
                                    if (rs.Sportorganizationkind > 1)
                                    {
                                        sumCntChild3 += rs.CntAdult;
                                        sumCntChild4 += rs.CntChild;
                                        sumCntChild5 += rs.CntAll;

                                        // Kinds 8 to 11 are merged into one subtotal (sumCntMan2,
                                        // sumCntChild1, sumCntChild2) instead of getting a row
                                        // each.
                                        if ((rs.Sportorganizationkind == 8) || (rs.Sportorganizationkind == 9) || (rs.Sportorganizationkind == 10) || (rs.Sportorganizationkind == 11))
                                        {
                                            sumCntMan2 += rs.CntAdult;
                                            sumCntChild1 += rs.CntChild;
                                            sumCntChild2 += rs.CntAll;

                                            // The subtotal is written to row 25 only when a kind
                                            // 11 record arrives. Because of the ascending sort,
                                            // kinds 8 to 10 have already been added by then.
                                            // Without a kind 11 record, row 25 is not written.
                                            if (rs.Sportorganizationkind == 11)
                                            {
                                                worksheet.Cells[25, 79].Value = sumCntMan2;
                                                worksheet.Cells[25, 80].Value = sumCntChild1;
                                                worksheet.Cells[25, 81].Value = sumCntChild2;
                                            }

                                        }
                                        else
                                        {
                                            // Other kinds map to kind + 17: kind 2 goes to row 19,
                                            // kind 7 to row 24, and kind 13 to row 30. Kind 12 is
                                            // the exception and goes to row 26, directly below the
                                            // merged row 25.
                                            int sportRow = rs.Sportorganizationkind + 17;
                                            if (rs.Sportorganizationkind == 12)
                                                sportRow = 26;
                                            worksheet.Cells[sportRow, 79].Value = rs.CntAdult;
                                            worksheet.Cells[sportRow, 80].Value = rs.CntChild;
                                            worksheet.Cells[sportRow, 81].Value = rs.CntAll;
                                        }

                                    }
                                }
                                // The grand totals go to row 18, columns 79 to 81. They include
                                // the merged kinds 8 to 11.
                                worksheet.Cells[18, 79].Value = sumCntChild3;
                                worksheet.Cells[18, 80].Value = sumCntChild4;
                                worksheet.Cells[18, 81].Value = sumCntChild5;

                                break;

                            case "стр.22":
                                // Row = Specialistpost + 6, ordered by that post. Columns 58 to 78
                                // are filled.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel6_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject23 = _db.ReportSubjectRazdel60.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject23 = reportSubject23.OrderBy(c => c.Specialistpost).ToList();

                                foreach (var rs in listReportSubject23)
                                {

                                    // Columns 58 to 60 hold computed sums of the adult, child and
                                    // "All" figures for plan, employed and fact. For example,
                                    // plans of 3, 2 and 1 give 6.
                                    worksheet.Cells[(rs.Specialistpost + 6), 58].Value = rs.CntpersAdultPlan + rs.CntpersChildPlan + rs.CntpersAllPlan;
                                    worksheet.Cells[(rs.Specialistpost + 6), 59].Value = rs.CntpersAdultEmployed + rs.CntpersChildEmployed + rs.CntpersAllEmployed;
                                    worksheet.Cells[(rs.Specialistpost + 6), 60].Value = rs.CntpersAdultFact + rs.CntpersChildFact + rs.CntpersAllFact;

                                    // Next come three groups of six columns: adult (61 to 66),
                                    // child (67 to 72) and "All" (73 to 78). Each group runs plan,
                                    // employed and fact, then the Centr plan, employed and fact.
                                    worksheet.Cells[(rs.Specialistpost + 6), 61].Value = rs.CntpersAdultPlan;
                                    worksheet.Cells[(rs.Specialistpost + 6), 62].Value = rs.CntpersAdultEmployed;
                                    worksheet.Cells[(rs.Specialistpost + 6), 63].Value = rs.CntpersAdultFact;
                                    worksheet.Cells[(rs.Specialistpost + 6), 64].Value = rs.CntpersAdultCentrPlan;
                                    worksheet.Cells[(rs.Specialistpost + 6), 65].Value = rs.CntpersAdultCentrEmployed;
                                    worksheet.Cells[(rs.Specialistpost + 6), 66].Value = rs.CntpersAdultCentrFact;

                                    worksheet.Cells[(rs.Specialistpost + 6), 67].Value = rs.CntpersChildPlan;
                                    worksheet.Cells[(rs.Specialistpost + 6), 68].Value = rs.CntpersChildEmployed;
                                    worksheet.Cells[(rs.Specialistpost + 6), 69].Value = rs.CntpersChildFact;
                                    worksheet.Cells[(rs.Specialistpost + 6), 70].Value = rs.CntpersChildCentrPlan;
                                    worksheet.Cells[(rs.Specialistpost + 6), 71].Value = rs.CntpersChildCentrEmployed;
                                    worksheet.Cells[(rs.Specialistpost + 6), 72].Value = rs.CntpersChildCentrFact;

                                    worksheet.Cells[(rs.Specialistpost + 6), 73].Value = rs.CntpersAllPlan;
                                    worksheet.Cells[(rs.Specialistpost + 6), 74].Value = rs.CntpersAllEmployed;
                                    worksheet.Cells[(rs.Specialistpost + 6), 75].Value = rs.CntpersAllFact;
                                    worksheet.Cells[(rs.Specialistpost + 6), 76].Value = rs.CntpersAllCentrPlan;
                                    worksheet.Cells[(rs.Specialistpost + 6), 77].Value = rs.CntpersAllCentrEmployed;
                                    worksheet.Cells[(rs.Specialistpost + 6), 78].Value = rs.CntpersAllCentrFact;
                                }
                                break;

                            case "стр.23":
                                // Row = Specialistpost + 5, one less than the previous sheet.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel6_1_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject24 = _db.ReportSubjectRazdel61.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject24 = reportSubject24.OrderBy(c => c.Specialistpost).ToList();

                                foreach (var rs in listReportSubject24)
                                {
                                    // Columns 79 and 80 hold computed need totals, without and
                                    // with Centr. Columns 81 to 86 then list adult, child and
                                    // "All" as need/Centr-need pairs.
                                    worksheet.Cells[(rs.Specialistpost + 5), 79].Value = rs.CntpersAdultNeed + rs.CntpersChildNeed + rs.CntpersAllNeed;
                                    worksheet.Cells[(rs.Specialistpost + 5), 80].Value = rs.CntpersAdultCentrNeed + rs.CntpersChildCentrNeed + rs.CntpersAllCentrNeed;

                                    worksheet.Cells[(rs.Specialistpost + 5), 81].Value = rs.CntpersAdultNeed;
                                    worksheet.Cells[(rs.Specialistpost + 5), 82].Value = rs.CntpersAdultCentrNeed;
                                    worksheet.Cells[(rs.Specialistpost + 5), 83].Value = rs.CntpersChildNeed;
                                    worksheet.Cells[(rs.Specialistpost + 5), 84].Value = rs.CntpersChildCentrNeed;
                                    worksheet.Cells[(rs.Specialistpost + 5), 85].Value = rs.CntpersAllNeed;
                                    worksheet.Cells[(rs.Specialistpost + 5), 86].Value = rs.CntpersAllCentrNeed;
                                }
                                break;

                            case "стр.24":
                                // Row = Specialistpost + 6.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel6_2_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject25 = _db.ReportSubjectRazdel62.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject25 = reportSubject25.OrderBy(c => c.Specialistpost).ToList();

                                foreach (var rs in listReportSubject25)
                                {
                                    // Column 79 holds Kvalif plus Prof, for example 4 + 3 = 7.
                                    // Column 80 holds the same sum for the Centr figures, and the
                                    // parts follow in columns 81 to 84.
                                    worksheet.Cells[(rs.Specialistpost + 6), 79].Value = rs.CntpersKvalif + rs.CntpersProf;
                                    worksheet.Cells[(rs.Specialistpost + 6), 80].Value = rs.CntpersCentrKvalif + rs.CntpersCentrProf;

                                    worksheet.Cells[(rs.Specialistpost + 6), 81].Value = rs.CntpersKvalif;
                                    worksheet.Cells[(rs.Specialistpost + 6), 82].Value = rs.CntpersCentrKvalif;
                                    worksheet.Cells[(rs.Specialistpost + 6), 83].Value = rs.CntpersProf;
                                    worksheet.Cells[(rs.Specialistpost + 6), 84].Value = rs.CntpersCentrProf;
                                }
                                break;

                            case "стр.25":
                                // Row = index + 4. Column 79 holds the sum of the three counts,
                                // for example 2 + 5 + 1 = 8, with each count in columns 80 to 82.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel7_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject26 = _db.ReportSubjectRazdel70.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject26 = reportSubject26.OrderBy(c => c.Indexrepsubrazdel70).ToList();

                                foreach (var rs in listReportSubject26)
                                {
                                    worksheet.Cells[(rs.Indexrepsubrazdel70 + 4), 79].Value = rs.CntMean + rs.CntHigher + rs.CntExtra;
                                    worksheet.Cells[(rs.Indexrepsubrazdel70 + 4), 80].Value = rs.CntMean;
                                    worksheet.Cells[(rs.Indexrepsubrazdel70 + 4), 81].Value = rs.CntHigher;
                                    worksheet.Cells[(rs.Indexrepsubrazdel70 + 4), 82].Value = rs.CntExtra;
                                }
                                break;

                            case "стр.26":
                                // Row = index + 4, with one evaluation flag, one date and one
                                // score per row.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel8_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject27 = _db.ReportSubjectRazdel80.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject27 = reportSubject27.OrderBy(c => c.Indexrepsubrazdel80).ToList();

                                foreach (var rs in listReportSubject27)
                                {
                                   

                                    // IsEvaluation is written as it stands. The date becomes
                                    // dd.MM.yyyy text, and the null-conditional call leaves the
                                    // cell null when there is no date. CntBal is written through
                                    // ToString, so that cell holds text.
                                    worksheet.Cells[(rs.Indexrepsubrazdel80 + 4), 79].Value = rs.IsEvaluation;
                                    worksheet.Cells[(rs.Indexrepsubrazdel80 + 4), 80].Value = rs.DateFactevaluation?.ToString("dd.MM.yyyy");
                                    worksheet.Cells[(rs.Indexrepsubrazdel80 + 4), 81].Value = rs.CntBal.ToString();
                                }
                                break;

                            case "стр.27":
                                // Row = index + 4, and only column 140 is written.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel9_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject28 = _db.ReportSubjectRazdel90.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject28 = reportSubject28.OrderBy(c => c.Indexrepsubrazdel90).ToList();

                                foreach (var rs in listReportSubject28)
                                {
                                    // Rows 5 and 7 (indexes 1 and 3) get IsNeed. All other rows
                                    // get NormAkt in the same column.
                                    switch (rs.Indexrepsubrazdel90+4)
                                    {
                                        case 5:
                                        case 7:
                                            worksheet.Cells[(rs.Indexrepsubrazdel90 + 4), 140].Value = rs.IsNeed;
                                            break;
                                        default:
                                            worksheet.Cells[(rs.Indexrepsubrazdel90 + 4), 140].Value = rs.NormAkt;
                                            break;
                                    }
                                   
                                }
                                break;

                            case "стр.28":
                                // Lists names from the NameOiv field of each record in column 12.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel10_0_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject29= _db.ReportSubjectRazdel100.Where(x => x.Region == region_id)
                                   .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                // The sort key index * 100 + Number groups records by index and
                                // then by number. For example, index 2 with number 3 gives 203,
                                // which sorts before index 3 with number 1 (301), as long as
                                // Number stays below 100.
                                var listReportSubject29 = reportSubject29.OrderBy(c => c.Indexrepsubrazdel100*100+c.Number).ToList();

                                foreach (var rs in listReportSubject29)
                                {
                                    // Index 1 fills the single cell at row 6. Index 2 places each
                                    // record at row 7 + Number, with `sum` reused as the row:
                                    // Number 3 gives row 10. Other indexes are skipped.
                                    switch (rs.Indexrepsubrazdel100)
                                    {
                                        case 1:
                                            worksheet.Cells[6, 12].Value = rs.NameOiv;
                                            break;
                                        case 2:
                                            sum = 7 + rs.Number;
                                            worksheet.Cells[sum, 12].Value = rs.NameOiv;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;

                            case "стр.29":
                                // Same ordering scheme as "стр.28". Every record writes
                                // NameNormAkt into column 2 of a computed row.
                                _db.Database.ExecuteSqlRaw("select reportsubjectrazdel10_1_form({0},{1},{2})", authInfo.User_id, period_id, region_id);

                                var reportSubject30 = _db.ReportSubjectRazdel101.Where(x => x.Region == region_id)
                                 .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                                var listReportSubject30 = reportSubject30.OrderBy(c => c.Indexrepsubrazdel100 * 100 + c.Number).ToList();

                                foreach (var rs in listReportSubject30)
                                {
                                    // Each index has a base row, and Number is added to it. For
                                    // example, index 4 with number 2 gives row 15, and index 9
                                    // with number 1 gives row 53. The bases step by 8 from 5 to
                                    // 45, then by 7 to 52 and 59. Any other index sets the row to
                                    // 0.
                                    switch (rs.Indexrepsubrazdel100)
                                    {
                                        case 3:
                                            sum = 5 + rs.Number;
                                            break;
                                        case 4:
                                            sum = 13 + rs.Number;
                                            break;
                                        case 5:
                                            sum = 21 + rs.Number;
                                            break;
                                        case 6:
                                            sum = 29 + rs.Number;
                                            break;
                                        case 7:
                                            sum = 37 + rs.Number;
                                            break;
                                        case 8:
                                            sum = 45 + rs.Number;
                                            break;
                                        case 9:
                                            sum = 52 + rs.Number;
                                            break;
                                        case 10:
                                            sum = 59 + rs.Number;
                                            break;
                                        default:
                                            sum = 0;
                                            break;
                                    }
                                    // This write runs for every record after the switch, using the
                                    // row chosen above.
                                    worksheet.Cells[sum, 2].Value = rs.NameNormAkt;
                                }
                                break;
                            // Sheets with any other name are kept exactly as in the template.
                            default:
                                break;
                        }

                    }
                    // GetAsByteArray serializes the filled workbook in memory, and the template
                    // file is not written back. The content type is the standard one for .xlsx,
                    // and fileName becomes the browser's download name.
                    return File(package.GetAsByteArray(),
             "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                fileName);


                }
            }
            catch (Exception e)
            {
                // Any exception from the try block reaches Log_error, for example the null period
                // described above or a failing database call. No partially filled file is
                // returned.
                Log_error(e);

                // The user is sent to the Subject_reports action of the Dictionary controller
                // instead of receiving a file.
                return RedirectToAction("Subject_reports", "Dictionary");
            }

        }

    }
}
