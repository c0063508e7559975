/*
 * Builds Excel downloads from report templates. Each action opens a template workbook located
 * through _paths, fills worksheet rows from _db query results and returns the edited package as an
 * .xlsx file. LogESRN writes the records for one pid into every sheet and puts borders around the
 * filled range. Tsrs_print and Xml_tmp_print print caller-chosen ids in the order given, stamp
 * today's date and copy the template row down as rows are added. Both redirect back to their list
 * page when the request has more than 10000 ids or any step throws.
 */
using livestock.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Http;
using System.IO;
using ipra.Models;
using OfficeOpenXml;

namespace ipra.Controllers
{
    public partial class ReportsController : Controller
    {
        public ipra.Models.Pagination.PageLoadingTime loadingTime = new ipra.Models.Pagination.PageLoadingTime();

        //шаблон Журнала учета ЭСРН
        public IActionResult LogESRN(int pid)
        {
            string fileName = "LogESRN.xlsx";
            // The download name carries the pid, so pid 17 gives LogESRN_17.xlsx, while the
            // template file is the same for every pid.
            string docName = "LogESRN_" + pid + ".xlsx";
            FileInfo file = new FileInfo(_paths.GetReportPath(fileName));
            using (ExcelPackage excelPackage = new ExcelPackage(file))
            {
                // Every worksheet in the template receives the same rows, and the query runs once
                // per sheet.
                for (int w = 0; w < excelPackage.Workbook.Worksheets.Count; w++)
                {
                    ExcelWorksheet oWorksheet = excelPackage.Workbook.Worksheets[w];
                    var tmplist = _db.Inp2022.Where(x => x.Pid == pid).AsQueryable();
                    var results = tmplist.OrderBy(c => c.Id).ToList();
                    // Rows 1 to 3 are left to the template header. The increment at the top of the
                    // loop puts the first record on row 4, and column 1 gets i - 3, so numbering
                    // starts at 1.
                    int i = 3;
                    foreach (Inp2022 result in results)

                    {
                        i++;
                        oWorksheet.Cells[i, 1].Value = i - 3;
                        oWorksheet.Cells[i, 2].Value = result.Surname;
                        oWorksheet.Cells[i, 3].Value = result.Name;
                        oWorksheet.Cells[i, 4].Value = result.Secname;
                        // A null birth date leaves the cell empty. Other dates use the
                        // day.month.year format.
                        oWorksheet.Cells[i, 5].Value = result.Birthdate?.ToString("dd.MM.yyyy");
                        oWorksheet.Cells[i, 6].Value = result.Snils;
                        oWorksheet.Cells[i, 7].Value = result.Servcode;
                        oWorksheet.Cells[i, 8].Value = result.Log;
                    }

                    // The range runs from row 4 to the last written row across the eight filled
                    // columns. A medium outer border is set first, then thin top, bottom, left and
                    // right edges for the cells of the range.
                    oWorksheet.Cells[4, 1, i, 8].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Medium);
                    oWorksheet.Cells[4, 1, i, 8].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    oWorksheet.Cells[4, 1, i, 8].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    oWorksheet.Cells[4, 1, i, 8].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    oWorksheet.Cells[4, 1, i, 8].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                };

                // GetAsByteArray serializes the edited package in memory, so the template on disk
                // is only read.
                return File(excelPackage.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", docName);
            }

        }


