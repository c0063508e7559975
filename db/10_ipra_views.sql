-- Реестр ИПРА: представления V_ipra_All, V_ipra_All_Temp, V_ipra_All_executor
-- (столбцы названы так, как EF отображает свойства VIpraAll / VIpraAllTemp / VIpraAllExecutor).
-- Исполнено = запись исполнения (RehabEventExecutes) со статусом 1 «Выполнено» (отказ, статус 2, не исполнение);
-- просрочено = не исполнено, а срок (periodto мероприятия или ТСР) прошел.

CREATE VIEW "V_ipra_All" AS
SELECT
    a.id AS "Id",
    a.tuser AS "Tuser",
    u.username AS "Username",
    u.fullname AS "Fullname",
    a.createdate AS "Createdate",
    a.hid AS "Hid",
    a.type AS "Type",
    a.type::text AS "TypeStr",
    a.status AS "StatusId",
    st.value AS "Status",
    a.county AS "CountyId",
    cn.name AS "County",
    a.region AS "RegionId",
    rg.name AS "Region",
    a.oiv AS "OivId",
    oi.name AS "Oiv",
    a.executor_pid AS "ExecutorPidId",
    ep.name AS "ExecutorPid",
    a.executor AS "ExecutorId",
    ex.name AS "Executor",
    a."Guid" AS "Guid",
    a.oktmo AS "Oktmo",
    a.version AS "Version",
    a.buro AS "BuroId",
    b.mseid AS "BuroMseid",
    b.shortname AS "BuroShortname",
    b.fullname AS "BuroFullname",
    b.number AS "BuroNumber",
    b.orgname AS "BuroOrgname",
    a.recipient AS "RecipientId",
    ro.name AS "RecipientName",
    ro.address AS "RecipientAddress",
    ro.recipienttype AS "RecipienttypeId",
    rt.value AS "Recipienttype",
    a.mseid AS "Mseid",
    a.number AS "Number",
    a.protocolnum AS "Protocolnum",
    a.protocoldate AS "Protocoldate",
    a."Typeofsubmission" AS "Typeofsubmission",
    a.detailsadjustable AS "Detailsadjustable",
    ad.number AS "DetailsadjustableNumber",
    ad.dateissue AS "DetailsadjustableDateIssue",
    ad.guid AS "DetailsadjustableGuid",
    a.isforchild AS "Isforchild",
    CASE WHEN a.isforchild THEN 'Ребенок' ELSE 'Взрослый' END AS "IsforchildStr",
    a.person AS "PersonId",
    p.mseid AS "PersonMseid",
    concat_ws(' ', p.lastname, p.firstname, p.secondname) AS "PersonFio",
    p.lastname AS "PersonLastname",
    p.firstname AS "PersonFirstname",
    p.secondname AS "PersonSecondname",
    coalesce(date_part('year', age(current_date, p.birthdate))::int, p.years) AS "PersonYears",
    p.snils AS "PersonSnils",
    p.birthdate AS "PersonBirthdate",
    p.sex AS "PersonSex",
    CASE p.sex WHEN 1 THEN 'Мужской' WHEN 2 THEN 'Женский' END AS "PersonSexStr",
    p.citizenship AS "PersonCitizenshipId",
    ct.value AS "PersonCitizenship",
    p.hasnolivingaddress AS "PersonHasnolivingaddress",
    CASE WHEN p.hasnolivingaddress THEN 'Да' ELSE 'Нет' END AS "PersonHasnolivingaddressStr",
    p.hasnoregaddress AS "PersonHasnoregaddress",
    CASE WHEN p.hasnoregaddress THEN 'Да' ELSE 'Нет' END AS "PersonHasnoregaddressStr",
    (SELECT coalesce(pa.value, concat_ws(', ', pa.zipcode, pa.place, pa.street, pa.house, pa.corpus, pa.building, pa.appartment))
       FROM "PersonAddress" pa WHERE pa.pid = p.id ORDER BY pa.type, pa.id LIMIT 1) AS "PersonAddress",
    p.email AS "Email",
    p.identitydoc AS "PersonIdentitydocId",
    pd.type AS "PersonIdentitydocTypeId",
    pdt.value AS "PersonIdentitydocType",
    pd.series AS "PersonIdentitydocSeries",
    pd.number AS "PersonIdentitydocNumber",
    pd.issuer AS "PersonIdentitydocIssuer",
    pd.issuedate AS "PersonIdentitydocIssuedate",
    p.placeofbirth AS "PersonPlaceofbirth",
    p.floorofliving AS "PersonFloorofliving",
    p.primaryprofession AS "PersonPrimaryprofession",
    p.primaryprofessionexperience AS "PersonPrimaryprofessionexperience",
    p.qualification AS "PersonQualification",
    p.currentjob AS "PersonCurrentjob",
    p.notworkyears AS "PersonNotworkyears",
    p.employmentorientationexists AS "PersonEmploymentorientationexists",
    CASE WHEN p.employmentorientationexists THEN 'Да' ELSE 'Нет' END AS "PersonEmploymentorientationexistsStr",
    p.isregisteredinemploymentservice AS "PersonIsregisteredinemploymentservice",
    CASE WHEN p.isregisteredinemploymentservice THEN 'Да' ELSE 'Нет' END AS "PersonIsregisteredinemploymentserviceStr",
    a.representative AS "RepresentativeId",
    rp.lastname AS "RepresentativeLastname",
    rp.firstname AS "RepresentativeFirstname",
    rp.secondname AS "RepresentativeSecondname",
    rp.snils AS "RepresentativeSnils",
    rp.birthdate AS "RepresentativeBirthdate",
    rp.citizenship AS "RepresentativeCitizenshipId",
    rp.authoritydoc AS "RepresentativeAuthoritydocId",
    a.liferestrictions AS "LiferestrictionsId",
    lr.selfcare AS "LiferestrictionsSelfcareId",
    lr.moving AS "LiferestrictionsMovingId",
    lr.orientation AS "LiferestrictionsOrientationId",
    lr.communication AS "LiferestrictionsCommunicationId",
    lr.learn AS "LiferestrictionsLearnId",
    lr.work AS "LiferestrictionsWorkId",
    lr.behaviorcontrol AS "LiferestrictionsBehaviorcontrolId",
    a.isfirst AS "Isfirst",
    CASE WHEN a.isfirst THEN 'Да' ELSE 'Нет' END AS "IsfirstStr",
    a.enddate AS "Enddate",
    a.enddateclass AS "Enddateclass",
    a.issuedate AS "Issuedate",
    a.isagreed AS "Isagreed",
    CASE WHEN a.isagreed THEN 'Да' ELSE 'Нет' END AS "IsagreedStr",
    a.lastnamehead AS "Lastnamehead",
    a.firstnamehead AS "Firstnamehead",
    a.secondnamehead AS "Secondnamehead",
    a.developdate AS "Developdate",
    a.examdate AS "Examdate",
    a.decisiondate AS "Decisiondate",
    a.disabilitygroup AS "DisabilitygroupId",
    dg.value AS "Disabilitygroup",
    a.disabilitycause AS "DisabilitycauseId",
    dc.value AS "Disabilitycause",
    a.disabilitycauseother AS "Disabilitycauseother",
    a.disabilityenddate AS "Disabilityenddate",
    a.disabilityendclass AS "Disabilityendclass",
    a.sentorgname AS "Sentorgname",
    a.sentorgogrn AS "Sentorgogrn",
    a.sentorgaddress AS "Sentorgaddress",
    a.rehabpotential AS "RehabpotentialId",
    rpo.value AS "Rehabpotential",
    a.rehabprognoz AS "RehabprognozId",
    rpr.value AS "Rehabprognoz",
    a.isdisabilitygroupprimary AS "Isdisabilitygroupprimary",
    CASE WHEN a.isdisabilitygroupprimary THEN 'Да' ELSE 'Нет' END AS "IsdisabilitygroupprimaryStr",
    a.disabilitygroupdate AS "Disabilitygroupdate",
    a.isintramural AS "Isintramural",
    CASE WHEN a.isintramural THEN 'Да' ELSE 'Нет' END AS "IsintramuralStr",
    a.needcarconclusion AS "Needcarconclusion",
    CASE WHEN a.needcarconclusion THEN 'Да' ELSE 'Нет' END AS "NeedcarconclusionStr",
    a.palliativecareneeded AS "Palliativecareneeded",
    CASE WHEN a.palliativecareneeded THEN 'Да' ELSE 'Нет' END AS "PalliativecareneededStr",
    ev.cnt_all AS "CntAllEvents",
    ts.cnt_all1 AS "CntAllTsrs1",
    ts.cnt_all2 AS "CntAllTsrs2",
    hl.cnt_all AS "CntAllHelps",
    ev.cnt_ex AS "CntExEvents",
    ts.cnt_ex1 AS "CntExTsrs1",
    ts.cnt_ex2 AS "CntExTsrs2",
    hl.cnt_ex AS "CntExHelps",
    (ev.cnt_delay + ts.cnt_delay)::int AS "CntDelay"
