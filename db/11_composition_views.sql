-- Состав программ: мероприятия (группы мероприятий), ТСР, виды помощи.
-- Общие части: ИПРА с лицом и справочниками; исполнение (RehabEventExecutes) с исполнителем, результатом и пользователями.
-- Статус (StatusId/Status) - статус ИПРА (DicStatuses, по нему фильтруют списки); регион (RegionId) - регион ИПРА.

CREATE VIEW "V_composition_ipra" AS
SELECT i.id AS "IId", p.id AS "PId", a.id AS "AId",
    NULLIF(concat_ws(' ', p.lastname, p.firstname, p.secondname), '') AS "Fio",
    p.lastname AS "Lastname", p.firstname AS "Firstname", p.secondname AS "Secondname",
    p.snils AS "Snils", p.birthdate AS "Birthdate", p.years AS "Years", p.sex AS "Sex", a.value AS "Address",
    i.enddate AS "Enddate", i.isforchild AS "Isforchild",
    i.disabilitygroup AS "DisabilitygroupId", dg.value AS "Disabilitygroup",
    i.disabilitycause AS "DisabilitycauseId", dc.value AS "Disabilitycause",
    i.recipient AS "RecipientId", ro.name AS "RecipientName",
    i.oiv AS "OivId", COALESCE(o.shname, o.name) AS "Oiv",
    i.executor_pid AS "ExecutorPidId", ep.name AS "ExecutorPid",
    i.palliativecareneeded AS "Palliativecareneeded", i.createdate AS "ICreatedate",
    i.protocolnum AS "Protocolnum", i.protocoldate AS "Protocoldate", i."Typeofsubmission",
    i.status AS "StatusId", st.value AS "Status", i.region AS "RegionId"
FROM "IPRA" i
JOIN "Persons" p ON p.id = i.person
LEFT JOIN LATERAL (SELECT pa.id, pa.value FROM "PersonAddress" pa WHERE pa.pid = p.id ORDER BY pa.type, pa.id LIMIT 1) a ON true
LEFT JOIN "DicDisabilityGroups" dg ON dg.id = i.disabilitygroup
LEFT JOIN "DicDisabilityCauses" dc ON dc.id = i.disabilitycause
LEFT JOIN "RecipientOrgs" ro ON ro.id = i.recipient
LEFT JOIN "DicOiv" o ON o.id = i.oiv
LEFT JOIN "DicExecutors" ep ON ep.id = i.executor_pid
LEFT JOIN "DicStatuses" st ON st.id = i.status;

CREATE VIEW "V_composition_execute" AS
SELECT e.id AS "ReId",
    e.createuser AS "Createuser", cu.username AS "CreateUsername", cu.fullname AS "CreateFullname", e.createdate AS "Createdate",
    e.modifyuser AS "Modifyuser", mu.username AS "ModifyUsername", mu.fullname AS "ModifyFullname", e.modifydate AS "Modifydate",
    e.type AS "TypeId", t.value AS "Type", e.subtype AS "SubtypeId", s.name AS "SubtypeName",
    NULL::integer AS "EventId", NULL::text AS "EventName", e.event_notdic AS "EventNotdic",
    e.executedate AS "Executedate", e.executor AS "ExecutorId", x.code AS "ExecutorCode", x.name AS "ExecutorName",
    e.executor_notdic AS "ExecutorNotdic", e.result AS "ResultId", r.name AS "ResultName", e.result_notdic AS "ResultNotdic",
    e.note AS "Note", x.unloadingdate AS "Unloadingdate", x.id_vitrmse AS "IdVitrmse"
FROM "RehabEventExecutes" e
LEFT JOIN "DicUsers" cu ON cu.id = e.createuser
LEFT JOIN "DicUsers" mu ON mu.id = e.modifyuser
LEFT JOIN "DicRehabEventTypes" t ON t.id = e.type
LEFT JOIN "DicRehabEventSubtypes" s ON s.id = e.subtype
LEFT JOIN "DicExecutors" x ON x.id = e.executor
LEFT JOIN dic_rehab_event_execute_results r ON r.id = e.result;

