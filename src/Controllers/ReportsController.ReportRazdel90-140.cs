/*
 * Builds Excel downloads for report sections 9 through 14 by filling a stored template workbook
 * with rows from per-section buffer tables. Each action looks up the accounting period to date the
 * output file name, opens the template and walks its worksheets to find the one with the section's
 * sheet name. For that sheet, five of the six actions first run a database function with the
 * current user, period and executor to refill the buffer table. Each then reads that executor's
 * and period's rows ordered by Id and writes their counters into fixed columns, picking the sheet
 * row from a category code plus an offset. The filled package is turned into bytes and returned as
 * an .xlsx file, and the template on disk is not saved back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using Microsoft.EntityFrameworkCore;
using ipra.Models;


namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {

        /// <summary>
        /// Fills sheet "стр.13" from ReportRazdel90. A null executor_id is concatenated as an empty
        /// string, so the file name then contains a double underscore, as in ReportOrg90__.
        /// </summary>
        public IActionResult ReportRazdel90(int? executor_id, int? period_id)
        {
            string nameOfXLSTemplate = "ReportOrg90.xlsx";
            string nameOfXLS = "ReportOrg90_" + executor_id + ".xlsx";
            // The template is only read here; every request starts again from the same unfilled
            // workbook.
            var templateFileInfo = new FileInfo(_paths.GetReportPath(nameOfXLSTemplate)); //получаем доступ к хранилищу шаблонов

            //считываем исходные данные в таблице накопительных данных
            ipra.Models.AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            // The period must exist, because FirstOrDefault returns null for an unknown period_id
            // and EndDate is then read from it. This name replaces the one built above; for
            // executor 5 it is ReportOrg90_5_ followed by the period end date as yyyyMMdd and then
            // .xlsx.
            nameOfXLS = "ReportOrg90_" + executor_id + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";
            // In this action the user id is used only as the first argument of the database
            // function that refills the buffer table.
            int user_id = (new UserAuthInfo(_db, User.Identity.Name)).User_id;

            DicExecutors executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            // Cell changes stay in memory until GetAsByteArray turns the package into bytes below.
            using (ExcelPackage dataPack = new ExcelPackage(templateFileInfo)) //открываем шаблон для заполнения из буфера
            {
                // Every sheet is visited, but only the one named "стр.13" is filled. If the
                // template has no such sheet, the workbook is returned unchanged and the buffer
                // table is not refilled.
                for (int nSheet = 0; nSheet < dataPack.Workbook.Worksheets.Count; nSheet++)
                {
                    ExcelWorksheet ws = dataPack.Workbook.Worksheets[nSheet];
                    if (ws.Name == "стр.13")
                    {
                        // The refill must run before the query below so that the rows read match
                        // this user, period and executor. The {0},{1},{2} placeholders are sent as
                        // database parameters and are not spliced into the SQL text.
                        _db.Database.ExecuteSqlRaw("select reportrazdel9_0_form({0},{1},{2})", user_id, period_id, executor_id); //обновление буферной таблицы
                        // Only Type 1 rows of the buffer table reach the sheet.
                        var qrows = _db.ReportRazdel90.Where(x => x.Executor == executor_id).Where(x => x.Accountingperiod == period_id).Where(x => (x.Type == 1));
						
                        IEnumerable<ipra.Models.ReportRazdel90> drows = qrows.AsQueryable();

                        // Sorting by Id fixes the write order. If two rows share a category code
                        // they target the same cells, and the row with the larger Id is written
                        // last and stays.
                        List<ipra.Models.ReportRazdel90> rows = drows.OrderBy(c => c.Id).ToList();

                        foreach (ipra.Models.ReportRazdel90  row in rows)
                        {
                            // The category code plus 4 gives the sheet row, so code 1 lands on row
                            // 5 and code 3 on row 7. EPPlus indexes are 1-based, so columns 79 and
                            // 80 are CA and CB.
                            int r = row.Invalidcontingent + 4;

                            ws.Cells[r, 79].Value = row.CntpersServAdult;
                            ws.Cells[r, 80].Value = row.CntpersServChild;
                            

                        }


                    }
					
					
                }


                // GetAsByteArray runs inside the using block, so the bytes are taken before the
                // package is disposed; the content type is the standard one for .xlsx workbooks.
                return File(dataPack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", nameOfXLS);
            }
        }
		
		/// <summary>
		/// Section 10 follows the same flow on sheet "стр.14", with the buffer refilled by
		/// reportrazdel10_0_form.
		/// </summary>
		public IActionResult ReportRazdel100(int? executor_id, int? period_id)
        {
            string nameOfXLSTemplate = "ReportOrg100.xlsx";
            string nameOfXLS = "ReportOrg100_" + executor_id + ".xlsx";
            var templateFileInfo = new FileInfo(_paths.GetReportPath(nameOfXLSTemplate)); //получаем доступ к хранилищу шаблонов

            //считываем исходные данные в таблице накопительных данных
            ipra.Models.AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            nameOfXLS = "ReportOrg100_" + executor_id + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";
            int user_id = (new UserAuthInfo(_db, User.Identity.Name)).User_id;

            DicExecutors executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (ExcelPackage dataPack = new ExcelPackage(templateFileInfo)) //открываем шаблон для заполнения из буфера
            {
                for (int nSheet = 0; nSheet < dataPack.Workbook.Worksheets.Count; nSheet++)
                {
                    ExcelWorksheet ws = dataPack.Workbook.Worksheets[nSheet];
                    if (ws.Name == "стр.14")
                    {
                        // As in section 9, this refill runs only when the target sheet is present
                        // and only before the rows are read.
                        _db.Database.ExecuteSqlRaw("select reportrazdel10_0_form({0},{1},{2})", user_id, period_id, executor_id); //обновление буферной таблицы
                        var qrows = _db.ReportRazdel100.Where(x => x.Executor == executor_id).Where(x => x.Accountingperiod == period_id).Where(x => (x.Type == 1));
						
                        IEnumerable<ipra.Models.ReportRazdel100> drows = qrows.AsQueryable();

                        List<ipra.Models.ReportRazdel100> rows = drows.OrderBy(c => c.Id).ToList();

                        foreach (ipra.Models.ReportRazdel100  row in rows)
                        {
                            // The offset here is 5, one more than in section 9, so class code 1
                            // fills row 6. The eight counters go to columns 76 to 83 (BX to CE) as
                            // adult and child pairs of appeal and hospital counts.
                            int r = row.Diseasemainclass + 5;

                            ws.Cells[r, 76].Value = row.Cntappeal1Adult;
                            ws.Cells[r, 77].Value = row.Cntappeal1Child;
                            ws.Cells[r, 78].Value = row.Cntappeal2Adult;
                            ws.Cells[r, 79].Value = row.Cntappeal2Child;
                            ws.Cells[r, 80].Value = row.Cnthospital1Adult;
                            ws.Cells[r, 81].Value = row.Cnthospital1Child;
                            ws.Cells[r, 82].Value = row.Cnthospital2Adult;
                            ws.Cells[r, 83].Value = row.Cnthospital2Child;
                            

                        }


                    }
					
					
                }


                return File(dataPack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", nameOfXLS);
            }
        }
		
		/// <summary>
		/// Section 11 on sheet "стр.15" calls no database function first. It therefore reads
		/// whatever Type 0 rows the ReportRazdel110 table already holds, and user_id is not passed
		/// anywhere.
		/// </summary>
		public IActionResult ReportRazdel110(int? executor_id, int? period_id)
        {
            string nameOfXLSTemplate = "ReportOrg110.xlsx";
            string nameOfXLS = "ReportOrg110_" + executor_id + ".xlsx";
            var templateFileInfo = new FileInfo(_paths.GetReportPath(nameOfXLSTemplate)); //получаем доступ к хранилищу шаблонов

            //считываем исходные данные в таблице накопительных данных
            ipra.Models.AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            nameOfXLS = "ReportOrg110_" + executor_id + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";
            int user_id = (new UserAuthInfo(_db, User.Identity.Name)).User_id;

            DicExecutors executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (ExcelPackage dataPack = new ExcelPackage(templateFileInfo)) //открываем шаблон для заполнения из буфера
            {
                for (int nSheet = 0; nSheet < dataPack.Workbook.Worksheets.Count; nSheet++)
                {
                    ExcelWorksheet ws = dataPack.Workbook.Worksheets[nSheet];
                    if (ws.Name == "стр.15")
                    {
                        // Type 0 is selected here, unlike the Type 1 filter of the other sections.
                        var qrows = _db.ReportRazdel110.Where(x => x.Executor == executor_id).Where(x => x.Accountingperiod == period_id).Where(x => (x.Type == 0));
						
                        IEnumerable<ipra.Models.ReportRazdel110> drows = qrows.AsQueryable();

                        List<ipra.Models.ReportRazdel110> rows = drows.OrderBy(c => c.Id).ToList();

                        foreach (ipra.Models.ReportRazdel110  row in rows)
                        {
                            // Every row writes to the same four cells on row 5, columns 87 to 90
                            // (CI to CL). With several rows, only the one with the largest Id
                            // remains; with none, the cells keep the template's content.
                            ws.Cells[5, 87].Value = row.IsModellevel1;
                            ws.Cells[5, 88].Value = row.IsModellevel2;
                            ws.Cells[5, 89].Value = row.IsModellevel3;
                            ws.Cells[5, 90].Value = row.IsModellevel4;

                        }


                    }
					
					
                }


                return File(dataPack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", nameOfXLS);
            }
        }

        /// <summary>
        /// Section 12 on sheet "стр.16" is refilled by reportrazdel12_0_form before its Type 1 rows
        /// are read.
        /// </summary>
        public IActionResult ReportRazdel120(int? executor_id, int? period_id)
        {
            string nameOfXLSTemplate = "ReportOrg120.xlsx";
            string nameOfXLS = "ReportOrg120_" + executor_id + ".xlsx";
            var templateFileInfo = new FileInfo(_paths.GetReportPath(nameOfXLSTemplate)); //получаем доступ к хранилищу шаблонов

            //считываем исходные данные в таблице накопительных данных
            ipra.Models.AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            nameOfXLS = "ReportOrg120_" + executor_id + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";
            int user_id = (new UserAuthInfo(_db, User.Identity.Name)).User_id;

            DicExecutors executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (ExcelPackage dataPack = new ExcelPackage(templateFileInfo)) //открываем шаблон для заполнения из буфера
            {
                for (int nSheet = 0; nSheet < dataPack.Workbook.Worksheets.Count; nSheet++)
                {
                    ExcelWorksheet ws = dataPack.Workbook.Worksheets[nSheet];
                    if (ws.Name == "стр.16")
                    {
                        _db.Database.ExecuteSqlRaw("select reportrazdel12_0_form({0},{1},{2})", user_id, period_id, executor_id); //обновление буферной таблицы
                        var qrows = _db.ReportRazdel120.Where(x => x.Executor == executor_id).Where(x => x.Accountingperiod == period_id).Where(x => (x.Type == 1));
						
                        IEnumerable<ipra.Models.ReportRazdel120> drows = qrows.AsQueryable();

                        List<ipra.Models.ReportRazdel120> rows = drows.OrderBy(c => c.Id).ToList();

                        foreach (ipra.Models.ReportRazdel120  row in rows)
                        {
                            // The specialist post code plus 5 gives the row, so code 2 fills row
                            // 7. The planned, employed, actual and needed counts go to columns 76
                            // to 79.
                            int r = row.Specialistpost + 5;

                            ws.Cells[r, 76].Value = row.CntpersPlan;
                            ws.Cells[r, 77].Value = row.CntpersEmployed;
                            ws.Cells[r, 78].Value = row.CntpersFact;
                            ws.Cells[r, 79].Value = row.CntpersNeed;


                        }


                    }


                }


                return File(dataPack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", nameOfXLS);
            }
        }
		
		
		
		/// <summary>
		/// Section 13 on sheet "стр.17" uses the same row layout as section 12, with rows taken
		/// from the specialist post code plus 5.
		/// </summary>
		public IActionResult ReportRazdel130(int? executor_id, int? period_id)
        {
            string nameOfXLSTemplate = "ReportOrg130.xlsx";
            string nameOfXLS = "ReportOrg130_" + executor_id + ".xlsx";
            var templateFileInfo = new FileInfo(_paths.GetReportPath(nameOfXLSTemplate)); //получаем доступ к хранилищу шаблонов

            //считываем исходные данные в таблице накопительных данных
            ipra.Models.AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            nameOfXLS = "ReportOrg130_" + executor_id + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";
            int user_id = (new UserAuthInfo(_db, User.Identity.Name)).User_id;

            DicExecutors executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (ExcelPackage dataPack = new ExcelPackage(templateFileInfo)) //открываем шаблон для заполнения из буфера
            {
                for (int nSheet = 0; nSheet < dataPack.Workbook.Worksheets.Count; nSheet++)
                {
                    ExcelWorksheet ws = dataPack.Workbook.Worksheets[nSheet];
                    if (ws.Name == "стр.17")
                    {
                        // This refill has to finish before the query below, which reads the rows
                        // it produced for the same period and executor.
                        _db.Database.ExecuteSqlRaw("select reportrazdel13_0_form({0},{1},{2})", user_id, period_id, executor_id); //обновление буферной таблицы
                        var qrows = _db.ReportRazdel130.Where(x => x.Executor == executor_id).Where(x => x.Accountingperiod == period_id).Where(x => (x.Type == 1));
						
                        IEnumerable<ipra.Models.ReportRazdel130> drows = qrows.AsQueryable();

                        List<ipra.Models.ReportRazdel130> rows = drows.OrderBy(c => c.Id).ToList();

                        foreach (ipra.Models.ReportRazdel130  row in rows)
                        {
                            // Code 4 fills row 9, and only columns 76 and 77 are written for each
                            // row.
                            int r = row.Specialistpost + 5;

                            ws.Cells[r, 76].Value = row.CntpersKvalif;
                            ws.Cells[r, 77].Value = row.CntpersProf;
                        }


                    }
					
					
                }


                return File(dataPack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", nameOfXLS);
            }
        }
		
		/// <summary>
		/// Section 14 on sheet "стр.18" is refilled by reportrazdel14_0_form, and its columns lie
		/// further right than those of the other sections.
		/// </summary>
		public IActionResult ReportRazdel140(int? executor_id, int? period_id)
        {
            string nameOfXLSTemplate = "ReportOrg140.xlsx";
            string nameOfXLS = "ReportOrg140_" + executor_id + ".xlsx";
            var templateFileInfo = new FileInfo(_paths.GetReportPath(nameOfXLSTemplate)); //получаем доступ к хранилищу шаблонов

            //считываем исходные данные в таблице накопительных данных
            ipra.Models.AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            nameOfXLS = "ReportOrg140_" + executor_id + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";
            int user_id = (new UserAuthInfo(_db, User.Identity.Name)).User_id;

            DicExecutors executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            using (ExcelPackage dataPack = new ExcelPackage(templateFileInfo)) //открываем шаблон для заполнения из буфера
            {
                for (int nSheet = 0; nSheet < dataPack.Workbook.Worksheets.Count; nSheet++)
                {
                    ExcelWorksheet ws = dataPack.Workbook.Worksheets[nSheet];
                    if (ws.Name == "стр.18")
                    {
                        _db.Database.ExecuteSqlRaw("select reportrazdel14_0_form({0},{1},{2})", user_id, period_id, executor_id); //обновление буферной таблицы
                        var qrows = _db.ReportRazdel140.Where(x => x.Executor == executor_id).Where(x => x.Accountingperiod == period_id).Where(x => (x.Type == 1));
						
                        IEnumerable<ipra.Models.ReportRazdel140> drows = qrows.AsQueryable();

                        List<ipra.Models.ReportRazdel140> rows = drows.OrderBy(c => c.Id).ToList();

                        foreach (ipra.Models.ReportRazdel140  row in rows)
                        {
                            // The equipment direction code plus 5 gives the row, so code 1 fills
                            // row 6; the counts go to columns 119 to 123 (DO to DS).
                            int r = row.Rehabdirectionequipment + 5;

                            ws.Cells[r, 119].Value = row.CntAll;
                            ws.Cells[r, 120].Value = row.CntPeriodall;
                            ws.Cells[r, 121].Value = row.CntPeriodreg;
                            ws.Cells[r, 122].Value = row.CntPeriodfed;
                            // This column receives the text produced by ToString rather than the
                            // raw value that the other columns get, so Excel stores it as a
                            // string.
                            ws.Cells[r, 123].Value = row.KoefSecurity.ToString();

                        }


                    }
					
					
                }


                // As in the other sections, the download name carries the executor id and the
                // period end date, and the template file is left as it was.
                return File(dataPack.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", nameOfXLS);
            }
        }
		
    }
}
