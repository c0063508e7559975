-- Файлы обмена: список загруженных файлов, разбор CSV и XML в "Inp2022", сопоставление с ИПРА и запись исполнения мероприятий.

-- Статусы и результаты исполнения, которые пишет загрузка (по id)
INSERT INTO "DicExecuteStatuses" (id, value) VALUES (1, 'Выполнено'), (2, 'Не выполнено') ON CONFLICT (id) DO NOTHING;
INSERT INTO dic_rehab_event_execute_results (id, shname, name) VALUES (1, 'Выполнено', 'Мероприятие выполнено'), (2, 'Не выполнено', 'Мероприятие не выполнено')
    ON CONFLICT (id) DO NOTHING;
SELECT setval(pg_get_serial_sequence('"DicExecuteStatuses"', 'id'), (SELECT max(id) FROM "DicExecuteStatuses"));
SELECT setval(pg_get_serial_sequence('dic_rehab_event_execute_results', 'id'), (SELECT max(id) FROM dic_rehab_event_execute_results));

CREATE SEQUENCE IF NOT EXISTS inp2022_id_seq;

CREATE OR REPLACE VIEW "V_xml_tmp_All" AS
SELECT t.id AS "Id", t.pid AS "Pid", z.type AS "Type",
       CASE z.type WHEN 0 THEN 'Входящий' WHEN 1 THEN 'Исходящий' END AS "TypeStr",
       t.tuser AS "Tuser", u.username AS "Username", u.fullname AS "Fullname",
       coalesce(t.createdate, z.createdate) AS "Createdate",
       regexp_replace(t.file_name, '\.[^.]*$', '') AS "FileName",
       lower(substring(t.file_name FROM '\.([^.]*)$')) AS "FileExt",
       t.xml_data_field AS "XmlDataField", t.log AS "Log"
FROM "XML_tmp" t
LEFT JOIN "XML_zag" z ON z.id = t.pid
LEFT JOIN "DicUsers" u ON u.id = t.tuser;

-- Текст файла: UTF-8 (с BOM или без), иначе windows-1251
CREATE OR REPLACE FUNCTION public.inp2022_text(p_id integer) RETURNS text
LANGUAGE plpgsql AS $$
DECLARE
    b bytea;
    s text;
BEGIN
    SELECT xml_data_field INTO b FROM "XML_tmp" WHERE id = p_id;
    BEGIN
        s := convert_from(b, 'UTF8');
    EXCEPTION WHEN OTHERS THEN
        s := convert_from(b, 'WIN1251');
    END;
    RETURN ltrim(s, chr(65279));
END;
$$;

-- Дата из текста: ДД.ММ.ГГГГ или ГГГГ-ММ-ДД (с временем или без); иначе ошибка
CREATE OR REPLACE FUNCTION public.inp2022_date(v text) RETURNS timestamp
LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
    IF v ~ '^\d{1,2}\.\d{1,2}\.\d{4}$' THEN
        RETURN to_date(v, 'DD.MM.YYYY');
    ELSIF v ~ '^\d{4}-\d{2}-\d{2}([ T][0-9:.]+)?$' THEN
        RETURN v::timestamp;
    END IF;
    RAISE EXCEPTION 'bad date';
END;
$$;

-- Общий шаг: записи файла (ключи - имена столбцов "Inp2022", значения - текст) -> строки "Inp2022",
-- сопоставление с ИПРА, мероприятием и организацией, запись исполнения, res/log каждой строки и итог в log файла.
CREATE OR REPLACE FUNCTION public.inp2022_load(p_id integer, recs jsonb[]) RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    inputs text[] := ARRAY['code_esrn', 'persid', 'persid_esrn', 'reabid', 'surname', 'name', 'secname', 'birthdate', 'snils', 'addr',
        'needid', 'servcode', 'datestart', 'datefinish', 'is_exec', 'e_org_code', 'e_org_name', 'e_datestart', 'e_datefinish',
        'is_not_exec', 'reason_code', 'reason_name', 'a_innkpp', 'numb_prot', 'date_prot'];
    ints text[] := ARRAY['code_esrn', 'persid', 'persid_esrn', 'reabid', 'needid', 'is_exec', 'is_not_exec'];
    dates text[] := ARRAY['birthdate', 'datestart', 'datefinish', 'e_datestart', 'e_datefinish', 'date_prot'];
    file_user integer;
    rec jsonb;
    clean jsonb;
    k text;
    v text;
    errs text[];
    r "Inp2022";
    ipra "IPRA";
    grp integer;
    grp_type integer;
    exe integer;
    org "DicExecutors";
    st integer;
    d timestamp;
    total integer := 0;
    ok integer := 0;