-- Мероприятия: группа мероприятий раздела ИПРА; исполнитель без исполнения - текст группы
CREATE VIEW "V_rehabeventgroups_All" AS
SELECT g.id AS "Id", g."Guid", g.grouptype AS "GrouptypeId", gt.value AS "Grouptype",
    g.need AS "Need", CASE WHEN g.need THEN 'Да' ELSE 'Нет' END AS "NeedStr",
    g.periodfrom AS "Periodfrom", g.periodto AS "Periodto", g.periodtoclass AS "Periodtoclass",
    g.rehabexecute AS "ReId", g.id AS "GId", sc.id AS "SId",
    vi."IId", vi."PId", vi."AId", vi."Fio", vi."Lastname", vi."Firstname", vi."Secondname", vi."Snils", vi."Birthdate", vi."Years",
    vi."Sex", vi."Address", vi."Enddate", vi."Isforchild", vi."DisabilitygroupId", vi."Disabilitygroup", vi."DisabilitycauseId",
    vi."Disabilitycause", vi."RecipientId", vi."RecipientName", vi."OivId", vi."Oiv", vi."ExecutorPidId", vi."ExecutorPid",
    vi."Palliativecareneeded", vi."ICreatedate", vi."Protocolnum", vi."Protocoldate", vi."Typeofsubmission",
    ve."Createuser", ve."CreateUsername", ve."CreateFullname", ve."Createdate", ve."Modifyuser", ve."ModifyUsername",
    ve."ModifyFullname", ve."Modifydate", vi."StatusId", vi."Status", ve."TypeId", ve."Type", ve."SubtypeId", ve."SubtypeName",
    ve."EventId", ve."EventName", ve."EventNotdic", ve."Executedate", ve."ExecutorId", ve."ExecutorCode",
    COALESCE(ve."ExecutorName", ve."ExecutorNotdic", g.executor) AS "ExecutorName", vi."RegionId", ve."ExecutorNotdic",
    ve."ResultId", ve."ResultName", ve."ResultNotdic", ve."Note", ve."Unloadingdate", ve."IdVitrmse"
FROM "RehabEventGroups" g
JOIN "RehabEventSections" sc ON sc.id = g.pid
JOIN "V_composition_ipra" vi ON vi."IId" = sc.pid
LEFT JOIN "DicRehabEventTypes" gt ON gt.id = g.grouptype
LEFT JOIN "V_composition_execute" ve ON ve."ReId" = g.rehabexecute;

-- ТСР: строка ТСР (TSRtypes) перечня ТСР ИПРА (TSRitems)
CREATE VIEW "V_tsr_All" AS
SELECT t.id AS "Id", t.guid AS "Guid", t.tsr AS "TsrId", d.grouptsr AS "TsrGrouptsrId", gr.value AS "TsrGrouptsr",
    d.code AS "TsrCode", d.name AS "TsrName", t.quantity AS "Quantity", t.unit AS "UnitId", u.value AS "Unit",
    t.periodfrom AS "Periodfrom", t.periodto AS "Periodto", t.periodtoclass AS "Periodtoclass", t.comment AS "Comment",
    t.personagreement AS "Personagreement", CASE WHEN t.personagreement THEN 'Да' ELSE 'Нет' END AS "PersonagreementStr",
    t.firstipranum AS "Firstipranum", t.rehabexecute AS "ReId", ti.id AS "GId", NULL::integer AS "SId",
    vi."IId", vi."PId", vi."AId", vi."Fio", vi."Lastname", vi."Firstname", vi."Secondname", vi."Snils", vi."Birthdate", vi."Years",
    vi."Sex", vi."Address", vi."Enddate", vi."Isforchild", vi."DisabilitygroupId", vi."Disabilitygroup", vi."DisabilitycauseId",
    vi."Disabilitycause", vi."RecipientId", vi."RecipientName", vi."OivId", vi."Oiv", vi."ExecutorPidId", vi."ExecutorPid",
    vi."Palliativecareneeded", vi."ICreatedate", vi."Protocolnum", vi."Protocoldate", vi."Typeofsubmission",
    ve."Createuser", ve."CreateUsername", ve."CreateFullname", ve."Createdate", ve."Modifyuser", ve."ModifyUsername",
    ve."ModifyFullname", ve."Modifydate", vi."StatusId", vi."Status", ve."TypeId", ve."Type", ve."SubtypeId", ve."SubtypeName",
    ve."EventId", ve."EventName", ve."EventNotdic", ve."Executedate", ve."ExecutorId", ve."ExecutorCode",
    COALESCE(ve."ExecutorName", ve."ExecutorNotdic", t.executor) AS "ExecutorName", vi."RegionId", ve."ExecutorNotdic",
    ve."ResultId", ve."ResultName", ve."ResultNotdic", ve."Note", ve."Unloadingdate", ve."IdVitrmse"
