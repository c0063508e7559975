-- Отчет субъекта РФ, разделы 5.0–5.7 (5.5.1–5.5.3 – ввод): Create и Form по образцу reportsubjectrazdel_define (41_subject_reports.sql).

-- 5.4: строки – виды, которые показывает экран (ReportSubjectRazdel5_4_get: без 6, 13 и 15, у них нет своей строки в стр.17)
CREATE VIEW "V_subject_5_4_kinds" AS SELECT id FROM "DicSocProtectOrganizationKinds" WHERE id NOT IN (6, 13, 15);

SELECT reportsubjectrazdel_define(part, tbl, key, dic, fill) FROM (VALUES
    ('5_0', 'ReportSubjectRazdel50', 'indexrepsubrazdel5_0', 'DicIndexRepSubRazd50', 'reportsubjectrazdel5_0_fill'),
    ('5_1', 'ReportSubjectRazdel51', 'indexrepsubrazdel5_0', 'DicIndexRepSubRazd50', 'reportsubjectrazdel5_1_fill'),
    ('5_2', 'ReportSubjectRazdel52', 'indexrepsubrazdel5_2', 'DicIndexRepSubRazd52', 'reportsubjectrazdel5_2_fill'),
    ('5_3', 'ReportSubjectRazdel53', 'medicalorganizationkind', 'DicMedicalOrganizationKinds', 'reportsubjectrazdel5_3_fill'),
    ('5_4', 'ReportSubjectRazdel54', 'socprotectorganizationkind', 'V_subject_5_4_kinds', 'reportsubjectrazdel5_4_fill'),
    ('5_5', 'ReportSubjectRazdel55', 'educationorganizationkind', 'DicEducationOrganizationKinds', 'reportsubjectrazdel5_5_fill'),
    ('5_5_1', 'ReportSubjectRazdel551', 'indexrepsubrazdel5_5_1', 'DicIndexRepSubRazd551', NULL),
    ('5_5_2', 'ReportSubjectRazdel552', 'indexrepsubrazdel5_5_2', 'DicIndexRepSubRazd552', NULL),
    ('5_5_3', 'ReportSubjectRazdel553', 'indexrepsubrazdel5_5_3', 'DicIndexRepSubRazd553', NULL),
    ('5_6', 'ReportSubjectRazdel56', 'cultureorganizationkind', 'DicCultureOrganizationKinds', 'reportsubjectrazdel5_6_fill'),
    ('5_7', 'ReportSubjectRazdel57', 'Sportorganizationkind', 'DicSportOrganizationKinds', 'reportsubjectrazdel5_7_fill')
) v(part, tbl, key, dic, fill);

-- Организации региона, отметившие в разделе 2 за период сферу деятельности (дети, не дети или все): (executor, propertyform)
CREATE OR REPLACE FUNCTION reportsubjectrazdel_org_spheres(p_period integer, p_region integer)
RETURNS TABLE (executor integer, propertyform integer, countryside boolean, basic boolean, mpcentr boolean) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT e.id, r.propertyform, e.is_countryside, e.is_ipra_basic, e.is_mpcentr
      FROM "ReportRazdel2" r JOIN "DicExecutors" e ON e.id = r.executor
     WHERE r.type = 0 AND r.accountingperiod = p_period AND e.region = p_region
       AND greatest(r.isforchild, r.isfornotchild, r.isforall) > 0
$$;

-- 5.0: организации сферы строки – всего и в сельской местности
CREATE OR REPLACE FUNCTION reportsubjectrazdel5_0_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel50" t SET cnt_all = s.a, cnt_selo = s.s, modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id idx, count(o.executor)::int a, count(o.executor) FILTER (WHERE o.countryside)::int s
            FROM "DicIndexRepSubRazd50" d LEFT JOIN reportsubjectrazdel_org_spheres(p_period, p_region) o ON o.propertyform = d.propertyform
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.indexrepsubrazdel5_0 = s.idx;
END $$;

-- 5.1: включенные в региональную систему (is_ipra_basic) организации сферы строки – факт, всего
CREATE OR REPLACE FUNCTION reportsubjectrazdel5_1_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel51" t SET cnt_all_fact = s.a, modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id idx, count(o.executor) FILTER (WHERE o.basic)::int a
            FROM "DicIndexRepSubRazd50" d LEFT JOIN reportsubjectrazdel_org_spheres(p_period, p_region) o ON o.propertyform = d.propertyform
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.indexrepsubrazdel5_0 = s.idx;
END $$;

-- 5.2: многопрофильные центры региона (сферы строки, type 0 – все)
CREATE OR REPLACE FUNCTION reportsubjectrazdel5_2_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel52" t SET cnt_all = s.a, modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id idx, count(DISTINCT o.executor)::int a
            FROM "DicIndexRepSubRazd52" d
            LEFT JOIN reportsubjectrazdel_org_spheres(p_period, p_region) o ON o.mpcentr AND (d.type = 0 OR o.propertyform = d.type)
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.indexrepsubrazdel5_2 = s.idx;
END $$;

