/*
 * Each action fills one Excel template with regional report figures for one accounting period and
 * sends it back as a download. All six actions follow the same steps. They load the template
 * through _paths and read the period's end date for the file name. They resolve the current user
 * with UserAuthInfo. On the one worksheet with a given name, they run a database function that
 * prepares rows for that user, period and region, then read those rows back and write their counts
 * into fixed columns at a row worked out from an index field. The function call has to come before
 * the query, because the query reads what the function has just produced.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Configuration;
using ipra.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.Drawing;
using Microsoft.EntityFrameworkCore;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Npgsql;

namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// Builds the workbook from the template named below and fills the totals block on sheet
        /// "стр.21" for the given region and period.
        /// </summary>
        public IActionResult ReportSub56(int? region_id, int? period_id)
        {

            string templateFileName = "ReportSub56.xlsx";
            string resultFileName = "ReportSub56_" + region_id.ToString() + ".xlsx";

            // The package is opened from this template. No Save is ever called, so each request
            // gets a fresh copy in memory and the template on disk is left unchanged.
            FileInfo templateFile = new FileInfo(_paths.GetReportPath(templateFileName));

            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            // This name replaces the one built above. The yyyyMMdd format adds the period's end
            // date as eight digits, year then month then day, after the region id.
            resultFileName = "ReportSub56_" + region_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";


            // The resolved User_id is the first argument of the database function below, so the
            // rows it prepares are tied to the requesting user.
            var ui = new UserAuthInfo(_db, this.User.Identity.Name);


            using (ExcelPackage excel = new ExcelPackage(templateFile))
            {
                //получаем все листы книги из шаблона
                for (int j = 0; j < excel.Workbook.Worksheets.Count; j++)
                {
                    ExcelWorksheet sheet = excel.Workbook.Worksheets[j];
                    // Only a sheet with exactly this name is filled. If the template has no such
                    // sheet, the database function is never called and the template is returned
                    // unchanged.
                    if (sheet.Name == "стр.21")
                    {
                        int row = 0;
                        int totalAdult = 0;
                        int totalChild = 0;
                        int totalAll = 0;
                       

                        // EF Core turns the {0}..{2} placeholders into parameters, not text pasted
                        // into the SQL. The call must finish before the query below, which reads
                        // the rows it wrote.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_6_form({0},{1},{2})", ui.User_id, period_id, region_id);
                        // Rows are matched on region, period and Type == 1. Ordering by Id fixes
                        // the order in which they are written to the sheet.
                        var sub56 = _db.ReportSubjectRazdel56.Where(x => x.Region == region_id).Where(x=>x.Accountingperiod==period_id).Where(x=>x.Type==1).AsQueryable();
                        var subs56 = sub56.OrderBy(c => c.Id).ToList();
                        foreach (ReportSubjectRazdel56 s56 in subs56)
                        {

                            // The organisation kind picks the sheet row: kind 3 goes to row 8.
                            // Kind 1 lands on row 6, so its values are replaced by the totals
                            // written after the loop.
                            row = s56.Cultureorganizationkind + 5;

                            // Kind 1 is left out of the totals. Only kinds 2 and up are added to
                            // the row-6 total.
                            if (s56.Cultureorganizationkind > 1)
                            {
                                totalAdult += s56.CntAdult;
                                totalChild += s56.CntChild;
                                totalAll += s56.CntAll;
                            }

                            // Columns 79, 80 and 81 hold the adult, child and overall counts, the
                            // same column order used for the totals.
                            sheet.Cells[row, 79].Value = s56.CntAdult;
                            sheet.Cells[row, 80].Value = s56.CntChild;
                            sheet.Cells[row, 81].Value = s56.CntAll;

                        }

                        // This is written after the loop, so row 6 ends up with the sum of kinds
                        // above 1, even if a kind-1 row was written there first.
                        row = 6;
                        sheet.Cells[row, 79].Value = totalAdult;
                        sheet.Cells[row, 80].Value = totalChild;
                        sheet.Cells[row, 81].Value = totalAll;
                    }


                }


                return File(excel.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", resultFileName);
            }

        }

        /// <summary>
        /// Fills sheet "стр.21" from rows with Type == 0. Kinds 8 to 11 are merged into one
        /// subtotal row, and kind 12 is moved up to close the gap that merge leaves.
        /// </summary>
        public IActionResult ReportSub57(int? region_id, int? period_id)
        {

            string templateFileName = "ReportSub57.xlsx";
            string resultFileName = "ReportSub57_" + region_id.ToString() + ".xlsx";

            FileInfo templateFile = new FileInfo(_paths.GetReportPath(templateFileName));

            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            resultFileName = "ReportSub57_" + region_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";


            var ui = new UserAuthInfo(_db, this.User.Identity.Name);


            using (ExcelPackage excel = new ExcelPackage(templateFile))
            {
                //получаем все листы книги из шаблона
                for (int j = 0; j < excel.Workbook.Worksheets.Count; j++)
                {
                    ExcelWorksheet sheet = excel.Workbook.Worksheets[j];
                    if (sheet.Name == "стр.21")
                    {
                        int row = 0;
                        int totalAdult = 0;
                        int totalChild = 0;
                        int totalAll = 0;
                        int totalAdultSports = 0;
                        int totalChildSports = 0;
                        int totalAllSports = 0;

                        // The database function must run before the query, because the query reads
                        // the rows it creates for this user, period and region.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_7_form({0},{1},{2})", ui.User_id, period_id, region_id);
                        var sub57 = _db.ReportSubjectRazdel57.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 0).AsQueryable();
                        var subs57 = sub57.OrderBy(c => c.Id).ToList();
                        foreach (ReportSubjectRazdel57 s57 in subs57)
                        {

                            // This is the default row for any kind that none of the branches below
                            // move. For example, kind 7 goes to row 12.
                            row = s57.Sportorganizationkind + 5;

                            if (s57.Sportorganizationkind > 1)
                            {
                                totalAdult += s57.CntAdult;
                                totalChild += s57.CntChild;
                                totalAll += s57.CntAll;
                            }

                            // Kinds 8, 9, 10 and 11 are never written to their own rows. Their
                            // counts go only into the subtotal.
                            if (s57.Sportorganizationkind == 8 || s57.Sportorganizationkind == 9 ||
                                s57.Sportorganizationkind == 10 || s57.Sportorganizationkind == 11)
                            {
                                totalAdultSports += s57.CntAdult;
                                totalChildSports += s57.CntChild;
                                totalAllSports += s57.CntAll;
                                // The subtotal goes to row 13 (kind 8's default row) when kind 11
                                // is reached. It holds only the kind 8–10 rows already visited in
                                // Id order at that point.
                                if(s57.Sportorganizationkind == 11)
                                {
                                    row = 13;
                                    sheet.Cells[row, 79].Value = totalAdultSports;
                                    sheet.Cells[row, 80].Value = totalChildSports;
                                    sheet.Cells[row, 81].Value = totalAllSports;
                                }
                            }
                            else
                            {
                                // Kind 12 would go to row 17 by default. It is moved to row 14,
                                // just under the row-13 subtotal. Other kinds, such as 13 going to
                                // row 18, keep their default rows.
                                if (s57.Sportorganizationkind == 12)
                                {
                                    row = 14;
                                }
                                sheet.Cells[row, 79].Value = s57.CntAdult;
                                sheet.Cells[row, 80].Value = s57.CntChild;
                                sheet.Cells[row, 81].Value = s57.CntAll;
                            }

                            // The row-6 totals are rewritten on every pass, so after the last row
                            // they hold the full sum of kinds above 1. This also replaces anything
                            // kind 1 wrote to row 6.
                            row = 6;
                            sheet.Cells[row, 79].Value = totalAdult;
                            sheet.Cells[row, 80].Value = totalChild;
                            sheet.Cells[row, 81].Value = totalAll;
                        }
                    }


                }


                return File(excel.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", resultFileName);
            }

        }

        /// <summary>
        /// Fills sheet "стр.22" with one row per specialist post: three overall columns, then
        /// eighteen columns in groups of plan, employed and fact.
        /// </summary>
        public IActionResult ReportSub60(int? region_id, int? period_id)
        {

            string templateFileName = "ReportSub60.xlsx";
            string resultFileName = "ReportSub60_" + region_id.ToString() + ".xlsx";

            FileInfo templateFile = new FileInfo(_paths.GetReportPath(templateFileName));

            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            resultFileName = "ReportSub60_" + region_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";


            var ui = new UserAuthInfo(_db, this.User.Identity.Name);


            using (ExcelPackage excel = new ExcelPackage(templateFile))
            {
                //получаем все листы книги из шаблона
                for (int j = 0; j < excel.Workbook.Worksheets.Count; j++)
                {
                    ExcelWorksheet sheet = excel.Workbook.Worksheets[j];
                    if (sheet.Name == "стр.22")
                    {
                        int row = 0;
                    

                        // This call must come before the query, because it produces the rows that
                        // the query then reads for this user, period and region.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel6_0_form({0},{1},{2})", ui.User_id, period_id, region_id);
                        var sub60 = _db.ReportSubjectRazdel60.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                        var subs60 = sub60.OrderBy(c => c.Id).ToList();
                        foreach (ReportSubjectRazdel60 s60 in subs60)
                        {

                            // Post numbers start writing at an offset of 6, so post 1 goes to row
                            // 7.
                            row = s60.Specialistpost + 6;

                            // Columns 58 to 60 are sums of the adult, child and all values for
                            // plan, employed and fact. For example, plan values of 2, 3 and 5 give
                            // 10 in column 58.
                            sheet.Cells[row, 58].Value = s60.CntpersAdultPlan + s60.CntpersChildPlan + s60.CntpersAllPlan;
                            sheet.Cells[row, 59].Value = s60.CntpersAdultEmployed + s60.CntpersChildEmployed + s60.CntpersAllEmployed;
                            sheet.Cells[row, 60].Value = s60.CntpersAdultFact + s60.CntpersChildFact + s60.CntpersAllFact;
                            // Columns 61 to 78 come in six groups of three (plan, employed, fact),
                            // in this order: adult, adult centre, child, child centre, all, all
                            // centre.
                            sheet.Cells[row, 61].Value = s60.CntpersAdultPlan;
                            sheet.Cells[row, 62].Value = s60.CntpersAdultEmployed;
                            sheet.Cells[row, 63].Value = s60.CntpersAdultFact;
                            sheet.Cells[row, 64].Value = s60.CntpersAdultCentrPlan;
                            sheet.Cells[row, 65].Value = s60.CntpersAdultCentrEmployed;
                            sheet.Cells[row, 66].Value = s60.CntpersAdultCentrFact;
                            sheet.Cells[row, 67].Value = s60.CntpersChildPlan;
                            sheet.Cells[row, 68].Value = s60.CntpersChildEmployed;
                            sheet.Cells[row, 69].Value = s60.CntpersChildFact;
                            sheet.Cells[row, 70].Value = s60.CntpersChildCentrPlan;
                            sheet.Cells[row, 71].Value = s60.CntpersChildCentrEmployed;
                            sheet.Cells[row, 72].Value = s60.CntpersChildCentrFact;
                            sheet.Cells[row, 73].Value = s60.CntpersAllPlan;
                            sheet.Cells[row, 74].Value = s60.CntpersAllEmployed;
                            sheet.Cells[row, 75].Value = s60.CntpersAllFact;
                            sheet.Cells[row, 76].Value = s60.CntpersAllCentrPlan;
                            sheet.Cells[row, 77].Value = s60.CntpersAllCentrEmployed;
                            sheet.Cells[row, 78].Value = s60.CntpersAllCentrFact;

                            

                        }

                    }


                }


                return File(excel.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", resultFileName);
            }

        }

        /// <summary>
        /// Fills sheet "стр.23" with need counts per specialist post, using columns 79 to 86.
        /// </summary>
        public IActionResult ReportSub61(int? region_id, int? period_id)
        {

            string templateFileName = "ReportSub61.xlsx";
            string resultFileName = "ReportSub61_" + region_id.ToString() + ".xlsx";

            FileInfo templateFile = new FileInfo(_paths.GetReportPath(templateFileName));

            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            resultFileName = "ReportSub61_" + region_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";


            var ui = new UserAuthInfo(_db, this.User.Identity.Name);


            using (ExcelPackage excel = new ExcelPackage(templateFile))
            {
                //получаем все листы книги из шаблона
                for (int j = 0; j < excel.Workbook.Worksheets.Count; j++)
                {
                    ExcelWorksheet sheet = excel.Workbook.Worksheets[j];
                    if (sheet.Name == "стр.23")
                    {
                        int row = 0;


                        // The database function fills the rows that the query below reads, so the
                        // order of these two statements must stay as it is.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel6_1_form({0},{1},{2})", ui.User_id, period_id, region_id);
                        var sub61 = _db.ReportSubjectRazdel61.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                        var subs61 = sub61.OrderBy(c => c.Id).ToList();
                        foreach (ReportSubjectRazdel61 s61 in subs61)
                        {

                            // The row offset here is 5, not 6 as in the section above, so post 1
                            // goes to row 6.
                            row = s61.Specialistpost + 5;

                            // Columns 79 and 80 are sums of the three non-centre and the three
                            // centre need values. Columns 81 to 86 then list the values one by
                            // one, as adult, child and all pairs, with the centre value second in
                            // each pair.
                            sheet.Cells[row, 79].Value = s61.CntpersAdultNeed + s61.CntpersChildNeed + s61.CntpersAllNeed;
                            sheet.Cells[row, 80].Value = s61.CntpersAdultCentrNeed + s61.CntpersChildCentrNeed + s61.CntpersAllCentrNeed;
                            sheet.Cells[row, 81].Value = s61.CntpersAdultNeed;
                            sheet.Cells[row, 82].Value = s61.CntpersAdultCentrNeed;
                            sheet.Cells[row, 83].Value = s61.CntpersChildNeed;
                            sheet.Cells[row, 84].Value = s61.CntpersChildCentrNeed;
                            sheet.Cells[row, 85].Value = s61.CntpersAllNeed;
                            sheet.Cells[row, 86].Value = s61.CntpersAllCentrNeed;
                            
                        }

                    }


                }


                return File(excel.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", resultFileName);
            }

        }

        /// <summary>
        /// Fills sheet "стр.24" with two count pairs per specialist post, in columns 79 to 84.
        /// </summary>
        public IActionResult ReportSub62(int? region_id, int? period_id)
        {

            string templateFileName = "ReportSub62.xlsx";
            string resultFileName = "ReportSub62_" + region_id.ToString() + ".xlsx";

            FileInfo templateFile = new FileInfo(_paths.GetReportPath(templateFileName));

            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            resultFileName = "ReportSub62_" + region_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";


            var ui = new UserAuthInfo(_db, this.User.Identity.Name);


            using (ExcelPackage excel = new ExcelPackage(templateFile))
            {
                //получаем все листы книги из шаблона
                for (int j = 0; j < excel.Workbook.Worksheets.Count; j++)
                {
                    ExcelWorksheet sheet = excel.Workbook.Worksheets[j];
                    if (sheet.Name == "стр.24")
                    {
                        int row = 0;


                        // This call must run first, because it produces the rows the following
                        // query reads for this user, period and region.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel6_2_form({0},{1},{2})", ui.User_id, period_id, region_id);
                        var sub62 = _db.ReportSubjectRazdel62.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                        var subs62 = sub62.OrderBy(c => c.Id).ToList();
                        foreach (ReportSubjectRazdel62 s62 in subs62)
                        {

                            // Post 1 goes to row 7.
                            row = s62.Specialistpost + 6;

                            // Column 79 adds the two non-centre counts and column 80 adds the two
                            // centre counts. Columns 81 to 84 then show each part on its own.
                            sheet.Cells[row, 79].Value = s62.CntpersKvalif + s62.CntpersProf;
                            sheet.Cells[row, 80].Value = s62.CntpersCentrKvalif + s62.CntpersCentrProf;
                            sheet.Cells[row, 81].Value = s62.CntpersKvalif;
                            sheet.Cells[row, 82].Value = s62.CntpersCentrKvalif;
                            sheet.Cells[row, 83].Value = s62.CntpersProf;
                            sheet.Cells[row, 84].Value = s62.CntpersCentrProf;

                        }

                    }


                }


                return File(excel.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", resultFileName);
            }

        }

        /// <summary>
        /// Fills sheet "стр.25" with three counts and their sum for each index value.
        /// </summary>
        public IActionResult ReportSub70(int? region_id, int? period_id)
        {

            string templateFileName = "ReportSub70.xlsx";
            string resultFileName = "ReportSub70_" + region_id.ToString() + ".xlsx";

            FileInfo templateFile = new FileInfo(_paths.GetReportPath(templateFileName));

            var ap = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            resultFileName = "ReportSub70_" + region_id.ToString() + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";


            var ui = new UserAuthInfo(_db, this.User.Identity.Name);


            using (ExcelPackage excel = new ExcelPackage(templateFile))
            {
                //получаем все листы книги из шаблона
                for (int j = 0; j < excel.Workbook.Worksheets.Count; j++)
                {
                    ExcelWorksheet sheet = excel.Workbook.Worksheets[j];
                    if (sheet.Name == "стр.25")
                    {
                        int row = 0;


                        // The database function prepares the rows that are read next, so it has to
                        // run before the query.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel7_0_form({0},{1},{2})", ui.User_id, period_id, region_id);
                        var sub70 = _db.ReportSubjectRazdel70.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                        var subs70 = sub70.OrderBy(c => c.Id).ToList();
                        foreach (ReportSubjectRazdel70 s70 in subs70)
                        {

                            // The index sets the row with an offset of 4, so index 1 goes to row
                            // 5.
                            row = s70.Indexrepsubrazdel70 + 4;

                            // Column 79 is the sum of the three counts written to columns 80 to
                            // 82. For example, 1, 2 and 4 give 7.
                            sheet.Cells[row, 79].Value = s70.CntMean + s70.CntHigher + s70.CntExtra;
                            sheet.Cells[row, 80].Value = s70.CntMean;
                            sheet.Cells[row, 81].Value = s70.CntHigher;
                            sheet.Cells[row, 82].Value = s70.CntExtra;
                        }

                    }


                }


                // The package is turned into bytes and sent with the xlsx content type, using the
                // file name that includes the region and date.
                return File(excel.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", resultFileName);
            }

        }
    }
}
