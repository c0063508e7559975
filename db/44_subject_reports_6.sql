-- Отчет субъекта РФ, разделы 6.0–10.1: создание строк (type 0 — ввод), формирование (type 1 — буфер выгрузок в Excel), добавление строк 10.0/10.1.

-- Строки type 0 по одной на каждую строку справочника p_dic, которых еще нет; прочие обязательные столбцы — 0.
CREATE OR REPLACE FUNCTION reportsubjectrazdel_make_rows(p_table text, p_key text, p_dic text, p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    cols text;
    zeros text;
BEGIN
    SELECT string_agg(quote_ident(column_name), ',' ORDER BY ordinal_position), string_agg('0', ',')
      INTO cols, zeros
      FROM information_schema.columns
     WHERE table_schema = current_schema() AND table_name = p_table AND is_nullable = 'NO'
       AND column_name NOT IN ('id', 'modifyuser', 'modifydate', 'accountingperiod', 'type', 'region', p_key);
    EXECUTE format('INSERT INTO %I (modifyuser, modifydate, accountingperiod, type, region, %I%s)
                    SELECT $1, localtimestamp, $2, 0, $3, d.id%s FROM %I d
                     WHERE NOT EXISTS (SELECT 1 FROM %I r WHERE r.type = 0 AND r.accountingperiod = $2 AND r.region = $3 AND r.%I = d.id)',
                   p_table, p_key, coalesce(',' || cols, ''), coalesce(',' || zeros, ''), p_dic, p_table, p_key)
      USING p_user, p_period, p_region;
END $$;

-- Буфер type 1 заново из строк type 0 региона за период.
CREATE OR REPLACE FUNCTION reportsubjectrazdel_make_buffer(p_table text, p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    cols text;
BEGIN
    SELECT string_agg(quote_ident(column_name), ',' ORDER BY ordinal_position) INTO cols
      FROM information_schema.columns
     WHERE table_schema = current_schema() AND table_name = p_table
       AND column_name NOT IN ('id', 'modifyuser', 'modifydate', 'type');
    EXECUTE format('DELETE FROM %I WHERE type = 1 AND accountingperiod = $1 AND region = $2', p_table) USING p_period, p_region;
    EXECUTE format('INSERT INTO %I (modifyuser, modifydate, type, %s) SELECT $3, localtimestamp, 1, %s FROM %I
                     WHERE type = 0 AND accountingperiod = $1 AND region = $2 ORDER BY id', p_table, cols, cols, p_table)
      USING p_period, p_region, p_user;
END $$;

-- Организации региона с признаками: a — только взрослые, c — только дети, b — и те и другие (или не указано в разделе 9.0), m — многопрофильный центр.
CREATE OR REPLACE FUNCTION reportsubjectrazdel6_executors(p_period integer, p_region integer)
RETURNS TABLE (executor integer, a integer, c integer, b integer, m integer) LANGUAGE sql STABLE AS $$
    SELECT e.id,
           (coalesce(s.ad, 0) > 0 AND coalesce(s.ch, 0) = 0)::int,
           (coalesce(s.ch, 0) > 0 AND coalesce(s.ad, 0) = 0)::int,
           ((coalesce(s.ad, 0) > 0) = (coalesce(s.ch, 0) > 0))::int,
           e.is_mpcentr::int
      FROM "DicExecutors" e
      LEFT JOIN (SELECT r.executor, sum(r.cntpers_serv_adult) ad, sum(r.cntpers_serv_child) ch
                   FROM "ReportRazdel90" r WHERE r.type = 0 AND r.accountingperiod = p_period GROUP BY r.executor) s ON s.executor = e.id
     WHERE e.region = p_region
$$;

-- 6.0 Специалисты (по должностям): суммы раздела 12.0 организаций региона
CREATE OR REPLACE FUNCTION reportsubjectrazdel6_0_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel60" t SET
        cntpers_total_plan = s.p, cntpers_total_employed = s.e, cntpers_total_fact = s.f,
        cntpers_adult_plan = s.ap, cntpers_adult_employed = s.ae, cntpers_adult_fact = s.af,
        cntpers_adult_centr_plan = s.amp, cntpers_adult_centr_employed = s.ame, cntpers_adult_centr_fact = s.amf,
        cntpers_child_plan = s.cp, cntpers_child_employed = s.ce, cntpers_child_fact = s.cf,
        cntpers_child_centr_plan = s.cmp, cntpers_child_centr_employed = s.cme, cntpers_child_centr_fact = s.cmf,
        cntpers_all_plan = s.bp, cntpers_all_employed = s.be, cntpers_all_fact = s.bf,
        cntpers_all_centr_plan = s.bmp, cntpers_all_centr_employed = s.bme, cntpers_all_centr_fact = s.bmf,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT r.specialistpost sp,
                 sum(r.cntpers_plan) p, sum(r.cntpers_employed) e, sum(r.cntpers_fact) f,
                 sum(r.cntpers_plan * x.a) ap, sum(r.cntpers_employed * x.a) ae, sum(r.cntpers_fact * x.a) af,
                 sum(r.cntpers_plan * x.a * x.m) amp, sum(r.cntpers_employed * x.a * x.m) ame, sum(r.cntpers_fact * x.a * x.m) amf,
                 sum(r.cntpers_plan * x.c) cp, sum(r.cntpers_employed * x.c) ce, sum(r.cntpers_fact * x.c) cf,
                 sum(r.cntpers_plan * x.c * x.m) cmp, sum(r.cntpers_employed * x.c * x.m) cme, sum(r.cntpers_fact * x.c * x.m) cmf,
                 sum(r.cntpers_plan * x.b) bp, sum(r.cntpers_employed * x.b) be, sum(r.cntpers_fact * x.b) bf,
                 sum(r.cntpers_plan * x.b * x.m) bmp, sum(r.cntpers_employed * x.b * x.m) bme, sum(r.cntpers_fact * x.b * x.m) bmf
            FROM "ReportRazdel120" r JOIN reportsubjectrazdel6_executors(p_period, p_region) x ON x.executor = r.executor
           WHERE r.type = 0 AND r.accountingperiod = p_period
           GROUP BY r.specialistpost) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.specialistpost = s.sp;
END $$;

-- 6.1 Потребность в специалистах: суммы потребности раздела 12.0
CREATE OR REPLACE FUNCTION reportsubjectrazdel6_1_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel61" t SET
        cntpers_total_need = s.n, cntpers_total_centr_need = s.nm,
        cntpers_adult_need = s.a, cntpers_adult_centr_need = s.am,
        cntpers_child_need = s.c, cntpers_child_centr_need = s.cm,
        cntpers_all_need = s.b, cntpers_all_centr_need = s.bm,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT r.specialistpost sp, sum(r.cntpers_need) n, sum(r.cntpers_need * x.m) nm,
                 sum(r.cntpers_need * x.a) a, sum(r.cntpers_need * x.a * x.m) am,
                 sum(r.cntpers_need * x.c) c, sum(r.cntpers_need * x.c * x.m) cm,
                 sum(r.cntpers_need * x.b) b, sum(r.cntpers_need * x.b * x.m) bm
            FROM "ReportRazdel120" r JOIN reportsubjectrazdel6_executors(p_period, p_region) x ON x.executor = r.executor
           WHERE r.type = 0 AND r.accountingperiod = p_period
           GROUP BY r.specialistpost) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.specialistpost = s.sp;
END $$;

-- 6.2 Специалисты, прошедшие обучение: суммы раздела 13.0
CREATE OR REPLACE FUNCTION reportsubjectrazdel6_2_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel62" t SET
        cntpers_all = s.k + s.p, cntpers_centr_all = s.km + s.pm,
        cntpers_kvalif = s.k, cntpers_centr_kvalif = s.km,
        cntpers_prof = s.p, cntpers_centr_prof = s.pm,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT r.specialistpost sp, sum(r.cntpers_kvalif) k, sum(r.cntpers_kvalif * x.m) km,
                 sum(r.cntpers_prof) p, sum(r.cntpers_prof * x.m) pm
            FROM "ReportRazdel130" r JOIN reportsubjectrazdel6_executors(p_period, p_region) x ON x.executor = r.executor
           WHERE r.type = 0 AND r.accountingperiod = p_period
           GROUP BY r.specialistpost) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.specialistpost = s.sp;