-- 5.3: суммы раздела 3 организаций региона по виду медицинской организации (строка вида-группы – с подчиненными видами)
CREATE OR REPLACE FUNCTION reportsubjectrazdel5_3_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE "ReportSubjectRazdel53" t SET
        cnt_org = s.n, is_availability = (s.n > 0)::int,
        cntbeds_11 = s.b11, cntbeds_12 = s.b12, cntbeds_13 = s.b13, cntbeds_21 = s.b21, cntbeds_22 = s.b22, cntbeds_23 = s.b23,
        modifyuser = p_user, modifydate = localtimestamp
    FROM (SELECT d.id k, count(DISTINCT r.executor)::int n,
                 coalesce(sum(r.cntbeds_11), 0)::int b11, coalesce(sum(r.cntbeds_12), 0)::int b12, coalesce(sum(r.cntbeds_13), 0)::int b13,
                 coalesce(sum(r.cntbeds_21), 0)::int b21, coalesce(sum(r.cntbeds_22), 0)::int b22, coalesce(sum(r.cntbeds_23), 0)::int b23
            FROM "DicMedicalOrganizationKinds" d
            LEFT JOIN ("ReportRazdel3" r JOIN "DicExecutors" e ON e.id = r.executor AND e.region = p_region)
                   ON r.type = 0 AND r.accountingperiod = p_period
                  AND (r.medicalorganizationkind = d.id OR r.medicalorganizationkind IN (SELECT c.id FROM "DicMedicalOrganizationKinds" c WHERE c.pid = d.id))
           GROUP BY d.id) s
    WHERE t.type = 0 AND t.accountingperiod = p_period AND t.region = p_region AND t.medicalorganizationkind = s.k;
END $$;

-- 5.4–5.7: число организаций региона вида строки по разделу p_src (3.1, 3.2, 3.4, 3.5), обслуживших только взрослых (cnt_adult),
-- только детей (cnt_child), и тех и других (cnt_all); строка вида-группы (pid) – с подчиненными видами,
-- организация в ней – один раз, по сумме своих видов
CREATE OR REPLACE FUNCTION reportsubjectrazdel_orgkinds_fill(p_tbl text, p_key text, p_src text, p_srckey text, p_dic text,
                                                             p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    sub text := '';
BEGIN
    IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = p_dic AND column_name = 'pid') THEN
        sub := format(' OR x.k IN (SELECT c.id FROM %I c WHERE c.pid = d.id)', p_dic);
    END IF;
    EXECUTE format($q$
        UPDATE %1$I t SET cnt_adult = s.a, cnt_child = s.c, cnt_all = s.b, modifyuser = $1, modifydate = localtimestamp
        FROM (SELECT y.k,
                     count(*) FILTER (WHERE y.ad > 0 AND y.ch = 0)::int a,
                     count(*) FILTER (WHERE y.ch > 0 AND y.ad = 0)::int c,
                     count(*) FILTER (WHERE y.ad > 0 AND y.ch > 0)::int b
                FROM (SELECT d.id k, x.executor, sum(x.ad) ad, sum(x.ch) ch
                        FROM %5$I d
                        LEFT JOIN (SELECT r.executor, r.%4$I k, sum(r.cntpers_serv_adult) ad, sum(r.cntpers_serv_child) ch
                                     FROM %3$I r JOIN "DicExecutors" e ON e.id = r.executor AND e.region = $3
                                    WHERE r.type = 0 AND r.accountingperiod = $2
                                    GROUP BY r.executor, r.%4$I) x ON (x.k = d.id%6$s)
                       GROUP BY d.id, x.executor) y
               GROUP BY y.k) s
        WHERE t.type = 0 AND t.accountingperiod = $2 AND t.region = $3 AND t.%2$I = s.k$q$,
        p_tbl, p_key, p_src, p_srckey, p_dic, sub) USING p_user, p_period, p_region;
END $$;

CREATE OR REPLACE FUNCTION reportsubjectrazdel5_4_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE sql AS $$
    SELECT reportsubjectrazdel_orgkinds_fill('ReportSubjectRazdel54', 'socprotectorganizationkind', 'ReportRazdel31', 'socprotectorganizationkind', 'DicSocProtectOrganizationKinds', p_user, p_period, p_region)
$$;

CREATE OR REPLACE FUNCTION reportsubjectrazdel5_5_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE sql AS $$
    SELECT reportsubjectrazdel_orgkinds_fill('ReportSubjectRazdel55', 'educationorganizationkind', 'ReportRazdel32', 'educationorganizationkind', 'DicEducationOrganizationKinds', p_user, p_period, p_region)
$$;

CREATE OR REPLACE FUNCTION reportsubjectrazdel5_6_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE sql AS $$
    SELECT reportsubjectrazdel_orgkinds_fill('ReportSubjectRazdel56', 'cultureorganizationkind', 'ReportRazdel34', 'cultureorganizationkind', 'DicCultureOrganizationKinds', p_user, p_period, p_region)
$$;

CREATE OR REPLACE FUNCTION reportsubjectrazdel5_7_fill(p_user integer, p_period integer, p_region integer)
RETURNS void LANGUAGE sql AS $$
    SELECT reportsubjectrazdel_orgkinds_fill('ReportSubjectRazdel57', 'Sportorganizationkind', 'ReportRazdel35', 'sportorganizationkind', 'DicSportOrganizationKinds', p_user, p_period, p_region)
$$;
