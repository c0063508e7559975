-- Отчет субъекта РФ, разделы 1.0–4.4 и формирование всех разделов.
-- X_Create(user, period, region): строки type 0 региона за период, по одной на строку справочника раздела (имеющиеся сохраняются).
-- X_Form(user, period, region, type = 1): строки type 0 есть и вычислимые графы пересчитаны (кроме закрытого периода); при type <> 0 буфер type 1 собран заново.
-- Общие reportsubjectrazdel_make_rows / reportsubjectrazdel_make_buffer – в 44_subject_reports_6.sql.

-- Create и Form раздела part по общему образцу: строки по справочнику dic (графа key), расчет fill(user, period, region) или без расчета
CREATE OR REPLACE FUNCTION reportsubjectrazdel_define(part text, tbl text, key text, dic text, fill text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format($f$
        CREATE OR REPLACE FUNCTION ReportSubjectRazdel%1$s_Create(p_user integer, p_period integer, p_region integer)
        RETURNS integer LANGUAGE plpgsql AS $b$
        BEGIN
            PERFORM reportsubjectrazdel_make_rows(%2$L, %3$L, %4$L, p_user, p_period, p_region);
            RETURN 0;
        END $b$;
        CREATE OR REPLACE FUNCTION ReportSubjectRazdel%1$s_Form(p_user integer, p_period integer, p_region integer, p_type integer DEFAULT 1)
        RETURNS integer LANGUAGE plpgsql AS $b$
        BEGIN
            PERFORM ReportSubjectRazdel%1$s_Create(p_user, p_period, p_region);
            %5$s
            IF p_type <> 0 THEN
                PERFORM reportsubjectrazdel_make_buffer(%2$L, p_user, p_period, p_region);
            END IF;
            RETURN 0;
        END $b$;$f$,
        part, tbl, key, dic,
        CASE WHEN fill IS NULL THEN '' ELSE format(
            'IF NOT EXISTS (SELECT 1 FROM "AccountingPeriods" ap WHERE ap.id = p_period AND ap.is_close) THEN PERFORM %s(p_user, p_period, p_region); END IF;', fill) END);
END $$;

SELECT reportsubjectrazdel_define(part, tbl, key, dic, fill) FROM (VALUES
    ('1_0', 'ReportSubjectRazdel10', 'indexrepsubrazdel1_0', 'DicIndexRepSubRazd10', NULL),
    ('2_0', 'ReportSubjectRazdel20', 'indexrepsubrazdel2_0', 'DicIndexRepSubRazd20', 'reportsubjectrazdel2_0_fill'),
    ('2_1', 'ReportSubjectRazdel21', 'indexrepsubrazdel2_1', 'DicIndexRepSubRazd21', NULL),
    ('3_0', 'ReportSubjectRazdel30', 'indexrepsubrazdel3_0', 'DicIndexRepSubRazd30', 'reportsubjectrazdel3_0_fill'),
    ('4_0', 'ReportSubjectRazdel40', 'indexrepsubrazdel4_0', 'DicIndexRepSubRazd40', 'reportsubjectrazdel4_0_fill'),
    ('4_1', 'ReportSubjectRazdel41', 'diseasemainclass', 'DicDiseaseMainClasses', 'reportsubjectrazdel4_1_fill'),
    ('4_2', 'ReportSubjectRazdel42', 'indexrepsubrazdel4_2', 'DicIndexRepSubRazd42', NULL),
    ('4_3', 'ReportSubjectRazdel43', 'indexrepsubrazdel4_3', 'DicIndexRepSubRazd43', NULL),
    ('4_3_1', 'ReportSubjectRazdel431', 'indexrepsubrazdel4_3_1', 'DicIndexRepSubRazd431', NULL),
    ('4_4', 'ReportSubjectRazdel44', 'indexrepsubrazdel4_4', 'DicIndexRepSubRazd44', 'reportsubjectrazdel4_4_fill')
) v(part, tbl, key, dic, fill);

-- ИПРА региона, действующие в периоде (выданы не позже его конца и не окончены до его начала), по последней на человека
CREATE OR REPLACE FUNCTION reportsubjectrazdel_ipra(p_period integer, p_region integer)
RETURNS TABLE (ipra integer, person integer, child boolean, grp integer, sex integer, age integer) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT ON (i.person) i.id, i.person, i.isforchild, i.disabilitygroup, p.sex::int,
           coalesce(date_part('year', age(ap.end_date, p.birthdate))::int, p.years)
      FROM "IPRA" i
      JOIN "Persons" p ON p.id = i.person
      JOIN "AccountingPeriods" ap ON ap.id = p_period
     WHERE i.region = p_region
       AND (i.issuedate IS NULL OR i.issuedate <= ap.end_date)
       AND (i.enddate IS NULL OR i.enddate >= ap.begin_date)
     ORDER BY i.person, i.issuedate DESC NULLS LAST, i.id DESC
$$;

-- 2.0: строки 3 (взрослые) и 5 (дети) – люди с ИПРА по группе инвалидности (стац. 1–3), полу (1 – м, 2 – ж) и возрасту
CREATE OR REPLACE FUNCTION reportsubjectrazdel2_0_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel20" t SET
        cnt_all = s.a, cnt_stac_1 = s.g1, cnt_stac_2 = s.g2, cnt_stac_3 = s.g3,
        cnt_woman_all = s.w, cnt_woman_18_59 = s.w1, cnt_man_all = s.m, cnt_man_18_59 = s.m1,
        cnt_child_man_0_3 = s.m03, cnt_child_woman_0_3 = s.w03, cnt_child_man_4_7 = s.m47, cnt_child_woman_4_7 = s.w47,
        cnt_child_man_8_17 = s.m817, cnt_child_woman_8_17 = s.w817,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT k.idx, x.* FROM (VALUES (3, false), (5, true)) k(idx, ch)
          CROSS JOIN LATERAL (
            SELECT count(*)::int a, count(*) FILTER (WHERE grp = 1)::int g1, count(*) FILTER (WHERE grp = 2)::int g2, count(*) FILTER (WHERE grp = 3)::int g3,
                   count(*) FILTER (WHERE sex = 2)::int w, count(*) FILTER (WHERE sex = 2 AND age BETWEEN 18 AND 59)::int w1,
                   count(*) FILTER (WHERE sex = 1)::int m, count(*) FILTER (WHERE sex = 1 AND age BETWEEN 18 AND 59)::int m1,
                   count(*) FILTER (WHERE k.ch AND sex = 1 AND age <= 3)::int m03, count(*) FILTER (WHERE k.ch AND sex = 2 AND age <= 3)::int w03,
                   count(*) FILTER (WHERE k.ch AND sex = 1 AND age BETWEEN 4 AND 7)::int m47, count(*) FILTER (WHERE k.ch AND sex = 2 AND age BETWEEN 4 AND 7)::int w47,
                   count(*) FILTER (WHERE k.ch AND sex = 1 AND age >= 8)::int m817, count(*) FILTER (WHERE k.ch AND sex = 2 AND age >= 8)::int w817
              FROM reportsubjectrazdel_ipra(p_period, p_region) WHERE child = k.ch) x) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.indexrepsubrazdel2_0 = s.idx;
