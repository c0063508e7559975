-- Есть ли у организации-исполнителя строки в таблицах ее отчета (1 - есть, 0 - нет).
-- DictionaryController.Report_executor_exists: select report_executor_exists(@in_val) с выходным параметром (int).
CREATE OR REPLACE FUNCTION public.report_executor_exists(executor integer) RETURNS integer
LANGUAGE plpgsql STABLE AS $$
DECLARE
    t text;
    found_row boolean;
BEGIN
    FOREACH t IN ARRAY ARRAY['ReportRazdel2', 'ReportRazdel3', 'ReportRazdel31', 'ReportRazdel32', 'ReportRazdel33',
        'ReportRazdel34', 'ReportRazdel35', 'ReportRazdel40', 'ReportRazdel41', 'ReportRazdel50', 'ReportRazdel60',
        'ReportRazdel70', 'ReportRazdel80', 'ReportRazdel90', 'ReportRazdel100', 'ReportRazdel110', 'ReportRazdel120',
        'ReportRazdel130', 'ReportRazdel140']
    LOOP
        EXECUTE format('SELECT EXISTS (SELECT 1 FROM %I WHERE executor = $1)', t) INTO found_row USING report_executor_exists.executor;
        IF found_row THEN
            RETURN 1;
        END IF;
    END LOOP;
    RETURN 0;
END;
$$;