        //Формирование списка из уже отобранных мер
        public IActionResult Tsrs_print(int[] ids)
        {
            string fileName = "Tsrs_print.xlsx";
            //Допустимое кол-во строк для печати
            int available = 10000;
            FileInfo file = new FileInfo(_paths.GetReportPath(fileName));
            // Requests with more than 10000 ids return to the Composition list before any query
            // runs.
            if (ids.Length > available)
            {
                return RedirectToAction("Tsrs", "Composition");
            }
            try
            {
                //Мера

                var tmplist = _db.VTsrAll
                .Where(x => ids.Contains(x.Id))
                .ToList();

                // One query fetches all matches, and this loop then rebuilds the list in the order
                // of ids. Ids with no row are skipped, and a repeated id gives a repeated row: ids
                // [5, 2, 5] with both found print 5, 2, 5.
                List<VTsrAll> results = new List<VTsrAll>();
                foreach (int id in ids)
                {
                    var u = tmplist
                        .Where(x => x.Id == id)
                        .FirstOrDefault();
                    if (u != null)
                    {
                        results.Add(u);
                    }
                }

                using (ExcelPackage excelPackage = new ExcelPackage(file))
                {

                    ExcelWorksheet oWorksheet = excelPackage.Workbook.Worksheets[0];
                    // Format "D" is the long date pattern of the current culture. The result is
                    // written to cell A2.
                    var date = DateTime.Today.ToString("D");

                    oWorksheet.Cells[2, 1].Value = date;

                    // Data starts at row 4, the template's styled sample row.
                    int i = 4;

                    foreach (var result in results)
                    {
                        oWorksheet.Cells[i, 1].Value = result.Id;
                        oWorksheet.Cells[i, 2].Value = result.TsrGrouptsr;
                        oWorksheet.Cells[i, 3].Value = result.TsrName;
                        oWorksheet.Cells[i, 4].Value = result.Quantity;
                        // Missing nullable dates print as empty text instead of a formatted date.
                        oWorksheet.Cells[i, 5].Value = result.Periodfrom == null ? "" : result.Periodfrom.Value.ToString("dd.MM.yyyy");
                        oWorksheet.Cells[i, 6].Value = result.Periodto == null ? "" : result.Periodto.Value.ToString("dd.MM.yyyy");
                        oWorksheet.Cells[i, 7].Value = result.ExecutorName;
                        oWorksheet.Cells[i, 8].Value = result.Executedate == null ? "" : result.Executedate.Value.ToString("dd.MM.yyyy");
                        oWorksheet.Cells[i, 9].Value = result.Status;
                        oWorksheet.Cells[i, 10].Value = result.ResultName;

                        oWorksheet.Cells[i, 11].Value = result.IId;
                        oWorksheet.Cells[i, 12].Value = result.Typeofsubmission;
                        oWorksheet.Cells[i, 13].Value = result.Fio;
                        oWorksheet.Cells[i, 14].Value = result.Years;
                        oWorksheet.Cells[i, 15].Value = result.Birthdate == null ? "" : result.Birthdate.Value.ToString("dd.MM.yyyy");
                        oWorksheet.Cells[i, 16].Value = result.Address;
                        oWorksheet.Cells[i, 17].Value = result.Enddate == null ? "" : result.Enddate.Value.ToString("dd.MM.yyyy");
                        // Only a true value counts as a child; false and null both print as adult.
                        oWorksheet.Cells[i, 18].Value = result.Isforchild == true ? "Ребенок" : "Взрослый";
                        oWorksheet.Cells[i, 19].Value = result.Snils;

                        oWorksheet.Cells[i, 20].Value = result.Disabilitygroup;
                        oWorksheet.Cells[i, 21].Value = result.Disabilitycause;
                        oWorksheet.Cells[i, 22].Value = result.RecipientName;
                        oWorksheet.Cells[i, 23].Value = result.Oiv;
                        oWorksheet.Cells[i, 24].Value = result.Protocolnum;
                        oWorksheet.Cells[i, 25].Value = result.Protocoldate == null ? "" : result.Protocoldate.Value.ToString("dd.MM.yyyy");

                        // As with the child flag, null prints the same as false.
                        oWorksheet.Cells[i, 26].Value = result.Palliativecareneeded == true ? "Да" : "Нет";
                        oWorksheet.Cells[i, 27].Value = result.Createdate == null ? "" : result.Createdate.Value.ToString("dd.MM.yyyy");

                        // Inserts one row below the current one, copying row i's style, so the
                        // next record always has a formatted row ready.
                        oWorksheet.InsertRow(i + 1, 1, i);
                        i++;
                    }
                    // After the loop, i points at the spare inserted row, which is removed here.
                    // With no results, i is still 4 and the template row itself is deleted.
                    oWorksheet.DeleteRow(i);
                    return File(excelPackage.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
                }
            }
            catch (Exception e)
            {
                // Any failure while querying or building the workbook is logged through Log_error,
                // and the user is sent back to the list instead of receiving a file.
                Log_error(e);
                return RedirectToAction("Tsrs", "Composition");
            }
        }


        /// <summary>
        /// Follows the same flow as Tsrs_print over VXmlTmpAll. It uses its own template and
        /// returns to Files/Upload on too many ids or on error.
        /// </summary>
        public IActionResult Xml_tmp_print(int[] ids)
        {
            string fileName = "Xml_tmp_print.xlsx";
            //Допустимое кол-во строк для печати
            int available = 10000;
            FileInfo file = new FileInfo(_paths.GetReportPath(fileName));
            if (ids.Length > available)
            {
                return RedirectToAction("Upload", "Files");
            }
            try
            {
                //Перечень файлов

                var tmplist = _db.VXmlTmpAll
                .Where(x => ids.Contains(x.Id))
                .ToList();

                // Restores caller order as in Tsrs_print: missing ids drop out and duplicates
                // repeat.
                List<VXmlTmpAll> results = new List<VXmlTmpAll>();
                foreach (int id in ids)
                {
                    var u = tmplist
                        .Where(x => x.Id == id)
                        .FirstOrDefault();
                    if (u != null)
                    {
                        results.Add(u);
                    }
                }

                using (ExcelPackage excelPackage = new ExcelPackage(file))
                {

                    ExcelWorksheet oWorksheet = excelPackage.Workbook.Worksheets[0];
                    var date = DateTime.Today.ToString("D");

                    oWorksheet.Cells[2, 1].Value = date;

                    int i = 4;

                    foreach (var result in results)
                    {
                        oWorksheet.Cells[i, 1].Value = result.Id;
                        oWorksheet.Cells[i, 2].Value = result.Username;
                        oWorksheet.Cells[i, 3].Value = result.FileName;
                        oWorksheet.Cells[i, 4].Value = result.FileExt;
                        oWorksheet.Cells[i, 5].Value = result.Createdate == null ? "" : result.Createdate.Value.ToString("dd.MM.yyyy");
                        oWorksheet.Cells[i, 6].Value = result.Log;
                        
                        // Copies row i's formatting to a new row below, and the spare last row is
                        // dropped after the loop.
                        oWorksheet.InsertRow(i + 1, 1, i);
                        i++;
                    }
                    oWorksheet.DeleteRow(i);
                    return File(excelPackage.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
                }
            }
            catch (Exception e)
            {
                Log_error(e);
                return RedirectToAction("Upload", "Files");
            }
        }



    }
}