END $$;

-- 3.0: люди с ИПРА, по мероприятиям которых направления строки (type) есть исполнение с датой в периоде
CREATE OR REPLACE FUNCTION reportsubjectrazdel3_0_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel30" t SET
        cnt_all_adult = s.a, cnt_stac_1_adult = s.a1, cnt_stac_2_adult = s.a2, cnt_stac_3_adult = s.a3,
        cnt_all_child = s.c, cnt_stac_1_child = s.c1, cnt_stac_2_child = s.c2, cnt_stac_3_child = s.c3,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id idx,
                 count(*) FILTER (WHERE NOT p.child)::int a, count(*) FILTER (WHERE NOT p.child AND p.grp = 1)::int a1,
                 count(*) FILTER (WHERE NOT p.child AND p.grp = 2)::int a2, count(*) FILTER (WHERE NOT p.child AND p.grp = 3)::int a3,
                 count(*) FILTER (WHERE p.child)::int c, count(*) FILTER (WHERE p.child AND p.grp = 1)::int c1,
                 count(*) FILTER (WHERE p.child AND p.grp = 2)::int c2, count(*) FILTER (WHERE p.child AND p.grp = 3)::int c3
            FROM "DicIndexRepSubRazd30" d
            LEFT JOIN reportsubjectrazdel_ipra(p_period, p_region) p ON EXISTS (
                 SELECT 1 FROM "RehabEventSections" sec
                   JOIN "RehabEventGroups" g ON g.pid = sec.id
                   JOIN "DicRehabEventTypes" dt ON dt.id = g.grouptype
                   JOIN "RehabEventExecutes" e ON e.id = g.rehabexecute
                   JOIN "AccountingPeriods" ap ON ap.id = p_period
                  WHERE sec.pid = p.ipra AND dt.rehabdirection = d.type AND e.status = 1
                    AND e.executedate BETWEEN ap.begin_date AND ap.end_date)
           WHERE d.type <> 0
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.indexrepsubrazdel3_0 = s.idx;
END $$;

