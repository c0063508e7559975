/*
 * Fills each report section table with generated figures for one organisation and its subordinate
 * over one accounting period. It then downloads the Excel exports and compares cells with values
 * predicted from the same generator. Secs describes each section; Enter writes its figures,
 * Expected predicts the cell text, and Check compares the two. The theory exports sections one at
 * a time under their first property form. The fact exports the whole organisation report for
 * property forms 1 to 6, checking the sections that form includes and the title card once.
 */
using System.Globalization;

namespace ipra.Tests
{
    // Отчет организации в Excel: ReportRazdel2 … ReportRazdel140 и весь ReportOrg
    public class OrgExportTests : IClassFixture<App>
    {
        /// <summary>
        /// E and P share the number 901 but key different tables; S is E's subordinate through pid.
        /// </summary>
        const int E = 901, S = 902, P = 901;   // организация, подчиненная ей, период (по 31.03.2026)
        readonly App app;

        // Раздел: номер в имени действия, лист, формы собственности, при которых раздел есть в ReportOrg (первая - для выгрузки раздела),
        // таблица, столбец пункта и пункт, строка листа = пункт + сдвиг, поля "поле:колонка" или "поле:строка:колонка" (колонка 0 - не проверяется),
        // из буфера (иначе тип 0); сдвиг и колонки в ReportOrg, где они иные.
        record Sec(string N, string Sheet, string Pfs, string Table, string Ref, int Item, int Off, string Cols, bool Buf = true, int OrgOff = 0, string OrgCols = null);

        /// <summary>
        /// In Cols, "date_pass:6:94" checks date_pass at sheet row 6, column 94, whatever the item
        /// row, and "cnt_extracts:0" is entered but never checked. An empty Pfs means the section
        /// has no property-form condition, and its single export uses form 1.
        /// </summary>
        static readonly Sec[] Secs =
        {
            new("2", "стр.03", "", "ReportRazdel2", "propertyform", 2, 4, "isforchild:79 isfornotchild:80 isforall:81"),
            new("3", "стр.04", "1", "ReportRazdel3", "medicalorganizationkind", 2, 5, "cntbeds_11:61 cntbeds_12:62 cntbeds_13:63 cntbeds_21:64 cntbeds_22:65 cntbeds_23:66"),
            new("31", "стр.05", "2", "ReportRazdel31", "socprotectorganizationkind", 2, 5, "cntpers_serv_adult:79 cntpers_serv_child:80 cnt_beds_adult:81 cnt_beds_child:82 cnt_visits_adult:83 cnt_visits_child:84"),
            new("32", "стр.05", "3", "ReportRazdel32", "educationorganizationkind", 3, 7, "cntpers_serv_adult:79 cntpers_serv_child:80 cnt_beds_adult:81 cnt_beds_child:82 cnt_visits_adult:83 cnt_visits_child:84", OrgOff: 27),
            new("33", "стр.06", "4", "ReportRazdel33", "indexname", 1, 6, "cnt_extracts:0 cntpers_serv_adult:80 cntpers_serv_child:81"),
            new("34", "стр.06 (2)", "5", "ReportRazdel34", "cultureorganizationkind", 2, 4, "cntpers_serv_adult:79 cntpers_serv_child:80"),
            new("35", "стр.06 (2)", "6", "ReportRazdel35", "sportorganizationkind", 2, 4, "cntpers_serv_adult:79 cntpers_serv_child:80", OrgOff: 15),
            new("40", "стр.07", "", "ReportRazdel40", null, 0, 5, "is_dostup:94 date_pass:6:94 date_timepass:7:94 isform_all:0", Buf: false),
            new("41", "стр.08", "", "ReportRazdel41", "invalidcategory", 1, 4, "is_stdost_1:94 is_stdost_2:95 is_stdost_3:96 is_stdost_4:97", Buf: false),
            new("50", "стр.09", "23456", "ReportRazdel50", "medicalactivitykind", 1, 5, "is_adult:79 is_child:80"),
            new("60", "стр.10", "12456", "ReportRazdel60", "educationlevel", 1, 4, "is_there:109"),
            new("70", "стр.11", "", "ReportRazdel70", "rehabdirection", 1, 5, "cntpers_serv_adult:0 cntpers_serv_child:0 cntserv_adult:83 cntserv_child:84"),
            new("80", "стр.12", "", "ReportRazdel80", "activitykind", 1, 5, "is_subdiv_1:87 is_subdiv_2:88 is_subdiv_3:89 is_subdiv_4:90", Buf: false),
            new("90", "стр.13", "2346", "ReportRazdel90", "invalidcontingent", 0, 4, "cntpers_serv_adult:79 cntpers_serv_child:80"),
            new("100", "стр.14", "1", "ReportRazdel100", "diseasemainclass", 1, 5, "cntappeal1_adult:76 cntappeal1_child:77 cntappeal2_adult:78 cntappeal2_child:79 cnthospital1_adult:80 cnthospital1_child:81 cnthospital2_adult:82 cnthospital2_child:83"),
            new("110", "стр.15", "", "ReportRazdel110", null, 0, 5, "is_modellevel_1:87 is_modellevel_2:88 is_modellevel_3:89 is_modellevel_4:90", Buf: false),
            new("120", "стр.16", "", "ReportRazdel120", "specialistpost", 1, 5, "cntpers_plan:76 cntpers_employed:77 cntpers_fact:78 cntpers_need:79", OrgCols: "cntpers_plan:79 cntpers_employed:80 cntpers_fact:81 cntpers_need:82"),
            new("130", "стр.17", "", "ReportRazdel130", "specialistpost", 1, 5, "cntpers_kvalif:76 cntpers_prof:77", OrgCols: "cntpers_kvalif:79 cntpers_prof:80"),
            new("140", "стр.18", "", "ReportRazdel140", "rehabdirectionequipment", 1, 5, "cnt_all:119 cnt_periodall:120 cnt_periodreg:121 cnt_periodfed:122 koef_security:123"),
        };