FROM "IPRA" a
LEFT JOIN "DicUsers" u ON u.id = a.tuser
LEFT JOIN "DicStatuses" st ON st.id = a.status
LEFT JOIN "DicCountys" cn ON cn.id = a.county
LEFT JOIN "DicRegions" rg ON rg.id = a.region
LEFT JOIN "DicOiv" oi ON oi.id = a.oiv
LEFT JOIN "DicExecutors" ep ON ep.id = a.executor_pid
LEFT JOIN "DicExecutors" ex ON ex.id = a.executor
LEFT JOIN "Buros" b ON b.id = a.buro
LEFT JOIN "RecipientOrgs" ro ON ro.id = a.recipient
LEFT JOIN "DicRecipientTypеs" rt ON rt.id = ro.recipienttype
LEFT JOIN "AdjustableIpra" ad ON ad.id = a.detailsadjustable
LEFT JOIN "Persons" p ON p.id = a.person
LEFT JOIN "DicCitizenships" ct ON ct.id = p.citizenship
LEFT JOIN "PersonDocs" pd ON pd.id = p.identitydoc
LEFT JOIN "DicPersonDocTypes" pdt ON pdt.id = pd.type
LEFT JOIN "RepPersons" rp ON rp.id = a.representative
LEFT JOIN "LifeRestrictions" lr ON lr.id = a.liferestrictions
LEFT JOIN "DicDisabilityGroups" dg ON dg.id = a.disabilitygroup
LEFT JOIN "DicDisabilityCauses" dc ON dc.id = a.disabilitycause
LEFT JOIN "DicRehabPotentials" rpo ON rpo.id = a.rehabpotential
LEFT JOIN "DicRehabPrognozs" rpr ON rpr.id = a.rehabprognoz
CROSS JOIN LATERAL (
    SELECT count(*) AS cnt_all,
           count(*) FILTER (WHERE e.status = 1) AS cnt_ex,
           count(*) FILTER (WHERE e.executedate IS NULL AND g.periodto < current_date) AS cnt_delay
      FROM "RehabEventSections" s
      JOIN "RehabEventGroups" g ON g.pid = s.id
      LEFT JOIN "RehabEventExecutes" e ON e.id = g.rehabexecute
     WHERE s.pid = a.id) ev
