/*
 * Downloads the region-level report workbooks and checks chosen cells against figures seeded once
 * into the shared database. The constructor, under a static lock and a check for period 801,
 * inserts a period, posts, an organisation, organisation-level rows and subject rows. It builds
 * those subject rows with the create and form functions and then edits them. Download logs in as
 * exp8, requests one report for region 64 and period 801, checks the attachment name and opens the
 * workbook. Check compares a compact list of cells as invariant-culture strings, and Sections
 * holds those lists per single-section export, so the general report test can check them all in
 * one workbook.
 */
using System.Globalization;

namespace ipra.Tests
{
    // Выгрузки отчета субъекта РФ в Excel: файл с регионом и датой окончания периода, в ячейках — введенные и сформированные данные
    public class SubjectExportTests : IClassFixture<App>
    {
        readonly App app;
        /// <summary>
        /// Serialises the check and the seeding, so two constructors running at once cannot both
        /// find period 801 missing and insert twice.
        /// </summary>
        static readonly object once = new object();

        public SubjectExportTests(App app)
        {
            this.app = app;
            lock (once)
            {
                // Later instances return here, reusing the first one's data.
                if ((long)app.Scalar("SELECT count(*) FROM \"AccountingPeriods\" WHERE id = 801") > 0) return;
                // Период 801 (по 31.12.2026); организация региона 64 (контингент не указан — «одновременно») с должностью 2
                app.Sql(@"
INSERT INTO ""AccountingPeriods"" (id, code, begin_date, end_date, is_close, is_access) VALUES (801, '2026', '2026-01-01', '2026-12-31', false, true);
INSERT INTO ""DicSpecialistPosts"" (id, pid, name) VALUES (1, NULL, 'Врач по медицинской реабилитации'), (2, NULL, 'Врач по лечебной физкультуре') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicExecutors"" (id, region, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate) VALUES
    (801, 64, '801', 'Организация', false, false, false, false, false, false, now());
INSERT INTO ""DicUsers"" (id, username, userpass, fullname, role, region) VALUES (801, 'exp8', 'p8', 'Ведомство', 3, 64);
INSERT INTO ""ReportRazdel120"" (modifyuser, modifydate, accountingperiod, type, executor, specialistpost, cntpers_plan, cntpers_employed, cntpers_fact, cntpers_need) VALUES (1, now(), 801, 0, 801, 2, 11, 9, 8, 4);
INSERT INTO ""ReportRazdel130"" (modifyuser, modifydate, accountingperiod, type, executor, specialistpost, cntpers_kvalif, cntpers_prof) VALUES (1, now(), 801, 0, 801, 2, 3, 2);
SELECT reportsubjectrazdel7_0_create(1, 801, 64), reportsubjectrazdel8_0_create(1, 801, 64), reportsubjectrazdel9_0_create(1, 801, 64),
       reportsubjectrazdel10_0_create(1, 801, 64), reportsubjectrazdel10_0_add(1, 801, 64, 2), reportsubjectrazdel10_1_create(1, 801, 64);
UPDATE ""ReportSubjectRazdel70"" SET cnt_mean = 6, cnt_higher = 1 WHERE indexrepsubrazdel7_0 = 2;
UPDATE ""ReportSubjectRazdel80"" SET is_evaluation = 1, date_factevaluation = '2026-05-20', cnt_bal = 8.5 WHERE indexrepsubrazdel8_0 = 1;
UPDATE ""ReportSubjectRazdel90"" SET is_need = 1 WHERE indexrepsubrazdel9_0 = 1;
UPDATE ""ReportSubjectRazdel90"" SET norm_akt = 'Закон 90' WHERE indexrepsubrazdel9_0 = 2;
UPDATE ""ReportSubjectRazdel100"" SET name_oiv = 'Минсоцразвития' WHERE indexrepsubrazdel10_0 = 1;
UPDATE ""ReportSubjectRazdel100"" SET name_oiv = 'Минздрав' WHERE indexrepsubrazdel10_0 = 2 AND number = 2;
UPDATE ""ReportSubjectRazdel101"" SET name_norm_akt = 'Постановление 101' WHERE indexrepsubrazdel10_0 = 4;
-- 1.0–5.7: графы ввода и сведения организации, из которых разделы считаются
INSERT INTO ""ReportRazdel70"" (modifyuser, modifydate, accountingperiod, type, executor, rehabdirection, cntpers_serv_adult, cntpers_serv_child, cntserv_adult, cntserv_child) VALUES (1, now(), 801, 0, 801, 2, 6, 0, 0, 0);
INSERT INTO ""ReportRazdel33"" (modifyuser, modifydate, accountingperiod, type, executor, indexname, cnt_extracts, cntpers_serv_adult, cntpers_serv_child) VALUES (1, now(), 801, 0, 801, 1, 0, 5, 0);
INSERT INTO ""ReportRazdel3"" (modifyuser, modifydate, accountingperiod, type, executor, medicalorganizationkind, cntbeds_11, cntbeds_12, cntbeds_13, cntbeds_21, cntbeds_22, cntbeds_23) VALUES (1, now(), 801, 0, 801, 2, 10, 0, 0, 0, 0, 0);
INSERT INTO ""ReportRazdel31"" (modifyuser, modifydate, accountingperiod, type, executor, socprotectorganizationkind, cntpers_serv_adult, cntpers_serv_child, cnt_beds_adult, cnt_beds_child, cnt_visits_adult, cnt_visits_child) VALUES (1, now(), 801, 0, 801, 2, 5, 0, 0, 0, 0, 0);
INSERT INTO ""ReportRazdel34"" (modifyuser, modifydate, accountingperiod, type, executor, cultureorganizationkind, cntpers_serv_adult, cntpers_serv_child) VALUES (1, now(), 801, 0, 801, 2, 2, 2);
INSERT INTO ""ReportRazdel35"" (modifyuser, modifydate, accountingperiod, type, executor, sportorganizationkind, cntpers_serv_adult, cntpers_serv_child) VALUES (1, now(), 801, 0, 801, 2, 1, 0);
SELECT reportsubjectrazdel_form_all(1, 801, 64);
-- 5.5 после формирования всех: выгрузки формируют его сами
INSERT INTO ""ReportRazdel32"" (modifyuser, modifydate, accountingperiod, type, executor, educationorganizationkind, cntpers_serv_adult, cntpers_serv_child, cnt_beds_adult, cnt_beds_child, cnt_visits_adult, cnt_visits_child) VALUES (1, now(), 801, 0, 801, 2, 0, 3, 0, 0, 0, 0);
UPDATE ""ReportSubjectRazdel10"" SET cnt_woman_all = 30, cnt_man_all = 20 WHERE indexrepsubrazdel1_0 = 2;
UPDATE ""ReportSubjectRazdel20"" SET cnt_all = 70 WHERE indexrepsubrazdel2_0 = 2;
UPDATE ""ReportSubjectRazdel21"" SET cnt_all_adult = 5 WHERE indexrepsubrazdel2_1 = 1;
UPDATE ""ReportSubjectRazdel30"" SET cnt_all_child = 4 WHERE indexrepsubrazdel3_0 = 6;
UPDATE ""ReportSubjectRazdel41"" SET cnthospital3_adult = 9 WHERE diseasemainclass = 1;
UPDATE ""ReportSubjectRazdel42"" SET cnt_funds_1_adult = 3 WHERE indexrepsubrazdel4_2 = 1;
UPDATE ""ReportSubjectRazdel43"" SET cnt_all = 2 WHERE indexrepsubrazdel4_3 = 1;
UPDATE ""ReportSubjectRazdel431"" SET cnt_adult = 1, cnt_child = 2 WHERE indexrepsubrazdel4_3_1 = 1;
UPDATE ""ReportSubjectRazdel50"" SET cnt_fed = 2 WHERE indexrepsubrazdel5_0 = 1;
UPDATE ""ReportSubjectRazdel51"" SET cnt_all_plan = 3 WHERE indexrepsubrazdel5_0 = 1;
UPDATE ""ReportSubjectRazdel52"" SET cnt_reg_adult = 4 WHERE indexrepsubrazdel5_2 = 1;
UPDATE ""ReportSubjectRazdel551"" SET cnt_all = 2 WHERE indexrepsubrazdel5_5_1 = 1;
UPDATE ""ReportSubjectRazdel552"" SET cnt_ppr_all = 3 WHERE indexrepsubrazdel5_5_2 = 1;
UPDATE ""ReportSubjectRazdel553"" SET cnt_all = 4 WHERE indexrepsubrazdel5_5_3 = 1;");
            }
        }

        async Task<OfficeOpenXml.ExcelPackage> Download(string report)
        {
            // exp8 is a role 3 user of region 64, the region every export here asks for.
            var c = await app.Login("exp8", "p8");
            var r = await c.GetAsync($"/Reports/{report}?region_id=64&period_id=801");
            // The attachment must be named after the report, region 64 and the end of period 801
            // as eight digits; FileNameStar is used when present, otherwise FileName without its
            // quotes.
            Assert.Equal(report + "_64_20261231.xlsx", r.Content.Headers.ContentDisposition?.FileNameStar ?? r.Content.Headers.ContentDisposition?.FileName.Trim('"'));
            return await App.Excel(r);
        }

        /// <summary>
        /// Invariant culture keeps 8.5 from being written with a comma, and an empty cell yields an
        /// empty string, which entries such as стр.26!6,80= expect.
        /// </summary>
        static string Cell(OfficeOpenXml.ExcelPackage x, string sheet, int row, int col) =>
            Convert.ToString(x.Workbook.Worksheets[sheet].Cells[row, col].Value, CultureInfo.InvariantCulture);

        // Ячейки "лист!строка,столбец=значение" через ";"
        static void Check(OfficeOpenXml.ExcelPackage x, string cells)
        {
            // Entries are split on ';' and trimmed, so spaces after separators are allowed.
            foreach (var c in cells.Split(';'))
            {
                // Group 1 is the sheet name up to the last '!', since .+ is greedy; the value may
                // be empty.
                var m = System.Text.RegularExpressions.Regex.Match(c.Trim(), @"^(.+)!(\d+),(\d+)=(.*)$");
                // Passing the entry as the message names the malformed one.
                Assert.True(m.Success, c);
                Assert.Equal(m.Groups[4].Value, Cell(x, m.Groups[1].Value, int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value)));
            }
        }

