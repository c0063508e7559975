using System.Globalization;

namespace ipra.Tests
{
    // Выгрузки отчета субъекта РФ в Excel: файл с регионом и датой окончания периода, в ячейках — введенные и сформированные данные
    public class SubjectExportTests : IClassFixture<App>
    {
        readonly App app;
        static readonly object once = new object();

        public SubjectExportTests(App app)
        {
            this.app = app;
            lock (once)
            {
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
UPDATE ""ReportSubjectRazdel101"" SET name_norm_akt = 'Постановление 101' WHERE indexrepsubrazdel10_0 = 4;");
            }
        }

        async Task<OfficeOpenXml.ExcelPackage> Download(string report)
        {
            var c = await app.Login("exp8", "p8");
            var r = await c.GetAsync($"/Reports/{report}?region_id=64&period_id=801");
            Assert.Equal(report + "_64_20261231.xlsx", r.Content.Headers.ContentDisposition?.FileNameStar ?? r.Content.Headers.ContentDisposition?.FileName.Trim('"'));
            return await App.Excel(r);
        }

        static string Cell(OfficeOpenXml.ExcelPackage x, string sheet, int row, int col) =>
            Convert.ToString(x.Workbook.Worksheets[sheet].Cells[row, col].Value, CultureInfo.InvariantCulture);

        // Ячейки "лист!строка,столбец=значение" через ";"
        static void Check(OfficeOpenXml.ExcelPackage x, string cells)
        {
            foreach (var c in cells.Split(';'))
            {
                var m = System.Text.RegularExpressions.Regex.Match(c.Trim(), @"^(.+)!(\d+),(\d+)=(.*)$");
                Assert.True(m.Success, c);
                Assert.Equal(m.Groups[4].Value, Cell(x, m.Groups[1].Value, int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value)));
            }
        }

        // 6.0–10.1: строки по должности/показателю, буфер type 1 сформирован выгрузкой
        [Theory]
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