BEGIN
    SELECT tuser INTO file_user FROM "XML_tmp" WHERE id = p_id;
    FOREACH rec IN ARRAY coalesce(recs, '{}') LOOP
        total := total + 1;
        errs := '{}';
        clean := '{}';
        FOR k, v IN SELECT lower(trim(e.key)), trim(e.value) FROM jsonb_each_text(rec) e LOOP
            CONTINUE WHEN NOT k = ANY (inputs) OR coalesce(v, '') = '';
            IF k = ANY (ints) AND v !~ '^-?\d{1,9}$' THEN
                errs := errs || format('неверное число в %s: %s', k, v);
                CONTINUE;
            END IF;
            IF k = ANY (dates) THEN
                BEGIN
                    v := public.inp2022_date(v)::text;
                EXCEPTION WHEN OTHERS THEN
                    errs := errs || format('неверная дата в %s: %s', k, v);
                    CONTINUE;
                END;
            END IF;
            clean := clean || jsonb_build_object(k, v);
        END LOOP;
        r := jsonb_populate_record(NULL::"Inp2022", clean);
        r.id := nextval('inp2022_id_seq');
        r.pid := p_id;
        r.createuser := file_user;
        r.createdate := now();
        INSERT INTO "Inp2022" SELECT r.*;

        BEGIN
            IF cardinality(errs) > 0 THEN
                RAISE EXCEPTION USING MESSAGE = array_to_string(errs, '; ');
            END IF;
            -- программа: по СНИЛС получателя, затем по ИД ИПРА (reabid) или номеру протокола, иначе последняя
            SELECT i.* INTO ipra FROM "IPRA" i JOIN "Persons" p ON p.id = i.person
            WHERE regexp_replace(p.snils, '\D', '', 'g') = regexp_replace(coalesce(r.snils, ''), '\D', '', 'g') AND coalesce(r.snils, '') <> ''
              AND (r.reabid IS NULL OR i.id = r.reabid)
              AND (r.numb_prot IS NULL OR i.protocolnum = r.numb_prot)
            ORDER BY i.id DESC LIMIT 1;
            IF ipra.id IS NULL THEN
                RAISE EXCEPTION USING MESSAGE = format('не найдена ИПРА по СНИЛС %s%s%s', r.snils,
                    ', ИД ' || r.reabid, ', протокол ' || r.numb_prot);
            END IF;
            -- мероприятие: по ИД группы мероприятий (needid) или коду мероприятия (servcode), неисполненное прежде
            SELECT g.id, g.grouptype, g.rehabexecute INTO grp, grp_type, exe
            FROM "RehabEventGroups" g JOIN "RehabEventSections" s ON s.id = g.pid
            JOIN "DicRehabEventTypes" t ON t.id = g.grouptype
            WHERE s.pid = ipra.id AND (g.id = r.needid OR r.needid IS NULL AND t.servcode = r.servcode)
            ORDER BY g.rehabexecute IS NOT NULL, g.id LIMIT 1;
            IF grp IS NULL THEN
                RAISE EXCEPTION USING MESSAGE = format('в ИПРА %s не найдено мероприятие %s', ipra.id, coalesce(r.needid::text, r.servcode));
            END IF;
            -- организация: по коду ЭСРН или мнемокоду, либо по ИНН/КПП; своего региона прежде
            IF coalesce(r.e_org_code, r.a_innkpp) IS NOT NULL THEN
                SELECT e.* INTO org FROM "DicExecutors" e
                WHERE e.code_esrn = r.e_org_code OR e.code = r.e_org_code
                   OR regexp_replace(coalesce(e.inn, '') || coalesce(e.kpp, ''), '\D', '', 'g') = regexp_replace(r.a_innkpp, '\D', '', 'g')
                ORDER BY e.region = ipra.region DESC, e.id LIMIT 1;
                IF org.id IS NULL THEN
                    RAISE EXCEPTION USING MESSAGE = format('не найдена организация %s', concat_ws(' ', r.e_org_code, r.a_innkpp, r.e_org_name));
                END IF;
            END IF;
            d := coalesce(r.e_datefinish, r.e_datestart);
            IF r.is_exec = 1 THEN
                IF org.id IS NULL THEN
                    RAISE EXCEPTION 'не указана организация, исполнившая мероприятие';
                END IF;
                IF d IS NULL THEN
                    RAISE EXCEPTION 'не указана дата исполнения';
                END IF;
                st := 1;
            ELSIF r.is_not_exec = 1 THEN
                st := 2;
            ELSE
                RAISE EXCEPTION 'не указано исполнение (is_exec) или отказ (is_not_exec)';
            END IF;

            IF exe IS NULL THEN
                INSERT INTO "RehabEventExecutes" (createuser, createdate, status, type, executedate, executor, result, result_notdic, note)
                VALUES (file_user, now(), st, grp_type, d, org.id, st, CASE WHEN st = 2 THEN concat_ws(' ', r.reason_code, r.reason_name) END,
                    'Файл обмена ' || p_id)
                RETURNING id INTO exe;
                UPDATE "RehabEventGroups" SET rehabexecute = exe WHERE id = grp;
            ELSE
                UPDATE "RehabEventExecutes" SET modifyuser = file_user, modifydate = now(), status = st, type = grp_type, executedate = d,
                    executor = org.id, result = st, result_notdic = CASE WHEN st = 2 THEN concat_ws(' ', r.reason_code, r.reason_name) END,
                    note = 'Файл обмена ' || p_id
                WHERE id = exe;
            END IF;
            UPDATE "Inp2022" SET ipra_id = ipra.id, execute_id = exe, executor_id = org.id, res = 1,
                log = CASE st WHEN 1 THEN format('Исполнено: мероприятие %s ИПРА %s, %s, %s', grp, ipra.id, org.name, to_char(d, 'DD.MM.YYYY'))
                    ELSE format('Отказ: мероприятие %s ИПРА %s, %s', grp, ipra.id, concat_ws(' ', r.reason_code, r.reason_name)) END
            WHERE id = r.id;
            ok := ok + 1;
        EXCEPTION WHEN OTHERS THEN
            UPDATE "Inp2022" SET ipra_id = ipra.id, res = 0, log = 'Не загружено: ' || SQLERRM WHERE id = r.id;
        END;
        ipra := NULL; grp := NULL; exe := NULL; org := NULL;
    END LOOP;
    UPDATE "XML_tmp" SET log = format('Записей: %s, загружено: %s, не загружено: %s', total, ok, total - ok) WHERE id = p_id;
    RETURN ok;