        /// <summary>
        /// Nineteen '|'-separated groups, one per single-section export and indexed by the theory's
        /// section number: group 0 is стр.2 with 30 + 20 = 50, group 1 is стр.3 with the seeded 70;
        /// cells inside a group are separated by ';'.
        /// </summary>
        const string Sections = "стр.2!8,79=50; стр.2!8,80=30|стр.3!8,79=70|стр.4!7,140=5|стр.5!12,144=4|стр.6!8,80=6; стр.6!8,79=6|стр.7!8,85=9|стр.9!6,79=3|стр.10!5,79=2|стр.11!6,79=3|стр.12!7,81=5|"
            + "стр.13!7,81=2|стр.14!7,80=3|стр.15!7,80=4|стр.16!7,67=10|стр.17!7,79=1|стр.18!6,119=2|стр.19!6,119=3|стр.20!5,72=4|стр.21!7,81=1; стр.21!6,81=1";

        // Каждый раздел в общем отчете (разделы 5.5 и 5.7 — на листах 5.4 и 5.6 ниже своих строк, вид спорта 2 — в строке 19, как строка 7 выгрузки 5.7), титульный лист — период и регион
        [Fact]
        public async Task General_report_holds_every_section()
        {
            // The general export must hold 29 sheets; turning '|' into ';' checks every
            // single-section group in it, and the added cells cover the title sheet, 5.5, 5.7 and
            // sections 6.0 to 10.1.
            var x = await Download("ReportSub");
            Assert.Equal(29, x.Workbook.Worksheets.Count);
            Check(x, Sections.Replace('|', ';') + "; стр.17!25,80=1; стр.20!5,72=4; стр.21!19,79=1; стр.1!8,32=Саратовская область; стр.22!8,58=11; стр.23!7,79=4; стр.24!8,79=5; "
                + "стр.25!6,80=6; стр.26!5,80=20.05.2026; стр.27!6,140=Закон 90; стр.28!9,12=Минздрав; стр.29!14,2=Постановление 101");
            // The period cell on the title sheet only has to contain the period code, not equal
            // it.
            Assert.Contains("2026", Cell(x, "стр.1", 7, 27));
        }

