/*
 * Checks the IPRA registry pages against a small fixed data set of three programmes for three
 * people, loaded once into the shared database. Get and Filter fetch or post to /Home/Index and
 * return the page, and Shows asserts which of the three names appear. Users of three roles see
 * different subsets: the regional user its region, the department user all three, and the
 * organisation user, on Index_orgs, those its executor takes part in. Filters are posted form
 * fields that persist across plain GETs until ClearFilter, and Print turns the same request into a
 * workbook.
 */
using System.Net;

namespace ipra.Tests
{
    // Реестр ИПРА: Home/Index и Home/Index_orgs (роли, фильтры в сессии, сортировка, печать), представления V_ipra_All*
    public class RegistryTests : IClassFixture<App>
    {
        readonly App app;
        /// <summary>
        /// Names as the pages render them, last name first, matching the three Persons rows.
        /// </summary>
        const string A = "Альфа Анна", B = "Бета Борис", C = "Гамма Глеб";

        // A (регион 901): исполнитель ИПРА 901, ТСР исполнен 902; B (регион 901): 2 мероприятия у 902, одно исполнено, другое просрочено;
        // C (регион 902): услуга исполнена 901. Все три - ведомства 901.
        const string Data = @"
INSERT INTO ""DicRegions"" (id, county, shname, name) VALUES (901, 1, 'Р1', 'Регион 1'), (902, 1, 'Р2', 'Регион 2');
INSERT INTO ""DicStatuses"" (id, value) VALUES (901, 'Действует');
INSERT INTO ""DicOiv"" (id, shname, name) VALUES (901, 'ОИВ', 'Ведомство 1');
INSERT INTO ""DicDisabilityGroups"" (id, value) VALUES (901, 'Вторая');
INSERT INTO ""DicExecutors"" (id, region, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate)
  VALUES (901, 901, 'E1', 'Центр 1', false, false, false, false, false, false, now()), (902, 901, 'E2', 'Центр 2', false, false, false, false, false, false, now());
INSERT INTO ""DicSectionTypes"" (id, value) VALUES (901, 'Медицинская');
INSERT INTO ""DicRehabEventTypes"" (id, value) VALUES (901, 'Реабилитация');
INSERT INTO ""DicGroupTsrs"" (id, value) VALUES (901, 'ТСР');
INSERT INTO ""DicTsrs"" (id, grouptsr, name) VALUES (901, 901, 'Кресло');
INSERT INTO ""DicUnits"" (id, value) VALUES (901, 'шт');
INSERT INTO ""DicHelpCategorys"" (id, value) VALUES (901, 'Помощь');
INSERT INTO ""Persons"" (id, mseid, lastname, firstname, years, snils, birthdate) VALUES
  (901, gen_random_uuid(), 'Альфа', 'Анна', 0, '111-111-111 11', '1980-05-01'),
  (902, gen_random_uuid(), 'Бета', 'Борис', 0, '222-222-222 22', '1990-05-01'),
  (903, gen_random_uuid(), 'Гамма', 'Глеб', 0, '333-333-333 33', '1970-05-01');
INSERT INTO ""IPRA"" (id, tuser, type, status, county, region, oiv, executor_pid, executor, ""Guid"", isforchild, person, isfirst, isagreed, disabilitygroup,
    isdisabilitygroupprimary, isintramural, needcarconclusion, palliativecareneeded, createdate) VALUES
  (901, 1, 1, 901, 1, 901, 901, 901, 901, gen_random_uuid(), false, 901, true, true, 901, true, false, false, false, '2024-01-10'),
  (902, 1, 1, 901, 1, 901, 901, 901, NULL, gen_random_uuid(), false, 902, true, true, 901, true, false, false, true, '2024-02-10'),
  (903, 1, 1, 901, 1, 902, 901, 901, NULL, gen_random_uuid(), false, 903, true, true, 901, true, false, false, false, '2024-03-10');
INSERT INTO ""RehabEventExecutes"" (id, createuser, status, executor, executedate) VALUES
  (901, 1, 1, 902, '2024-04-01'), (902, 1, 2, 902, NULL), (903, 1, 1, 902, '2024-04-02'), (904, 1, 1, 901, '2024-04-03');
INSERT INTO ""RehabEventSections"" (id, pid, type) VALUES (901, 902, 901);
INSERT INTO ""RehabEventGroups"" (id, pid, grouptype, need, periodto, rehabexecute) VALUES
  (901, 901, 901, true, '2024-12-31', 901), (902, 901, 901, true, '2020-01-01', 902);
INSERT INTO ""TSRitems"" (id, pid, type) VALUES (901, 901, 1);
INSERT INTO ""TSRtypes"" (id, pid, guid, tsr, quantity, unit, personagreement, rehabexecute) VALUES (901, 901, gen_random_uuid(), 901, 1, 901, true, 903);
INSERT INTO ""HelpItems"" (id, pid, helpcategory, rehabexecute) VALUES (901, 903, 901, 904);
INSERT INTO ""DicUsers"" (username, userpass, fullname, role, region, oiv, executor) VALUES
  ('reg901', 'p', 'Регион', 2, 901, NULL, NULL), ('ved901', 'p', 'Ведомство', 3, 901, 901, 901), ('org902', 'p', 'Организация', 4, 901, NULL, 902);";

        /// <summary>
        /// The database is shared, so the data set is loaded only while IPRA 901 is absent; later
        /// instances reuse it.
        /// </summary>
        public RegistryTests(App app)
        {
            this.app = app;
            if ((long)app.Scalar("SELECT count(*) FROM \"IPRA\" WHERE id = 901") == 0) app.Sql(Data);
        }

