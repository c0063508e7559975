-- Отчёт организации, разделы 2–14: строки записи (type 0) и буфер (type 1), который читают выгрузки в Excel.
-- reportrazdelX_form(user, period, executor, type = 1):
--   type 0 – у исполнителя за период есть по строке на каждый пункт раздела, введённые цифры сохраняются,
--            строки пунктов, которых у исполнителя больше нет (снятые виды организаций), удаляются;
--   type 1 – то же для исполнителя, затем буфер пересобирается из строк type 0 исполнителя и всех нижестоящих
--            (DicExecutors.pid, рекурсивно): количества суммируются, отметки (0/1) объединяются по "или".
-- reportrazdelX_create(user, period, executor) – строки type 0, если их нет.

-- исполнитель и все нижестоящие
CREATE OR REPLACE FUNCTION orgrep_subtree(p_executor integer) RETURNS SETOF integer
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE t(id) AS (
        SELECT id FROM "DicExecutors" WHERE id = p_executor
        UNION
        SELECT d.id FROM "DicExecutors" d JOIN t ON d.pid = t.id
    )
    SELECT id FROM t;
$$;

-- строки type 0 исполнителя: по одной на каждый пункт p_items (p_refcol IS NULL – одна строка без пункта);
-- новые строки получают нули в p_zero
CREATE OR REPLACE FUNCTION orgrep_rows(p_table text, p_refcol text, p_items integer[], p_zero text[],
                                       p_user integer, p_period integer, p_executor integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    cols text := '';
    vals text := '';
    c text;
BEGIN
    FOREACH c IN ARRAY p_zero LOOP
        cols := cols || ', ' || quote_ident(c);
        vals := vals || ', 0';
    END LOOP;
    IF p_refcol IS NULL THEN
        EXECUTE format('INSERT INTO %I (modifyuser, modifydate, accountingperiod, type, executor%s)
                        SELECT $1, now()::timestamp, $2, 0, $3%s
                        WHERE NOT EXISTS (SELECT 1 FROM %I WHERE type = 0 AND accountingperiod = $2 AND executor = $3)',
                       p_table, cols, vals, p_table)
            USING p_user, p_period, p_executor;
        RETURN;
    END IF;
    EXECUTE format('DELETE FROM %I WHERE type = 0 AND accountingperiod = $1 AND executor = $2 AND NOT (%I = ANY($3))',
                   p_table, p_refcol)
        USING p_period, p_executor, coalesce(p_items, '{}');
    EXECUTE format('INSERT INTO %I (modifyuser, modifydate, accountingperiod, type, executor, %I%s)
                    SELECT $1, now()::timestamp, $2, 0, $3, i%s FROM unnest($4) AS i
                    WHERE NOT EXISTS (SELECT 1 FROM %I r WHERE r.type = 0 AND r.accountingperiod = $2
                                      AND r.executor = $3 AND r.%I = i)
                    ORDER BY i',
                   p_table, p_refcol, cols, vals, p_table, p_refcol)
        USING p_user, p_period, p_executor, coalesce(p_items, '{}');
END;
$$;

-- буфер (type 1) исполнителя: суммы p_sum, "или" p_flag (max), среднее p_avg по строкам type 0 поддерева
CREATE OR REPLACE FUNCTION orgrep_buffer(p_table text, p_refcol text, p_sum text[], p_flag text[], p_avg text[],
                                         p_user integer, p_period integer, p_executor integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    cols text := '';
    aggs text := '';
    c text;
BEGIN
    FOREACH c IN ARRAY p_sum LOOP
        cols := cols || ', ' || quote_ident(c);
        aggs := aggs || format(', coalesce(sum(%I), 0)', c);
    END LOOP;
    FOREACH c IN ARRAY p_flag LOOP
        cols := cols || ', ' || quote_ident(c);
        aggs := aggs || format(', coalesce(max(%I), 0)', c);
    END LOOP;
    FOREACH c IN ARRAY p_avg LOOP
        cols := cols || ', ' || quote_ident(c);
        aggs := aggs || format(', coalesce(round(avg(%I), 2), 0)', c);
    END LOOP;
    EXECUTE format('DELETE FROM %I WHERE type = 1 AND accountingperiod = $1 AND executor = $2', p_table)
        USING p_period, p_executor;
    IF p_refcol IS NULL THEN
        EXECUTE format('INSERT INTO %I (modifyuser, modifydate, accountingperiod, type, executor%s)
                        SELECT $1, now()::timestamp, $2, 1, $3%s FROM %I
                        WHERE type = 0 AND accountingperiod = $2 AND executor IN (SELECT orgrep_subtree($3))
                        HAVING count(*) > 0',
                       p_table, cols, aggs, p_table)
            USING p_user, p_period, p_executor;
    ELSE
        EXECUTE format('INSERT INTO %I (modifyuser, modifydate, accountingperiod, type, executor, %I%s)
                        SELECT $1, now()::timestamp, $2, 1, $3, %I%s FROM %I
                        WHERE type = 0 AND accountingperiod = $2 AND executor IN (SELECT orgrep_subtree($3))
                        GROUP BY %I ORDER BY %I',
                       p_table, p_refcol, cols, p_refcol, aggs, p_table, p_refcol, p_refcol)
            USING p_user, p_period, p_executor;
    END IF;
END;
$$;

-- общий ход раздела: строки исполнителя, при type <> 0 – буфер
-- p_screen_rows: строки type 0 делает только экран (type 0), выгрузка лишь собирает буфер
CREATE OR REPLACE FUNCTION orgrep_form(p_table text, p_refcol text, p_items integer[], p_sum text[], p_flag text[],
                                       p_user integer, p_period integer, p_executor integer, p_type integer,
                                       p_avg text[] DEFAULT '{}', p_screen_rows boolean DEFAULT false)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF p_type = 0 OR NOT p_screen_rows THEN
        PERFORM orgrep_rows(p_table, p_refcol, p_items, p_sum || p_flag || p_avg, p_user, p_period, p_executor);
    END IF;
    IF p_type <> 0 THEN
        PERFORM orgrep_buffer(p_table, p_refcol, p_sum, p_flag, p_avg, p_user, p_period, p_executor);
    END IF;
END;
$$;

-- виды организаций, отмеченные у исполнителя для сферы p_form
CREATE OR REPLACE FUNCTION orgrep_kinds(p_executor integer, p_form integer) RETURNS integer[]
LANGUAGE sql STABLE AS $$
    SELECT coalesce(array_agg(DISTINCT organizationkind), '{}') FROM "DicExecutorKinds"
    WHERE pid = p_executor AND propertyform = p_form;
$$;

-- Раздел 2: по сферам деятельности
CREATE OR REPLACE FUNCTION reportrazdel2_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel2', 'propertyform', ARRAY(SELECT id FROM "DicPropertyForms"),
        '{}', '{isforchild,isfornotchild,isforall}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 3: медицинские организации (виды сферы 1)
CREATE OR REPLACE FUNCTION reportrazdel3_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel3', 'medicalorganizationkind', orgrep_kinds(p_executor, 1),
        '{cntbeds_11,cntbeds_12,cntbeds_13,cntbeds_21,cntbeds_22,cntbeds_23}', '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 3.1: организации социального обслуживания (сфера 2)
CREATE OR REPLACE FUNCTION reportrazdel3_1_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel31', 'socprotectorganizationkind', orgrep_kinds(p_executor, 2),
        '{cntpers_serv_adult,cntpers_serv_child,cnt_beds_adult,cnt_beds_child,cnt_visits_adult,cnt_visits_child}', '{}',
        p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 3.2: образовательные организации (сфера 3)
CREATE OR REPLACE FUNCTION reportrazdel3_2_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel32', 'educationorganizationkind', orgrep_kinds(p_executor, 3),
        '{cntpers_serv_adult,cntpers_serv_child,cnt_beds_adult,cnt_beds_child,cnt_visits_adult,cnt_visits_child}', '{}',
        p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 3.3: занятость (сфера 4), по показателям DicIndexNames
CREATE OR REPLACE FUNCTION reportrazdel3_3_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel33', 'indexname', ARRAY(SELECT id FROM "DicIndexNames"),
        '{cnt_extracts,cntpers_serv_adult,cntpers_serv_child}', '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 3.4: организации культуры (сфера 5)
CREATE OR REPLACE FUNCTION reportrazdel3_4_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel34', 'cultureorganizationkind', orgrep_kinds(p_executor, 5),
        '{cntpers_serv_adult,cntpers_serv_child}', '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 3.5: физкультурно-спортивные организации (сфера 6)
CREATE OR REPLACE FUNCTION reportrazdel3_5_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel35', 'sportorganizationkind', orgrep_kinds(p_executor, 6),
        '{cntpers_serv_adult,cntpers_serv_child}', '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 4.0: одна строка (доступность объекта, даты паспорта)
CREATE OR REPLACE FUNCTION reportrazdel4_0_create(p_user integer, p_period integer, p_executor integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_rows('ReportRazdel40', NULL, NULL, '{is_dostup,isform_all}', p_user, p_period, p_executor);
END;
$$;

-- Раздел 4.1: по категориям инвалидов
CREATE OR REPLACE FUNCTION reportrazdel4_1_create(p_user integer, p_period integer, p_executor integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_rows('ReportRazdel41', 'invalidcategory', ARRAY(SELECT id FROM "DicInvalidCategorys"),
        '{is_stdost_1,is_stdost_2,is_stdost_3,is_stdost_4}', p_user, p_period, p_executor);
END;
$$;

-- Раздел 5.0: по видам медицинской деятельности. Строки type 0 делает только экран (type 0; организации не здравоохранения
-- с медицинской лицензией), выгрузки (type 1) лишь собирают буфер из имеющихся строк
CREATE OR REPLACE FUNCTION reportrazdel5_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel50', 'medicalactivitykind', ARRAY(SELECT id FROM "DicMedicalActivityKinds"),
        '{}', '{is_adult,is_child}', p_user, p_period, p_executor, p_type, '{}', true);
END;
$$;

-- Раздел 6.0: по уровням образования; строки – как в 5.0 (организации не образования с лицензией на образование)
CREATE OR REPLACE FUNCTION reportrazdel6_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel60', 'educationlevel', ARRAY(SELECT id FROM "DicEducationLevels"),
        '{}', '{is_there}', p_user, p_period, p_executor, p_type, '{}', true);
END;
$$;

-- Раздел 7.0: по направлениям реабилитации. Численность обслуженных (взрослые/дети) считается по ИПРА:
-- разные лица, мероприятия которых этого направления исполнитель выполнил в отчётном периоде.
CREATE OR REPLACE FUNCTION reportrazdel7_0_count(p_period integer, p_executors integer[])
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportRazdel70" r
       SET (cntpers_serv_adult, cntpers_serv_child) = (
           SELECT count(DISTINCT i.person) FILTER (WHERE NOT i.isforchild),
                  count(DISTINCT i.person) FILTER (WHERE i.isforchild)
             FROM "RehabEventExecutes" x
             JOIN "RehabEventGroups" g ON g.rehabexecute = x.id
             JOIN "RehabEventSections" s ON s.id = g.pid
             JOIN "IPRA" i ON i.id = s.pid
             JOIN "DicRehabEventTypes" t ON t.id = coalesce(x.type, g.grouptype)
             JOIN "AccountingPeriods" p ON p.id = r.accountingperiod
            WHERE x.executor = r.executor AND x.status = 1
              AND t.rehabdirection = r.rehabdirection
              AND x.executedate::date BETWEEN p.begin_date::date AND p.end_date::date)
     WHERE r.type = 0 AND r.accountingperiod = p_period AND r.executor = ANY(p_executors);
END;
$$;

-- type 1: строки type 0 есть у каждого исполнителя поддерева, как после открытия его экрана, – обслуженные считаются у всех
CREATE OR REPLACE FUNCTION reportrazdel7_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_executors integer[] := CASE WHEN p_type = 0 THEN ARRAY[p_executor] ELSE ARRAY(SELECT orgrep_subtree(p_executor)) END;
BEGIN
    PERFORM orgrep_rows('ReportRazdel70', 'rehabdirection', ARRAY(SELECT id FROM "DicRehabDirections"),
        '{cntpers_serv_adult,cntpers_serv_child,cntserv_adult,cntserv_child}', p_user, p_period, e) FROM unnest(v_executors) AS e;
    PERFORM reportrazdel7_0_count(p_period, v_executors);
    IF p_type <> 0 THEN
        PERFORM orgrep_buffer('ReportRazdel70', 'rehabdirection',
            '{cntpers_serv_adult,cntpers_serv_child,cntserv_adult,cntserv_child}', '{}', '{}', p_user, p_period, p_executor);
    END IF;
END;
$$;

-- Раздел 8.0: по видам деятельности (1 – методологическая, 2 – научно-методическая)
CREATE OR REPLACE FUNCTION reportrazdel8_0_create(p_user integer, p_period integer, p_executor integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_rows('ReportRazdel80', 'activitykind', ARRAY[1, 2],
        '{is_subdiv_1,is_subdiv_2,is_subdiv_3,is_subdiv_4}', p_user, p_period, p_executor);
END;
$$;

-- Раздел 9.0: по контингентам инвалидов сферы деятельности исполнителя
CREATE OR REPLACE FUNCTION reportrazdel9_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel90', 'invalidcontingent',
        ARRAY(SELECT c.id FROM "DicInvalidContingents" c JOIN "DicExecutors" e ON e.propertyform = c.propertyform
              WHERE e.id = p_executor),
        '{cntpers_serv_adult,cntpers_serv_child}', '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 10.0: по классам болезней
CREATE OR REPLACE FUNCTION reportrazdel10_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel100', 'diseasemainclass', ARRAY(SELECT id FROM "DicDiseaseMainClasses"),
        '{cntappeal1_adult,cntappeal1_child,cntappeal2_adult,cntappeal2_child,cnthospital1_adult,cnthospital1_child,cnthospital2_adult,cnthospital2_child}',
        '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 11.0: одна строка (уровни модели)
CREATE OR REPLACE FUNCTION reportrazdel11_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel110', NULL, NULL,
        '{}', '{is_modellevel_1,is_modellevel_2,is_modellevel_3,is_modellevel_4}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 12.0: по должностям специалистов
CREATE OR REPLACE FUNCTION reportrazdel12_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel120', 'specialistpost', ARRAY(SELECT id FROM "DicSpecialistPosts"),
        '{cntpers_plan,cntpers_employed,cntpers_fact,cntpers_need}', '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 13.0: по должностям специалистов (квалификация)
CREATE OR REPLACE FUNCTION reportrazdel13_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel130', 'specialistpost', ARRAY(SELECT id FROM "DicSpecialistPosts"),
        '{cntpers_kvalif,cntpers_prof}', '{}', p_user, p_period, p_executor, p_type);
END;
$$;

-- Раздел 14.0: по направлениям реабилитационного оборудования; коэффициент обеспеченности в буфере – средний
CREATE OR REPLACE FUNCTION reportrazdel14_0_form(p_user integer, p_period integer, p_executor integer, p_type integer DEFAULT 1)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM orgrep_form('ReportRazdel140', 'rehabdirectionequipment', ARRAY(SELECT id FROM "DicRehabDirectionEquipments"),
        '{cnt_all,cnt_periodall,cnt_periodreg,cnt_periodfed}', '{}', p_user, p_period, p_executor, p_type, '{koef_security}');
END;
$$;