END;
$$;

-- XML: корневой элемент, в нем элементы-записи, в каждой элементы с именами столбцов "Inp2022"
CREATE OR REPLACE FUNCTION public.xml_to_table(p_id integer) RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    recs jsonb[];
BEGIN
    BEGIN
        SELECT array_agg(f.rec ORDER BY f.rn) INTO recs FROM (
            SELECT x.rn, jsonb_object_agg(c.name, coalesce(c.val, '')) AS rec
            FROM XMLTABLE('/*/*' PASSING xmlparse(DOCUMENT public.inp2022_text(p_id)) COLUMNS rn FOR ORDINALITY, node xml PATH '.') x,
                 XMLTABLE('/*/*' PASSING x.node COLUMNS name text PATH 'local-name(.)', val text PATH '.') c
            GROUP BY x.rn) f;
    EXCEPTION WHEN OTHERS THEN
        UPDATE "XML_tmp" SET log = 'Ошибка разбора файла: ' || SQLERRM WHERE id = p_id;
        RETURN 0;
    END;
    RETURN public.inp2022_load(p_id, recs);
END;
$$;

-- CSV: первая строка - имена столбцов "Inp2022", разделитель ";" (или ","), значения можно брать в кавычки
CREATE OR REPLACE FUNCTION public.csv_to_table(p_id integer) RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    lines text[];
    sep text;
    head text[];
    vals text[];
    rec jsonb;
    recs jsonb[] := '{}';
BEGIN
    lines := regexp_split_to_array(public.inp2022_text(p_id), '\r?\n');
    sep := CASE WHEN position(';' IN lines[1]) > 0 THEN ';' ELSE ',' END;
    head := public.csv_fields(lines[1], sep);
    IF coalesce(array_length(head, 1), 0) < 2 THEN
        UPDATE "XML_tmp" SET log = 'Ошибка разбора файла: нет строки заголовка' WHERE id = p_id;
        RETURN 0;
    END IF;
    FOR i IN 2 .. coalesce(array_length(lines, 1), 1) LOOP
        CONTINUE WHEN trim(lines[i]) = '';
        vals := public.csv_fields(lines[i], sep);
        rec := '{}';
        FOR j IN 1 .. array_length(head, 1) LOOP
            rec := rec || jsonb_build_object(head[j], coalesce(vals[j], ''));
        END LOOP;
        recs := recs || rec;
    END LOOP;
    RETURN public.inp2022_load(p_id, recs);
END;
$$;

-- Поля строки CSV (кавычки "", удвоенная кавычка внутри)
CREATE OR REPLACE FUNCTION public.csv_fields(line text, sep text) RETURNS text[]
LANGUAGE plpgsql IMMUTABLE AS $$
DECLARE
    res text[];
BEGIN
    SELECT array_agg(CASE WHEN m[1] LIKE '"%' THEN replace(substr(m[1], 2, length(m[1]) - 2), '""', '"') ELSE m[1] END)
    INTO res FROM regexp_matches(line || sep, '("(?:[^"]|"")*"|[^' || sep || ']*)' || sep, 'g') m;
    RETURN res;
END;
$$;
