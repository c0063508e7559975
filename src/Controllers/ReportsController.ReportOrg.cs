/*
 * Fills an Excel template with one executor's report for one accounting period and returns it as a
 * file download. The executor, the period and the caller's user info are loaded once. Then every
 * worksheet is visited, and its name picks which block of cells to fill. Most blocks first call a
 * database function with the user id, period and executor, then read the rows it left in the
 * matching ReportRazdel set, ordered by Id. Each row goes on a sheet row computed from a code
 * field plus a fixed offset. Several blocks run only for particular Propertyform values or licence
 * flags of the executor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using OfficeOpenXml;

namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        /// <summary>
        /// When an id matches no record, the lists below are empty and executor is null, so the
        /// blocks that depend on them write little or nothing; the database functions still receive
        /// the ids as given.
        /// </summary>
        public IActionResult ReportOrg(int? executor_id, int? period_id)
        {
            string template_name = "ReportOrg.xlsx"; // имя шаблона Excel
            // Fallback download name: executor 7 gives ReportOrg_7.xlsx. The стр.01 block replaces
            // it with a name that also carries the period end date, so this one is kept only when
            // that sheet is absent or no period matched.
            string Report_name = "ReportOrg_" + executor_id + ".xlsx";  //имя скачиваемого файла без пути
            FileInfo template = new FileInfo(_paths.GetReportPath(template_name)); // экземпляр файла шаблон
            // Filtering on the key gives at most one period. It is still read as a list, so the
            // стр.01 loop simply does nothing when period_id matches none.
            var acc_period_query = _db.AccountingPeriods.Where(x => x.Id == period_id).AsQueryable();
            var acc_period_list = acc_period_query.OrderBy(c => c.Id).ToList();
            // The executor is read the same way, as a list of zero or one rows, and is used by
            // стр.01 and стр.02. The single executor fetched below serves the Propertyform and
            // licence checks.
            var executor_query = _db.DicExecutors.Where(x => x.Id == executor_id).AsQueryable();
            var executor_list = executor_query.OrderBy(c => c.Id).ToList();
            // Only User_id is taken from this object, as the first argument of every database
            // function call below.
            UserAuthInfo userinfo = new UserAuthInfo(_db, User.Identity.Name);
            //Тип формы владения, в соответствии с которым формируется отчет
            var executor = _db.DicExecutors.Where(x => x.Id == executor_id).FirstOrDefault();

            // The template is only read. The filled copy is built in memory and sent, so the file
            // on disk stays unchanged between requests.
            using (ExcelPackage package = new ExcelPackage(template))
            {
                // Sheets are matched by exact name. A sheet whose name fits no case below is left
                // exactly as in the template, and its database function is not run.
                for (int s = 0; s < package.Workbook.Worksheets.Count; s++)
                {
                    ExcelWorksheet sheet = package.Workbook.Worksheets[s];
                    // These locals are declared anew for every sheet, so text built for one sheet
                    // never carries into the next.
                    string sheetname = "";
                    string fullname = "";
                    string shname = "";
                    string postaddress = "";
                    int rownum;// номер строки на листе
                    // Holds the executor's Propertyform. It is null when no executor was found, so
                    // every equality test on it below fails and those blocks write nothing.
                    int? codef;
                    var curname = sheet.Name;
                    switch (curname)
                    {
                        case "стр.01":
                            // The title cell gets this prefix followed by the period's begin and
                            // end in long-date form, formatted with the server's current culture.
                            // With no period, only the prefix is written.
                            sheetname = "за отчетный период с ";
                            foreach (ipra.Models.AccountingPeriods ap in acc_period_list)
                            {
                                sheetname = sheetname + ap.BeginDate.ToString("D") + " по " + ap.EndDate.ToString("D");
                                // Rebuilt inside the loop so the download name carries the period
                                // end date as eight yyyyMMdd digits between ReportOrg_7_ and .xlsx
                                // for executor 7.
                                Report_name = "ReportOrg_" + executor_id + "_" + ap.EndDate.ToString("yyyyMMdd") + ".xlsx";
                            }
                            sheet.Cells[16, 29].Value = sheetname;
                            // sheetname is reused here as the shared label prefix for the full and
                            // short names. With no executor, the three cells below receive empty
                            // strings.
                            sheetname = "Наименование отчитывающейся организации";
                            foreach (ipra.Models.DicExecutors e in executor_list)
                            {
                                fullname = sheetname + " (полное) " + e.Name;
                                shname = sheetname + " (краткое) " + e.Shname;
                                postaddress = "Почтовый адрес " + e.PostAddress;
                            }
                            sheet.Cells[26, 1].Value = fullname;
                            sheet.Cells[27, 1].Value = shname;
                            sheet.Cells[28, 1].Value = postaddress;
                            break;
                        // All executor fields go into column 79, rows 4 to 17, with row 14 left
                        // untouched.
                        case "стр.02":
                            foreach (ipra.Models.DicExecutors e in executor_list)
                            {
                                sheet.Cells[4, 79].Value = e.Phones;
                                sheet.Cells[5, 79].Value = e.Email;
                                sheet.Cells[6, 79].Value = e.Website;
                                sheet.Cells[7, 79].Value = e.Ogrn;
                                sheet.Cells[8, 79].Value = e.Inn;
                                // A null charter date leaves sheetname null, so the cell is
                                // cleared instead of getting a bare label.
                                sheetname = e.Ustavdate?.ToString("D");
                                if (sheetname != null) sheetname = "Дата утверждения " + sheetname;
                                sheet.Cells[9, 79].Value = sheetname;
                                sheet.Cells[10, 79].Value = e.Opf;
                                sheet.Cells[11, 79].Value = e.JurAddress;
                                sheet.Cells[12, 79].Value = e.FactAddress;
                                sheet.Cells[13, 79].Value = e.StrpodrAddress;
                                sheet.Cells[15, 79].Value = e.CreateYear.ToString();
                                sheet.Cells[16, 79].Value = e.IpraYear.ToString();
                                // Only a true flag writes 1; false and null both write 0.
                                sheet.Cells[17, 79].Value = (e.IsIpraBasic == true) ? "1" : "0";
                            }
                            break;
                        case "стр.03":
                            // The database function must run before the query so that the rows it
                            // prepares are the ones read. EF Core sends the interpolated values as
                            // parameters, not as literal SQL text.
                            _db.Database.ExecuteSqlInterpolated($"select reportrazdel2_form({userinfo.User_id},{period_id},{executor_id})");
                            var reportrazdel2_query =
                                _db.ReportRazdel2.Where(x => x.Executor == executor_id).AsQueryable();
                            var reportrazdel2_list = reportrazdel2_query.OrderBy(c => c.Id).ToList();
                            foreach (ipra.Models.ReportRazdel2 rr2 in reportrazdel2_list)
                            {
                                // The row is Propertyform plus 4, shifted one further down once it
                                // passes 10. Form 1 goes to row 5, form 6 to row 10 and form 7 to
                                // row 12, so sheet row 11 is never written.
                                rownum = rr2.Propertyform + 4;
                                if (rownum > 10) rownum = rownum + 1;
                                sheet.Cells[rownum, 79].Value = rr2.Isforchild;
                                sheet.Cells[rownum, 80].Value = rr2.Isfornotchild;
                                sheet.Cells[rownum, 81].Value = rr2.Isforall;
                            }
                            break;
                        case "стр.04":
                            // This sheet is filled only for Propertyform 1. For any other executor
                            // it stays as in the template and the function is not called.
                            codef = executor?.Propertyform;
                            if (codef == 1)
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_form({userinfo.User_id},{period_id},{executor_id})");
                                // Rows are narrowed to this executor, this period and Type 1.
                                // Every other section that calls a database function reads Type 1,
                                // while those without a call read Type 0.
                                var rztop_query = _db.ReportRazdel3.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var rztop_list = rztop_query.OrderBy(c => c.Id).ToList();

                                foreach (ipra.Models.ReportRazdel3 rz in rztop_list)
                                {
                                    // Kind 1 is skipped. Kind 2 lands on row 7 and kind 3 on row
                                    // 8, each in columns 61 to 66.
                                    if (rz.Medicalorganizationkind > 1)
                                    {
                                        rownum = rz.Medicalorganizationkind + 5;
                                        sheet.Cells[rownum, 61].Value = rz.Cntbeds11;
                                        sheet.Cells[rownum, 62].Value = rz.Cntbeds12;
                                        sheet.Cells[rownum, 63].Value = rz.Cntbeds13;
                                        sheet.Cells[rownum, 64].Value = rz.Cntbeds21;
                                        sheet.Cells[rownum, 65].Value = rz.Cntbeds22;
                                        sheet.Cells[rownum, 66].Value = rz.Cntbeds23;
                                    }
                                }
                            }
                            break;
                        // This case holds two alternative blocks, one for Propertyform 2 and one
                        // for 3. At most one of them runs, since codef has a single value.
                        case "стр.05":
                            codef = executor?.Propertyform;
                            if (codef == 2)
                            {
                                // This function takes a fourth argument, 1, besides the user,
                                // period and executor.
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_1_form({userinfo.User_id},{period_id},{executor_id},1)");
                                var rztop_query = _db.ReportRazdel31.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var rztop_list = rztop_query.OrderBy(c => c.Id).ToList();

                                foreach (ipra.Models.ReportRazdel31 rz in rztop_list)
                                {
                                    // Kinds above 1 map to row kind plus 5. Kinds 6 and 7 give
                                    // rows 11 and 12, which receive persons and visits but not the
                                    // bed columns 81 and 82.
                                    if (rz.Socprotectorganizationkind > 1)
                                    {
                                        rownum = rz.Socprotectorganizationkind + 5;
                                        if (rownum == 11 || rownum == 12)
                                        {
                                            sheet.Cells[rownum, 79].Value = rz.CntpersServAdult;
                                            sheet.Cells[rownum, 80].Value = rz.CntpersServChild;
                                            sheet.Cells[rownum, 83].Value = rz.CntVisitsAdult;
                                            sheet.Cells[rownum, 84].Value = rz.CntVisitsChild;
                                        }
                                        else
                                        {
                                            sheet.Cells[rownum, 79].Value = rz.CntpersServAdult;
                                            sheet.Cells[rownum, 80].Value = rz.CntpersServChild;
                                            sheet.Cells[rownum, 81].Value = rz.CntBedsAdult;
                                            sheet.Cells[rownum, 82].Value = rz.CntBedsChild;
                                            sheet.Cells[rownum, 83].Value = rz.CntVisitsAdult;
                                            sheet.Cells[rownum, 84].Value = rz.CntVisitsChild;
                                        }
                                    }
                                }
                            }
                            codef = executor?.Propertyform;
                            if (codef == 3)
                            {
                                // Same shape for Propertyform 3, again passing the extra argument
                                // 1.
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_2_form({userinfo.User_id},{period_id},{executor_id},1)");
                                var rztop_query = _db.ReportRazdel32.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var rztop_list = rztop_query.OrderBy(c => c.Id).ToList();
                                foreach (ipra.Models.ReportRazdel32 rz in rztop_list)
                                {
                                    // The row is Educationorganizationkind plus 27. Kinds 1, 4 and
                                    // 7 give rows 28, 31 and 34, which are skipped. Kind 3 gives
                                    // row 30, the only one that also gets bed counts; the rest get
                                    // persons and visits only.
                                    rownum = rz.Educationorganizationkind + 27;
                                    switch (rownum)
                                    {
                                        case 28:
                                        case 31:
                                        case 34:
                                            break;
                                        default:
                                            if (rownum == 30)
                                            {
                                                sheet.Cells[rownum, 79].Value = rz.CntpersServAdult;
                                                sheet.Cells[rownum, 80].Value = rz.CntpersServChild;
                                                sheet.Cells[rownum, 81].Value = rz.CntBedsAdult;
                                                sheet.Cells[rownum, 82].Value = rz.CntBedsChild;
                                                sheet.Cells[rownum, 83].Value = rz.CntVisitsAdult;
                                                sheet.Cells[rownum, 84].Value = rz.CntVisitsChild;
                                            }
                                            else
                                            {
                                                sheet.Cells[rownum, 79].Value = rz.CntpersServAdult;
                                                sheet.Cells[rownum, 80].Value = rz.CntpersServChild;
                                                sheet.Cells[rownum, 83].Value = rz.CntVisitsAdult;
                                                sheet.Cells[rownum, 84].Value = rz.CntVisitsChild;
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                        case "стр.06":
                            codef = executor?.Propertyform;
                            // Filled only for Propertyform 4.
                            if (codef == 4)
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_3_form({userinfo.User_id},{period_id},{executor_id})");
                                var rztop_query = _db.ReportRazdel33.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var rztop_list = rztop_query.OrderBy(c => c.Id).ToList();
                                foreach (ipra.Models.ReportRazdel33 rz in rztop_list)
                                {
                                    // Indexname 0 maps to row 6 and writes only the extracts count
                                    // in column 79. Any other value, for example 2 giving row 8,
                                    // writes adult and child persons in columns 80 and 81.
                                    rownum = rz.Indexname + 6;
                                    if (rownum == 6)
                                    {
                                        sheet.Cells[rownum, 79].Value = rz.CntExtracts;
                                    }
                                    else
                                    {
                                        sheet.Cells[rownum, 80].Value = rz.CntpersServAdult;
                                        sheet.Cells[rownum, 81].Value = rz.CntpersServChild;
                                    }
                                }
                            }
                            break;
                        // Like стр.05, this sheet serves two forms: 5 with culture kinds and 6
                        // with sport kinds. Each writes adults to column 79 and children to column
                        // 80.
                        case "стр.06 (2)":
                            codef = executor?.Propertyform;
                            if (codef == 5)
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_4_form({userinfo.User_id},{period_id},{executor_id})");
                                var rztop_query = _db.ReportRazdel34.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var rztop_list = rztop_query.OrderBy(c => c.Id).ToList();
                                foreach (ipra.Models.ReportRazdel34 rz in rztop_list)
                                {
                                    if (rz.Cultureorganizationkind > 1)
                                    {
                                        // Culture kind 2 goes to row 6; kind 1 is skipped.
                                        rownum = rz.Cultureorganizationkind + 4;
                                        sheet.Cells[rownum, 79].Value = rz.CntpersServAdult;
                                        sheet.Cells[rownum, 80].Value = rz.CntpersServChild;
                                    }
                                }
                            }
                            codef = executor?.Propertyform;
                            if (codef == 6)
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel3_5_form({userinfo.User_id},{period_id},{executor_id})");
                                var rztop_query = _db.ReportRazdel35.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var rztop_list = rztop_query.OrderBy(c => c.Id).ToList();
                                foreach (ipra.Models.ReportRazdel35 rz in rztop_list)
                                {
                                    if (rz.Sportorganizationkind > 1)
                                    {
                                        // Sport rows start further down: kind 2 goes to row 17 and
                                        // kind 3 to row 18; kind 1 is skipped.
                                        rownum = rz.Sportorganizationkind + 15;
                                        sheet.Cells[rownum, 79].Value = rz.CntpersServAdult;
                                        sheet.Cells[rownum, 80].Value = rz.CntpersServChild;
                                    }
                                }
                            }
                            break;
                        case "стр.07":
                            // No database function runs here and the rows are read with Type 0, as
                            // in стр.08, стр.12 and стр.15, so whatever is already stored for this
                            // executor and period is used.
                            var reportrazdel4_query = _db.ReportRazdel40.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 0)
                                .AsQueryable();
                            var reportrazdel4_list = reportrazdel4_query.OrderBy(c => c.Id).ToList();
                            // The three cells are fixed, so if several rows match, the last one by
                            // Id is what remains.
                            foreach (ipra.Models.ReportRazdel40 rz in reportrazdel4_list)
                            {
                                sheet.Cells[5, 94].Value = rz.IsDostup;
                                // Nullable dates become month-and-year text; a null date clears
                                // the cell.
                                sheet.Cells[6, 94].Value = rz.DatePass?.ToString("MM.yyyy");
                                sheet.Cells[7, 94].Value = rz.DateTimepass?.ToString("MM.yyyy");
                            }
                            break;
                        case "стр.08":
                            var reportrazdel4_1_query = _db.ReportRazdel41.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 0)
                                .AsQueryable();
                            var reportrazdel4_1_list = reportrazdel4_1_query.OrderBy(c => c.Id).ToList();
                            foreach (ipra.Models.ReportRazdel41 rz in reportrazdel4_1_list)
                            {
                                // Invalidcategory plus 4 gives the row, so category 1 goes on row
                                // 5, with the four flags in columns 94 to 97.
                                rownum = rz.Invalidcategory + 4;
                                sheet.Cells[rownum, 94].Value = rz.IsStdost1;
                                sheet.Cells[rownum, 95].Value = rz.IsStdost2;
                                sheet.Cells[rownum, 96].Value = rz.IsStdost3;
                                sheet.Cells[rownum, 97].Value = rz.IsStdost4;
                            }
                            break;
                        case "стр.09":
                            codef = executor?.Propertyform;
                            // Filled for executors outside Propertyform 1 that have the medical
                            // licence flag set. A null executor fails the flag test because a null
                            // compared with true is false.
                            if (codef != 1 && executor?.IsMedicallic == true)
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel5_0_form({userinfo.User_id},{period_id},{executor_id})");
                                var reportrazdel5_query =
                                    _db.ReportRazdel50.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var reportrazdel5_list = reportrazdel5_query.OrderBy(c => c.Id).ToList();
                                foreach (ipra.Models.ReportRazdel50 rz in reportrazdel5_list)
                                {
                                    // Medicalactivitykind plus 5 gives the row, so kind 1 goes on
                                    // row 6.
                                    rownum = rz.Medicalactivitykind + 5;
                                    sheet.Cells[rownum, 79].Value = rz.IsAdult;
                                    sheet.Cells[rownum, 80].Value = rz.IsChild;
                                }
                            }
                            break;
                        case "стр.10":
                            codef = executor?.Propertyform;
                            // Mirrors стр.09: any form except 3, with the education licence flag
                            // set.
                            if (codef != 3 && executor?.IsEducationlic == true)
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel6_0_form({userinfo.User_id},{period_id},{executor_id})");
                                var reportrazdel6_query =
                                    _db.ReportRazdel60.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var reportrazdel6_list = reportrazdel6_query.OrderBy(c => c.Id).ToList();
                                foreach (ipra.Models.ReportRazdel60 rz in reportrazdel6_list)
                                {
                                    // Educationlevel plus 4 picks the row; only the presence flag
                                    // in column 109 is written.
                                    rownum = rz.Educationlevel + 4;
                                    sheet.Cells[rownum, 109].Value = rz.IsThere;
                                }
                            }
                            break;
                        case "стр.11":
                            // Filled for every executor, with no form check.
                            _db.Database.ExecuteSqlInterpolated($"select reportrazdel7_0_form({userinfo.User_id},{period_id},{executor_id})");
                            var reportrazdel7_query = _db.ReportRazdel70.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                .AsQueryable();
                            var reportrazdel7_list = reportrazdel7_query.OrderBy(c => c.Id).ToList();
                            foreach (ipra.Models.ReportRazdel70 rz in reportrazdel7_list)
                            {
                                rownum = rz.Rehabdirection + 5;
                                // Columns 79 and 82 hold totals computed here as adult plus child,
                                // next to the two parts in the following columns.
                                sheet.Cells[rownum, 79].Value = rz.CntpersServAdult + rz.CntpersServChild;
                                sheet.Cells[rownum, 80].Value = rz.CntpersServAdult;
                                sheet.Cells[rownum, 81].Value = rz.CntpersServChild;
                                sheet.Cells[rownum, 82].Value = rz.CntservAdult + rz.CntservChild;
                                sheet.Cells[rownum, 83].Value = rz.CntservAdult;
                                sheet.Cells[rownum, 84].Value = rz.CntservChild;
                            }
                            break;
                        case "стр.12":
                            var reportrazdel8_query = _db.ReportRazdel80.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 0)
                                .AsQueryable();
                            var reportrazdel8_list = reportrazdel8_query.OrderBy(c => c.Id).ToList();
                            foreach (ipra.Models.ReportRazdel80 rz in reportrazdel8_list)
                            {
                                // Activitykind plus 5 gives the row; the four subdivision flags go
                                // to columns 87 to 90.
                                rownum = rz.Activitykind + 5;
                                sheet.Cells[rownum, 87].Value = rz.IsSubdiv1;
                                sheet.Cells[rownum, 88].Value = rz.IsSubdiv2;
                                sheet.Cells[rownum, 89].Value = rz.IsSubdiv3;
                                sheet.Cells[rownum, 90].Value = rz.IsSubdiv4;
                            }
                            break;
                        case "стр.13":
                            // Only forms 2, 3, 4 and 6 get this section. A null Propertyform
                            // becomes 0, which is not in the list.
                            var codes = new List<int>() { 2, 3, 4, 6 };
                            codef = executor?.Propertyform;
                            if (codes.Contains(codef ?? 0))
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel9_0_form({userinfo.User_id},{period_id},{executor_id})");
                                var reportrazdel9_query =
                                    _db.ReportRazdel90.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var reportrazdel9_list = reportrazdel9_query.OrderBy(c => c.Id).ToList();

                                foreach (ipra.Models.ReportRazdel90 rz in reportrazdel9_list)
                                {
                                    // Invalidcontingent plus 4 gives the row, so contingent 1 goes
                                    // on row 5.
                                    rownum = rz.Invalidcontingent + 4;
                                    sheet.Cells[rownum, 79].Value = rz.CntpersServAdult;
                                    sheet.Cells[rownum, 80].Value = rz.CntpersServChild;
                                };
                            };
                            break;
                        case "стр.14":
                            codef = executor?.Propertyform;
                            // Filled only for Propertyform 1, like стр.04.
                            if (codef == 1)
                            {
                                _db.Database.ExecuteSqlInterpolated($"select reportrazdel10_0_form({userinfo.User_id},{period_id},{executor_id})");
                                var reportrazdel10_query =
                                    _db.ReportRazdel100.Where(x => x.Executor == executor_id)
                                        .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                        .AsQueryable();
                                var reportrazdel10_list = reportrazdel10_query.OrderBy(c => c.Id).ToList();

                                foreach (ipra.Models.ReportRazdel100 rz in reportrazdel10_list)
                                {
                                    // Diseasemainclass plus 5 gives the row. Columns 76 to 83 hold
                                    // adult and child pairs, first for the two appeal counts, then
                                    // for the two hospital counts.
                                    rownum = rz.Diseasemainclass + 5;
                                    sheet.Cells[rownum, 76].Value = rz.Cntappeal1Adult;
                                    sheet.Cells[rownum, 77].Value = rz.Cntappeal1Child;
                                    sheet.Cells[rownum, 78].Value = rz.Cntappeal2Adult;
                                    sheet.Cells[rownum, 79].Value = rz.Cntappeal2Child;
                                    sheet.Cells[rownum, 80].Value = rz.Cnthospital1Adult;
                                    sheet.Cells[rownum, 81].Value = rz.Cnthospital1Child;
                                    sheet.Cells[rownum, 82].Value = rz.Cnthospital2Adult;
                                    sheet.Cells[rownum, 83].Value = rz.Cnthospital2Child;
                                };
                            }
                            break;
                        case "стр.15":
                            var reportrazdel11_query = _db.ReportRazdel110.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 0)
                                .AsQueryable();
                            var reportrazdel11_list = reportrazdel11_query.OrderBy(c => c.Id).ToList();
                            // Every row writes to row 5, so the last row by Id decides the four
                            // level flags.
                            foreach (ipra.Models.ReportRazdel110 rz in reportrazdel11_list)
                            {
                                sheet.Cells[5, 87].Value = rz.IsModellevel1;
                                sheet.Cells[5, 88].Value = rz.IsModellevel2;
                                sheet.Cells[5, 89].Value = rz.IsModellevel3;
                                sheet.Cells[5, 90].Value = rz.IsModellevel4;
                            };
                            break;
                        case "стр.16":
                            _db.Database.ExecuteSqlInterpolated($"select reportrazdel12_0_form({userinfo.User_id},{period_id},{executor_id})");
                            var reportrazdel12_query = _db.ReportRazdel120.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                .AsQueryable();
                            var reportrazdel12_list = reportrazdel12_query.OrderBy(c => c.Id).ToList();
                            foreach (ipra.Models.ReportRazdel120 rz in reportrazdel12_list)
                            {
                                // стр.16 and стр.17 both place each row at Specialistpost plus 5,
                                // so the same post sits on the same row of both sheets.
                                rownum = rz.Specialistpost + 5;
                                sheet.Cells[rownum, 79].Value = rz.CntpersPlan;
                                sheet.Cells[rownum, 80].Value = rz.CntpersEmployed;
                                sheet.Cells[rownum, 81].Value = rz.CntpersFact;
                                sheet.Cells[rownum, 82].Value = rz.CntpersNeed;
                            };
                            break;
                        case "стр.17":
                            _db.Database.ExecuteSqlInterpolated($"select reportrazdel13_0_form({userinfo.User_id},{period_id},{executor_id})");
                            var reportrazdel13_query = _db.ReportRazdel130.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                .AsQueryable();
                            var reportrazdel13_list = reportrazdel13_query.OrderBy(c => c.Id).ToList();
                            foreach (ipra.Models.ReportRazdel130 rz in reportrazdel13_list)
                            {
                                rownum = rz.Specialistpost + 5;
                                sheet.Cells[rownum, 79].Value = rz.CntpersKvalif;
                                sheet.Cells[rownum, 80].Value = rz.CntpersProf;
                            };
                            break;
                        case "стр.18":
                            _db.Database.ExecuteSqlInterpolated($"select reportrazdel14_0_form({userinfo.User_id},{period_id},{executor_id})");
                            var reportrazdel14_query = _db.ReportRazdel140.Where(x => x.Executor == executor_id)
                                .Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1)
                                .AsQueryable();
                            var reportrazdel14_list = reportrazdel14_query.OrderBy(c => c.Id).ToList();
                            foreach (ipra.Models.ReportRazdel140 rz in reportrazdel14_list)
                            {
                                rownum = rz.Rehabdirectionequipment + 5;
                                sheet.Cells[rownum, 119].Value = rz.CntAll;
                                sheet.Cells[rownum, 120].Value = rz.CntPeriodall;
                                sheet.Cells[rownum, 121].Value = rz.CntPeriodreg;
                                sheet.Cells[rownum, 122].Value = rz.CntPeriodfed;
                                // The coefficient goes in as the text that ToString produces, not
                                // as the value itself.
                                sheet.Cells[rownum, 123].Value = rz.KoefSecurity.ToString();
                            };
                            break;
                    }
                }
                // GetAsByteArray serialises the filled workbook before the using block disposes
                // the package. The bytes are sent with the xlsx MIME type under Report_name.
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", Report_name);
            }
        }
    }
}
