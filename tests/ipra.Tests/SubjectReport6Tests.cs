/*
 * Integration tests drive subject report sections 6.0 to 10.1 over HTTP as a logged-in user of
 * region 64, then read the stored rows straight from the database through app.Scalar. The
 * constructor seeds the periods, the two organisations and their figures in ReportRazdel90, 120
 * and 130, which the 6.x form later sums. Each test logs in through User, opens a section with Get
 * or calls the create, form or add endpoints, and checks both the returned page and the table
 * contents. Period 701 exercises open-period behaviour; period 702 is closed and must be refused.
 */
namespace ipra.Tests
{
    // Отчет субъекта РФ, разделы 6.0–10.1: строки, сохранение, закрытый период, формирование 6.x, добавление строк 10.0
    public class SubjectReport6Tests : IClassFixture<App>
    {
        /// <summary>
        /// One App instance is shared by every test of the class, so the database persists between
        /// tests, while xUnit builds a new class instance and reruns the constructor for each test.
        /// </summary>
        readonly App app;
        /// <summary>
        /// Runs before every test, so the seed has to be repeatable: dictionary rows use ON
        /// CONFLICT DO NOTHING, and the three ReportRazdel tables are emptied and refilled so the
        /// 6.x sums always start from the same figures.
        /// </summary>
        public SubjectReport6Tests(App app)
        {
            this.app = app;
            // Период 701 открыт, 702 закрыт; две организации региона 64: МРЦ для взрослых (раздел 9.0) и организация без сведений о контингенте
            app.Sql(@"
INSERT INTO ""AccountingPeriods"" (id, code, begin_date, end_date, is_close, is_access) VALUES
    (701, '2026', '2026-01-01', '2026-12-31', false, true), (702, '2025', '2025-01-01', '2025-12-31', true, true) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicSpecialistPosts"" (id, pid, name) VALUES (1, NULL, 'Врач по медицинской реабилитации'), (2, NULL, 'Врач по лечебной физкультуре') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicPropertyForms"" (id, type, name) VALUES (1, 1, 'Государственная') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicInvalidContingents"" (id, propertyform, name) VALUES (1, 1, 'Инвалиды') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicExecutors"" (id, region, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate) VALUES
    (701, 64, '701', 'Центр', false, false, false, false, false, true, now()), (702, 64, '702', 'Больница', false, false, false, false, false, false, now()) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicUsers"" (id, username, userpass, fullname, role, region) VALUES (701, 'ved7', 'p7', 'Ведомство', 3, 64) ON CONFLICT (id) DO NOTHING;
DELETE FROM ""ReportRazdel90""; DELETE FROM ""ReportRazdel120""; DELETE FROM ""ReportRazdel130"";
INSERT INTO ""ReportRazdel90"" (modifyuser, modifydate, accountingperiod, type, executor, invalidcontingent, cntpers_serv_adult, cntpers_serv_child) VALUES (1, now(), 701, 0, 701, 1, 40, 0);
INSERT INTO ""ReportRazdel120"" (modifyuser, modifydate, accountingperiod, type, executor, specialistpost, cntpers_plan, cntpers_employed, cntpers_fact, cntpers_need) VALUES
    (1, now(), 701, 0, 701, 2, 5, 4, 3, 2), (1, now(), 701, 0, 702, 2, 10, 8, 6, 1), (1, now(), 702, 0, 702, 2, 99, 99, 99, 99);
INSERT INTO ""ReportRazdel130"" (modifyuser, modifydate, accountingperiod, type, executor, specialistpost, cntpers_kvalif, cntpers_prof) VALUES (1, now(), 701, 0, 701, 2, 3, 1), (1, now(), 701, 0, 702, 2, 2, 0);");
        }

        /// <summary>
        /// Every request goes through this session of the seeded user ved7, whose region is 64.
        /// </summary>
        Task<HttpClient> User() => app.Login("ved7", "p7");

        /// <summary>
        /// The section is given in its underscored form, such as "6_0", while the table names used
        /// in the assertions drop the underscore, as in ReportSubjectRazdel60.
        /// </summary>
        static Task<HttpResponseMessage> Get(HttpClient c, string section, int period) =>
            App.Post(c, "/Dictionary/ReportSubjectRazdel" + section + "_get", ("Region_id", 64), ("Period_id", period));

        /// <summary>
        /// Each case gives the section route, the table suffix, the field bound as "[0].Field", the
        /// column behind that field, a value to save and a text that must appear among the
        /// section's rows.
        /// </summary>
        [Theory]
        [InlineData("6_0", "60", "CntpersAdultPlan", "cntpers_adult_plan", "7", "Врач по медицинской реабилитации")]
        [InlineData("6_1", "61", "CntpersChildNeed", "cntpers_child_need", "3", "Врач по лечебной физкультуре")]
        [InlineData("6_2", "62", "CntpersProf", "cntpers_prof", "4", "Врач по медицинской реабилитации")]
        [InlineData("7_0", "70", "CntExtra", "cnt_extra", "5", "повышение квалификации")]
        [InlineData("8_0", "80", "CntBal", "cnt_bal", "7.5", "детей-инвалидов")]
        [InlineData("9_0", "90", "NormAkt", "norm_akt", "Закон № 1", "«дорожной карты»")]
        [InlineData("10_0", "100", "NameOiv", "name_oiv", "Министерство труда", "уполномоченный на организацию")]
        [InlineData("10_1", "101", "NameNormAkt", "name_norm_akt", "Постановление № 2", "сфере культуры")]
        public async Task Section_opens_with_rows_saves_an_edit_and_refuses_a_closed_period(string section, string table, string field, string column, string value, string rowName)
        {
            var c = await User();
            // Opening the open period must show the expected row text, a form posting to the
            // section's _edit action and a link to that section's printed report.
            var page = await App.Page(await Get(c, section, 701));
            Assert.Contains(rowName, page);
            Assert.Contains("ReportSubjectRazdel" + section + "_edit", page);
            Assert.Contains("/Reports/ReportSub" + table + "?region_id=64&period_id=701", page);
            string where = $"FROM \"ReportSubjectRazdel{table}\" WHERE type = 0 AND region = 64 AND accountingperiod = 701";
            // More than one row must exist for period 701 once the page has been opened; min(id)
            // then picks the first of them as the edit target.
            Assert.True((long)app.Scalar("SELECT count(*) " + where) > 1);
            int id = (int)app.Scalar("SELECT min(id) " + where);

            // Only Id, period, region and the tested field are posted, in the indexed "[0]." form
            // that binds to the first element of a list.
            var saved = await App.Page(await App.Post(c, "/Dictionary/ReportSubjectRazdel" + section + "_edit",
                ("[0].Id", id), ("[0].Accountingperiod", 701), ("[0].Region", 64), ("[0]." + field, value)));
            Assert.Contains("Изменение выполнено успешно", saved);
            // The invariant culture makes the decimal 7.5 of cnt_bal read back as "7.5" on any
            // machine; text columns come back unchanged.
            Assert.Equal(value, Convert.ToString(app.Scalar($"SELECT {column} {where} AND id = {id}"), System.Globalization.CultureInfo.InvariantCulture));

            var closed = await App.Page(await Get(c, section, 702));
            Assert.Contains("Период закрыт", closed);
            Assert.DoesNotContain("Сохранить", closed);
            // The same row id is posted again, but with the closed period 702, and the reply must
            // carry the closed-period refusal.
            var refused = await App.Page(await App.Post(c, "/Dictionary/ReportSubjectRazdel" + section + "_edit",
                ("[0].Id", id), ("[0].Accountingperiod", 702), ("[0].Region", 64), ("[0]." + field, value)));
            Assert.Contains("Закрытый отчетный период", refused);
        }

        [Fact]
        public async Task Form_of_6_x_sums_the_region_executors_figures_by_post_and_kind()
        {
            var c = await User();
            // All three parts are formed for period 701, and each reply must contain Init_report.
            foreach (var part in new[] { "6_0", "6_1", "6_2" })
                Assert.Contains("Init_report", await c.GetStringAsync($"/Dictionary/Subject_report_form?selected_period=701&region_id=64&part={part}"));

            // пост 2: центр (взрослые, МРЦ) 5/4/3, больница (контингент не указан — одновременно) 10/8/6
            {
                // Worked numbers for post 2: plan 5+10=15, employed 4+8=12, fact 3+6=9; the adult
                // and adult-centre plans take the centre's 5 because its section 9.0 lists adults
                // only, the hospital's 10 goes to the "all" plan, and the period 702 row with 99
                // does not enter.
                string w = "WHERE type = 0 AND region = 64 AND accountingperiod = 701 AND specialistpost = 2";
                Assert.Equal("15 12 9 5 5 0 10 0", app.Scalar($@"SELECT concat_ws(' ', cntpers_total_plan, cntpers_total_employed, cntpers_total_fact,
                    cntpers_adult_plan, cntpers_adult_centr_plan, cntpers_child_plan, cntpers_all_plan, cntpers_all_centr_plan) FROM ""ReportSubjectRazdel60"" {w}"));
                // Need: 2 from the centre plus 1 from the hospital gives 3 in total, 2 for the
                // centre and for adults in a centre, and 1 for the hospital without contingent.
                Assert.Equal("3 2 2 1", app.Scalar($@"SELECT concat_ws(' ', cntpers_total_need, cntpers_total_centr_need, cntpers_adult_centr_need, cntpers_all_need) FROM ""ReportSubjectRazdel61"" {w}"));
                // Section 6.2 sums qualification and profession counts: 3+1+2+0=6 in all, 3+1=4
                // for the centre, kvalif 3+2=5 with 3 from the centre, and prof 1+0=1.
                Assert.Equal("6 4 5 3 1", app.Scalar($@"SELECT concat_ws(' ', cntpers_all, cntpers_centr_all, cntpers_kvalif, cntpers_centr_kvalif, cntpers_prof) FROM ""ReportSubjectRazdel62"" {w}"));
            }
            // пост без сведений организаций сохраняет введенное, пост со сведениями пересчитывается
            app.Sql(@"UPDATE ""ReportSubjectRazdel60"" SET cntpers_total_plan = 42 WHERE type = 0 AND region = 64 AND accountingperiod = 701");
            // Reforming 6.0 after setting cntpers_total_plan to 42 on every row.
            await c.GetStringAsync("/Dictionary/Subject_report_form?selected_period=701&region_id=64&part=6_0");
            // Post 1 has no organisation figures and keeps the 42 typed in, while post 2 is
            // recomputed back to 15.
            Assert.Equal("1:42 2:15", app.Scalar(@"SELECT string_agg(specialistpost || ':' || cntpers_total_plan, ' ' ORDER BY specialistpost) FROM ""ReportSubjectRazdel60"" WHERE type = 0 AND region = 64 AND accountingperiod = 701 AND specialistpost < 3"));
            // закрытый период не пересчитывается
            await c.GetStringAsync("/Dictionary/Subject_report_form?selected_period=702&region_id=64&part=6_0");
            // sum over no rows would be NULL, so the expected 0 shows that rows exist for the
            // closed period 702 but none of them picked up the hospital's 99 figures.
            Assert.Equal(0L, app.Scalar(@"SELECT sum(cntpers_total_plan) FROM ""ReportSubjectRazdel60"" WHERE type = 0 AND region = 64 AND accountingperiod = 702"));
        }

        [Fact]
        public async Task Add_puts_a_numbered_row_of_the_index_into_its_section_only()
        {
            var c = await User();
            // Creating section 10.0 for period 701 must answer with Init_report.
            Assert.Contains("Init_report", await c.GetStringAsync("/Dictionary/Subject_report_create?selected_period=701&region_id=64&part=10_0"));
            // Adding index 2 must also answer with Init_report.
            Assert.Contains("Init_report", await c.GetStringAsync("/Dictionary/Subject_report_add?selected_period=701&region_id=64&part=10_0&index_id=2"));
            // Index 5 is requested for section 10.0 too; the check below shows it adds no row
            // there.
            await c.GetStringAsync("/Dictionary/Subject_report_add?selected_period=701&region_id=64&part=10_0&index_id=5");
            // Ordered by id: the create made one row each for indexes 1 and 2, both numbered 1,
            // and the add appended index 2 with number 2.
            Assert.Equal("1:1 2:1 2:2", app.Scalar(@"SELECT string_agg(indexrepsubrazdel10_0 || ':' || number, ' ' ORDER BY id) FROM ""ReportSubjectRazdel100"" WHERE type = 0 AND region = 64 AND accountingperiod = 701"));
            var page = await App.Page(await Get(c, "10_0", 701));
            // After the add, the heading of index 2 in the reopened section ends with "(2)".
            Assert.Contains("участвующие в формировании системы комплексной реабилитации и абилитации инвалидов (2)", page);
            // The reopened page still offers the add link for section 10.0.
            Assert.Contains("Subject_report_add?selected_period=701&region_id=64&part=10_0", page);
        }
    }
}