-- 4.0: суммы раздела 7.0 организаций региона по направлению строки (type); "в т.ч. в центрах" – многопрофильные центры
CREATE OR REPLACE FUNCTION reportsubjectrazdel4_0_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel40" t SET
        cnt_all = s.a + s.c, cnt_all_adult = s.a, cnt_centr_adult = s.am, cnt_all_child = s.c, cnt_centr_child = s.cm,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id idx, coalesce(sum(r.cntpers_serv_adult), 0)::int a, coalesce(sum(r.cntpers_serv_adult) FILTER (WHERE e.is_mpcentr), 0)::int am,
                 coalesce(sum(r.cntpers_serv_child), 0)::int c, coalesce(sum(r.cntpers_serv_child) FILTER (WHERE e.is_mpcentr), 0)::int cm
            FROM "DicIndexRepSubRazd40" d
            LEFT JOIN ("ReportRazdel70" r JOIN "DicExecutors" e ON e.id = r.executor AND e.region = p_region)
                   ON r.rehabdirection = d.type AND r.type = 0 AND r.accountingperiod = p_period
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.indexrepsubrazdel4_0 = s.idx;
END $$;

-- 4.1: суммы раздела 10.0 организаций региона по классу болезней
CREATE OR REPLACE FUNCTION reportsubjectrazdel4_1_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel41" t SET
        cntappeal1_adult = s.a1a, cntappeal1_child = s.a1c, cntappeal1_all = s.a1a + s.a1c,
        cntappeal2_adult = s.a2a, cntappeal2_child = s.a2c, cntappeal2_all = s.a2a + s.a2c,
        cnthospital1_adult = s.h1a, cnthospital1_child = s.h1c, cnthospital1_all = s.h1a + s.h1c,
        cnthospital2_adult = s.h2a, cnthospital2_child = s.h2c, cnthospital2_all = s.h2a + s.h2c,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id dc,
                 coalesce(sum(r.cntappeal1_adult), 0)::int a1a, coalesce(sum(r.cntappeal1_child), 0)::int a1c,
                 coalesce(sum(r.cntappeal2_adult), 0)::int a2a, coalesce(sum(r.cntappeal2_child), 0)::int a2c,
                 coalesce(sum(r.cnthospital1_adult), 0)::int h1a, coalesce(sum(r.cnthospital1_child), 0)::int h1c,
                 coalesce(sum(r.cnthospital2_adult), 0)::int h2a, coalesce(sum(r.cnthospital2_child), 0)::int h2c
            FROM "DicDiseaseMainClasses" d
            LEFT JOIN ("ReportRazdel100" r JOIN "DicExecutors" e ON e.id = r.executor AND e.region = p_region)
                   ON r.diseasemainclass = d.id AND r.type = 0 AND r.accountingperiod = p_period
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.diseasemainclass = s.dc;
END $$;

-- 4.4: суммы раздела 3.3 организаций региона; строка id – показатель id - 1 (DicIndexNames), строка 1 – выписки
CREATE OR REPLACE FUNCTION reportsubjectrazdel4_4_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel44" t SET
        cnt_extracts = s.x, cnt_adult = s.a, cnt_child = s.c, modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id idx, coalesce(sum(r.cnt_extracts), 0)::int x, coalesce(sum(r.cntpers_serv_adult), 0)::int a, coalesce(sum(r.cntpers_serv_child), 0)::int c
            FROM "DicIndexRepSubRazd44" d
            LEFT JOIN ("ReportRazdel33" r JOIN "DicExecutors" e ON e.id = r.executor AND e.region = p_region)
                   ON r.indexname = d.id - 1 AND r.type = 0 AND r.accountingperiod = p_period
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.indexrepsubrazdel4_4 = s.idx;
END $$;

-- Формирование всех разделов 1.0–10.1 региона за период; признак IsformAll = 1 на строках type 0 раздела 4.3.1
CREATE OR REPLACE FUNCTION reportsubjectrazdel_form_all(p_user integer, p_period integer, p_region integer)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    p text;
BEGIN
    FOR p IN SELECT unnest(ARRAY['1_0', '2_0', '2_1', '3_0', '4_0', '4_1', '4_2', '4_3', '4_3_1', '4_4',
                                 '5_0', '5_1', '5_2', '5_3', '5_4', '5_5', '5_5_1', '5_5_2', '5_5_3', '5_6', '5_7',
                                 '6_0', '6_1', '6_2', '7_0', '8_0', '9_0', '10_0', '10_1']) LOOP
        EXECUTE format('SELECT ReportSubjectRazdel%s_Form($1, $2, $3, 1)', p) USING p_user, p_period, p_region;
    END LOOP;
    UPDATE "ReportSubjectRazdel431" SET isform_all = 1
     WHERE type = 0 AND accountingperiod = p_period AND region = p_region;
    RETURN 0;
END $$;