        // Разделы по отдельности: строки по показателю/виду/должности, буфер type 1 сформирован выгрузкой
        [Theory]
        [InlineData("ReportSub10", 0)]
        [InlineData("ReportSub20", 1)]
        [InlineData("ReportSub21", 2)]
        [InlineData("ReportSub30", 3)]
        [InlineData("ReportSub40", 4)]
        [InlineData("ReportSub41", 5)]
        [InlineData("ReportSub42", 6)]
        [InlineData("ReportSub43", 7)]
        [InlineData("ReportSub431", 8)]
        [InlineData("ReportSub44", 9)]
        [InlineData("ReportSub50", 10)]
        [InlineData("ReportSub51", 11)]
        [InlineData("ReportSub52", 12)]
        [InlineData("ReportSub53", 13)]
        [InlineData("ReportSub54", 14)]
        [InlineData("ReportSub551", 15)]
        [InlineData("ReportSub552", 16)]
        [InlineData("ReportSub553", 17)]
        [InlineData("ReportSub56", 18)]
        public async Task Section_export_of_1_to_5_holds_the_figures(string report, int section)
        {
            // Picks the export's own group; e.g. section 5, ReportSub41, must show on стр.7 the 9
            // seeded into cnthospital3_adult.
            Check(await Download(report), Sections.Split('|')[section]);
        }

