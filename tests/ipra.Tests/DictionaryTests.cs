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

        // справочник, таблица; у DicLaborKinds и DicTsrs свои столбцы
        static readonly string[] Simple = { "DicCitizenships", "DicDisabilityCauses", "DicDisabilityGroups", "DicDistricts", "DicGradeLifeRestrictions",
            "DicGroupTsrs", "DicHelpCategorys", "DicPersonAddressTypes", "DicPersonDocTypes", "DicPlaceKinds", "DicPlaceTypes", "DicRecipientTypеs",
            "DicRehabEventTypes", "DicRehabPotentials", "DicRehabPrognozs", "DicSectionTypes", "DicTerritorySubjects", "DicUnits", "DicGradeRehabResults" };

        [Fact]
        public async Task Every_dictionary_opens_with_rows_filters_and_pages()
        {
            foreach (var d in Simple)
            {
                string table = d == "DicGradeRehabResults" ? "dic_grade_rehab_results" : d;
                app.Sql($"INSERT INTO \"{table}\" (id, value) SELECT g, '{d} №' || g || '.' FROM generate_series(1, 32) g");
            }
            app.Sql(@"INSERT INTO ""DicLaborKinds"" (id, islimitationoffunctions, comment) SELECT g, true, 'DicLaborKinds №' || g || '.' FROM generate_series(1, 32) g;
                INSERT INTO ""DicTsrs"" (id, grouptsr, code, name) SELECT g, 2, 'C' || g || '.', 'DicTsrs №' || g || '.' FROM generate_series(1, 32) g");
            var c = await app.Login("dicuser", "p");
            var index = await App.Page(await c.GetAsync("/Dictionary/Index"));
            Assert.Contains("/Dictionary/AccountingPeriods", index);

            foreach (var d in Simple.Append("DicLaborKinds").Append("DicTsrs"))
            {
                string url = "/Dictionary/" + Uri.EscapeDataString(d);
                Assert.Contains("href=\"" + url + "\"", index);
                var first = await App.Page(await c.GetAsync(url));
                Assert.True(first.Contains($"{d} №1.") && first.Contains("Записей: 32") && !first.Contains($"{d} №31."), d);
                var second = await App.Page(await c.GetAsync(url + "?page=2"));
                Assert.True(second.Contains($"{d} №31.") && !second.Contains($"{d} №1."), d);

                string field = d == "DicTsrs" ? "Name" : "Value";
                var byValue = await App.Page(await App.Post(c, url, (field, $"{d} №7.".ToUpper())));
                Assert.True(byValue.Contains($"{d} №7.") && byValue.Contains("Записей: 1"), d);
                var byId = await App.Page(await App.Post(c, url, ("Id", 12)));
                Assert.True(byId.Contains($"{d} №12.") && byId.Contains("Записей: 1"), d);
            }
            // ТСР: код и группа (значение связанной записи)
            var tsr = await App.Page(await App.Post(c, "/Dictionary/DicTsrs", ("Code", "c5.")));
            Assert.Contains("DicTsrs №5.", tsr);
            Assert.Contains("Записей: 1", tsr);
            Assert.Contains("<td>DicGroupTsrs №2.</td>", tsr);
        }

        [Fact]
        public async Task Accounting_period_is_created_edited_filtered_by_partial_date_and_removed()
        {
            app.Sql("INSERT INTO \"AccountingPeriods\" (id, code, begin_date, end_date, is_close, is_access) VALUES (9001, 'Год 2023', '2023-01-01', '2023-12-31', true, false)");
            var c = await app.Login("dicuser", "p");
            Assert.Contains("name=\"Code\"", await App.Page(await c.GetAsync("/Dictionary/AccountingPeriod_edit")));
            Task<HttpResponseMessage> Save(object id, string code) => App.Post(c, "/Dictionary/AccountingPeriod_edit", ("Id", id), ("Code", code),
                ("BeginDate", "2024-01-01"), ("EndDate", "2024-12-31"), ("IsAccess", true), ("IsClose", false));

            Assert.Contains("Изменение выполнено успешно", await App.Page(await Save(0, "Год 2024")));
            var id = app.Scalar("SELECT id FROM \"AccountingPeriods\" WHERE code = 'Год 2024' AND is_access AND NOT is_close AND end_date = '2024-12-31'");
            Assert.Contains("value=\"Год 2024\"", await App.Page(await c.GetAsync("/Dictionary/AccountingPeriod_edit/" + id)));
            var invalid = await App.Page(await Save(id, ""));
            Assert.Contains("Укажите наименование", invalid);
            Assert.Contains("value=\"2024-12-31\"", invalid);
            Assert.Contains("Изменение выполнено успешно", await App.Page(await Save(id, "2024 г.")));
            Assert.Equal("2024 г.", app.Scalar($"SELECT code FROM \"AccountingPeriods\" WHERE id = {id}"));

            Assert.Contains("<td>Год 2023</td>", await App.Page(await c.GetAsync("/Dictionary/AccountingPeriods")));
            foreach (var (field, value) in new[] { ("Begin_date", "2024"), ("End_date", "12.2024"), ("Begin_date", "01.01.2024") })
            {
                var page = await App.Page(await App.Post(c, "/Dictionary/AccountingPeriods", (field, value)));
                Assert.True(page.Contains("<td>2024 г.</td>") && !page.Contains("<td>Год 2023</td>"), value);
            }
            var closed = await App.Page(await App.Post(c, "/Dictionary/AccountingPeriods", ("IsClose", true)));
            Assert.True(closed.Contains("<td>Год 2023</td>") && !closed.Contains("<td>2024 г.</td>"));

            Assert.Contains("Удаление выполнено успешно", await App.Page(await c.GetAsync("/Dictionary/AccountingPeriod_remove/" + id)));
            Assert.Equal(0L, app.Scalar($"SELECT count(*) FROM \"AccountingPeriods\" WHERE id = {id}"));
        }
    }
}
