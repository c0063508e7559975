/*
 * Tests the executor organisation dictionary as the region 64 user. It covers level navigation and
 * the tree, creating and validating executor cards with organisation kinds, the removal rules and
 * the report section selector. Reg creates the data and the single login lazily through a
 * ConditionalWeakTable keyed by the fixture, so both happen once per App instance and every test
 * awaits the same login task. Tests share that client and that data, so a change made by one test,
 * such as unchecking a kind on 1002, is visible to tests that run after it.
 */
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace ipra.Tests
{
    // Справочник организаций-исполнителей: список по уровням, дерево, карточка, удаление, выбор разделов отчета
    public class ExecutorsTests : IClassFixture<App>
    {
        readonly App app;
        public ExecutorsTests(App app) { this.app = app; }

        /// <summary>
        /// Weak keys let an entry go once its fixture is no longer referenced; the value is the
        /// login Task itself, so every test awaits the same single login.
        /// </summary>
        static readonly ConditionalWeakTable<App, Task<HttpClient>> clients = new();

        // Данные один раз на базу класса; один вход ipra_reg региона 64 на все тесты (лицензия: одна сессия роли 2)
        Task<HttpClient> Reg() => clients.GetValue(app, a =>
        {
            // Executors 1002 and 1004 sit under parent 1 in region 64, and 1003 is a top-level
            // department in region 63. 1002 gets two kinds under form 2 and two report rows for
            // period 901, one for each kind.
            a.Sql(@"INSERT INTO ""DicRegions"" (id, county, shname, name) VALUES (63, 1, '63', 'Самарская область') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""DicPropertyForms"" (id, type, name) VALUES (1, 1, 'Здравоохранение'), (2, 1, 'Социальная защита'), (3, 1, 'Образование'),
                    (4, 1, 'Иное'), (5, 1, 'Культура'), (6, 1, 'Спорт') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""DicSocProtectOrganizationKinds"" (id, name) VALUES (1, 'Реабилитационный центр'), (2, 'Дом-интернат') ON CONFLICT (id) DO NOTHING;
                INSERT INTO ""AccountingPeriods"" (id, code, begin_date, end_date, is_close, is_access) VALUES (901, 'П-старый', '2020-01-01', '2020-12-31', true, true),
                    (902, 'П-скрытый', '2019-01-01', '2019-12-31', false, false);
                INSERT INTO ""DicExecutors"" (id, pid, region, code, name, propertyform, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate) VALUES
                    (1002, 1, 64, 'C64', 'Центр-64', 2, false, false, false, false, false, false, now()),
                    (1003, NULL, 63, 'M63', 'Министерство-63', NULL, false, false, false, false, true, false, now()),
                    (1004, 1, 64, 'F64', 'Свободная-64', NULL, false, false, false, false, false, false, now());
                INSERT INTO ""DicExecutorKinds"" (pid, propertyform, organizationkind) VALUES (1002, 2, 1), (1002, 2, 2);
                INSERT INTO ""ReportRazdel31"" (modifyuser, modifydate, accountingperiod, type, executor, socprotectorganizationkind, cntpers_serv_adult, cntpers_serv_child,
                    cnt_beds_adult, cnt_beds_child, cnt_visits_adult, cnt_visits_child) VALUES (1, now(), 901, 0, 1002, 1, 1, 1, 1, 1, 1, 1), (1, now(), 901, 0, 1002, 2, 2, 2, 2, 2, 2, 2);
                INSERT INTO ""DicUsers"" (username, userpass, fullname, role, region) VALUES ('reg64', 'p', 'Регион 64', 2, 64);");
            // The current period follows the run date. From January to March it uses the previous
            // year; from April to September it ends on 06-30, and otherwise on 12-31. So a run in
            // May covers the current year to 06-30, and a run in February covers the whole
            // previous year.
            var y = DateTime.Now.Month <= 3 ? DateTime.Now.Year - 1 : DateTime.Now.Year;
            var end = DateTime.Now.Month is >= 4 and <= 9 ? "06-30" : "12-31";
            a.Sql($"INSERT INTO \"AccountingPeriods\" (id, code, begin_date, end_date, is_close, is_access) VALUES (903, 'П-текущий', '{y}-01-01', '{y}-{end}', false, true)");
            // The returned task is what gets cached, so reg64 signs in once per fixture.
            return a.Login("reg64", "p");
        });

        /// <summary>
        /// Limits checks to the first table, so names shown elsewhere on the page are not counted.
        /// </summary>
        static string Table(string html) => Regex.Match(html, "<table.*?</table>", RegexOptions.Singleline).Value;

        /// <summary>
        /// Builds the executor card form. Code encodes id, form and kind count, so Card(0, 1, 2, 1,
        /// 2) gives N0-2-2, which lets a test find the saved row. Each kind adds one
        /// Orgs_kinds_checked value, and a null Pid or form posts an empty value.
        /// </summary>
        static (string, object)[] Card(int id, int? pid, int? form, params int[] kinds) =>
            new (string, object)[] { ("Id", id), ("Pid", pid), ("Region", 64), ("Code", $"N{id}-{form}-{kinds.Length}"), ("Name", "Новая-" + id), ("Propertyform", form),
                ("IsIpraBasic", false), ("Modifydate", "2026-01-01T00:00:00") }
            .Concat(kinds.Select(k => ("Orgs_kinds_checked", (object)k))).ToArray();

        [Fact]
        public async Task Region_user_sees_own_region_and_walks_down_a_level()
        {
            var c = await Reg();
            // An empty level shows the top entries: the region's government but neither the other
            // region's ministry nor the lower-level 1002.
            var top = Table(await App.Page(await App.Post(c, "/Dictionary/DicExecutors", ("Current_top_level", ""))));
            Assert.Contains("Правительство Саратовской области", top);
            Assert.DoesNotContain("Министерство-63", top);
            Assert.DoesNotContain("Центр-64", top);

            // Posting level 1 switches the list to the children of executor 1, such as Центр-64.
            await App.Post(c, "/Dictionary/DicExecutors", ("Current_top_level", 1));
            var level = Table(await App.Page(await c.GetAsync("/Dictionary/DicExecutors")));   // уровень запомнен в сессии
            Assert.Contains("Центр-64", level);
            Assert.DoesNotContain("Правительство Саратовской области", level);

            // The tree for level 1 also stays within region 64 and marks the chosen level as
            // active.
            var tree = await App.Page(await c.GetAsync("/Dictionary/DicExecutors_tree_get?current_top_level=1"));
            Assert.Contains("Центр-64", tree);
            Assert.DoesNotContain("Министерство-63", tree);
            Assert.Contains("goLevel('1')\" class=\"active\">Центр-64", tree);
        }

        [Fact]
        public async Task New_executor_with_two_kinds_is_saved_and_reopened_checked()
        {
            var c = await Reg();
            // Card(0, 1, 2, 1, 2) is a new executor under 1 with form 2 and kinds 1 and 2, saved
            // with code N0-2-2.
            var r = await App.Page(await App.Post(c, "/Dictionary/DicExecutor_edit", Card(0, 1, 2, 1, 2)));
            Assert.Contains("Изменение выполнено успешно", r);
            var id = (int)app.Scalar("SELECT id FROM \"DicExecutors\" WHERE code = 'N0-2-2'");
            Assert.Equal(2L, app.Scalar($"SELECT count(*) FROM \"DicExecutorKinds\" WHERE pid = {id} AND propertyform = 2 AND organizationkind IN (1, 2)"));

            var card = await App.Page(await c.GetAsync($"/Dictionary/DicExecutor_edit?id={id}"));
            Assert.Contains("Новая-0", card);
            // The kinds list comes from a separate request whose URL is taken from the card, and
            // both stored kinds must come back checked.
            var kinds = await App.Page(await c.GetAsync(Regex.Match(card, @"/Dictionary/Get_orgs_kinds\?form_id=\d[^']*").Value));
            Assert.Equal(2, Regex.Matches(kinds, @"name=""Orgs_kinds_checked"" value=""\d"" checked").Count);
            Assert.Contains("Вид организации социальной защиты", kinds);
        }

        [Fact]
        public async Task Missing_parent_or_kind_is_shown_in_the_form()
        {
            var c = await Reg();
            // A null Pid with form 4, which needs no kind, fails only on the missing parent, and
            // the form is shown again.
            var r = await App.Page(await App.Post(c, "/Dictionary/DicExecutor_edit", Card(0, null, 4)));
            Assert.Contains("Необходимо выбрать вышестоящую организацию", r);
            Assert.Contains("id=\"executor_form\"", r);
            // Forms 1, 2, 3 and 6 require at least one kind, so saving with none fails, while form
            // 4 saves without kinds.
            foreach (var form in new[] { 1, 2, 3, 6 })
                Assert.Contains("Необходимо выбрать вид", await App.Page(await App.Post(c, "/Dictionary/DicExecutor_edit", Card(0, 1, form))));
            Assert.Contains("Изменение выполнено успешно", await App.Page(await App.Post(c, "/Dictionary/DicExecutor_edit", Card(0, 1, 4))));
        }

        [Fact]
        public async Task Unchecking_a_kind_deletes_its_report_rows_and_reports_show_on_the_card()
        {
            var c = await Reg();
            // From the initial data, 1002 has report rows and 1004 has none, so only 1002's card
            // carries the notice.
            Assert.Contains("По организации имеются данные отчетов", await App.Page(await c.GetAsync("/Dictionary/DicExecutor_edit?id=1002")));
            Assert.DoesNotContain("имеются данные отчетов", await App.Page(await c.GetAsync("/Dictionary/DicExecutor_edit?id=1004")));

            // Saving 1002 with only kind 1 removes kind 2 together with its ReportRazdel31 row,
            // while the row for kind 1 stays.
            var r = await App.Page(await App.Post(c, "/Dictionary/DicExecutor_edit", Card(1002, 1, 2, 1)));
            Assert.Contains("Изменение выполнено успешно", r);
            Assert.Equal("1", app.Scalar("SELECT string_agg(DISTINCT socprotectorganizationkind::text, ',') FROM \"ReportRazdel31\" WHERE executor = 1002"));
            Assert.Equal(1L, app.Scalar("SELECT count(*) FROM \"DicExecutorKinds\" WHERE pid = 1002"));
        }

        [Fact]
        public async Task Executor_with_kinds_is_removed_one_with_subordinates_or_report_rows_is_not()
        {
            var c = await Reg();
            // 1009 has kinds but no subordinates and no report rows, so removal succeeds and takes
            // its kinds with it.
            app.Sql(@"INSERT INTO ""DicExecutors"" (id, pid, region, code, name, propertyform, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate)
                VALUES (1009, 1, 64, 'D', 'Удаляемая', 2, false, false, false, false, false, false, now());
                INSERT INTO ""DicExecutorKinds"" (pid, propertyform, organizationkind) VALUES (1009, 2, 1), (1009, 2, 2)");
            Assert.Contains("Удаление выполнено успешно", await App.Page(await App.PostFrom(c, "/Dictionary/DicExecutors", "/Dictionary/DicExecutor_remove?id=1009")));
            Assert.Equal(0L, app.Scalar("SELECT count(*) FROM \"DicExecutors\" WHERE id = 1009"));
            Assert.Equal(0L, app.Scalar("SELECT count(*) FROM \"DicExecutorKinds\" WHERE pid = 1009"));
            Assert.Contains("Ошибка при удалении", await App.Page(await App.PostFrom(c, "/Dictionary/DicExecutors", "/Dictionary/DicExecutor_remove?id=1002")));   // строки отчета
            // Executor 1 is refused because 1002 and 1004 sit under it.
            Assert.Contains("Ошибка при удалении", await App.Page(await App.PostFrom(c, "/Dictionary/DicExecutors", "/Dictionary/DicExecutor_remove?id=1")));
        }

        [Fact]
        public async Task Report_selector_lists_open_periods_with_current_chosen_and_the_sections()
        {
            var c = await Reg();
            // Of the periods, 901 is closed and listed with a marker, 902 is not accessible and is
            // hidden, and 903 is preselected.
            var s = await App.Page(await c.GetAsync("/Dictionary/Executor_reports_get?executor_id=1002"));
            Assert.Contains("Центр-64", s);
            Assert.Contains("<option selected=\"selected\" value=\"903\">П-текущий</option>", s);
            Assert.Contains("П-старый [период закрыт", s);
            Assert.DoesNotContain("П-скрытый", s);
            // Each section in the list must have its loader call in the selector.
            foreach (var x in new[] { "2", "3", "3_1", "3_5", "4_0", "4_1", "5_0", "10_0", "14_0" })
                Assert.Contains($"erLoad('ReportRazdel{x}_get')", s);
            Assert.Contains("/Reports/ReportOrg?executor_id=1002&period_id=", s);
            // раздел грузится с параметрами, которые посылает выбор (loadInto: Executor_id, Period_id)
            Assert.Contains("Раздел 3.1. Организации социального обслуживания", await App.Page(await App.Post(c, "/Dictionary/ReportRazdel3_1_get", ("Executor_id", 1002), ("Period_id", 903))));
            // selected_period overrides the default choice, here picking the closed period 901.
            Assert.Contains("<option selected=\"selected\" value=\"901\">", await App.Page(await c.GetAsync("/Dictionary/Executor_reports_get?executor_id=1002&selected_period=901")));
        }
    }
}
