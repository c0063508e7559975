/*
 * Fills Excel report templates for the subsections of a regional report and returns each one as a
 * download. Every action follows the same path. It loads the accounting period to build the
 * download name and opens the template workbook that _paths locates. It then finds one worksheet
 * by name and calls a database function that forms the section's rows for the current user, period
 * and region. Those rows are read back through _db, and their counts go into fixed columns at
 * sheet rows derived from an index or kind field. The database call has to precede the query,
 * because the query reads what the call produced.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ipra.Models;
using livestock.Filters;
using OfficeOpenXml;

namespace ipra.Controllers {
    public partial class ReportsController : Controller {


        /// <summary>
        /// Builds the section 5.2 workbook on the sheet named стр.15. Each row's
        /// Indexrepsubrazdel52 plus 6 gives its sheet row, so index 1 lands on row 7 and index 3 on
        /// row 9. Ten counts fill columns 79 through 88 of that row.
        /// </summary>
        public IActionResult ReportSub52(int? region_id, int? period_id) {
            string f = "ReportSub52.xlsx";
            string fname = "ReportSub52_" + region_id.ToString() + ".xlsx";

            var file = new FileInfo(_paths.GetReportPath(f));

            AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            // The download name joins the region id and the period's end date as eight yyyyMMdd
            // digits, giving ReportSub52_<region>_<yyyyMMdd>.xlsx. This replaces the shorter name
            // assigned above.
            fname = "ReportSub52_" + region_id.ToString() + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";


            // Only User_id is used from this object. It is passed as the first argument of the
            // forming function.
            UserAuthInfo authinfo = new UserAuthInfo(_db, User.Identity.Name);
            // ExcelPackage loads the template from disk, and all cell edits stay in memory.
            // GetAsByteArray below serializes them into the response, and this action never saves
            // them back to the template file.
            using (var package = new ExcelPackage(file)) {
                // Every sheet is visited but only the one with the matching name is filled. If the
                // template has no such sheet, the forming function is never called and the
                // template is returned with no values written.
                for (int i = 0; i < package.Workbook.Worksheets.Count; i++) {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                    if (worksheet.Name == "стр.15") {
                        // EF Core sends the {0},{1},{2} placeholders as parameters rather than
                        // splicing them into the SQL text. The query below reads the section table
                        // after this call returns, so this call must stay first.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_2_form({0},{1},{2})", authinfo.User_id, period_id, region_id);



                        // Rows of other regions, other periods or a Type other than 1 may share
                        // the table. They are never written to the sheet.
                        var query = _db.ReportSubjectRazdel52.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();

                        // Ordering by Id fixes the write order. If two rows map to the same sheet
                        // row, the one with the larger Id is written last and its values remain.
                        var rows = query.OrderBy(c => c.Id).ToList();
                        foreach (var SelObject in rows) {
                            int v = SelObject.Indexrepsubrazdel52 + 6;

                            worksheet.Cells[v, 79].Value = SelObject.CntAll;
                            worksheet.Cells[v, 80].Value = SelObject.CntRegAdult;
                            worksheet.Cells[v, 81].Value = SelObject.CntRegChild;
                            worksheet.Cells[v, 82].Value = SelObject.CntRegAll;
                            worksheet.Cells[v, 83].Value = SelObject.CntMunAdult;
                            worksheet.Cells[v, 84].Value = SelObject.CntMunChild;
                            worksheet.Cells[v, 85].Value = SelObject.CntMunAll;
                            worksheet.Cells[v, 86].Value = SelObject.CntOtherAdult;
                            worksheet.Cells[v, 87].Value = SelObject.CntOtherChild;
                            worksheet.Cells[v, 88].Value = SelObject.CntOtherAll;
                        }
                    }
                }
                // The byte array is taken inside the using block, before the package is disposed.
                // It is sent with the .xlsx content type under the name built above.
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fname);
            }

        }


        /// <summary>
        /// Builds the section 5.3 workbook on sheet стр.16. The sheet row is
        /// Medicalorganizationkind plus 5, so kind 1 goes to row 6 and kind 12 to row 17.
        /// </summary>
        public IActionResult ReportSub53(int? region_id, int? period_id) {
            string f = "ReportSub53.xlsx";
            string fname = "ReportSub53_" + region_id.ToString() + ".xlsx";

            var file = new FileInfo(_paths.GetReportPath(f));

            AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            fname = "ReportSub53_" + region_id.ToString() + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";


            UserAuthInfo authinfo = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(file)) {
                for (int i = 0; i < package.Workbook.Worksheets.Count; i++) {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                    if (worksheet.Name == "стр.16") {
                        // The function for 5.3 takes the same user, period and region arguments in
                        // the same order as the other sections.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_3_form({0},{1},{2})", authinfo.User_id, period_id, region_id);



                        var query = _db.ReportSubjectRazdel53.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();

                        var rows = query.OrderBy(c => c.Id).ToList();
                        foreach (var SelObject in rows) {
                            int v1 = SelObject.Medicalorganizationkind + 5;

                            // Rows 6, 17 and 27 (kinds 1, 12 and 22) get every value except
                            // IsAvailability, so column 66 there keeps whatever the template
                            // holds. Every other row also gets IsAvailability in column 66.
                            // Columns 65 and 67 to 72 are written in both branches.
                            switch (v1) {
                                case 6:
                                case 17:
                                case 27:
                                    worksheet.Cells[v1, 65].Value = SelObject.CntOrg;
                                    worksheet.Cells[v1, 67].Value = SelObject.Cntbeds11;
                                    worksheet.Cells[v1, 68].Value = SelObject.Cntbeds12;
                                    worksheet.Cells[v1, 69].Value = SelObject.Cntbeds13;
                                    worksheet.Cells[v1, 70].Value = SelObject.Cntbeds21;
                                    worksheet.Cells[v1, 71].Value = SelObject.Cntbeds22;
                                    worksheet.Cells[v1, 72].Value = SelObject.Cntbeds23;
                                    break;
                                default:
                                    worksheet.Cells[v1, 65].Value = SelObject.CntOrg;
                                    worksheet.Cells[v1, 66].Value = SelObject.IsAvailability;
                                    worksheet.Cells[v1, 67].Value = SelObject.Cntbeds11;
                                    worksheet.Cells[v1, 68].Value = SelObject.Cntbeds12;
                                    worksheet.Cells[v1, 69].Value = SelObject.Cntbeds13;
                                    worksheet.Cells[v1, 70].Value = SelObject.Cntbeds21;
                                    worksheet.Cells[v1, 71].Value = SelObject.Cntbeds22;
                                    worksheet.Cells[v1, 72].Value = SelObject.Cntbeds23;
                                    break;
                            }
                        }
                    }
                }
                // The response is built the same way as in the other actions: from the in-memory
                // package, with the period-dated name.
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fname);
            }

        }


        /// <summary>
        /// Builds the section 5.4 workbook on sheet стр.17, writing adult, child and total counts
        /// into columns 79 to 81.
        /// </summary>
        public IActionResult ReportSub54(int? region_id, int? period_id) {
            string f = "ReportSub54.xlsx";
            string fname = "ReportSub54_" + region_id.ToString() + ".xlsx";

            var file = new FileInfo(_paths.GetReportPath(f));

            AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            fname = "ReportSub54_" + region_id.ToString() + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";


            UserAuthInfo authinfo = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(file)) {
                for (int i = 0; i < package.Workbook.Worksheets.Count; i++) {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                    if (worksheet.Name == "стр.17") {
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_4_form({0},{1},{2})", authinfo.User_id, period_id, region_id);



                        var query = _db.ReportSubjectRazdel54.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();


                        // Rows are sorted by organization kind rather than Id, so the write order
                        // follows the kind number.
                        var rows = query.OrderBy(c => c.Socprotectorganizationkind).ToList();
                        foreach (var SelObject in rows) {
                            int v2;
                            // The offset shrinks as the kind grows. Kinds below 6 add 5 (kind 2
                            // goes to row 7), kinds 6 to 13 add 4 (kind 8 goes to row 12), and
                            // kinds above 13 add 3 (kind 14 goes to row 17).
                            if (SelObject.Socprotectorganizationkind < 6) {
                                v2 = SelObject.Socprotectorganizationkind + 5;
                            }
                            else if (SelObject.Socprotectorganizationkind > 5 && SelObject.Socprotectorganizationkind < 14) {
                                v2 = SelObject.Socprotectorganizationkind + 4;
                            }
                            else if (SelObject.Socprotectorganizationkind > 13) {
                                v2 = SelObject.Socprotectorganizationkind + 3;
                            }
                            else {
                                v2 = SelObject.Socprotectorganizationkind + 5;
                            }

                            worksheet.Cells[v2, 79].Value = SelObject.CntAdult;
                            worksheet.Cells[v2, 80].Value = SelObject.CntChild;
                            worksheet.Cells[v2, 81].Value = SelObject.CntAll;
                        }
                    }
                }
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fname);
            }
        }


        /// <summary>
        /// Builds the section 5.5 workbook. It uses its own template file, but the sheet name
        /// (стр.17) and the columns (79 to 81) are the same as in ReportSub54.
        /// </summary>
        public IActionResult ReportSub55(int? region_id, int? period_id) {
            string f = "ReportSub55.xlsx";
            string fname = "ReportSub55_" + region_id.ToString() + ".xlsx";

            var file = new FileInfo(_paths.GetReportPath(f));

            AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            fname = "ReportSub55_" + region_id.ToString() + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";


            UserAuthInfo authinfo = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(file)) {
                for (int i = 0; i < package.Workbook.Worksheets.Count; i++) {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                    if (worksheet.Name == "стр.17") {
                        // The 5.5 forming function runs before the query, just as in the other
                        // sections.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_form({0},{1},{2})", authinfo.User_id, period_id, region_id);
                        var query = _db.ReportSubjectRazdel55.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();


                        // Rows are written in order of Educationorganizationkind. The sheet row is
                        // that kind plus 5, so kind 3 goes to row 8.
                        var rows = query.OrderBy(c => c.Educationorganizationkind).ToList();
                        foreach (var SelObject in rows) {
                            int v = SelObject.Educationorganizationkind + 5;

                            // Rows 7 and 15 (kinds 2 and 10) receive only the child count in
                            // column 80, and their columns 79 and 81 keep the template's content.
                            // All other kinds get adult, child and total.
                            switch (v) {
                                case 7:
                                case 15:
                                    worksheet.Cells[v, 80].Value = SelObject.CntChild;
                                    break;
                                default:
                                    worksheet.Cells[v, 79].Value = SelObject.CntAdult;
                                    worksheet.Cells[v, 80].Value = SelObject.CntChild;
                                    worksheet.Cells[v, 81].Value = SelObject.CntAll;
                                    break;
                            }


                        }
                    }
                }
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fname);
            }

        }


        /// <summary>
        /// Builds the section 5.5.1 workbook on sheet стр.18. The sheet row is Indexrepsubrazdel551
        /// plus 5.
        /// </summary>
        public IActionResult ReportSub551(int? region_id, int? period_id) {
            string f = "ReportSub551.xlsx";
            string fname = "ReportSub551_" + region_id.ToString() + ".xlsx";

            var file = new FileInfo(_paths.GetReportPath(f));

            AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            fname = "ReportSub551_" + region_id.ToString() + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";


            UserAuthInfo authinfo = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(file)) {
                for (int i = 0; i < package.Workbook.Worksheets.Count; i++) {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                    if (worksheet.Name == "стр.18") {
                        // The 5.5.1 function is called only once the target sheet is found.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_1_form({0},{1},{2})", authinfo.User_id, period_id, region_id);



                        var query = _db.ReportSubjectRazdel551.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();

                        var rows = query.OrderBy(c => c.Id).ToList();
                        foreach (var SelObject in rows) {
                            int v = SelObject.Indexrepsubrazdel551 + 5;

                            // Row 6 (index 1) receives only CntAll in column 119. Every other row
                            // receives the survey counts in columns 120 and 121, and its column
                            // 119 is left as in the template.
                            switch (v) {
                                case 6:
                                    worksheet.Cells[v, 119].Value = SelObject.CntAll;
                                    break;
                                default:
                                    worksheet.Cells[v, 120].Value = SelObject.CntSurveyAll;
                                    worksheet.Cells[v, 121].Value = SelObject.CntSurveyConclusion;
                                    break;
                            }

                        }
                    }
                }
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fname);
            }

        }


        /// <summary>
        /// Builds the section 5.5.2 workbook on sheet стр.19. The sheet row is Indexrepsubrazdel552
        /// plus 5, so index 2 goes to row 7. Every row gets two counts, in columns 119 and 120.
        /// </summary>
        public IActionResult ReportSub552(int? region_id, int? period_id) {
            string f = "ReportSub552.xlsx";
            string fname = "ReportSub552_" + region_id.ToString() + ".xlsx";

            var file = new FileInfo(_paths.GetReportPath(f));

            AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            fname = "ReportSub552_" + region_id.ToString() + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";


            UserAuthInfo authinfo = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(file)) {
                for (int i = 0; i < package.Workbook.Worksheets.Count; i++) {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                    if (worksheet.Name == "стр.19") {
                        // The 5.5.2 forming function must run before the query below reads the
                        // section table.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_2_form({0},{1},{2})", authinfo.User_id, period_id, region_id);



                        var query = _db.ReportSubjectRazdel552.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();

                        var rows = query.OrderBy(c => c.Id).ToList();
                        foreach (var SelObject in rows) {
                            int v = SelObject.Indexrepsubrazdel552 + 5;

                            worksheet.Cells[v, 119].Value = SelObject.CntPprAll;
                            worksheet.Cells[v, 120].Value = SelObject.CntPprEvent;

                        }
                    }
                }
                // Sends the edited 5.5.2 workbook from memory under the period-dated name.
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fname);
            }

        }


        /// <summary>
        /// Builds the section 5.5.3 workbook on sheet стр.20. Unlike the other sections, the offset
        /// here is 4, so index 1 lands on row 5 and index 3 on row 7.
        /// </summary>
        public IActionResult ReportSub553(int? region_id, int? period_id) {
            string f = "ReportSub553.xlsx";
            string fname = "ReportSub553_" + region_id.ToString() + ".xlsx";

            var file = new FileInfo(_paths.GetReportPath(f));

            AccountingPeriods period = _db.AccountingPeriods.Where(x => x.Id == period_id).FirstOrDefault();
            fname = "ReportSub553_" + region_id.ToString() + "_" + period.EndDate.ToString("yyyyMMdd") + ".xlsx";


            UserAuthInfo authinfo = new UserAuthInfo(_db, User.Identity.Name);
            using (var package = new ExcelPackage(file)) {
                for (int i = 0; i < package.Workbook.Worksheets.Count; i++) {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[i];
                    if (worksheet.Name == "стр.20") {
                        // The 5.5.3 function runs once for the found sheet and fills the table
                        // read just after.
                        _db.Database.ExecuteSqlRaw("select reportsubjectrazdel5_5_3_form({0},{1},{2})", authinfo.User_id, period_id, region_id);



                        var query = _db.ReportSubjectRazdel553.Where(x => x.Region == region_id).Where(x => x.Accountingperiod == period_id).Where(x => x.Type == 1).AsQueryable();


                        var rows = query.OrderBy(c => c.Id).ToList();
                        foreach (var SelObject in rows) {
                            // Only columns 72, 85 and 86 of each row are written. The columns
                            // between 72 and 85 keep the template's content.
                            int v = SelObject.Indexrepsubrazdel553 + 4;

                            worksheet.Cells[v, 72].Value = SelObject.CntAll;
                            worksheet.Cells[v, 85].Value = SelObject.Cnt9class;
                            worksheet.Cells[v, 86].Value = SelObject.Cnt11class;

                        }
                    }
                }
                // The workbook is serialized from memory, so edits from one request never reach
                // the template file that later requests open.
                return File(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fname);
            }

        }
    }
}