END $$;

-- Create и Form 6.0–9.0 (reportsubjectrazdel_define, 41_subject_reports.sql): 6.x пересчитываются, кроме закрытого периода; 7.0, 8.0, 9.0 вводятся
SELECT reportsubjectrazdel_define(part, tbl, key, dic, fill) FROM (VALUES
    ('6_0', 'ReportSubjectRazdel60', 'specialistpost', 'DicSpecialistPosts', 'reportsubjectrazdel6_0_fill'),
    ('6_1', 'ReportSubjectRazdel61', 'specialistpost', 'DicSpecialistPosts', 'reportsubjectrazdel6_1_fill'),
    ('6_2', 'ReportSubjectRazdel62', 'specialistpost', 'DicSpecialistPosts', 'reportsubjectrazdel6_2_fill'),
    ('7_0', 'ReportSubjectRazdel70', 'indexrepsubrazdel7_0', 'DicIndexRepSubRazd70', NULL),
    ('8_0', 'ReportSubjectRazdel80', 'indexrepsubrazdel8_0', 'DicIndexRepSubRazd80', NULL),
    ('9_0', 'ReportSubjectRazdel90', 'indexrepsubrazdel9_0', 'DicIndexRepSubRazd90', NULL)
) v(part, tbl, key, dic, fill);

