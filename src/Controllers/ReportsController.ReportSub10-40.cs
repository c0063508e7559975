/*
 * Builds downloadable Excel workbooks for one region and accounting period, with one action per
 * template page. Each action fills fixed cells of a prepared template with per-row counts read
 * through _db. It resolves its template through _paths, reads the period only to stamp its end
 * date into the download name, opens the template with EPPlus, and writes values into the one
 * worksheet named for its page. It then returns the whole package as an .xlsx file. Every action
 * except ReportSub10 first runs a database function with the current user's id, the period and the
 * region, then reads that section's Type 1 rows; ReportSub10 reads Type 0 rows and calls no
 * function.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using OfficeOpenXml;

using ipra.Models;


namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        //страница 2
        public IActionResult ReportSub10(int? region_id, int? period_id)
        {
            ///////////////////////////////////////
            string strnamerepfile = "ReportSub10.xlsx";
            string strnamesaverep = "ReportSub10_" + region_id + ".xlsx";
            // The template is opened by path, and GetAsByteArray at the end builds the response
            // from the in-memory package, so the file on disk is not rewritten.
            FileInfo finrep = new FileInfo(@_paths.GetReportPath(strnamerepfile));

            // period_id must match an existing period, since EndDate is read from this result
            // directly to date the download name.
            var per = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            // With region_id 5 this yields ReportSub10_5_ followed by the eight-digit end date and
            // .xlsx; a null region_id concatenates as an empty string, giving ReportSub10__ and
            // the date.
            strnamesaverep = "ReportSub10_" + region_id + "_" + per.EndDate.ToString("yyyyMMdd") + ".xlsx";

            //параметры запроса
            ///////////////////////////////////////
            UserAuthInfo UAI = new UserAuthInfo(_db, User.Identity.Name);
            ///////////////////////////////////////

            using (ExcelPackage excpack = new ExcelPackage(finrep))
            {
                ///////////////////////////////////////
                //делаем формирование отчёта для строки с формированнием отчёта по введённым параметрам

                ExcelWorksheet excelWorksheet;

                //pg10
                for (int i = 0; i < excpack.Workbook.Worksheets.Count; i++)
                {
                    // Every worksheet is visited, but only the one whose name matches the page
                    // label is filled. Other sheets are returned as they are in the template, and
                    // if none matches, the untouched template is returned.
                    excelWorksheet = excpack.Workbook.Worksheets[i];

                    //pg10
                    if (excelWorksheet.Name == "стр.2")
                    {
                        int indexrepsubrazdel;
                        // isum1 and isum2 hold the adult and child totals taken from rows 8 and 9.
                        // They start at 0, so a missing row adds nothing to the grand total
                        // written to row 7.
                        int isum = 0;

                        int isum1 = 0;
                        int isum2 = 0;

                        int itypevar = 0;


                        // Type 0 is selected here, unlike the Type 1 rows the other pages read,
                        // and no database function runs first. This page therefore shows whatever
                        // Type 0 rows already exist for the region and period.
                        var record10 = _db.ReportSubjectRazdel10.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == itypevar).AsQueryable();
                        // Ordering by Id fixes the write order: if two records map to the same
                        // row, the later Id overwrites both the cells and the running subtotal.
                        var record2 = record10.OrderBy(c => c.Id).ToList();
                        foreach (var c in record2)
                        {
                            // The section index is shifted by 6 to land on worksheet rows, so
                            // index 2 fills row 8 and index 3 fills row 9. Records with any other
                            // index are read but not written.
                            indexrepsubrazdel = c.Indexrepsubrazdel10 + 6;

                            // Row 8 is the adult line. Column 79 gets women plus men, then columns
                            // 80–83 get the women and men totals, each followed by its 18–59
                            // count.
                            if (indexrepsubrazdel == 8)
                            {
                                isum1 = c.CntWomanAll + c.CntManAll;
                                excelWorksheet.Cells[indexrepsubrazdel, 79].Value = isum1;

                                excelWorksheet.Cells[indexrepsubrazdel, 80].Value = c.CntWomanAll;
                                excelWorksheet.Cells[indexrepsubrazdel, 81].Value = c.CntWoman1859;

                                excelWorksheet.Cells[indexrepsubrazdel, 82].Value = c.CntManAll;
                                excelWorksheet.Cells[indexrepsubrazdel, 83].Value = c.CntMan1859;
                            }
                            else if (indexrepsubrazdel == 9)
                            {
                                // Row 9 is the child line. Column 79 gets the sum of the six sex
                                // and age-band counts (0–3, 4–7, 8–17), which are then laid out
                                // one per column in 84–89.
                                isum2 = c.CntChildMan03 + c.CntChildWoman03 + c.CntChildMan47 + c.CntChildWoman47 + c.CntChildMan817 + c.CntChildWoman817;
                                excelWorksheet.Cells[indexrepsubrazdel, 79].Value = isum2;

                                excelWorksheet.Cells[indexrepsubrazdel, 84].Value = c.CntChildMan03;
                                excelWorksheet.Cells[indexrepsubrazdel, 85].Value = c.CntChildWoman03;
                                excelWorksheet.Cells[indexrepsubrazdel, 86].Value = c.CntChildMan47;
                                excelWorksheet.Cells[indexrepsubrazdel, 87].Value = c.CntChildWoman47;
                                excelWorksheet.Cells[indexrepsubrazdel, 88].Value = c.CntChildMan817;
                                excelWorksheet.Cells[indexrepsubrazdel, 89].Value = c.CntChildWoman817;
                            }

                            ///////////////////////////////////////    

                        }

                        // Row 7 column 79 is filled only after the loop, as adult total plus child
                        // total. For example, 10 women and 5 men in row 8 and 7 children in row 9
                        // give 15 + 7 = 22.
                        isum = isum1 + isum2;
                        excelWorksheet.Cells[7, 79].Value = isum;

                    }
                }

                // The in-memory package, with only the matched sheet changed, is serialized and
                // sent under the period-stamped name as an Open XML spreadsheet.
                return File(excpack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", strnamesaverep);
            }
        }


        //страница 3
        public IActionResult ReportSub20(int? region_id, int? period_id)
        {
            ///////////////////////////////////////
            string strnamerepfile = "ReportSub20.xlsx";
            string strnamesaverep = "ReportSub20_" + region_id + ".xlsx";
            FileInfo finrep = new FileInfo(@_paths.GetReportPath(strnamerepfile));

            var per = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            strnamesaverep = "ReportSub20_" + region_id + "_" + per.EndDate.ToString("yyyyMMdd") + ".xlsx";


            //параметры запроса
            ///////////////////////////////////////
            UserAuthInfo UAI = new UserAuthInfo(_db, User.Identity.Name);
            ///////////////////////////////////////

            using (ExcelPackage excpack = new ExcelPackage(finrep))
            {
                ///////////////////////////////////////
                //делаем формирование отчёта для строки с формированнием отчёта по введённым параметрам

                ExcelWorksheet excelWorksheet;

                //pg10
                for (int i = 0; i < excpack.Workbook.Worksheets.Count; i++)
                {
                    excelWorksheet = excpack.Workbook.Worksheets[i];

                    //pg10
                    if (excelWorksheet.Name == "стр.3")
                    {
                        // The function receives the current user's id, the period and the region
                        // before the table is read, so anything it writes for them is visible to
                        // the query below. ExecuteSqlInterpolated sends the three values as
                        // parameters rather than as SQL text. The call happens only when the стр.3
                        // sheet is present.
                        _db.Database.ExecuteSqlInterpolated($"select reportsubjectrazdel2_0_form({UAI.User_id},{period_id},{region_id})");

                        int indexrepsubrazdel;

                        int isum = 0;

                        // sumadult and sumchil feed the total written to row 7 after the loop.
                        // Each can be set by more than one row, and the last assignment in Id
                        // order wins.
                        int sumadult = 0;
                        int sumchil = 0;

                        var report20 = _db.ReportSubjectRazdel20.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();

                        var report2 = report20.OrderBy(c => c.Id).ToList();
                        foreach (var c in report2)
                        {
                            // Offset 6 maps index 1 to row 7, indexes 2–3 to rows 8–9 and indexes
                            // 4–5 to rows 10–11; other indexes fall through every branch and are
                            // not written.
                            indexrepsubrazdel = c.Indexrepsubrazdel20 + 6;

                            // CntAll is raised to at least the sum of the three stage counts: with
                            // CntAll 4 and stages 2, 2 and 1 it becomes 5. The change is made on
                            // the loaded entity only; nothing in this method saves it.
                            if (c.CntAll < c.CntStac1 + c.CntStac2 + c.CntStac3)
                            {
                                c.CntAll = c.CntStac1 + c.CntStac2 + c.CntStac3;
                            }

                            // Row 7 is the summary line and gets every column: the total and three
                            // stage counts in 79–82, adult counts in 83–86 and the six child
                            // counts in 87–92.
                            if (indexrepsubrazdel == 7)
                            {
                            // Both subtotals are first taken from the row 7 record, so they stand
                            // if rows 8 and 10 are absent.
                            sumadult = c.CntWomanAll + c.CntManAll;
                            sumchil = c.CntChildMan03 + c.CntChildWoman03 + c.CntChildMan47 + c.CntChildWoman47 + c.CntChildMan817 + c.CntChildWoman817;

                            //всего
                            excelWorksheet.Cells[indexrepsubrazdel, 79].Value = c.CntAll;
                            //в т.ч.
                            excelWorksheet.Cells[indexrepsubrazdel, 80].Value = c.CntStac1;
                            excelWorksheet.Cells[indexrepsubrazdel, 81].Value = c.CntStac2;
                            excelWorksheet.Cells[indexrepsubrazdel, 82].Value = c.CntStac3;
                            excelWorksheet.Cells[indexrepsubrazdel, 83].Value = c.CntWomanAll;
                            excelWorksheet.Cells[indexrepsubrazdel, 84].Value = c.CntWoman1859;
                            excelWorksheet.Cells[indexrepsubrazdel, 85].Value = c.CntManAll;
                            excelWorksheet.Cells[indexrepsubrazdel, 86].Value = c.CntMan1859;
                            //Итого детей, в том числе по группам
                            excelWorksheet.Cells[indexrepsubrazdel, 87].Value = c.CntChildMan03;
                            excelWorksheet.Cells[indexrepsubrazdel, 88].Value = c.CntChildWoman03;
                            excelWorksheet.Cells[indexrepsubrazdel, 89].Value = c.CntChildMan47;
                            excelWorksheet.Cells[indexrepsubrazdel, 90].Value = c.CntChildWoman47;
                            excelWorksheet.Cells[indexrepsubrazdel, 91].Value = c.CntChildMan817;
                            excelWorksheet.Cells[indexrepsubrazdel, 92].Value = c.CntChildWoman817;


                            }
                            else if (indexrepsubrazdel == 8 || indexrepsubrazdel == 9)
                            {
                            // Rows 8 and 9 get only the total, stage and adult columns 79–86. Row
                            // 8 also replaces sumadult with its own women plus men.
                            if (indexrepsubrazdel == 8)
                            {
                                sumadult = c.CntWomanAll + c.CntManAll;
                            }
                            //всего
                            excelWorksheet.Cells[indexrepsubrazdel, 79].Value = c.CntAll;
                            //в т.ч.
                            excelWorksheet.Cells[indexrepsubrazdel, 80].Value = c.CntStac1;
                            excelWorksheet.Cells[indexrepsubrazdel, 81].Value = c.CntStac2;
                            excelWorksheet.Cells[indexrepsubrazdel, 82].Value = c.CntStac3;
                            excelWorksheet.Cells[indexrepsubrazdel, 83].Value = c.CntWomanAll;
                            excelWorksheet.Cells[indexrepsubrazdel, 84].Value = c.CntWoman1859;
                            excelWorksheet.Cells[indexrepsubrazdel, 85].Value = c.CntManAll;
                            excelWorksheet.Cells[indexrepsubrazdel, 86].Value = c.CntMan1859;
                            }
                            else if (indexrepsubrazdel == 10 || indexrepsubrazdel == 11)
                            {
                            // Rows 10 and 11 get the total and stage columns 79–82 and the child
                            // columns 87–92, leaving 83–86 as in the template. Row 10 replaces
                            // sumchil with the sum of its six child counts.
                            if (indexrepsubrazdel == 10)
                            {
                                sumchil = c.CntChildMan03 + c.CntChildWoman03 + c.CntChildMan47 + c.CntChildWoman47 + c.CntChildMan817 + c.CntChildWoman817;
                            }
                            //всего
                            excelWorksheet.Cells[indexrepsubrazdel, 79].Value = c.CntAll;
                            //в т.ч.
                            excelWorksheet.Cells[indexrepsubrazdel, 80].Value = c.CntStac1;
                            excelWorksheet.Cells[indexrepsubrazdel, 81].Value = c.CntStac2;
                            excelWorksheet.Cells[indexrepsubrazdel, 82].Value = c.CntStac3;
                            //Итого детей, в том числе по группам
                            excelWorksheet.Cells[indexrepsubrazdel, 87].Value = c.CntChildMan03;
                            excelWorksheet.Cells[indexrepsubrazdel, 88].Value = c.CntChildWoman03;
                            excelWorksheet.Cells[indexrepsubrazdel, 89].Value = c.CntChildMan47;
                            excelWorksheet.Cells[indexrepsubrazdel, 90].Value = c.CntChildWoman47;
                            excelWorksheet.Cells[indexrepsubrazdel, 91].Value = c.CntChildMan817;
                            excelWorksheet.Cells[indexrepsubrazdel, 92].Value = c.CntChildWoman817;

                            }

                        }

                        // This overwrites the CntAll that row 7 received with sumadult plus
                        // sumchil. For example, if row 7 is read first with 12 adults and 6
                        // children, then row 8 with 9 adults and row 10 with 4 children, column 79
                        // gets 9 + 4 = 13.
                        isum = sumadult + sumchil;
                        excelWorksheet.Cells[7, 79].Value = isum;

                    }
                    
                }
            
                // Only стр.3 differs from the template; the response is built as in ReportSub10.
                return File(excpack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", strnamesaverep);
            }
        }


        //страница 4
        public IActionResult ReportSub21(int? region_id, int? period_id)
        {

            ///////////////////////////////////////
            string strnamerepfile = "ReportSub21.xlsx";
            string strnamesaverep = "ReportSub21_" + region_id + ".xlsx";
            FileInfo finrep = new FileInfo(@_paths.GetReportPath(strnamerepfile));

            var per21 = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            // The name again carries the region and the period's end date as yyyyMMdd, so the
            // period must exist.
            strnamesaverep = "ReportSub21_" + region_id + "_" + per21.EndDate.ToString("yyyyMMdd") + ".xlsx";


            //параметры запроса
            ///////////////////////////////////////
            UserAuthInfo UAI = new UserAuthInfo(_db, User.Identity.Name);
            ///////////////////////////////////////

            using (ExcelPackage excpack = new ExcelPackage(finrep))
            {
                ///////////////////////////////////////
                //делаем формирование отчёта для строки с формированнием отчёта по введённым параметрам

                ExcelWorksheet excelWorksheet;

                //pg10
                for (int i = 0; i < excpack.Workbook.Worksheets.Count; i++)
                {
                    excelWorksheet = excpack.Workbook.Worksheets[i];

                    //pg10
                    if (excelWorksheet.Name == "стр.4")
                    {
                        int indexrepsubrazdel;

                        // The function runs before the read and only when стр.4 exists, with the
                        // same user, period and region parameters as on page 3, passed as SQL
                        // parameters.
                        _db.Database.ExecuteSqlInterpolated($"select reportsubjectrazdel2_1_form({UAI.User_id},{period_id},{region_id})");

                        // Only Type 1 rows for this region and period are read, ordered by Id, so
                        // a later record overwrites an earlier one that maps to the same row.
                        var record21 = _db.ReportSubjectRazdel21.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                        var record2 = record21.OrderBy(c => c.Id).ToList();

                        foreach (var c in record2)
                        {
                            // With offset 6, index 7 lands on row 13 and index 12 on row 18, the
                            // two rows treated specially below; every other index is written with
                            // the full layout.
                            indexrepsubrazdel = c.Indexrepsubrazdel21 + 6;

                            // Row 13 gets the adult total in column 140 but no adult stage split
                            // in 141–143, plus the child total and stages in 144–147.
                            if (indexrepsubrazdel == 13)
                            {
                                excelWorksheet.Cells[indexrepsubrazdel, 140].Value = c.CntAllAdult;
                                excelWorksheet.Cells[indexrepsubrazdel, 144].Value = c.CntAllChild;
                                excelWorksheet.Cells[indexrepsubrazdel, 145].Value = c.CntStac1Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 146].Value = c.CntStac2Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 147].Value = c.CntStac3Child;

                            }
                            else if (indexrepsubrazdel == 18)
                            {
                                
                                // Row 18 is child-only, so columns 140–143 stay as in the
                                // template.
                                excelWorksheet.Cells[indexrepsubrazdel, 144].Value = c.CntAllChild;
                                excelWorksheet.Cells[indexrepsubrazdel, 145].Value = c.CntStac1Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 146].Value = c.CntStac2Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 147].Value = c.CntStac3Child;
                                

                            }
                            else
                            {
                                // All remaining rows get the full layout: the adult total and
                                // three stages in 140–143, then the child total and three stages
                                // in 144–147.
                                excelWorksheet.Cells[indexrepsubrazdel, 140].Value = c.CntAllAdult;
                                excelWorksheet.Cells[indexrepsubrazdel, 141].Value = c.CntStac1Adult;
                                excelWorksheet.Cells[indexrepsubrazdel, 142].Value = c.CntStac2Adult;
                                excelWorksheet.Cells[indexrepsubrazdel, 143].Value = c.CntStac3Adult;
                                excelWorksheet.Cells[indexrepsubrazdel, 144].Value = c.CntAllChild;
                                excelWorksheet.Cells[indexrepsubrazdel, 145].Value = c.CntStac1Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 146].Value = c.CntStac2Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 147].Value = c.CntStac3Child;

                            }

                            ///////////////////////////////////////    

                        }

                    }
                }
                // No totals are computed on this page; values are copied as read, and only стр.4
                // changes.
                return File(excpack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", strnamesaverep);
            }
        }


        //страница 5
        public IActionResult ReportSub30(int? region_id, int? period_id)
        {

            ///////////////////////////////////////
            string strnamerepfile = "ReportSub30.xlsx";
            string strnamesaverep = "ReportSub30_" + region_id + ".xlsx";
            FileInfo finrep = new FileInfo(@_paths.GetReportPath(strnamerepfile));

            var per30 = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            strnamesaverep = "ReportSub30_" + region_id + "_" + per30.EndDate.ToString("yyyyMMdd") + ".xlsx";


            //параметры запроса
            ///////////////////////////////////////
            UserAuthInfo UAI = new UserAuthInfo(_db, User.Identity.Name);
            ///////////////////////////////////////

            using (ExcelPackage excpack = new ExcelPackage(finrep))
            {
                ///////////////////////////////////////
                //делаем формирование отчёта для строки с формированнием отчёта по введённым параметрам

                ExcelWorksheet excelWorksheet;

                //pg10
                for (int i = 0; i < excpack.Workbook.Worksheets.Count; i++)
                {
                    excelWorksheet = excpack.Workbook.Worksheets[i];

                    //pg10
                    if (excelWorksheet.Name == "стр.5")
                    {
                        int indexrepsubrazdel;

                        // The function runs before the read and only when стр.5 exists, taking the
                        // user id, period and region as parameters.
                        _db.Database.ExecuteSqlInterpolated($"select reportsubjectrazdel3_0_form({UAI.User_id},{period_id},{region_id})");

                        // Type 1 rows for the region and period, ordered by Id so later records
                        // win on a shared row.
                        var record30 = _db.ReportSubjectRazdel30.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                        var record2 = record30.OrderBy(c => c.Id).ToList();
                        foreach (var c in record2)
                        {
                            // Offset 6 again, so indexes 5 and 6 map to rows 11 and 12.
                            indexrepsubrazdel = c.Indexrepsubrazdel30 + 6;

                            // Rows 11 and 12 are child-only: they fill 144–147 and leave the adult
                            // columns 140–143 as in the template.
                            if (indexrepsubrazdel == 11 || indexrepsubrazdel == 12)
                            {
                                excelWorksheet.Cells[indexrepsubrazdel, 144].Value = c.CntAllChild;
                                excelWorksheet.Cells[indexrepsubrazdel, 145].Value = c.CntStac1Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 146].Value = c.CntStac2Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 147].Value = c.CntStac3Child;

                            }
                            else
                            {
                                // All other rows get the adult total and stages in 140–143 and the
                                // child total and stages in 144–147.
                                excelWorksheet.Cells[indexrepsubrazdel, 140].Value = c.CntAllAdult;
                                excelWorksheet.Cells[indexrepsubrazdel, 141].Value = c.CntStac1Adult;
                                excelWorksheet.Cells[indexrepsubrazdel, 142].Value = c.CntStac2Adult;
                                excelWorksheet.Cells[indexrepsubrazdel, 143].Value = c.CntStac3Adult;

                                excelWorksheet.Cells[indexrepsubrazdel, 144].Value = c.CntAllChild;
                                excelWorksheet.Cells[indexrepsubrazdel, 145].Value = c.CntStac1Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 146].Value = c.CntStac2Child;
                                excelWorksheet.Cells[indexrepsubrazdel, 147].Value = c.CntStac3Child;

                            }

                            ///////////////////////////////////////    

                        }

                    }
                }
                // As on page 4, values are copied without totals, and only стр.5 differs from the
                // template.
                return File(excpack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", strnamesaverep);
            }
        }


        //страница 6
        public IActionResult ReportSub40(int? region_id, int? period_id)
        {

            ///////////////////////////////////////
            string strnamerepfile = "ReportSub40.xlsx";
            string strnamesaverep = "ReportSub40_" + region_id + ".xlsx";
            FileInfo finrep = new FileInfo(@_paths.GetReportPath(strnamerepfile));

            var per40 = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();

            strnamesaverep = "ReportSub40_" + region_id + "_" + per40.EndDate.ToString("yyyyMMdd") + ".xlsx";


            //параметры запроса
            ///////////////////////////////////////
            UserAuthInfo UAI = new UserAuthInfo(_db, User.Identity.Name);
            ///////////////////////////////////////

            using (ExcelPackage excpack = new ExcelPackage(finrep))
            {
                ///////////////////////////////////////
                //делаем формирование отчёта для строки с формированнием отчёта по введённым параметрам

                ExcelWorksheet excelWorksheet;

                //pg10
                for (int i = 0; i < excpack.Workbook.Worksheets.Count; i++)
                {
                    excelWorksheet = excpack.Workbook.Worksheets[i];

                    //pg10
                    if (excelWorksheet.Name == "стр.6")
                    {
                        int indexrepsubrazdel;

                        // The function runs before the read and only when стр.6 exists, with the
                        // same three parameters as on the other pages.
                        _db.Database.ExecuteSqlInterpolated($"select reportsubjectrazdel4_0_form({UAI.User_id},{period_id},{region_id})");

                        var record40 = _db.ReportSubjectRazdel40.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();
                        var record2 = record40.OrderBy(c => c.Id).ToList();
                        foreach (var c in record2)
                        {
                            // This page uses offset 7, not 6, so index 1 fills row 8. There is no
                            // per-row branching: every record read is written.
                            indexrepsubrazdel = c.Indexrepsubrazdel40 + 7;

                            // Columns 79–83 take the overall total, then the adult total and
                            // CntCentrAdult, then the child total and CntCentrChild.
                            excelWorksheet.Cells[indexrepsubrazdel, 79].Value = c.CntAll;
                            excelWorksheet.Cells[indexrepsubrazdel, 80].Value = c.CntAllAdult;
                            excelWorksheet.Cells[indexrepsubrazdel, 81].Value = c.CntCentrAdult;
                            excelWorksheet.Cells[indexrepsubrazdel, 82].Value = c.CntAllChild;
                            excelWorksheet.Cells[indexrepsubrazdel, 83].Value = c.CntCentrChild;

                            ///////////////////////////////////////    
                        }

                    }
                }
                // Values are copied as read with no computed totals, and the package is returned
                // as an .xlsx download named for the region and period end.
                return File(excpack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", strnamesaverep);
            }
        }


    }

}
