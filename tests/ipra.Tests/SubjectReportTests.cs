/*
 * Integration tests for subject report sections 1.0 to 5.7 and for the whole-report flow, with
 * region 64 and period 601 open and periods 602 and 603 closed. The constructor seeds
 * organisations, their section figures, IPRA records and one executed rehabilitation event once,
 * and later test instances reuse that data. Tests open sections through Get, call the create, form
 * and form_all endpoints, then read ReportSubjectRazdel tables through app.Scalar or export Excel
 * workbooks through FormAndExport and Cells. Expected totals count only organisations 601 and 602;
 * organisation 603 belongs to region 65 and must stay out of every sum. The export tests each add
 * a period of their own, so their figures do not mix with the shared seed.
 */
namespace ipra.Tests
{
    // Отчет субъекта РФ, разделы 1.0–5.7: страница, формирование всех отчетов, строки, сохранение, закрытый период, расчеты Form
    public class SubjectReportTests : IClassFixture<App>
    {
        /// <summary>
        /// The App fixture is shared by every test of the class; the constructor runs for each
        /// test, so the seed below guards itself.
        /// </summary>
        readonly App app;
        /// <summary>
        /// Selects the type 0 rows of region 64 in the open period 601; most queries below build on
        /// it.
        /// </summary>
        const string W = "type = 0 AND region = 64 AND accountingperiod = 601";

