/*
 * Tests the exchange-file upload end to end. Each test posts CSV or XML through the shared
 * logged-in client. It then reads back the parsed Inp2022 rows, keyed by the returned file id and
 * by surname, and checks the execute records the server linked to rehab event groups. The
 * dictionaries, one person with an IPRA and three measure groups, and the uploading user are
 * seeded once per App, on the first User call, and every test reuses that state. The last test
 * covers the file list, its remembered filter, download, the per-file log and the Excel prints.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ipra.Tests
{
    // Файлы обмена: загрузка CSV и XML, сопоставление с ИПРА и запись исполнения, список, скачивание, строки, печать
    public class FilesTests : IClassFixture<App>
    {
        readonly App app;
        public FilesTests(App app) { this.app = app; }

        /// <summary>
        /// Holds one login task per App instance, so the seeding SQL and the login run once even
        /// though xUnit builds a new test class instance for every test.
        /// </summary>
        static readonly ConditionalWeakTable<App, Task<HttpClient>> clients = new();

        // Тестовая ИПРА (СНИЛС 123-456-789 01) с мероприятиями S01 (группа 6001), S02 (6002), S03 (6003); организация E1 / ИНН-КПП 6400000001/640001001
        Task<HttpClient> User() => clients.GetValue(app, a =>
        {
            // The dictionary rows use ON CONFLICT DO NOTHING, so ids that already exist are left
            // alone. The person, IPRA, groups and user have no such clause and depend on the cache
            // above to be inserted once. Codes S01–S03 map to group types 101–103, which are
            // groups 6001–6003 of IPRA 4001. The executor can be found by code_esrn E1 or by its
            // INN/KPP.
            a.Sql(@"INSERT INTO ""DicStatuses"" (id, value) VALUES (1, 'Действует') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""DicOiv"" (id, name) VALUES (1, 'Минсоц') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""DicDisabilityGroups"" (id, value) VALUES (1, 'I') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""DicSectionTypes"" (id, value) VALUES (1, 'Социальная реабилитация') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""DicRehabEventTypes"" (id, value, servcode) VALUES (101, 'Соцбыт', 'S01'), (102, 'Соцпсих', 'S02'), (103, 'Соцсреда', 'S03') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""DicExecutors"" (id, region, code, code_esrn, inn, kpp, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate)
                    VALUES (2001, 64, 'ORG1', 'E1', '6400000001', '640001001', 'Центр Надежда', false, false, false, false, false, false, now());
                INSERT INTO ""Persons"" (id, mseid, lastname, firstname, years, snils) VALUES (3001, gen_random_uuid(), 'Иванов', 'Иван', 40, '123-456-789 01');
                INSERT INTO ""IPRA"" (id, tuser, type, status, county, region, oiv, executor_pid, ""Guid"", isforchild, person, isfirst, isagreed, disabilitygroup,
                    isdisabilitygroupprimary, isintramural, needcarconclusion, palliativecareneeded, protocolnum)
                    VALUES (4001, 1, 1, 1, 1, 64, 1, 2001, gen_random_uuid(), false, 3001, true, true, 1, true, false, false, false, 'P-1');
                INSERT INTO ""RehabEventSections"" (id, pid, type) VALUES (5001, 4001, 1);
                INSERT INTO ""RehabEventGroups"" (id, pid, grouptype, need) VALUES (6001, 5001, 101, true), (6002, 5001, 102, true), (6003, 5001, 103, true);
                INSERT INTO ""DicUsers"" (username, userpass, fullname, role, region) VALUES ('files64', 'p', 'Загрузчик', 2, 64);");
            // Returns a client logged in as the uploader created above, with role 2 and region 64.
            return a.Login("files64", "p");
        });

        /// <summary>
        /// Header of the semicolon CSV format. Each data row gives these twelve fields in this
        /// order, with empty fields left blank between semicolons.
        /// </summary>
        const string Head = "surname;name;birthdate;snils;servcode;is_exec;e_org_code;e_datestart;e_datefinish;is_not_exec;reason_code;reason_name\n";

        /// <summary>
        /// Sends one file under the multipart field "files" and takes the first number after "ID:"
        /// from the response page. If the page lacks that text, the empty group makes int.Parse
        /// throw and the test fails at this point.
        /// </summary>
        static async Task<int> Upload(HttpClient c, string name, string text)
        {
            var form = new MultipartFormDataContent { { new ByteArrayContent(Encoding.UTF8.GetBytes(text)), "files", name } };
            var r = await c.PostAsync("/Files/Upload_file", form);
            return int.Parse(Regex.Match(await r.Content.ReadAsStringAsync(), @"ID:(\d+)").Groups[1].Value);
        }

        /// <summary>
        /// pid ties the parsed rows to the uploaded file's id, so the file id plus the surname
        /// select one row of that upload.
        /// </summary>
        object Row(int file, string surname, string col) => app.Scalar($"SELECT {col} FROM \"Inp2022\" WHERE pid = {file} AND surname = '{surname}'");

        [Fact]
        public async Task Csv_upload_executes_the_matching_measure_and_logs_both_rows()
        {
            var c = await User();
            // The first SNILS is bare digits but must match the IPRA stored as 123-456-789 01, so
            // matching has to ignore separators. The second SNILS belongs to no person.
            int id = await Upload(c, "exec.csv", Head +
                "Иванов;Иван;01.02.1980;12345678901;S01;1;E1;01.03.2026;15.03.2026;;;\n" +
                "Петров;Петр;02.03.1970;999-999-999 99;S01;1;E1;01.03.2026;15.03.2026;;;\n");

            // The execute linked to group 6001 (type 101, code S01) must have status 1, executor
            // 2001 resolved from code E1, an execute date taken from e_datefinish rather than
            // e_datestart, and result 1. It must also be created by the uploading user, which
            // concat_ws renders as t.
            Assert.Equal("1|2001|2026-03-15 00:00:00|1|t", app.Scalar("SELECT concat_ws('|', e.status, e.executor, e.executedate, e.result, e.createuser = (SELECT id FROM \"DicUsers\" WHERE username = 'files64')) FROM \"RehabEventGroups\" g JOIN \"RehabEventExecutes\" e ON e.id = g.rehabexecute WHERE g.id = 6001"));
            Assert.Equal(1, Row(id, "Иванов", "res"));
            Assert.Equal(4001, Row(id, "Иванов", "ipra_id"));
            // The log names the matched group, the IPRA and the executor's name.
            Assert.StartsWith("Исполнено: мероприятие 6001 ИПРА 4001, Центр Надежда", (string)Row(id, "Иванов", "log"));
            Assert.Equal(0, Row(id, "Петров", "res"));
            Assert.Contains("не найдена ИПРА по СНИЛС 999-999-999 99", (string)Row(id, "Петров", "log"));
            // The file record's summary counts both rows: one loaded, one not.
            Assert.Equal("Записей: 2, загружено: 1, не загружено: 1", app.Scalar($"SELECT log FROM \"XML_tmp\" WHERE id = {id}"));
        }

        [Fact]
        public async Task Xml_upload_matches_by_measure_id_and_inn_kpp_and_logs_the_unknown_measure()
        {
            var c = await User();
            // needid 6002 names the group directly, and the executor is given as INN and KPP
            // joined by a slash. The second record's SNILS digits match IPRA 4001, but its code
            // S99 is in none of that IPRA's groups.
            int id = await Upload(c, "exec.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<records>\n" +
                "<record><surname>Иванов</surname><snils>123-456-789 01</snils><needid>6002</needid><is_exec>1</is_exec>" +
                "<a_innkpp>6400000001/640001001</a_innkpp><e_org_name>Центр &amp; Ко</e_org_name><e_datestart>2026-04-01</e_datestart></record>\n" +
                "<record><surname>Сидоров</surname><snils>12345678901</snils><servcode>S99</servcode><is_exec>1</is_exec><e_org_code>E1</e_org_code>" +
                "<e_datestart>2026-04-01</e_datestart></record>\n</records>");

            // With no e_datefinish in the record, the execute date comes from e_datestart.
            Assert.Equal("1|2001|2026-04-01 00:00:00", app.Scalar("SELECT concat_ws('|', e.status, e.executor, e.executedate) FROM \"RehabEventGroups\" g JOIN \"RehabEventExecutes\" e ON e.id = g.rehabexecute WHERE g.id = 6002"));
            // The escaped ampersand is stored in its decoded form.
            Assert.Equal("Центр & Ко", Row(id, "Иванов", "e_org_name"));
            Assert.Equal(1, Row(id, "Иванов", "res"));
            Assert.Equal(0, Row(id, "Сидоров", "res"));
            Assert.Equal("Не загружено: в ИПРА 4001 не найдено мероприятие S99", Row(id, "Сидоров", "log"));
        }

        [Fact]
        public async Task Refusal_unknown_organisation_bad_date_missing_outcome_and_broken_file()
        {
            var c = await User();
            // Four rows on group 6003. The first is a refusal whose quoted reason name contains a
            // semicolon, so the CSV split must honour quotes. The others are an organisation code
            // with no executor, a finish date whose day the month lacks, and a row with neither
            // is_exec nor is_not_exec.
            int id = await Upload(c, "rules.csv", Head +
                "Отказ;А;01.02.1980;12345678901;S03;;;;;1;07;\"Отказ инвалида; письменный\"\n" +
                "Чужая;Б;01.02.1980;12345678901;S03;1;E9;01.03.2026;02.03.2026;;;\n" +
                "Дата;В;01.02.1980;12345678901;S03;1;E1;01.03.2026;31.02.2026;;;\n" +
                "Пусто;Г;01.02.1980;12345678901;S03;;E1;;;;;\n");

            // A refusal gives status 2 and result 2, and result_notdic joins the reason code and
            // reason name with a space.
            Assert.Equal("2|07 Отказ инвалида; письменный|2", app.Scalar("SELECT concat_ws('|', e.status, e.result_notdic, e.result) FROM \"RehabEventGroups\" g JOIN \"RehabEventExecutes\" e ON e.id = g.rehabexecute WHERE g.id = 6003"));
            Assert.Equal(1, Row(id, "Отказ", "res"));
            Assert.Equal("Не загружено: не найдена организация E9", Row(id, "Чужая", "log"));
            Assert.Equal("Не загружено: неверная дата в e_datefinish: 31.02.2026", Row(id, "Дата", "log"));
            // An unparseable date is logged and left NULL in the parsed row, without failing the
            // rest of the file.
            Assert.Equal(DBNull.Value, Row(id, "Дата", "e_datefinish"));
            Assert.Equal("Не загружено: не указано исполнение (is_exec) или отказ (is_not_exec)", Row(id, "Пусто", "log"));
            Assert.Equal(1L, app.Scalar("SELECT count(*) FROM \"RehabEventExecutes\" e JOIN \"RehabEventGroups\" g ON g.rehabexecute = e.id WHERE g.id = 6003"));

            // A truncated XML document still receives a file id. The parse error goes to that
            // file's log and no rows are stored under it.
            int bad = await Upload(c, "broken.xml", "<records><record>");
            Assert.StartsWith("Ошибка разбора файла", (string)app.Scalar($"SELECT log FROM \"XML_tmp\" WHERE id = {bad}"));
            Assert.Equal(0L, app.Scalar($"SELECT count(*) FROM \"Inp2022\" WHERE pid = {bad}"));
        }

        // Несколько файлов в одной отправке, расширение в любом регистре: каждый сохранен и разобран
        [Fact]
        public async Task Every_file_of_one_post_is_stored_and_parsed_whatever_the_case_of_its_extension()
        {
            var c = await User();
            // An all-zero SNILS matches no IPRA, so a row that was parsed ends with res 0 in
            // either file.
            string row = Head + "Многофайлов;М;01.02.1980;00000000000;S01;1;E1;01.03.2026;15.03.2026;;;\n";
            var form = new MultipartFormDataContent
            {
                { new ByteArrayContent(Encoding.UTF8.GetBytes(row)), "files", "first.csv" },
                { new ByteArrayContent(Encoding.UTF8.GetBytes(row)), "files", "SECOND.CSV" }
            };
            // With several files the page lists the ids as "ID:a, b". The pattern takes digits,
            // commas and spaces, and splitting on ", " gives one id per file; for example "ID:17,
            // 18" gives [17, 18].
            var ids = Regex.Match(await (await c.PostAsync("/Files/Upload_file", form)).Content.ReadAsStringAsync(), @"ID:([\d, ]+)").Groups[1].Value.Split(", ").Select(int.Parse).ToArray();
            Assert.Equal(2, ids.Length);
            // A res of 0 under each id shows that both files, including the upper-case .CSV one,
            // were parsed as CSV.
            foreach (int id in ids)
                Assert.Equal(0, Row(id, "Многофайлов", "res"));
        }

        [Fact]
        public async Task Refusal_is_not_counted_as_executed_in_the_registry()
        {
            var c = await User();
            // A second person and IPRA 4002, with groups 6004 (S01) and 6005 (S02), separate from
            // IPRA 4001 so the registry figures depend on this test alone.
            app.Sql(@"INSERT INTO ""Persons"" (id, mseid, lastname, firstname, years, snils) VALUES (3002, gen_random_uuid(), 'Отказов', 'Олег', 50, '222-333-444 55');
                INSERT INTO ""IPRA"" (id, tuser, type, status, county, region, oiv, executor_pid, ""Guid"", isforchild, person, isfirst, isagreed, disabilitygroup,
                    isdisabilitygroupprimary, isintramural, needcarconclusion, palliativecareneeded) VALUES (4002, 1, 1, 1, 1, 64, 1, 2001, gen_random_uuid(), false, 3002, true, true, 1, true, false, false, false);
                INSERT INTO ""RehabEventSections"" (id, pid, type) VALUES (5002, 4002, 1);
                INSERT INTO ""RehabEventGroups"" (id, pid, grouptype, need) VALUES (6004, 5002, 101, true), (6005, 5002, 102, true);");
            // One execution on S01 and one refusal on S02; the refusal leaves is_exec empty.
            await Upload(c, "mixed.csv", Head +
                "Отказов;Олег;01.02.1976;22233344455;S01;1;E1;01.04.2026;10.04.2026;;;\n" +
                "Отказов;Олег;01.02.1976;22233344455;S02;;E1;01.04.2026;15.04.2026;1;07;Отказ\n");
            // Posting the registry form with a SNILS prefix and Print set returns an Excel
            // workbook instead of a page.
            using var x = await App.Excel(await App.Post(c, "/Home/Index", ("Snils1", "222-333"), ("Print", "true")));
            var ws = x.Workbook.Worksheets[0];
            // Row 5 holds IPRA 4002. Column 8 expects 2 for its two measures and column 11 expects
            // 1, so the refusal must not be counted with the execution.
            Assert.Equal((4002, 2L, 1L), (Convert.ToInt32(ws.Cells[5, 1].Value), Convert.ToInt64(ws.Cells[5, 8].Value), Convert.ToInt64(ws.Cells[5, 11].Value)));
        }

        /// <summary>
        /// Adds sort settings for the six list columns to the given fields. Each column is marked
        /// active, with Id5 set to Desc and the rest to Disabled, so results come newest id first.
        /// For example, Filter(("FileName5", "x")) returns 13 pairs: the given one plus two per
        /// column.
        /// </summary>
        static (string, object)[] Filter(params (string, object)[] fields) =>
            fields.Concat(new[] { "Id5", "Tuser5", "FileName5", "FileExt5", "Createdate5", "Log5" }
                .SelectMany(k => new (string, object)[] { (k + "_order.Active", true), (k + "_order.Order", k == "Id5" ? "Desc" : "Disabled") })).ToArray();

        [Fact]
        public async Task List_filters_downloads_shows_rows_and_prints()
        {
            var c = await User();
            string csv = Head + "Листов;Л;01.02.1980;00000000000;S01;1;E1;01.03.2026;15.03.2026;;;\n";
            int a = await Upload(c, "list_a.csv", csv);
            int b = await Upload(c, "list_b.xml", "<r><x><surname>Листова</surname></x></r>");
            var one = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 1, 2, 3 }), "uploadedFile", "list_c.bin" } };
            // Upload_one_file takes a single file under "uploadedFile", whatever its extension,
            // and redirects back to the list.
            Assert.Equal("/Files/Upload", (await c.PostAsync("/Files/Upload_one_file", one)).Headers.Location.OriginalString);

            var page = App.Text(await c.GetStringAsync("/Files/Upload"));
            // A list row shows id, user name, file name without extension, extension and the
            // creation date as dd.mm.yyyy.
            Assert.Matches("<td>" + b + "</td>\\s*<td>files64</td>\\s*<td>list_b</td>\\s*<td>xml</td>\\s*<td>\\d\\d\\.\\d\\d\\.\\d{4}", page);
            Assert.Matches("<td>files64</td>\\s*<td>list_c</td>\\s*<td>bin</td>", page);

            // The name filter ignores case: "LIST_" still finds lower-case names.
            var byName = await App.Page(await App.Post(c, "/Files/Upload", Filter(("FileName5", "LIST_"))));
            Assert.Contains("list_a", byName);
            Assert.Contains("list_c", byName);
            var byExt = await App.Page(await App.Post(c, "/Files/Upload", Filter(("FileName5", "list_"), ("FileExt5", "xml"))));
            Assert.Contains("list_b", byExt);
            Assert.DoesNotContain("list_a", byExt);
            // The last posted filter is kept, so a plain GET still shows only the xml file.
            Assert.Contains("list_b", await App.Page(await c.GetAsync("/Files/Upload")));   // фильтр запомнен
            Assert.DoesNotContain("list_a", await App.Page(await c.GetAsync("/Files/Upload")));

            // Download returns the stored bytes unchanged.
            Assert.Equal(Encoding.UTF8.GetBytes(csv), await c.GetByteArrayAsync($"/Files/Download_file?id={a}"));

            var log = await App.Page(await c.GetAsync($"/Files/Log?id={a}"));
            Assert.Contains("Листов Л", log);
            Assert.Contains("не найдена ИПРА по СНИЛС 00000000000", log);

            // LogESRN lists the file's parsed rows from sheet row 4: the surname, the birth date
            // as text, and the outcome log in column 8.
            using (var x = await App.Excel(await c.GetAsync($"/Reports/LogESRN?pid={a}")))
            {
                var s = x.Workbook.Worksheets[0];
                Assert.Equal("Листов", s.Cells[4, 2].Value);
                Assert.Equal("01.02.1980", s.Cells[4, 5].Value);
                Assert.StartsWith("Не загружено", (string)s.Cells[4, 8].Value);
            }
            // The print posts no FileExt5, which drops the remembered extension filter, so all
            // three files come back. With Id5 descending, the latest upload list_c is at row 4 and
            // list_a at row 6, where column 6 carries its summary log.
            using (var x = await App.Excel(await App.Post(c, "/Files/Upload", Filter(("FileName5", "list_"), ("Print", true)))))
            {
                var s = x.Workbook.Worksheets[0];
                Assert.Equal(new object[] { "list_c", "list_b", "list_a" }, new object[] { s.Cells[4, 3].Value, s.Cells[5, 3].Value, s.Cells[6, 3].Value });
                Assert.Equal("files64", s.Cells[4, 2].Value);
                Assert.Equal("Записей: 1, загружено: 0, не загружено: 1", s.Cells[6, 6].Value);
            }
            // Createdate05 and Createdate15 are lower and upper bounds in yyyy-MM-dd, and each
            // includes the day given. A range of today to today keeps a file made today, while an
            // upper bound of yesterday drops it.
            string day(int d) => DateTime.Today.AddDays(d).ToString("yyyy-MM-dd");
            Assert.Contains("list_a", await App.Page(await App.Post(c, "/Files/Upload", Filter(("FileName5", "list_"), ("Createdate05", day(0)), ("Createdate15", day(0))))));
            Assert.DoesNotContain("list_a", await App.Page(await App.Post(c, "/Files/Upload", Filter(("FileName5", "list_"), ("Createdate15", day(-1))))));
        }
    }
}