-- 10.0 / 10.1: по строке номер 1 на каждый показатель своего раздела справочника 100 (razdel 0 / 1); Add — следующая по номеру строка показателя
CREATE OR REPLACE FUNCTION reportsubjectrazdel10_rows(p_table text, p_razdel integer, p_user integer, p_period integer, p_region integer, p_index integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('INSERT INTO %I (modifyuser, modifydate, accountingperiod, type, region, indexrepsubrazdel10_0, number)
                    SELECT $1, localtimestamp, $2, 0, $3, d.id,
                           coalesce((SELECT max(r.number) FROM %I r WHERE r.type = 0 AND r.accountingperiod = $2 AND r.region = $3 AND r.indexrepsubrazdel10_0 = d.id), 0) + 1
                      FROM "DicIndexRepSubRazd100" d
                     WHERE d.razdel = $4 AND (d.id = $5 OR $5 IS NULL AND NOT EXISTS
                           (SELECT 1 FROM %I r WHERE r.type = 0 AND r.accountingperiod = $2 AND r.region = $3 AND r.indexrepsubrazdel10_0 = d.id))
                     ORDER BY d.id', p_table, p_table, p_table)
      USING p_user, p_period, p_region, p_razdel, p_index;
END $$;

CREATE OR REPLACE FUNCTION ReportSubjectRazdel10_0_Create(p_user integer, p_period integer, p_region integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    PERFORM reportsubjectrazdel10_rows('ReportSubjectRazdel100', 0, p_user, p_period, p_region, NULL);
    RETURN 0;
END $$;

CREATE OR REPLACE FUNCTION ReportSubjectRazdel10_0_Add(p_user integer, p_period integer, p_region integer, p_index integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    PERFORM reportsubjectrazdel10_rows('ReportSubjectRazdel100', 0, p_user, p_period, p_region, p_index);
    RETURN 0;
END $$;

CREATE OR REPLACE FUNCTION ReportSubjectRazdel10_0_Form(p_user integer, p_period integer, p_region integer, p_type integer DEFAULT 1)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    PERFORM ReportSubjectRazdel10_0_Create(p_user, p_period, p_region);
    IF p_type <> 0 THEN
        PERFORM reportsubjectrazdel_make_buffer('ReportSubjectRazdel100', p_user, p_period, p_region);
    END IF;
    RETURN 0;
END $$;

CREATE OR REPLACE FUNCTION ReportSubjectRazdel10_1_Create(p_user integer, p_period integer, p_region integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    PERFORM reportsubjectrazdel10_rows('ReportSubjectRazdel101', 1, p_user, p_period, p_region, NULL);
    RETURN 0;
END $$;

CREATE OR REPLACE FUNCTION ReportSubjectRazdel10_1_Add(p_user integer, p_period integer, p_region integer, p_index integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    PERFORM reportsubjectrazdel10_rows('ReportSubjectRazdel101', 1, p_user, p_period, p_region, p_index);
    RETURN 0;
END $$;

CREATE OR REPLACE FUNCTION ReportSubjectRazdel10_1_Form(p_user integer, p_period integer, p_region integer, p_type integer DEFAULT 1)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    PERFORM ReportSubjectRazdel10_1_Create(p_user, p_period, p_region);
    IF p_type <> 0 THEN
        PERFORM reportsubjectrazdel_make_buffer('ReportSubjectRazdel101', p_user, p_period, p_region);
    END IF;
    RETURN 0;
END $$;