CROSS JOIN LATERAL (
    SELECT count(*) FILTER (WHERE ti.type = 1) AS cnt_all1,
           count(*) FILTER (WHERE ti.type <> 1) AS cnt_all2,
           count(*) FILTER (WHERE ti.type = 1 AND e.status = 1) AS cnt_ex1,
           count(*) FILTER (WHERE ti.type <> 1 AND e.status = 1) AS cnt_ex2,
           count(*) FILTER (WHERE e.executedate IS NULL AND tt.periodto < current_date) AS cnt_delay
      FROM "TSRitems" ti
      JOIN "TSRtypes" tt ON tt.pid = ti.id
      LEFT JOIN "RehabEventExecutes" e ON e.id = tt.rehabexecute
     WHERE ti.pid = a.id) ts
CROSS JOIN LATERAL (
    SELECT count(*) AS cnt_all,
           count(*) FILTER (WHERE e.status = 1) AS cnt_ex
      FROM "HelpItems" h
      LEFT JOIN "RehabEventExecutes" e ON e.id = h.rehabexecute
     WHERE h.pid = a.id) hl;

-- То же с отметкой временной выборки (TempGrants: Pid - заголовок выборки, IdSel - выбранная ИПРА)
CREATE VIEW "V_ipra_All_Temp" AS
SELECT v.*, t."Pid", t."IdSel"
FROM "V_ipra_All" v
LEFT JOIN (SELECT DISTINCT ON ("IdSel") "Pid", "IdSel" FROM "TempGrants" ORDER BY "IdSel", "Pid" DESC) t ON t."IdSel" = v."Id";

-- Исполнители, участвующие в ИПРА: 1 - исполнитель ИПРА, 2 - мероприятий, 3 - ТСР, 4 - услуг (по строке на участие)
CREATE VIEW "V_ipra_All_executor" AS
SELECT a.id AS "Id", a.executor AS "Executor1Id", NULL::int AS "Executor2Id", NULL::int AS "Executor3Id", NULL::int AS "Executor4Id"
  FROM "IPRA" a WHERE a.executor IS NOT NULL
UNION
SELECT s.pid, NULL, e.executor, NULL, NULL
  FROM "RehabEventSections" s
  JOIN "RehabEventGroups" g ON g.pid = s.id
  JOIN "RehabEventExecutes" e ON e.id = g.rehabexecute
 WHERE e.executor IS NOT NULL
UNION
SELECT ti.pid, NULL, NULL, e.executor, NULL
  FROM "TSRitems" ti
  JOIN "TSRtypes" tt ON tt.pid = ti.id
  JOIN "RehabEventExecutes" e ON e.id = tt.rehabexecute
 WHERE e.executor IS NOT NULL
UNION
SELECT h.pid, NULL, NULL, NULL, e.executor
  FROM "HelpItems" h
  JOIN "RehabEventExecutes" e ON e.id = h.rehabexecute
 WHERE e.executor IS NOT NULL;