        public SubjectReportTests(App app)
        {
            this.app = app;
            // IPRA ids are 600 + person id, so 1204 is the last seeded record; once it exists the
            // seed is skipped, because the ReportRazdel inserts carry no id or ON CONFLICT clause
            // and would otherwise be added again on every test.
            if ((long)app.Scalar(@"SELECT count(*) FROM ""IPRA"" WHERE id = 1204") > 0) return;
            // Период 601 открыт, 602 и 603 закрыты; организации 601 (село), 602 – регион 64, 603 – регион 65.
            // Сведения организаций: 601 – 5 взрослых, 602 – 7 взрослых и 2 ребенка, 603 – 100 взрослых.
            // ИПРА региона 64: женщина 30 лет (II группа, исполнено мероприятие мед. реабилитации), мужчина 70 лет (I группа), мальчик 5 лет; в регионе 65 – еще одна
            app.Sql(@"
INSERT INTO ""AccountingPeriods"" (id, code, begin_date, end_date, is_close, is_access) VALUES
    (601, '2026', '2026-01-01', '2026-12-31', false, true), (602, '2025', '2025-01-01', '2025-12-31', true, true), (603, '2024', '2024-01-01', '2024-12-31', true, true) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicRegions"" (id, county, shname, name) VALUES (65, 1, '65', 'Сахалинская область') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicUsers"" (id, username, userpass, fullname, role, region) VALUES (601, 'reg6', 'p6', 'Регион', 2, 64), (602, 'ved6', 'p6', 'Ведомство', 3, 64) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicMedicalOrganizationKinds"" (id, pid, name) VALUES (1, NULL, 'Медицинские организации, всего'), (2, 1, 'Больницы') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicSocProtectOrganizationKinds"" (id, pid, name, names) VALUES (1, NULL, 'Организации социального обслуживания, всего', 'Всего'), (2, 1, 'Дома-интернаты для престарелых и инвалидов', 'Дома-интернаты') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicEducationOrganizationKinds"" (id, pid, name, names) VALUES (1, NULL, 'Общеобразовательные организации', 'Общее образование'), (2, 1, 'Общеобразовательные организации, реализующие адаптированные программы', 'Адаптированные программы') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicCultureOrganizationKinds"" (id, name, names) VALUES (1, 'Организации культуры, всего', 'Всего'), (2, 'Библиотеки', 'Библиотеки') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicSportOrganizationKinds"" (id, name, names) VALUES (1, 'Физкультурно-спортивные организации, всего', 'Всего'), (2, 'Спортивные школы адаптивного спорта', 'СШ') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicDiseaseMainClasses"" (id, pid, shname, name) VALUES (1, NULL, 'A00-B99', 'Некоторые инфекционные и паразитарные болезни') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicIndexNames"" (id, name) VALUES (1, 'Обратившиеся') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicRehabDirections"" (id, name) VALUES (1, 'Медицинская реабилитация'), (2, 'Профессиональная ориентация') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicExecutors"" (id, region, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate) VALUES
    (601, 64, '601', 'Центр', true, true, false, false, false, true, now()), (602, 64, '602', 'Больница', false, false, false, false, false, false, now()),
    (603, 65, '603', 'Чужая', true, true, false, false, false, true, now()) ON CONFLICT (id) DO NOTHING;
CREATE TEMP TABLE v (e int, a int, c int); INSERT INTO v VALUES (601, 5, 0), (602, 7, 2), (603, 100, 0);
INSERT INTO ""ReportRazdel2"" (modifyuser, modifydate, accountingperiod, type, executor, propertyform, isforchild, isfornotchild, isforall) SELECT 1, now(), 601, 0, e, 1, 0, 0, 1 FROM v;
INSERT INTO ""ReportRazdel3"" (modifyuser, modifydate, accountingperiod, type, executor, medicalorganizationkind, cntbeds_11, cntbeds_12, cntbeds_13, cntbeds_21, cntbeds_22, cntbeds_23)
    SELECT 1, now(), p, 0, e, 2, a, 0, 0, 0, 0, c FROM v, (VALUES (601), (603)) p(p);
INSERT INTO ""ReportRazdel31"" (modifyuser, modifydate, accountingperiod, type, executor, socprotectorganizationkind, cntpers_serv_adult, cntpers_serv_child, cnt_beds_adult, cnt_beds_child, cnt_visits_adult, cnt_visits_child) SELECT 1, now(), 601, 0, e, 2, a, c, 0, 0, 0, 0 FROM v;
INSERT INTO ""ReportRazdel32"" (modifyuser, modifydate, accountingperiod, type, executor, educationorganizationkind, cntpers_serv_adult, cntpers_serv_child, cnt_beds_adult, cnt_beds_child, cnt_visits_adult, cnt_visits_child) SELECT 1, now(), 601, 0, e, 2, a, c, 0, 0, 0, 0 FROM v;
INSERT INTO ""ReportRazdel33"" (modifyuser, modifydate, accountingperiod, type, executor, indexname, cnt_extracts, cntpers_serv_adult, cntpers_serv_child) SELECT 1, now(), 601, 0, e, 1, 0, a, c FROM v;
INSERT INTO ""ReportRazdel34"" (modifyuser, modifydate, accountingperiod, type, executor, cultureorganizationkind, cntpers_serv_adult, cntpers_serv_child) SELECT 1, now(), 601, 0, e, 2, a, c FROM v;
INSERT INTO ""ReportRazdel35"" (modifyuser, modifydate, accountingperiod, type, executor, sportorganizationkind, cntpers_serv_adult, cntpers_serv_child) SELECT 1, now(), 601, 0, e, 2, a, c FROM v;
INSERT INTO ""ReportRazdel70"" (modifyuser, modifydate, accountingperiod, type, executor, rehabdirection, cntpers_serv_adult, cntpers_serv_child, cntserv_adult, cntserv_child) SELECT 1, now(), 601, 0, e, 2, a, c, 0, 0 FROM v;
INSERT INTO ""ReportRazdel100"" (modifyuser, modifydate, accountingperiod, type, executor, diseasemainclass, cntappeal1_adult, cntappeal1_child, cntappeal2_adult, cntappeal2_child, cnthospital1_adult, cnthospital1_child, cnthospital2_adult, cnthospital2_child)
    SELECT 1, now(), 601, 0, e, 1, a, c, 0, 0, 0, 0, 0, 0 FROM v;
INSERT INTO ""DicOiv"" (id, name) VALUES (601, 'ОИВ') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicStatuses"" (id, value) VALUES (601, 'Действует') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicDisabilityGroups"" (id, value) VALUES (1, 'I'), (2, 'II'), (3, 'III'), (4, 'Ребенок-инвалид') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""Persons"" (id, mseid, years, birthdate, sex) VALUES
    (601, gen_random_uuid(), 30, '1996-06-01', 2), (602, gen_random_uuid(), 70, '1956-01-01', 1), (603, gen_random_uuid(), 5, '2021-03-01', 1), (604, gen_random_uuid(), 40, NULL, 2);
INSERT INTO ""IPRA"" (id, tuser, type, status, county, region, oiv, executor_pid, ""Guid"", isforchild, person, isfirst, issuedate, isagreed, disabilitygroup, isdisabilitygroupprimary, isintramural, needcarconclusion, palliativecareneeded)
    SELECT 600 + p, 1, 0, 601, 1, r, 601, 601, gen_random_uuid(), p = 603, p, true, '2026-02-01', true, g, true, false, false, false
      FROM (VALUES (601, 64, 2), (602, 64, 1), (603, 64, 4), (604, 65, 2)) x(p, r, g);
INSERT INTO ""DicSectionTypes"" (id, value) VALUES (601, 'Мед') ON CONFLICT (id) DO NOTHING;
INSERT INTO ""DicRehabEventTypes"" (id, value, rehabdirection) VALUES (601, 'Восстановительная терапия', 1) ON CONFLICT (id) DO NOTHING;
INSERT INTO ""RehabEventExecutes"" (id, createuser, status, executedate, executor) VALUES (601, 1, 1, '2026-05-01', 601);
INSERT INTO ""RehabEventSections"" (id, pid, type) VALUES (601, 1201, 601);
INSERT INTO ""RehabEventGroups"" (pid, grouptype, need, rehabexecute) VALUES (601, 601, true, 601);");
        }

        /// <summary>
        /// Every request goes through this session of the seeded user ved6, whose region is 64.
        /// </summary>
        Task<HttpClient> User() => app.Login("ved6", "p6");

        /// <summary>
        /// Same pattern as the section routes: underscored part in the URL, region and period
        /// posted as form fields.
        /// </summary>
        static Task<HttpResponseMessage> Get(HttpClient c, string part, int period) =>
            App.Post(c, "/Dictionary/ReportSubjectRazdel" + part + "_get", ("Region_id", 64), ("Period_id", period));

        [Fact]
        public async Task Regional_user_sees_only_form_all_until_it_ran_then_every_section()
        {
            // reg6 is the second seeded user of region 64.
            var c = await app.Login("reg6", "p6");
            Assert.Contains("subject_selector", await App.Page(await c.GetAsync("/Dictionary/Subject_reports")));
            // With an empty selected_report, the selector before form_all lists section 11.0 and
            // not yet 1.0.
            const string sel = "/Dictionary/Subject_reports_get?selected_period=601&region_id=64&selected_report=";
            var before = await App.Page(await c.GetAsync(sel));
            Assert.Contains("ReportSubjectRazdel11_0_get", before);
            Assert.DoesNotContain("ReportSubjectRazdel1_0_get", before);

            // The 11.0 page offers both the form-all link and the create link for a part.
            var buttons = await App.Page(await App.Post(c, "/Dictionary/ReportSubjectRazdel11_0_get", ("Region_id", 64), ("Period_id", 601)));
            Assert.Contains("/Dictionary/Subject_report_form_all?selected_period=601&region_id=64", buttons);
            Assert.Contains("/Dictionary/Subject_report_create?selected_period=601&region_id=64&part=", buttons);
            // App.Text reduces the form_all reply to text before looking for the success message.
            Assert.Contains("Изменение выполнено успешно", App.Text(await c.GetStringAsync("/Dictionary/Subject_report_form_all?selected_period=601&region_id=64")));

            // After form_all, choosing 5.7 marks that option as selected, 10.1 is listed and 11.0
            // is gone.
            var after = await App.Page(await c.GetAsync(sel + "ReportSubjectRazdel5_7_get"));
            Assert.Contains("<option value=\"ReportSubjectRazdel5_7_get\" selected=\"selected\">", after);
            Assert.Contains("ReportSubjectRazdel10_1_get", after);
            Assert.DoesNotContain("ReportSubjectRazdel11_0_get", after);
            // The whole-report page links to the full printed report ReportSub for the same region
            // and period.
            Assert.Contains("/Reports/ReportSub?region_id=64&period_id=601", await App.Page(await App.Post(c, "/Dictionary/ReportSubjectAll_get", ("Region_id", 64), ("Period_id", 601))));
            // все разделы сформированы: буфер type 1 – копия строк type 0
            Assert.Equal("3:1", app.Scalar(@"SELECT count(*) || ':' || min(isform_all) FROM ""ReportSubjectRazdel431"" WHERE region = 64 AND accountingperiod = 601 AND type = 0"));
            // EXCEPT leaving nothing means each type 0 row of 5.3 has a type 1 row with the same
            // kind, organisation count and beds; the check runs in that direction only.
            Assert.Equal(0L, app.Scalar($@"SELECT count(*) FROM (SELECT medicalorganizationkind, cnt_org, cntbeds_11 FROM ""ReportSubjectRazdel53"" WHERE {W}
                EXCEPT SELECT medicalorganizationkind, cnt_org, cntbeds_11 FROM ""ReportSubjectRazdel53"" WHERE type = 1 AND region = 64 AND accountingperiod = 601) x"));
            // Section 7.0 was never opened in this test, yet it has type 1 rows, so form_all
            // reached it as well.
            Assert.True((long)app.Scalar(@"SELECT count(*) FROM ""ReportSubjectRazdel70"" WHERE type = 1 AND region = 64 AND accountingperiod = 601") > 0);
            // Ends the reg6 session once the whole-report checks are done.
            await c.GetAsync("/Account/Logout");
        }

        /// <summary>
        /// Each case gives the part, the table suffix, the bound field, its column and a row text
        /// the section must show.
        /// </summary>
        [Theory]
        [InlineData("1_0", "10", "CntWomanAll", "cnt_woman_all", "Численность населения субъекта Российской Федерации, всего")]
        [InlineData("2_0", "20", "CntMan1859", "cnt_man_18_59", "из них детей-инвалидов, имеющих ИПРА ребенка-инвалида")]
        [InlineData("2_1", "21", "CntStac2Child", "cnt_stac_2_child", "Услуги ранней помощи")]
        [InlineData("3_0", "30", "CntStac3Adult", "cnt_stac_3_adult", "Социокультурная реабилитация")]
        [InlineData("4_0", "40", "CntCentrChild", "cnt_centr_child", "Социально-бытовая адаптация")]
        [InlineData("4_1", "41", "Cnthospital3Child", "cnthospital3_child", "A00-B99")]
        [InlineData("4_2", "42", "CntFunds4Adult", "cnt_funds_4_adult", "санаторно-курортных организациях")]
        [InlineData("4_3", "43", "CntFiliall", "cnt_filiall", "Пункты проката технических средств реабилитации")]
        [InlineData("4_3_1", "431", "CntChild", "cnt_child", "средства для передвижения")]
        [InlineData("4_4", "44", "CntExtracts", "cnt_extracts", "Численность трудоустроенных инвалидов")]
        [InlineData("5_0", "50", "CntMun", "cnt_mun", "Организации в сфере культуры")]
        [InlineData("5_1", "51", "CntOtherPlan", "cnt_other_plan", "Иные организации")]
        [InlineData("5_2", "52", "CntOtherAll", "cnt_other_all", "Многопрофильные реабилитационные центры, всего")]
        [InlineData("5_3", "53", "Cntbeds12", "cntbeds_12", "Больницы")]
        [InlineData("5_4", "54", "CntAll", "cnt_all", "Дома-интернаты")]
        [InlineData("5_5", "55", "CntChild", "cnt_child", "адаптированные программы")]
        [InlineData("5_5_1", "551", "CntSurveyConclusion", "cnt_survey_conclusion", "Количество психолого-медико-педагогических комиссий")]
        [InlineData("5_5_2", "552", "CntPprEvent", "cnt_ppr_event", "в том числе дети-инвалиды в возрасте до 3 лет")]
        [InlineData("5_5_3", "553", "Cnt11class", "cnt_11class", "охваченные профориентационной работой")]
        [InlineData("5_6", "56", "CntAdult", "cnt_adult", "Библиотеки")]
        [InlineData("5_7", "57", "CntAll", "cnt_all", "Спортивные школы адаптивного спорта")]
        public async Task Section_opens_with_rows_saves_an_edit_and_refuses_a_closed_period(string part, string table, string field, string column, string rowName)
        {
            var c = await User();
            var page = await App.Page(await Get(c, part, 601));
            Assert.Contains(rowName, page);
            Assert.Contains("action=\"/Dictionary/ReportSubjectRazdel" + part + "_edit\"", page);
            // The input must be named "[0].Field", the same name the edit post below uses.
            Assert.Contains("name=\"[0]." + field + "\"", page);
            Assert.Contains("/Reports/ReportSub" + table + "?region_id=64&period_id=601", page);
            string where = $"FROM \"ReportSubjectRazdel{table}\" WHERE {W}";
            // max(id) picks the last row of the section in period 601.
            int id = (int)app.Scalar("SELECT max(id) " + where);

            Assert.Contains("Изменение выполнено успешно", await App.Page(await App.Post(c, "/Dictionary/ReportSubjectRazdel" + part + "_edit",
                ("[0].Id", id), ("[0].Accountingperiod", 601), ("[0].Region", 64), ("[0]." + field, 41))));
            // The value is compared as an int, so the column must come back as a 32-bit integer.
            Assert.Equal(41, app.Scalar($"SELECT {column} {where} AND id = {id}"));

            var closed = await App.Page(await Get(c, part, 602));
            Assert.Contains("Период закрыт", closed);
            Assert.DoesNotContain("Сохранить", closed);
            // Posting 42 with the closed period 602 must be refused.
            Assert.Contains("Закрытый отчетный период", await App.Page(await App.Post(c, "/Dictionary/ReportSubjectRazdel" + part + "_edit",
                ("[0].Id", id), ("[0].Accountingperiod", 602), ("[0].Region", 64), ("[0]." + field, 42))));
            // The 601 row still holds 41, so the refused post wrote nothing even though the id
            // belongs to the open period.
            Assert.Equal(41, app.Scalar($"SELECT {column} {where} AND id = {id}"));
        }

        [Fact]
        public async Task Create_and_form_answer_with_init_report_keep_rows_and_spare_a_closed_period()
        {
            var c = await User();
            const string q = "?selected_period=601&region_id=64&part=";
            // Creating section 4.2 must answer with the Init_report script.
            Assert.Contains("window['Init_report']", await c.GetStringAsync("/Dictionary/Subject_report_create" + q + "4_2"));
            app.Sql($@"UPDATE ""ReportSubjectRazdel42"" SET cnt_funds_1_adult = 9 WHERE {W} AND indexrepsubrazdel4_2 = 1");
            // A second create must keep the existing rows and what was typed into them.
            await c.GetStringAsync("/Dictionary/Subject_report_create" + q + "4_2");
            // The result "1:9 2:0" shows one row per index, no duplicates, and the edited 9 kept.
            Assert.Equal("1:9 2:0", app.Scalar($@"SELECT string_agg(indexrepsubrazdel4_2 || ':' || cnt_funds_1_adult, ' ' ORDER BY id) FROM ""ReportSubjectRazdel42"" WHERE {W}"));

            Assert.Contains("window['Init_report']", await c.GetStringAsync("/Dictionary/Subject_report_form" + q + "5_3"));
            // Beds of kind 2 in 601 are 5 from organisation 601 plus 7 from 602; the 100 of
            // organisation 603 (region 65) are not counted.
            Assert.Equal(12, app.Scalar($@"SELECT cntbeds_11 FROM ""ReportSubjectRazdel53"" WHERE {W} AND medicalorganizationkind = 2"));
            // буфер type 1 собирается заново, не накапливается
            app.Sql("SELECT ReportSubjectRazdel5_3_Form(1, 601, 64); SELECT ReportSubjectRazdel5_3_Form(1, 601, 64);");
            // After two runs each of kinds 1 and 2 still reads "2:12" (two organisations, 12 beds,
            // not 24), and the type 1 row count equals the type 0 count.
            Assert.Equal("2:12 2:12 true", app.Scalar($@"SELECT string_agg(cnt_org || ':' || cntbeds_11, ' ') FILTER (WHERE medicalorganizationkind <= 2) || ' ' || (count(*) = (SELECT count(*) FROM ""ReportSubjectRazdel53"" WHERE {W}))
                FROM ""ReportSubjectRazdel53"" WHERE type = 1 AND region = 64 AND accountingperiod = 601"));
            // закрытый период: строки создаются, сведения организаций (601 – 5 коек) не подставляются
            await c.GetStringAsync("/Dictionary/Subject_report_form?selected_period=603&region_id=64&part=5_3");
            // More than one row with a bed sum of 0: rows are created for the closed period, but
            // the organisations' beds are not carried into them.
            Assert.Equal("0 true", app.Scalar(@"SELECT sum(cntbeds_11) || ' ' || (count(*) > 1) FROM ""ReportSubjectRazdel53"" WHERE type = 0 AND region = 64 AND accountingperiod = 603"));
        }

        [Fact]
        public async Task Form_counts_the_region_ipra_by_group_sex_and_age_and_executed_events()
        {
            var c = await User();
            // Region 64 has the 30-year-old woman (group II), the 70-year-old man (group I) and a
            // 5-year-old boy; person 604 lives in region 65 and is left out.
            Assert.Contains("window['Init_report']", await c.GetStringAsync("/Dictionary/Subject_report_form?selected_period=601&region_id=64&part=2_0"));
            // 3 – взрослые с ИПРА: всего, I, II, III, женщины, женщины 18–59, мужчины, мужчины 18–59; 5 – дети: всего, мальчики 4–7
            Assert.Equal("3:2 1 1 0 1 1 1 0 0|5:1 0 0 0 0 0 1 0 1", app.Scalar($@"SELECT string_agg(indexrepsubrazdel2_0 || ':' || concat_ws(' ', cnt_all, cnt_stac_1, cnt_stac_2, cnt_stac_3,
                cnt_woman_all, cnt_woman_18_59, cnt_man_all, cnt_man_18_59, cnt_child_man_4_7), '|' ORDER BY indexrepsubrazdel2_0) FROM ""ReportSubjectRazdel20"" WHERE {W} AND indexrepsubrazdel2_0 IN (3, 5)"));
            // Opening section 3.0 is enough for it to be computed; no separate form call is made.
            await Get(c, "3_0", 601);
            // The only executed event hangs on IPRA 1201, the group II woman: one adult in all,
            // none in group I, one in group II, no children.
            Assert.Equal("1 0 1 0", app.Scalar($@"SELECT concat_ws(' ', cnt_all_adult, cnt_stac_1_adult, cnt_stac_2_adult, cnt_all_child) FROM ""ReportSubjectRazdel30"" WHERE {W} AND indexrepsubrazdel3_0 = 1"));
        }

        // Организации 601 (только взрослые) и 602 (взрослые и дети) региона 64; 603 – другого региона
        [Theory]
        [InlineData("4_0", "40", "indexrepsubrazdel4_0 = 1", "cnt_all_adult, cnt_centr_adult, cnt_all_child, cnt_all", "12 5 2 14")]
        [InlineData("4_1", "41", "diseasemainclass = 1", "cntappeal1_adult, cntappeal1_child, cntappeal1_all", "12 2 14")]
        [InlineData("4_4", "44", "indexrepsubrazdel4_4 = 2", "cnt_adult, cnt_child", "12 2")]
        [InlineData("5_0", "50", "indexrepsubrazdel5_0 = 1", "cnt_all, cnt_selo", "2 1")]
        [InlineData("5_1", "51", "indexrepsubrazdel5_0 = 1", "cnt_all_fact", "1")]
        [InlineData("5_2", "52", "indexrepsubrazdel5_2 = 2", "cnt_all", "1")]
        [InlineData("5_3", "53", "medicalorganizationkind = 1", "cnt_org, is_availability, cntbeds_11, cntbeds_23", "2 1 12 2")]
        [InlineData("5_4", "54", "socprotectorganizationkind = 2", "cnt_adult, cnt_child, cnt_all", "1 0 1")]
        [InlineData("5_5", "55", "educationorganizationkind = 1", "cnt_adult, cnt_child, cnt_all", "1 0 1")]
        [InlineData("5_6", "56", "cultureorganizationkind = 2", "cnt_adult, cnt_child, cnt_all", "1 0 1")]
        [InlineData("5_7", "57", "\"Sportorganizationkind\" = 2", "cnt_adult, cnt_child, cnt_all", "1 0 1")]
        public async Task Form_sums_the_region_organisations_sections(string part, string table, string row, string columns, string expected)
        {
            var c = await User();
            // Opening the section alone fills it. Worked for 4.0: adults 5+7=12, 5 of them from
            // the centre 601, children 2, total 14; for 5.0 two organisations, one of them rural
            // (601); for 5.3 two organisations, 12 beds of 11 and 2 of 23.
            await Get(c, part, 601);
            Assert.Equal(expected, app.Scalar($@"SELECT concat_ws(' ', {columns}) FROM ""ReportSubjectRazdel{table}"" WHERE {W} AND {row}"));
        }

        // Раздел формируется (Subject_report_form), затем выгружается в Excel: лист sheet
        async Task<OfficeOpenXml.ExcelWorksheet> FormAndExport(HttpClient c, int period, string part, string report, string sheet)
        {
            // The section is formed first, so the export reads freshly formed rows; the form must
            // answer with Init_report.
            Assert.Contains("window['Init_report']", await c.GetStringAsync($"/Dictionary/Subject_report_form?selected_period={period}&region_id=64&part={part}"));
            // The reply is opened as a workbook and the sheet is picked by name.
            return (await App.Excel(await c.GetAsync($"/Reports/{report}?region_id=64&period_id={period}"))).Workbook.Worksheets[sheet];
        }

        // ячейки строк row..rowTo и граф col..colTo через пробел
        static string Cells(OfficeOpenXml.ExcelWorksheet ws, int row, int rowTo, int col = 79, int colTo = 79) => string.Join(" ",
            from r in Enumerable.Range(row, rowTo - row + 1) from k in Enumerable.Range(col, colTo - col + 1) select Convert.ToString(ws.Cells[r, k].Value));

        /// <summary>
        /// Builds the SQL for a new open period, so an export test can work on figures of its own.
        /// </summary>
        static string Period(int id) => $@"INSERT INTO ""AccountingPeriods"" (id, code, begin_date, end_date, is_close, is_access) VALUES ({id}, 'П{id}', '2026-01-01', '2026-12-31', false, true);";

        [Fact]
        public async Task Export_of_2_0_totals_the_adults_and_the_children()
        {
            var c = await User();
            // Period 611 starts empty; forming 2.0 creates its rows before they are edited.
            app.Sql(Period(611));
            await c.GetStringAsync("/Dictionary/Subject_report_form?selected_period=611&region_id=64&part=2_0");
            // Index 2 gets 95000 women and 75000 men; index 4 gets 4000 boys aged 0–3 and 6000
            // girls aged 8–17.
            app.Sql(@"UPDATE ""ReportSubjectRazdel20"" SET cnt_woman_all = 95000, cnt_man_all = 75000 WHERE type = 0 AND accountingperiod = 611 AND indexrepsubrazdel2_0 = 2;
                UPDATE ""ReportSubjectRazdel20"" SET cnt_child_man_0_3 = 4000, cnt_child_woman_8_17 = 6000 WHERE type = 0 AND accountingperiod = 611 AND indexrepsubrazdel2_0 = 4;");
            // 95000 + 75000 + 4000 + 6000 = 180000 in row 7 of sheet стр.3; reforming before the
            // export keeps the edited figures.
            Assert.Equal("180000", Cells(await FormAndExport(c, 611, "2_0", "ReportSub20", "стр.3"), 7, 7));
            // The full report ReportSub puts the same total at the same place.
            Assert.Equal("180000", Cells(await FormAndExport(c, 611, "2_0", "ReportSub", "стр.3"), 7, 7));
        }

        [Fact]
        public async Task Sections_5_0_to_5_2_count_an_organisation_only_in_the_spheres_ticked_in_its_section_2()
        {
            // организации сфер 1–6 (центры – здравоохранения и образования): в разделе 2 строка на каждую сферу, отмечена только своя
            app.Sql(Period(612) + @"
                INSERT INTO ""DicExecutors"" (id, region, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate)
                    SELECT 620 + f, 64, 'S' || f, 'Сфера ' || f, true, false, false, false, false, f IN (1, 3), now() FROM generate_series(1, 6) f;
                INSERT INTO ""ReportRazdel2"" (modifyuser, modifydate, accountingperiod, type, executor, propertyform, isforchild, isfornotchild, isforall)
                    SELECT 1, now(), 612, 0, 620 + f, p, 0, 0, (p = f)::int FROM generate_series(1, 6) f, generate_series(1, 7) p;");
            // Organisations 621–626 each tick only propertyform p = f in section 2; 621 and 623
            // are centres. The 601 and 602 seed has section 2 rows only in period 601, so none of
            // it counts in 612.
            var c = await User();
            // Rows 7–12 get one organisation each for spheres 1 to 6, and row 13 for sphere 7
            // stays 0 because no organisation ticked it.
            Assert.Equal("1 1 1 1 1 1 0", Cells(await FormAndExport(c, 612, "5_0", "ReportSub50", "стр.13"), 7, 13));
            Assert.Equal("1 1 1 1 1 1 0", Cells(await FormAndExport(c, 612, "5_1", "ReportSub51", "стр.14"), 7, 13));
            // Section 5.2 counts the two centres 621 and 623 in row 7, then 1, 0, 1 in rows 8–10.
            Assert.Equal("2 1 0 1", Cells(await FormAndExport(c, 612, "5_2", "ReportSub52", "стр.15"), 7, 10));
        }

        [Fact]
        public async Task Section_5_4_has_rows_only_for_the_shown_kinds_and_counts_an_organisation_once_in_the_total()
        {
            // 631 – вид 5, только взрослые; 632 – вид 6, взрослые и дети; 633 – вид 2 только взрослые и вид 3 взрослые и дети
            app.Sql(Period(613) + @"
                INSERT INTO ""DicExecutors"" (id, region, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate)
                    SELECT e, 64, e::text, 'Соцзащита ' || e, false, false, false, false, false, false, now() FROM generate_series(631, 633) e;
                INSERT INTO ""ReportRazdel31"" (modifyuser, modifydate, accountingperiod, type, executor, socprotectorganizationkind, cntpers_serv_adult, cntpers_serv_child, cnt_beds_adult, cnt_beds_child, cnt_visits_adult, cnt_visits_child)
                    SELECT 1, now(), 613, 0, e, k, a, ch, 0, 0, 0, 0 FROM (VALUES (631, 5, 4, 0), (632, 6, 3, 2), (633, 2, 5, 0), (633, 3, 1, 1)) v(e, k, a, ch);");
            // Figures per organisation: 631 kind 5 with 4 adults; 632 kind 6 with 3 adults and 2
            // children; 633 kind 2 with 5 adults and kind 3 with 1 adult and 1 child.
            var c = await User();
            // Sheet стр.17 of the 5.4 export, read in columns 79 to 81.
            var ws = await FormAndExport(c, 613, "5_4", "ReportSub54", "стр.17");
            Assert.Equal("1 0 2", Cells(ws, 6, 6, 79, 81));     // всего: 631 – только взрослые, 632 и 633 – и те и другие
            Assert.Equal("1 0 0", Cells(ws, 10, 10, 79, 81));   // вид 5 – строка 10, вид 6 ее не переписывает
            // No 5.4 row exists for kinds 6, 13 or 15, so 632's kind 6 figures have no row of
            // their own in the section.
            Assert.Equal(0L, app.Scalar(@"SELECT count(*) FROM ""ReportSubjectRazdel54"" WHERE accountingperiod = 613 AND socprotectorganizationkind IN (6, 13, 15)"));
        }
    }
}
