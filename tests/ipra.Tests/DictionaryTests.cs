/*
 * Exercises the simple dictionary pages and the accounting period pages as an organisation user
 * created in the constructor. The first test fills every dictionary with 32 marked rows. It then
 * checks the index links, the first and last pages, the record count, and filters by value and by
 * id, including that a filter survives paging. The second test walks an accounting period through
 * creation, editing with validation, the date and closed filters, and removal with a form token.
 * Table maps the one dictionary whose table name differs from its page name.
 */
using System.Net;

namespace ipra.Tests
{
    // Справочники и отчетные периоды
    public class DictionaryTests : IClassFixture<App>
    {
        readonly App app;
        public DictionaryTests(App app)
        {
            this.app = app;
            // пользователь организации: ограничения лицензии его не касаются, входит в каждом тесте
            app.Sql("INSERT INTO \"DicUsers\" (id, username, userpass, fullname, role, region) VALUES (9101, 'dicuser', 'p', 'Справочники', 4, 64) ON CONFLICT (id) DO NOTHING");
        }

        // справочники с полем value; у DicLaborKinds и DicTsrs свои столбцы
        static readonly string[] Simple = { "DicCitizenships", "DicDisabilityCauses", "DicDisabilityGroups", "DicDistricts", "DicGradeLifeRestrictions",
            "DicGroupTsrs", "DicHelpCategorys", "DicPersonAddressTypes", "DicPersonDocTypes", "DicPlaceKinds", "DicPlaceTypes", "DicRecipientTypеs",
            "DicRehabEventTypes", "DicRehabPotentials", "DicRehabPrognozs", "DicSectionTypes", "DicTerritorySubjects", "DicUnits", "DicGradeRehabResults" };