        /// <summary>
        /// Fails on any status other than 200, redirects included, before returning the page text.
        /// </summary>
        static async Task<string> Get(HttpClient c, string url)
        {
            var r = await c.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, r.StatusCode);
            return await App.Page(r);
        }

        /// <summary>
        /// Posts to /Home/Index only; the Index_orgs test calls App.Post itself.
        /// </summary>
        static async Task<string> Filter(HttpClient c, params (string, object)[] form) => await App.Page(await App.Post(c, "/Home/Index", form));

        /// <summary>
        /// Comparing one tuple reports all three flags on failure, e.g. (False, True, False) for a
        /// page showing only B.
        /// </summary>
        static void Shows(string page, bool a, bool b, bool c)
        {
            Assert.Equal((a, b, c), (page.Contains(A), page.Contains(B), page.Contains(C)));
        }

        // Список «Взрослый/Ребенок» фильтра отмечает выбранное значение
        [Fact]
        public void Child_filter_list_marks_the_chosen_value()
        {
            // Single also fails if no item or more than one item is marked selected.
            Assert.Equal("1", ipra.Models.Filter_helper.IsForChild_SelectList(1).Single(x => x.Selected).Value);
        }

        [Fact]
        public async Task Reg_user_sees_its_region_and_filter_survives_get_until_cleared()
        {
            // reg901 belongs to region 901, so A and B show and C, in region 902, does not.
            var c = await app.Login("reg901", "p");
            try
            {
                Shows(await Get(c, "/Home/Index"), true, true, false);
                // пустое поле (Id1) не фильтрует; ФИО - без учета регистра
                Shows(await Filter(c, ("FIO1", "бета"), ("Id1", "")), false, true, false);
                // A plain GET after the POST still shows only B, so the filter outlives the
                // request.
                Shows(await Get(c, "/Home/Index"), false, true, false);
                var r = await c.GetAsync("/Home/Index?ClearFilter=true");
                // Clearing answers with a redirect, after which the full regional list returns.
                Assert.Equal(HttpStatusCode.Redirect, r.StatusCode);
                Shows(await Get(c, "/Home/Index"), true, true, false);
            }
            finally
            {
                // Logs out even when an assertion fails.
                await c.GetAsync("/Account/Logout");
            }
        }

        [Fact]
        public async Task Ordering_by_column_reverses_and_count_filters_use_view_counts()
        {
            // All three programmes belong to department 901, so every name must appear; Альфа,
            // Бета, Гамма sort as A, B, C.
            var c = await app.Login("ved901", "p");
            string asc = await Filter(c, ("Fio1_order.Order", "Asc"));
            Assert.True(asc.IndexOf(A) < asc.IndexOf(B) && asc.IndexOf(B) < asc.IndexOf(C));
            string desc = await Filter(c, ("Fio1_order.Order", "Desc"));
            Assert.True(desc.IndexOf(C) < desc.IndexOf(B) && desc.IndexOf(B) < desc.IndexOf(A));

            // мероприятия: всего 2, исполнено 1, просрочено 1 - только B
            Shows(await Filter(c, ("EventsCount01", "2"), ("EventResultCount11", "1"), ("Delayed1", "1"), ("Delay01", "1")), false, true, false);
            // The single TSR item is in A's programme and its execution has status 1, so only A
            // passes.
            Shows(await Filter(c, ("TsrResultCount01", "1")), true, false, false);
            // The single help item is in C's programme; C must also pass the age bound.
            Shows(await Filter(c, ("HelpResultCount01", "1"), ("Age01", "50")), false, false, true);
        }

        [Fact]
        public async Task Print_returns_xlsx_of_filtered_ordered_programmes()
        {
            var c = await app.Login("ved901", "p");
            // The birthdate bound drops C, the only person born before it, and descending order
            // puts B on row 5 and A on row 6, so row 7 must be empty.
            var r = await App.Post(c, "/Home/Index", ("Birthdate01", "1975-01-01"), ("Fio1_order.Order", "Desc"), ("Print", "true"));
            using var x = await App.Excel(r);
            var ws = x.Workbook.Worksheets[0];
            // B's row carries its id 902 in column 1, its name in column 3, and 2 and 1 in columns
            // 8 and 11.
            Assert.Equal((902, B, 2L, 1L), (Convert.ToInt32(ws.Cells[5, 1].Value), ws.Cells[5, 3].Value, Convert.ToInt64(ws.Cells[5, 8].Value), Convert.ToInt64(ws.Cells[5, 11].Value)));
            Assert.Equal((901, A), (Convert.ToInt32(ws.Cells[6, 1].Value), ws.Cells[6, 3].Value));
            Assert.Null(ws.Cells[7, 1].Value);
        }

        [Fact]
        public async Task Org_user_sees_on_Index_orgs_only_programmes_its_executor_takes_part_in()
        {
            var c = await app.Login("org902", "p");
            // Executor 902 executed A's TSR and B's events and nothing of C's, so A and B show and
            // C does not.
            Shows(await Get(c, "/Home/Index_orgs"), true, true, false);
            using var x = await App.Excel(await App.Post(c, "/Home/Index_orgs", ("Snils2", "222"), ("Print", "true")));
            var ws = x.Workbook.Worksheets[0];
            // On this printout the name sits in column 5, not 3 as on Index; the SNILS fragment
            // 222 leaves only B.
            Assert.Equal((902, B), (Convert.ToInt32(ws.Cells[5, 1].Value), ws.Cells[5, 5].Value));
            Assert.Null(ws.Cells[6, 1].Value);
        }
    }
}
