/*
 * Checks the three composition list pages (Events, Tsrs and Helps) end to end against a small data
 * set. It covers region scoping, filtering with the filter kept in the session, ordering in both
 * directions, and Excel printing that keeps both filter and order. It also checks the redirect to
 * logout once the user's session row is gone. The constructor runs the Data script before each
 * test; ON CONFLICT DO NOTHING turns repeated inserts on the shared database into no-ops. Submit
 * mimics a browser form post, and Ids reads row codes from the single table body.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace ipra.Tests
{
    // Состав программ: мероприятия, ТСР, помощь - списки, фильтр, сортировка, печать, проверка сессии
    public class CompositionTests : IClassFixture<App>
    {
        readonly App app;

        // Две ИПРА: 801 (регион 64, Иванов, статус 801) со строками 801, 802; 802 (регион 63, Петров, статус 802) со строкой 803
        // в каждом из списков. Исполнители: 801 и 803 - "Центр Альфа", 802 - "Центр Бета"; даты исполнения 10.01, 10.03, 15.03.2024.
        const string Data = @"
INSERT INTO ""DicRegions"" (id, county, name) VALUES (63, 1, 'Самарская область') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicOiv"" (id, name) VALUES (801, 'Минсоц') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicStatuses"" (id, value) VALUES (801, 'Новая'), (802, 'Закрыта') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicDisabilityGroups"" (id, value) VALUES (801, 'I группа') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicExecutors"" (id, region, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate)
  SELECT v.id, v.r, 'c' || v.id, v.n, false, false, false, false, false, false, now() FROM (VALUES (801, 64, 'Центр Альфа'), (802, 64, 'Центр Бета')) v(id, r, n)
  ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicUsers"" (id, username, userpass, fullname, role, region, oiv) VALUES
  (801, 'reg64', 'p', 'Регион 64', 2, 64, NULL), (802, 'ved', 'p', 'Ведомство', 3, 64, 801) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""Persons"" (id, mseid, lastname, firstname, years) VALUES
  (801, gen_random_uuid(), 'Иванов', 'Иван', 40), (802, gen_random_uuid(), 'Петров', 'Петр', 50) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""IPRA"" (id, tuser, type, status, county, region, oiv, executor_pid, ""Guid"", isforchild, person, isfirst, isagreed,
  disabilitygroup, isdisabilitygroupprimary, isintramural, needcarconclusion, palliativecareneeded, createdate)
  SELECT v.id, 1, 1, v.id, 1, v.r, 801, 801, gen_random_uuid(), false, v.id, true, true, 801, true, false, false, false, '2024-01-01'
  FROM (VALUES (801, 64), (802, 63)) v(id, r) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicSectionTypes"" (id, value) VALUES (801, 'Медицинская') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""RehabEventSections"" (id, pid, type) VALUES (801, 801, 801), (802, 802, 801) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicRehabEventTypes"" (id, value) VALUES (801, 'Реабилитация') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicExecuteStatuses"" (id, value) VALUES (801, 'Исполнено') ON CONFLICT (id) DO NOTHING;
INSERT INTO dic_rehab_event_execute_results (id, name) VALUES (801, 'Выполнено') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""RehabEventExecutes"" (id, createuser, status, type, executor, executedate, result) VALUES
  (801, 1, 801, 801, 801, '2024-01-10', 801), (802, 1, 801, 801, 802, '2024-03-10', 801), (803, 1, 801, 801, 801, '2024-03-15', 801),
  (804, 1, 801, 801, 801, '2024-01-10', 801), (805, 1, 801, 801, 802, '2024-03-10', 801), (806, 1, 801, 801, 801, '2024-03-15', 801),
  (807, 1, 801, 801, 801, '2024-01-10', 801), (808, 1, 801, 801, 802, '2024-03-10', 801), (809, 1, 801, 801, 801, '2024-03-15', 801)
  ON CONFLICT (id) DO NOTHING;
INSERT INTO ""RehabEventGroups"" (id, pid, grouptype, need, rehabexecute) VALUES
  (801, 801, 801, true, 801), (802, 801, 801, true, 802), (803, 802, 801, true, 803) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicGroupTsrs"" (id, value) VALUES (801, 'Кресла') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicTsrs"" (id, grouptsr, name) VALUES (801, 801, 'Кресло-коляска') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicUnits"" (id, value) VALUES (801, 'шт') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""TSRitems"" (id, pid, type) VALUES (801, 801, 1), (802, 802, 1) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""TSRtypes"" (id, pid, guid, tsr, quantity, unit, personagreement, rehabexecute) VALUES
  (801, 801, gen_random_uuid(), 801, 1, 801, true, 804), (802, 801, gen_random_uuid(), 801, 2, 801, true, 805),
  (803, 802, gen_random_uuid(), 801, 1, 801, true, 806) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicHelpCategorys"" (id, value) VALUES (801, 'Сопровождение') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""HelpItems"" (id, pid, ""Guid"", need, helpcategory, rehabexecute) VALUES
  (801, 801, gen_random_uuid(), true, 801, 807), (802, 801, gen_random_uuid(), true, 801, 808), (803, 802, gen_random_uuid(), true, 801, 809)
  ON CONFLICT (id) DO NOTHING;";

        public CompositionTests(App app)
        {
            this.app = app;
            // Because the ids are fixed, this is a no-op after the first test, and rows left by
            // earlier tests stay as they are.
            app.Sql(Data);
        }

        // страница, суффикс полей фильтра, столбец ФИО в печати
        public static TheoryData<string, string, int> Pages => new() { { "Events", "3", 13 }, { "Tsrs", "4", 13 }, { "Helps", "5", 10 } };

        // Коды строк таблицы в порядке вывода
        static int[] Ids(string html) =>
            Regex.Matches(html, @"<tbody>(.*?)</tbody>", RegexOptions.Singleline).Single().Groups[1].Value
                .Split("<tr>").Skip(1).Select(r => int.Parse(Regex.Match(r, @"<td>(\d+)</td>").Groups[1].Value)).ToArray();

        // POST формы фильтра как браузер: скрытые поля сортировки со страницы + заданные поля
        static async Task<HttpResponseMessage> Submit(HttpClient c, string page, params (string, object)[] fields)
        {
            string html = await c.GetStringAsync("/Composition/" + page);
            // Hidden inputs match with or without class="ord". A page field is dropped when the
            // test supplies the same name, so test values win and other hidden fields are posted
            // unchanged. Visible inputs are never copied, so only the given filters are posted.
            var form = Regex.Matches(html, "<input type=\"hidden\"(?: class=\"ord\")? name=\"([^\"]+)\" value=\"([^\"]*)\"")
                .Select(m => (m.Groups[1].Value, (object)m.Groups[2].Value))
                .Where(x => !fields.Any(f => f.Item1 == x.Item1)).Concat(fields).ToArray();
            return await App.Post(c, "/Composition/" + page, form);
        }

        [Fact]
        public async Task Reg_user_sees_only_its_region_on_each_page()
        {
            // reg64 belongs to region 64, so it should see only the rows of IPRA 801; ved sees all
            // three rows.
            var c = await app.Login("reg64", "p");
            var ved = await app.Login("ved", "p");
            foreach (var page in new[] { "Events", "Tsrs", "Helps" })
            {
                var r = await c.GetAsync("/Composition/" + page);
                Assert.Equal(HttpStatusCode.OK, r.StatusCode);
                // Order() makes the check independent of the page's default sort.
                Assert.Equal(new[] { 801, 802 }, Ids(await App.Page(r)).Order());
                Assert.Equal(3, Ids(await ved.GetStringAsync("/Composition/" + page)).Length);
            }
            // Logs the region client out so its session does not outlive the test.
            await c.GetAsync("/Account/Logout");
        }

        [Theory, MemberData(nameof(Pages))]
        public async Task Filter_narrows_and_is_remembered(string page, string n, int fioCol)
        {
            var c = await app.Login("ved", "p");
            // A lower-case name still matches Иванов, so the name filter ignores case and returns
            // both rows of IPRA 801.
            Assert.Equal(new[] { 801, 802 }, Ids(await App.Page(await Submit(c, page, ("FIO" + n, "иванов")))).Order());
            // Status 802 is set only on IPRA 802, whose single row is 803.
            Assert.Equal(new[] { 803 }, Ids(await App.Page(await Submit(c, page, ("Status" + n, 802)))));
            // Both conditions apply together: IPRA 801 has rows 801 (Центр Альфа) and 802 (Центр
            // Бета), so only 801 remains.
            Assert.Equal(new[] { 801 }, Ids(await App.Page(await Submit(c, page, ("Ipra_id" + n, 801), ("Executor" + n, "альфа")))));
            // Центр Альфа executes rows 801 (10.01.2024) and 803 (15.03.2024); the range 01.02 to
            // 31.12.2024 keeps only 803.
            var r = await Submit(c, page, ("Executor" + n, "Альфа"), ("Executedate0" + n, "2024-02-01"), ("Executedate1" + n, "2024-12-31"));
            Assert.Equal(new[] { 803 }, Ids(await App.Page(r)));
            // A plain GET still shows 803 and echoes the start date, so the last filter is stored
            // on the server.
            string again = await App.Page(await c.GetAsync("/Composition/" + page));
            Assert.Equal(new[] { 803 }, Ids(again));
            Assert.Contains($"name=\"Executedate0{n}\" value=\"2024-02-01\"", again);
        }

        [Theory, MemberData(nameof(Pages))]
        public async Task Ordering_works_both_ways_and_print_keeps_filter_and_order(string page, string n, int fioCol)
        {
            var c = await app.Login("ved", "p");
            // Builds the two sort fields for the Id column: the direction and the flag that makes
            // this sort the active one.
            var order = (string dir) => new (string, object)[] { ($"Id{n}_order.Order", dir), ($"Id{n}_order.Active", true) };
            // Nothing is filtered here, so all three rows come back: 803, 802, 801 in descending
            // order.
            Assert.Equal(new[] { 803, 802, 801 }, Ids(await App.Page(await Submit(c, page, order("Desc")))));
            Assert.Equal(new[] { 801, 802, 803 }, Ids(await App.Page(await Submit(c, page, order("Asc")))));
            // A GET after the ascending post keeps that order, so the sort choice is remembered
            // too.
            Assert.Equal(new[] { 801, 802, 803 }, Ids(await c.GetStringAsync("/Composition/" + page)));

            // With Print set, the same post returns an xlsx file instead of the page, filtered to
            // Иванов and sorted in descending order.
            var r = await Submit(c, page, order("Desc").Append(("FIO" + n, "Иванов")).Append(("Print", true)).ToArray());
            Assert.EndsWith(page + "_print.xlsx", r.Content.Headers.ContentDisposition.FileName.Trim('"'));
            var ws = (await App.Excel(r)).Workbook.Worksheets[0];
            // Data rows start at sheet row 4: rows 4 and 5 hold 802 and 801 (IPRA 801 only,
            // descending), and row 6 is empty because 803 was filtered out. Convert.ToInt32
            // accepts whatever numeric type the cell returns.
            Assert.Equal(new object[] { 802, 801, null }, new[] { 4, 5, 6 }.Select(i => ws.Cells[i, 1].Value).Select(v => v == null ? null : (object)Convert.ToInt32(v)));
            // fioCol from Pages locates the name column, which is column 10 in the Helps print and
            // 13 in the others.
            Assert.Equal("Иванов Иван", ws.Cells[4, fioCol].Value);
        }

        [Fact]
        public async Task Request_without_session_row_goes_to_logout()
        {
            var c = await app.Login("ved", "p");
            // This first request proves the session works before its row is removed.
            Assert.Equal(HttpStatusCode.OK, (await c.GetAsync("/Composition/Helps")).StatusCode);
            // 802 is ved's user id in Data; deleting its session rows ends the session on the
            // server while the client keeps its cookie.
            app.Sql("DELETE FROM \"Users_sessions\" WHERE \"UserId\" = 802");
            // The list includes a Reports URL, so the redirect is checked beyond the Composition
            // pages as well.
            foreach (var url in new[] { "/Composition/Events", "/Composition/Tsrs", "/Reports/Events_print?ids=801" })
            {
                var r = await c.GetAsync(url);
                Assert.Equal(HttpStatusCode.Redirect, r.StatusCode);
                Assert.Equal("/Account/Logout", r.Headers.Location.OriginalString);
            }
        }
    }
}