        [Fact]
        public async Task Every_dictionary_opens_with_rows_filters_and_pages()
        {
            // строки теста с id 95001..95032 идут после любых других строк справочника
            foreach (var d in Simple)
                app.Sql($"INSERT INTO \"{Table(d)}\" (id, value) SELECT 95000 + g, '{d} №' || g || '.' FROM generate_series(1, 32) g");
            // The DicTsrs rows point at group 95002, which the loop above created in DicGroupTsrs
            // with the label "DicGroupTsrs №2."; the other columns carry the marked text.
            app.Sql(@"INSERT INTO ""DicLaborKinds"" (id, islimitationoffunctions, comment) SELECT 95000 + g, true, 'DicLaborKinds №' || g || '.' FROM generate_series(1, 32) g;
                INSERT INTO ""DicTsrs"" (id, grouptsr, code, name) SELECT 95000 + g, 95002, 'C' || g || '.', 'DicTsrs №' || g || '.' FROM generate_series(1, 32) g");
            // The user logs in after the rows exist, so the pages read them.
            var c = await app.Login("dicuser", "p");
            var index = await App.Page(await c.GetAsync("/Dictionary/Index"));
            Assert.Contains("/Dictionary/AccountingPeriods", index);

            foreach (var d in Simple.Append("DicLaborKinds").Append("DicTsrs"))
            {
                // The escaped name must match the href on the index page exactly.
                string url = "/Dictionary/" + Uri.EscapeDataString(d);
                Assert.Contains("href=\"" + url + "\"", index);
                // Picks the column each page shows as the row label: name for DicTsrs, comment for
                // DicLaborKinds, value for the rest.
                string col = d == "DicTsrs" ? "name" : d == "DicLaborKinds" ? "comment" : "value";
                // n is the table's row count, and top is the label of its lowest id, which must
                // sit on the first page while test row 32 does not.
                long n = (long)app.Scalar($"SELECT count(*) FROM \"{Table(d)}\"");
                var top = app.Scalar($"SELECT {col} FROM \"{Table(d)}\" ORDER BY id LIMIT 1");
                var first = await App.Page(await c.GetAsync(url));
                Assert.True(first.Contains($"<td>{top}</td>") && first.Contains($"Записей: {n}") && !first.Contains($"{d} №32."), d);
                // (n + 29) / 30 is the last page at 30 rows per page: n = 32 gives page 2, and so
                // does n = 60. The test ids sort after all other rows, so row 32 is on that page
                // and the first row is not.
                var last = await App.Page(await c.GetAsync(url + "?page=" + (n + 29) / 30));
                Assert.True(last.Contains($"{d} №32.") && !last.Contains($"<td>{top}</td>"), d);

                // The filter text is upper-cased, so a match needs a search that ignores case; the
                // № sign and the dot around the number keep "№7." from matching №17. or №27.
                var byValue = await App.Page(await App.Post(c, url, (d == "DicTsrs" ? "Name" : "Value", $"{d} №7.".ToUpper())));
                Assert.True(byValue.Contains($"{d} №7.") && byValue.Contains("Записей: 1"), d);
                Assert.True((await App.Page(await c.GetAsync(url + "?page=1"))).Contains("Записей: 1"), d + ": фильтр хранится в сессии для пейджера");
                // Id 95012 is the twelfth test row, so exactly one record must be found.
                var byId = await App.Page(await App.Post(c, url, ("Id", 95012)));
                Assert.True(byId.Contains($"{d} №12.") && byId.Contains("Записей: 1"), d);
            }
            // ТСР: код и группа (значение связанной записи)
            var tsr = await App.Page(await App.Post(c, "/Dictionary/DicTsrs", ("Code", "c5.")));
            Assert.Contains("DicTsrs №5.", tsr);
            Assert.Contains("Записей: 1", tsr);
            Assert.Contains("<td>DicGroupTsrs №2.</td>", tsr);
        }

        /// <summary>
        /// Only DicGradeRehabResults lives in a table whose name differs from its page name; all
        /// other names are used as table names directly.
        /// </summary>
        static string Table(string d) => d == "DicGradeRehabResults" ? "dic_grade_rehab_results" : d;

        [Fact]
        public async Task Accounting_period_is_created_edited_filtered_by_partial_date_and_removed()
        {
            // Adds a closed 2023 period that the date filters must exclude and the closed filter
            // must include.
            app.Sql("INSERT INTO \"AccountingPeriods\" (code, begin_date, end_date, is_close, is_access) VALUES ('Год 2023', '2023-01-01', '2023-12-31', true, false)");
            var c = await app.Login("dicuser", "p");
            // Without an id, the edit page opens an empty form.
            Assert.Contains("name=\"Code\"", await App.Page(await c.GetAsync("/Dictionary/AccountingPeriod_edit")));
            // Posts the full edit form; id 0 creates a new period, and an existing id updates that
            // one.
            Task<HttpResponseMessage> Save(object id, string code) => App.Post(c, "/Dictionary/AccountingPeriod_edit", ("Id", id), ("Code", code),
                ("BeginDate", "2024-01-01"), ("EndDate", "2024-12-31"), ("IsAccess", true), ("IsClose", false));

            Assert.Contains("Изменение выполнено успешно", await App.Page(await Save(0, "Год 2024")));
            // Looks the new row up by code, flags and end date, which also proves the booleans and
            // the date were stored.
            var id = app.Scalar("SELECT id FROM \"AccountingPeriods\" WHERE code = 'Год 2024' AND is_access AND NOT is_close AND end_date = '2024-12-31'");
            Assert.Contains("value=\"Год 2024\"", await App.Page(await c.GetAsync("/Dictionary/AccountingPeriod_edit/" + id)));
            // An empty code fails validation; the message is shown and the posted dates are kept
            // in the form.
            var invalid = await App.Page(await Save(id, ""));
            Assert.Contains("Укажите наименование", invalid);
            Assert.Contains("value=\"2024-12-31\"", invalid);
            Assert.Contains("Изменение выполнено успешно", await App.Page(await Save(id, "2024 г.")));
            Assert.Equal("2024 г.", app.Scalar($"SELECT code FROM \"AccountingPeriods\" WHERE id = {id}"));

            Assert.Contains("<td>Год 2023</td>", await App.Page(await c.GetAsync("/Dictionary/AccountingPeriods")));
            // Partial dates are accepted: a year alone, month.year, or day.month.year each keep
            // only the 2024 period.
            foreach (var (field, value) in new[] { ("Begin_date", "2024"), ("End_date", "12.2024"), ("Begin_date", "01.01.2024") })
            {
                var page = await App.Page(await App.Post(c, "/Dictionary/AccountingPeriods", (field, value)));
                Assert.True(page.Contains("<td>2024 г.</td>") && !page.Contains("<td>Год 2023</td>"), value);
            }
            // Filtering on IsClose shows the closed 2023 period and hides the open 2024 one.
            var closed = await App.Page(await App.Post(c, "/Dictionary/AccountingPeriods", ("IsClose", true)));
            Assert.True(closed.Contains("<td>Год 2023</td>") && !closed.Contains("<td>2024 г.</td>"));

            // PostFrom takes the antiforgery token from the list page before posting the removal.
            Assert.Contains("Удаление выполнено успешно", await App.Page(await App.PostFrom(c, "/Dictionary/AccountingPeriods", "/Dictionary/AccountingPeriod_remove/" + id)));
            Assert.Equal(0L, app.Scalar($"SELECT count(*) FROM \"AccountingPeriods\" WHERE id = {id}"));
        }
    }
}