        public OrgExportTests(App app)
        {
            this.app = app;
            // Seeds only when executor E is missing, since xUnit builds a class instance for every
            // test and these inserts have no conflict handling. The cross join gives E and S five
            // (propertyform, organizationkind) rows each, none of them for form 4.
            if ((long)app.Scalar($"SELECT count(*) FROM \"DicExecutors\" WHERE id = {E}") == 0)
                app.Sql($@"INSERT INTO ""AccountingPeriods"" (id, code, begin_date, end_date, is_close, is_access) VALUES ({P}, '2026-1', '2026-01-01', '2026-03-31', false, true);
                    INSERT INTO ""DicExecutors"" (id, pid, region, code, shname, name, inn, ogrn, post_address, email, phones, website, ustavdate, opf, jur_address, fact_address,
                        strpodr_address, create_year, ipra_year, is_ipra_basic, propertyform, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate) VALUES
                    ({E}, NULL, 64, 'Т1', 'ЦР', 'Центр реабилитации', '6450000001', '1026400000001', '410000, Саратов, ул. Тестовая, 1', 'c@test.ru', '8452-000000', 'c.test.ru',
                        '2015-05-20', 'ГБУ', 'юр. адрес', 'факт. адрес', 'адрес подразделения', 2001, 2016, true, 1, false, true, true, false, false, now()),
                    ({S}, {E}, 64, 'Т2', 'Ф', 'Филиал', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, false, 1, false, true, true, false, false, now());
                    INSERT INTO ""DicUsers"" (username, userpass, fullname, role, region, executor) VALUES ('org{E}', 'p', 'Организация', 4, 64, {E});
                    INSERT INTO ""DicExecutorKinds"" (pid, propertyform, organizationkind) SELECT e, f, k FROM (VALUES ({E}), ({S})) a(e), (VALUES (1, 2), (2, 2), (3, 3), (5, 2), (6, 2)) b(f, k);");
        }

        // Пункт раздела; контингенты 9.0 свои у каждой формы собственности
        static int Item(Sec s, int pf) => s.N == "90" ? new[] { 0, 1, 1, 4, 6, 1, 8 }[pf] : s.Item;

        /// <summary>
        /// Turns a Cols string into cells, with J the field's position, which Value and Expected
        /// use to vary figures per field. For example, with row 9, "a:79 date_pass:6:94" yields (a,
        /// 9, 79, 0) and (date_pass, 6, 94, 1).
        /// </summary>
        static IEnumerable<(string Name, int Row, int Col, int J)> Cells(string cols, int row) =>
            cols.Split(' ').Select((c, j) => { var p = c.Split(':'); return (p[0], p.Length > 2 ? int.Parse(p[1]) : row, int.Parse(p[^1]), j); });

        /// <summary>
        /// Expected does not sum flags; it takes the organisation's own 0 or 1 for them.
        /// </summary>
        static bool Flag(string n) => n.StartsWith("is");

        // Введенное значение поля: у организации - свое на каждое поле, у подчиненной - 100 (признаки - 0)
        static string Value(string n, int j, bool sub) =>
            n.StartsWith("date") ? $"'2026-{j:00}-15'" : Flag(n) ? (sub ? 0 : (j + 1) % 2).ToString() : (sub ? 100 : 5 + j).ToString();

        // В ячейке: буфер суммирует организацию с подчиненной (коэффициент - среднее), тип 0 - только она сама
        static string Expected(Sec s, string n, int j) =>
            n.StartsWith("date") ? $"{j:00}.2026" : Flag(n) || !s.Buf ? Value(n, j, false) : n == "koef_security" ? ((105 + j) / 2m).ToString("0.00") : (105 + j).ToString();

        // Введенные (type 0) цифры раздела у организации и подчиненной за период, прежние строки периода удаляются
        void Enter(Sec s, int pf)
        {
            // The row passed is a dummy, since only the names and positions are needed here.
            var cells = Cells(s.Cols, 0).ToList();
            // Sections with an item column get it appended last, matching the value lists built
            // below.
            string cols = string.Join(", ", cells.Select(c => c.Name)) + (s.Ref == null ? "" : ", " + s.Ref);
            // The property form is set on both executors first. The period's old rows are deleted
            // so that repeated calls, as in the form loop, do not pile up rows that would inflate
            // the buffer sums. For a buffer field at position 1, E enters 6 and S enters 100, so
            // Expected is 106. koef_security sits at position 4: E enters 9, and (9 + 100) / 2
            // gives 54.50.
            app.Sql($@"UPDATE ""DicExecutors"" SET propertyform = {pf} WHERE id IN ({E}, {S});
                DELETE FROM ""{s.Table}"" WHERE executor IN ({E}, {S}) AND accountingperiod = {P};
                INSERT INTO ""{s.Table}"" (modifyuser, modifydate, accountingperiod, type, executor, {cols}) VALUES " +
                string.Join(", ", new[] { (E, false), (S, true) }.Select(x =>
                    $"(1, now(), {P}, 0, {x.Item1}, {string.Join(", ", cells.Select(c => Value(c.Name, c.J, x.Item2)))}{(s.Ref == null ? "" : ", " + Item(s, pf))})")));
        }

        /// <summary>
        /// Logs in as the organisation user linked to E, with role 4.
        /// </summary>
        Task<HttpClient> Client() => app.Login($"org{E}", "p");

        /// <summary>
        /// Prefers the filename* value, which can carry non-ASCII names, over the plain filename.
        /// </summary>
        static string Name(HttpResponseMessage r) => r.Content.Headers.ContentDisposition?.FileNameStar ?? r.Content.Headers.ContentDisposition?.FileName;

        /// <summary>
        /// Reads a cell as invariant-culture text; an empty cell gives an empty string.
        /// </summary>
        static string Cell(OfficeOpenXml.ExcelWorksheet w, int row, int col) => Convert.ToString(w.Cells[row, col].Value, CultureInfo.InvariantCulture);

        static void Check(OfficeOpenXml.ExcelWorksheet w, Sec s, int row, string cols)
        {
            // Cells with column 0 are skipped. The failure message names the section, sheet, cell,
            // field and actual text.
            foreach (var c in Cells(cols, row).Where(c => c.Col > 0))
                Assert.True(Expected(s, c.Name, c.J) == Cell(w, c.Row, c.Col), $"{s.N} {w.Name} [{c.Row},{c.Col}] {c.Name}: {Cell(w, c.Row, c.Col)}");
        }

        [Theory]
        [InlineData("2")] [InlineData("3")] [InlineData("31")] [InlineData("32")] [InlineData("33")] [InlineData("34")] [InlineData("35")]
        [InlineData("40")] [InlineData("41")] [InlineData("50")] [InlineData("60")] [InlineData("70")] [InlineData("80")] [InlineData("90")]
        [InlineData("100")] [InlineData("110")] [InlineData("120")] [InlineData("130")] [InlineData("140")]
        public async Task Section_export_holds_the_entered_figures(string n)
        {
            var s = Secs.Single(x => x.N == n);
            // Takes the first digit of Pfs as the property form, so "23456" gives 2 and an empty
            // Pfs gives 1.
            int pf = s.Pfs == "" ? 1 : s.Pfs[0] - '0';
            Enter(s, pf);
            var r = await (await Client()).GetAsync($"/Reports/ReportRazdel{n}?executor_id={E}&period_id={P}");
            // The file name is ReportOrg plus the section number, the executor id and the period's
            // end date as yyyyMMdd.
            Assert.Equal($"ReportOrg{n}_{E}_20260331.xlsx", Name(r));
            using var x = await App.Excel(r);
            // The row is item plus offset. Section 90 under form 2 takes item 1 from Item and
            // offset 4, giving row 5.
            Check(x.Workbook.Worksheets[s.Sheet], s, Item(s, pf) + s.Off, s.Cols);
        }

        [Fact]
        public async Task Test_page_shows_the_report_folder()
        {
            var page = await App.Page(await (await Client()).GetAsync("/Reports/Test"));
            // The page prints the wwwroot path followed by the reports folder with forward
            // slashes.
            Assert.Contains(Path.Combine(App.Root, "src", "wwwroot") + "/reports/default/1.txt", page);
        }

        [Fact]
        public async Task Whole_report_holds_the_card_and_every_section()
        {
            var c = await Client();
            for (int pf = 1; pf <= 6; pf++)
            {
                // Every section is re-entered with the current form on each pass, so all tables
                // carry that form's items before the export.
                foreach (var s in Secs) Enter(s, pf);
                var r = await c.GetAsync($"/Reports/ReportOrg?executor_id={E}&period_id={P}");
                Assert.Equal($"ReportOrg_{E}_20260331.xlsx", Name(r));
                using var x = await App.Excel(r);
                var w = x.Workbook.Worksheets;
                // Only sections listed for this form are checked. Where ReportOrg places a section
                // at other rows or columns, OrgOff and OrgCols replace Off and Cols. Section 32
                // under form 3, for example, sits at row 3 + 27 = 30 instead of 3 + 7.
                foreach (var s in Secs.Where(s => s.Pfs == "" || s.Pfs.Contains((char)('0' + pf))))
                    Check(w[s.Sheet], s, Item(s, pf) + (s.OrgOff > 0 ? s.OrgOff : s.Off), s.OrgCols ?? s.Cols);
                // The title card does not depend on the form, so it is checked on the first pass
                // only.
                if (pf > 1) continue;
                // The expected text uses the current culture's long date pattern, so the report
                // must format its dates with the same pattern.
                Assert.Equal("за отчетный период с " + new DateTime(2026, 1, 1).ToString("D") + " по " + new DateTime(2026, 3, 31).ToString("D"), Cell(w["стр.01"], 16, 29));
                Assert.Equal(new[] { "Наименование отчитывающейся организации (полное) Центр реабилитации", "Наименование отчитывающейся организации (краткое) ЦР",
                    "Почтовый адрес 410000, Саратов, ул. Тестовая, 1" }, new[] { 26, 27, 28 }.Select(i => Cell(w["стр.01"], i, 1)));
                // Rows 4 to 17 of column 79 hold the card fields in order, and one of those cells
                // is expected to be blank.
                Assert.Equal(new[] { "8452-000000", "c@test.ru", "c.test.ru", "1026400000001", "6450000001", "Дата утверждения " + new DateTime(2015, 5, 20).ToString("D"),
                    "ГБУ", "юр. адрес", "факт. адрес", "адрес подразделения", "", "2001", "2016", "1" }, Enumerable.Range(4, 14).Select(i => Cell(w["стр.02"], i, 79)));
            }
        }
    }
}