FROM "TSRtypes" t
JOIN "TSRitems" ti ON ti.id = t.pid
JOIN "V_composition_ipra" vi ON vi."IId" = ti.pid
LEFT JOIN "DicTsrs" d ON d.id = t.tsr
LEFT JOIN "DicGroupTsrs" gr ON gr.id = d.grouptsr
LEFT JOIN "DicUnits" u ON u.id = t.unit
LEFT JOIN "V_composition_execute" ve ON ve."ReId" = t.rehabexecute;

-- Виды помощи ИПРА (HelpItems); EF читает их из отношения "VHelpitemsAll" (имя DbSet, без ToView)
CREATE VIEW "VHelpitemsAll" AS
SELECT h.id AS "Id", h."Guid", h.helpcategory AS "HelpcategoryId", hc.value AS "Helpcategory",
    COALESCE(h.need, false) AS "Need", CASE WHEN h.need THEN 'Да' ELSE 'Нет' END AS "NeedStr",
    h.rehabexecute AS "ReId", NULL::integer AS "GId",
    vi."IId", vi."PId", vi."AId", vi."Fio", vi."Lastname", vi."Firstname", vi."Secondname", vi."Snils", vi."Birthdate", vi."Years",
    vi."Sex", vi."Address", vi."Enddate", vi."Isforchild", vi."DisabilitygroupId", vi."Disabilitygroup", vi."DisabilitycauseId",
    vi."Disabilitycause", vi."RecipientId", vi."RecipientName", vi."OivId", vi."Oiv", vi."ExecutorPidId", vi."ExecutorPid",
    vi."Palliativecareneeded", vi."ICreatedate", vi."Protocolnum", vi."Protocoldate", vi."Typeofsubmission",
    ve."Createuser", ve."CreateUsername", ve."CreateFullname", ve."Createdate", ve."Modifyuser", ve."ModifyUsername",
    ve."ModifyFullname", ve."Modifydate", vi."StatusId", vi."Status", ve."TypeId", ve."Type", ve."SubtypeId", ve."SubtypeName",
    ve."EventId", ve."EventName", ve."EventNotdic", ve."Executedate", ve."ExecutorId", ve."ExecutorCode",
    COALESCE(ve."ExecutorName", ve."ExecutorNotdic") AS "ExecutorName", vi."RegionId", ve."ExecutorNotdic",
    ve."ResultId", ve."ResultName", ve."ResultNotdic", ve."Note", ve."Unloadingdate", ve."IdVitrmse"
FROM "HelpItems" h
JOIN "V_composition_ipra" vi ON vi."IId" = h.pid
LEFT JOIN "DicHelpCategorys" hc ON hc.id = h.helpcategory
LEFT JOIN "V_composition_execute" ve ON ve."ReId" = h.rehabexecute;
