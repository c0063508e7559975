/*
 * Exercises the organisation report screens and their database functions through the running app
 * of the shared fixture. The constructor seeds an open and a closed accounting period plus the
 * org5 login. Executor then creates a fresh executor, with optional kinds and parent, for each
 * test that needs one. Open posts to a section's _get action, Save scrapes row 0's keys from that
 * page and posts one edited field to _edit, and Rows counts the rendered rows. The theory runs
 * that open, save and reopen cycle once per Sections entry, and the facts cover empty executors,
 * closed periods, exports, removed kinds, the subordinate buffer and counts derived from IPRA
 * data.
 */
using System.Text.RegularExpressions;

namespace ipra.Tests
{
    // Отчёт организации, разделы 2–14: ввод (ReportRazdel*_get / _edit) и функции reportrazdel*_form / _create
    public class OrgReportTests : IClassFixture<App>
    {
        readonly App app;
        /// <summary>
        /// Static because xUnit builds a new class instance per test; ids start at 9601 and rise by
        /// one per created executor.
        /// </summary>
        static int nextExecutor = 9600;

        /// <summary>
        /// Runs before each test; ON CONFLICT DO NOTHING lets repeated runs reuse the seeded rows.
        /// Period 9501 is open and 9502 closed, which the closed-period test relies on.
        /// </summary>
        public OrgReportTests(App app)
        {
            this.app = app;
            app.Sql(@"INSERT INTO ""AccountingPeriods"" (id, code, begin_date, end_date, is_close, is_access) VALUES
                        (9501, 'T2026', '2026-01-01', '2026-12-31', false, true),
                        (9502, 'T2025', '2025-01-01', '2025-12-31', true, true) ON CONFLICT (id) DO NOTHING;
                      INSERT INTO ""DicUsers"" (id, username, userpass, fullname, role, region) VALUES
                        (9501, 'org5', 'p5', 'Организация', 4, 64) ON CONFLICT (id) DO NOTHING;");
        }

        /// <summary>
        /// Inserts one executor of region 64 with the given property form, optional parent and
        /// licence flags, then one kind row per entry under the same form; Executor(2, new[] { 2, 3
        /// }) yields the executor plus kind rows (id, 2, 2) and (id, 2, 3).
        /// </summary>
        int Executor(int form, int[] kinds = null, int? pid = null, bool med = false, bool edu = false)
        {
            // Atomic increment, so concurrent callers still get distinct ids; the id also serves
            // as the executor code.
            int id = Interlocked.Increment(ref nextExecutor);
            // A missing parent is written as SQL NULL; the C# booleans render as True/False, which
            // PostgreSQL reads as boolean literals.
            app.Sql($@"INSERT INTO ""DicExecutors"" (id, pid, region, code, name, propertyform, is_ipra_basic, is_countryside,
                        is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate)
                       VALUES ({id}, {(pid?.ToString() ?? "NULL")}, 64, '{id}', 'Исполнитель {id}', {form}, false, false, {med}, {edu}, true, false, now())");
            // A null kinds array creates no kind rows.
            foreach (var k in kinds ?? new int[0])
                app.Sql($@"INSERT INTO ""DicExecutorKinds"" (pid, propertyform, organizationkind) VALUES ({id}, {form}, {k})");
            return id;
        }

        /// <summary>
        /// Posts executor and period to the section's _get action; the period defaults to the open
        /// one, 9501.
        /// </summary>
        static Task<HttpResponseMessage> Open(HttpClient c, string sec, int exec, int period = 9501) =>
            App.Post(c, $"/Dictionary/ReportRazdel{sec}_get", ("Executor_id", exec), ("Period_id", period));

        /// <summary>
        /// Resubmits the Id, Executor and Accountingperiod hidden values of row 0 scraped from a
        /// page of the same section, with one field of that row set, as list-bound [0].X form
        /// fields; the page therefore needs at least one row.
        /// </summary>
        static Task<HttpResponseMessage> Save(HttpClient c, string sec, string page, string field, object value) =>
            App.Post(c, $"/Dictionary/ReportRazdel{sec}_edit",
                ("[0].Id", Regex.Match(page, @"name=""\[0\]\.Id"" value=""(\d+)""").Groups[1].Value),
                ("[0].Executor", Regex.Match(page, @"name=""\[0\]\.Executor"" value=""(\d+)""").Groups[1].Value),
                ("[0].Accountingperiod", Regex.Match(page, @"name=""\[0\]\.Accountingperiod"" value=""(\d+)""").Groups[1].Value),
                ($"[0].{field}", value));

        // справочники, на которые ссылаются ИПРА тестов 7.0
        const string IpraDictionaries = @"
            INSERT INTO ""DicOiv"" (id, name) VALUES (9501, 'ОИВ') ON CONFLICT (id) DO NOTHING;
            INSERT INTO ""DicDisabilityGroups"" (id, value) VALUES (9501, 'гр') ON CONFLICT (id) DO NOTHING;
            INSERT INTO ""DicStatuses"" (id, value) VALUES (9501, 'ст') ON CONFLICT (id) DO NOTHING;
            INSERT INTO ""DicSectionTypes"" (id, value) VALUES (9501, 'разд') ON CONFLICT (id) DO NOTHING;";

        /// <summary>
        /// One match per hidden [n].Id input, i.e. per rendered row: a page with [0].Id and [1].Id
        /// gives 2.
        /// </summary>
        static int Rows(string page) => Regex.Matches(page, @"name=""\[\d+\]\.Id""").Count;

        // раздел, сфера исполнителя, виды, число строк, наименование первого пункта, правимая графа, значение, как оно видно
        public static IEnumerable<object[]> Sections() => new[]
        {
            new object[] { "2", 1, null, 7, "Здравоохранение", "Isforchild", 1, "value=\"1\" checked" },
            new object[] { "3", 1, new[] { 2, 4 }, 2, "Больницы", "Cntbeds11", 7, "value=\"7\"" },
            new object[] { "3_1", 2, new[] { 2, 6 }, 2, "Дома-интернаты для престарелых и инвалидов", "CntVisitsChild", 8, "value=\"8\"" },
            new object[] { "3_2", 3, new[] { 3 }, 1, "Общеобразовательные организации с интернатом", "CntBedsAdult", 9, "value=\"9\"" },
            new object[] { "3_3", 4, null, 7, "Количество выписок из ИПРА", "CntExtracts", 10, "value=\"10\"" },
            new object[] { "3_4", 5, new[] { 2 }, 1, "Библиотеки", "CntpersServChild", 11, "value=\"11\"" },
            new object[] { "3_5", 6, new[] { 3 }, 1, "Центры адаптивного спорта", "CntpersServAdult", 12, "value=\"12\"" },
            new object[] { "4_0", 2, null, 1, "Организация", "DatePass", "2026-03-01", "value=\"2026-03-01\"" },
            new object[] { "4_1", 2, null, 5, "Инвалиды, передвигающиеся на креслах-колясках", "IsStdost2", "true", "value=\"true\" checked" },
            new object[] { "5_0", 2, null, 6, "Медицинская реабилитация", "IsChild", "true", "value=\"true\" checked" },
            new object[] { "6_0", 2, null, 8, "Дошкольное образование", "IsThere", "true", "value=\"true\" checked" },
            new object[] { "7_0", 2, null, 10, "Медицинская реабилитация (абилитация)", "CntservChild", 13, "value=\"13\"" },
            new object[] { "8_0", 2, null, 2, "Методологическая деятельность", "IsSubdiv3", "true", "value=\"true\" checked" },
            new object[] { "9_0", 2, null, 3, "Инвалиды, получившие социальные услуги в стационарной форме", "CntpersServChild", 14, "value=\"14\"" },
            new object[] { "10_0", 1, null, 18, "Некоторые инфекционные и паразитарные болезни", "Cnthospital2Child", 15, "value=\"15\"" },
            new object[] { "11_0", 2, null, 1, "Организация", "IsModellevel4", "true", "value=\"true\" checked" },
            new object[] { "12_0", 2, null, 15, "Врач по медицинской реабилитации", "CntpersNeed", 16, "value=\"16\"" },
            new object[] { "13_0", 2, null, 15, "Врач по медицинской реабилитации", "CntpersProf", 17, "value=\"17\"" },
            new object[] { "14_0", 2, null, 9, "Оборудование для медицинской реабилитации", "KoefSecurity", 12.5m, "value=\"12.5\"" },
        };

        /// <summary>
        /// For one Sections entry: checks row count, first item name and export link of a fresh
        /// executor's screen, saves one edit, then reopens to check that the rows are kept and the
        /// value is rendered back.
        /// </summary>
        [Theory]
        [MemberData(nameof(Sections))]
        public async Task Section_opens_with_its_rows_and_saves_an_edit(string sec, int form, int[] kinds, int rows, string first, string field, object value, string shown)
        {
            int exec = Executor(form, kinds, med: true, edu: true);
            var c = await app.Login("org5", "p5");
            var page = await App.Page(await Open(c, sec, exec));
            Assert.Equal(rows, Rows(page));
            Assert.Contains(first, page);
            // The export link drops the underscore, so section "3_1" must link to
            // /Reports/ReportRazdel31 with the same executor and period 9501.
            Assert.Contains($"/Reports/ReportRazdel{sec.Replace("_", "")}?executor_id={exec}&period_id=9501", page);
            Assert.DoesNotContain("].Educationlevel", page);   // 6.0: уровень образования – наименование строки, не графа

            // The keys posted come from this page, so the edit targets the row just opened.
            Assert.Contains("Изменение выполнено успешно", await App.Page(await Save(c, sec, page, field, value)));
            page = await App.Page(await Open(c, sec, exec));
            Assert.Equal(rows, Rows(page));   // строки и введённые цифры сохраняются при повторном открытии
            // [^>]* keeps the match inside the edited field's tag, and Regex.Escape stops the dot
            // in values such as 12.5 from matching any character.
            Assert.Matches($@"name=""\[0\]\.{field}""[^>]*{Regex.Escape(shown)}", page);
        }

        // Исполнитель без формы собственности или уже удаленный: экраны разделов пусты, а не падают
        [Fact]
        public async Task Sections_of_an_executor_without_property_form_or_row_open_empty()
        {
            // Executor e has a row but no property form, and 999999 is an id no test creates; both
            // must give a 200 page with no rows for each listed section.
            var c = await app.Login("org5", "p5");
            int e = Executor(1);
            // Executor writes a form in every case, so the NULL is set afterwards.
            app.Sql($"UPDATE \"DicExecutors\" SET propertyform = NULL WHERE id = {e}");
            foreach (int exec in new[] { e, 999999 })
                foreach (var sec in new[] { "3", "3_1", "3_2", "3_3", "3_4", "3_5", "5_0", "6_0", "9_0" })
                {
                    var r = await Open(c, sec, exec);
                    Assert.Equal(System.Net.HttpStatusCode.OK, r.StatusCode);
                    Assert.Equal(0, Rows(await App.Page(r)));
                }
        }

        [Fact]
        public async Task Closed_period_is_read_only_and_edit_is_refused()
        {
            // Period 9502 is seeded closed: the page must be read-only without a save button, the
            // posted edit must get the closed-period message, and the stored beds figure must stay
            // 0 instead of the posted 5.
            int exec = Executor(1, new[] { 2 });
            var c = await app.Login("org5", "p5");
            var page = await App.Page(await Open(c, "3", exec, 9502));
            Assert.Contains("readonly", page);
            Assert.DoesNotContain("Сохранить", page);
            var r = await App.Page(await Save(c, "3", page, "Cntbeds11", 5));
            Assert.Contains("Закрытый отчетный период", r);
            Assert.Equal(0, app.Scalar($@"SELECT cntbeds_11 FROM ""ReportRazdel3"" WHERE executor = {exec}"));
        }

        [Fact]
        public async Task Export_of_5_0_makes_no_rows_on_the_screen_of_a_medical_organisation()
        {
            // The export is requested first, then the screen of the same medical executor must
            // still show no rows while keeping its column headers.
            int exec = Executor(1, new[] { 2 }, med: true);
            var c = await app.Login("org5", "p5");
            (await c.GetAsync($"/Reports/ReportRazdel50?executor_id={exec}&period_id=9501")).EnsureSuccessStatusCode();
            var page = await App.Page(await Open(c, "5_0", exec));
            Assert.Equal(0, Rows(page));
            Assert.Contains("<th>Оказываемые детям-инвалидам (да - 1; нет - 0)</th>", page);   // названия граф и без строк
        }

        /// <summary>
        /// Builds a chain top, middle, low where only low is executor on a child IPRA with one
        /// executed direction-7 event in period 9501, and low's screen is never opened; the export
        /// for top must still read 1, 0, 1 in columns 79 to 81 of row 12 on sheet стр.11.
        /// </summary>
        [Fact]
        public async Task Export_of_7_0_counts_served_persons_of_a_subordinate_that_never_opened_its_screen()
        {
            int top = Executor(2);
            // The inner call runs first, so the middle executor is created before low and becomes
            // its parent.
            int low = Executor(2, pid: Executor(2, pid: top));
            app.Sql(IpraDictionaries + $@"
                INSERT INTO ""DicRehabEventTypes"" (id, value, rehabdirection) VALUES (9507, 'напр. 7', 7);
                INSERT INTO ""Persons"" (id, mseid, years) VALUES (9511, gen_random_uuid(), 10);
                INSERT INTO ""IPRA"" (id, tuser, type, status, county, region, oiv, executor_pid, ""Guid"", isforchild, person, isfirst, isagreed,
                    disabilitygroup, isdisabilitygroupprimary, isintramural, needcarconclusion, palliativecareneeded)
                VALUES (9511, 1, 0, 9501, 1, 64, 9501, {low}, gen_random_uuid(), true, 9511, true, true, 9501, true, false, false, false);
                INSERT INTO ""RehabEventSections"" (id, pid, type) VALUES (9511, 9511, 9501);
                INSERT INTO ""RehabEventExecutes"" (id, createuser, status, type, executor, executedate) VALUES (9511, 1, 1, 9507, {low}, '2026-05-20');
                INSERT INTO ""RehabEventGroups"" (pid, grouptype, need, rehabexecute) VALUES (9511, 9507, true, 9511);");
            var c = await app.Login("org5", "p5");
            using var x = await App.Excel(await c.GetAsync($"/Reports/ReportRazdel70?executor_id={top}&period_id=9501"));
            var sheet = x.Workbook.Worksheets["стр.11"];
            Assert.Equal(new object[] { 1, 0, 1 }, new[] { 79, 80, 81 }.Select(col => (object)Convert.ToInt32(sheet.Cells[12, col].Value)));
        }

        [Fact]
        public async Task Unchecked_kind_has_no_rows()
        {
            // Kinds 2 and 3 give two rows on the 3_1 screen; once kind 3 is deleted, the screen
            // shows one row and no stored kind 3 row may remain, so removing a kind removes its
            // data rather than hiding it.
            int exec = Executor(2, new[] { 2, 3 });
            var c = await app.Login("org5", "p5");
            Assert.Equal(2, Rows(await App.Page(await Open(c, "3_1", exec))));
            app.Sql($@"DELETE FROM ""DicExecutorKinds"" WHERE pid = {exec} AND organizationkind = 3");
            Assert.Equal(1, Rows(await App.Page(await Open(c, "3_1", exec))));
            // count(*) is bigint, hence 0L.
            Assert.Equal(0L, app.Scalar($@"SELECT count(*) FROM ""ReportRazdel31"" WHERE executor = {exec} AND socprotectorganizationkind = 3"));
        }

        [Fact]
        public void Buffer_sums_counts_and_ors_flags_over_subordinates()
        {
            // Hierarchy top (kind 2), mid (kinds 2, 3) under top, low (kind 3) under mid, plus
            // other (kind 2) outside the chain, which must not be added in.
            int top = Executor(2, new[] { 2 });
            int mid = Executor(2, new[] { 2, 3 }, top);
            int low = Executor(2, new[] { 3 }, mid);
            int other = Executor(2, new[] { 2 });
            foreach (var e in new[] { top, mid, low, other })
                app.Sql($"SELECT reportrazdel3_1_form(9501, 9501, {e}, 0); SELECT reportrazdel2_form(9501, 9501, {e}, 0);");
            // With the four ids handed out one after another, executor - top + 1 gives 1, 2, 3, 4
            // to top, mid, low, other; every row gets 10 child visits, and only low's section 2
            // row of form 3 gets the flag.
            app.Sql($@"UPDATE ""ReportRazdel31"" SET cntpers_serv_adult = executor - {top} + 1, cnt_visits_child = 10;
                       UPDATE ""ReportRazdel2"" SET isforall = 1 WHERE executor = {low} AND propertyform = 3;");
            // Called without the last argument, these build top's type 1 buffer from top and its
            // subordinates.
            app.Sql($"SELECT reportrazdel3_1_form(9501, 9501, {top}); SELECT reportrazdel2_form(9501, 9501, {top});");

            string B31(int kind, string col) => Convert.ToString(app.Scalar($@"SELECT {col} FROM ""ReportRazdel31""
                WHERE type = 1 AND accountingperiod = 9501 AND executor = {top} AND socprotectorganizationkind = {kind}"));
            Assert.Equal("3", B31(2, "cntpers_serv_adult"));   // top 1 + mid 2
            Assert.Equal("5", B31(3, "cntpers_serv_adult"));   // mid 2 + low 3
            // Kind 3 rows exist only for mid and low, so 10 + 10 = 20.
            Assert.Equal("20", B31(3, "cnt_visits_child"));
            // The flag is ORed: only low has it in form 3, yet top's buffer shows 1 there while
            // form 1 stays 0; the columns are smallint, hence the short values.
            Assert.Equal((short)1, app.Scalar($@"SELECT isforall FROM ""ReportRazdel2"" WHERE type = 1 AND executor = {top} AND propertyform = 3"));
            Assert.Equal((short)0, app.Scalar($@"SELECT isforall FROM ""ReportRazdel2"" WHERE type = 1 AND executor = {top} AND propertyform = 1"));
            // type 0 исполнителя не тронуты, повторная сборка буфера не удваивает
            app.Sql($"SELECT reportrazdel3_1_form(9501, 9501, {top}, 1)");
            // A second build must replace the buffer, not add to it, so 3 stays 3, and top's own
            // type 0 row keeps its 1.
            Assert.Equal("3", B31(2, "cntpers_serv_adult"));
            Assert.Equal(1, app.Scalar($@"SELECT cntpers_serv_adult FROM ""ReportRazdel31"" WHERE type = 0 AND executor = {top}"));
        }

        [Fact]
        public async Task Served_persons_of_section_7_are_counted_from_ipra()
        {
            // Persons 9501 (30) and 9502 (40) are on adult IPRAs and 9503 (10) on a child one; the
            // events cover the cases named in the SQL comment.
            int exec = Executor(2);
            int other = Executor(2);
            app.Sql(IpraDictionaries + $@"
                INSERT INTO ""DicRehabEventTypes"" (id, value, rehabdirection) VALUES (9501, 'соц.-сред.', 5), (9502, 'мед.', 1) ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""Persons"" (id, mseid, years) VALUES (9501, gen_random_uuid(), 30), (9502, gen_random_uuid(), 40), (9503, gen_random_uuid(), 10);
                INSERT INTO ""IPRA"" (id, tuser, type, status, county, region, oiv, executor_pid, ""Guid"", isforchild, person, isfirst, isagreed,
                    disabilitygroup, isdisabilitygroupprimary, isintramural, needcarconclusion, palliativecareneeded)
                SELECT 9500 + p, 1, 0, 9501, 1, 64, 9501, {exec}, gen_random_uuid(), p = 3, 9500 + p, true, true, 9501, true, false, false, false
                FROM generate_series(1, 3) p;
                INSERT INTO ""RehabEventSections"" (id, pid, type) SELECT 9500 + p, 9500 + p, 9501 FROM generate_series(1, 3) p;
                -- (событие: ИПРА, тип, исполнитель, дата): дважды одно лицо, ребёнок, вне периода, чужой исполнитель, другое направление, отказ (статус 2)
                INSERT INTO ""RehabEventExecutes"" (id, createuser, status, type, executor, executedate) VALUES
                    (9501, 1, 1, 9501, {exec}, '2026-02-01'), (9502, 1, 1, 9501, {exec}, '2026-03-01'),
                    (9503, 1, 1, 9501, {exec}, '2026-04-01'), (9504, 1, 1, 9501, {exec}, '2025-04-01'),
                    (9505, 1, 1, 9501, {other}, '2026-04-01'), (9506, 1, 1, 9502, {exec}, '2026-04-01'), (9507, 1, 2, 9501, {exec}, '2026-04-01');
                INSERT INTO ""RehabEventGroups"" (pid, grouptype, need, rehabexecute) VALUES
                    (9501, 9501, true, 9501), (9501, 9501, true, 9502), (9503, 9501, true, 9503),
                    (9502, 9501, true, 9504), (9502, 9501, true, 9505), (9502, 9502, true, 9506), (9502, 9501, true, 9507);");
            var c = await app.Login("org5", "p5");
            // Opening the screen is the only step before the counts are read; no form function is
            // called directly here.
            var page = await App.Page(await Open(c, "7_0", exec));
            string Col(int dir, string col) => Convert.ToString(app.Scalar($@"SELECT {col} FROM ""ReportRazdel70""
                WHERE type = 0 AND accountingperiod = 9501 AND executor = {exec} AND rehabdirection = {dir}"));
            // Direction 5 adults: events 9501 and 9502 share one IPRA, so one person; 9504, 9505
            // and 9507 drop out as outside the period, another executor and status 2. Children:
            // 9503. Direction 1: 9506. Direction 2 has no events.
            Assert.Equal("1", Col(5, "cntpers_serv_adult"));
            Assert.Equal("1", Col(5, "cntpers_serv_child"));
            Assert.Equal("1", Col(1, "cntpers_serv_adult"));
            Assert.Equal("0", Col(2, "cntpers_serv_adult"));
            // On the screen, the fifth row's child count must show 1 and be read-only.
            Assert.Matches(@"name=""\[4\]\.CntpersServChild""[^>]*value=""1"" readonly", page);
        }
    }
}