        /// <summary>
        /// Expected cells trace straight to the seed: for ReportSub70, 7 is cnt_mean 6 plus
        /// cnt_higher 1; for ReportSub62, 5 is cntpers_kvalif 3 plus cntpers_prof 2. ReportSub80's
        /// 8.5 relies on Cell's invariant culture, and its empty cell lies on an indicator row that
        /// was never edited.
        /// </summary>
        [Theory]
        [InlineData("ReportSub55", "стр.17!7,80=1")]
        [InlineData("ReportSub57", "стр.21!7,79=1; стр.21!6,79=1")]
        [InlineData("ReportSub60", "стр.22!8,58=11; стр.22!8,60=8; стр.22!8,73=11; стр.22!8,61=0")]
        [InlineData("ReportSub61", "стр.23!7,79=4; стр.23!7,85=4")]
        [InlineData("ReportSub62", "стр.24!8,79=5; стр.24!8,81=3; стр.24!8,83=2")]
        [InlineData("ReportSub70", "стр.25!6,79=7; стр.25!6,80=6; стр.25!6,81=1")]
        [InlineData("ReportSub80", "стр.26!5,79=1; стр.26!5,80=20.05.2026; стр.26!5,81=8.5; стр.26!6,80=")]
        [InlineData("ReportSub90", "стр.27!5,140=1; стр.27!6,140=Закон 90")]
        [InlineData("ReportSub100", "стр.28!6,12=Минсоцразвития; стр.28!9,12=Минздрав")]
        [InlineData("ReportSub101", "стр.29!14,2=Постановление 101")]
        public async Task Section_export_holds_the_figures(string report, string cells)
        {
            Check(await Download(report), cells);
        }
    }
}
