-- Строки, на которые код опирается по id: роли, регион 64 (по умолчанию в User_edit), первый администратор.

INSERT INTO "DicRoles" (id, code, name, description) VALUES
    (1, 'ipra_admin', 'Администратор', 'Администрирование системы'),
    (2, 'ipra_reg', 'Региональный пользователь', 'Данные своего региона'),
    (3, 'ipra_ved', 'Пользователь ведомства', 'Данные своего ОИВ'),
    (4, 'ipra_org', 'Пользователь организации', 'Данные своей организации-исполнителя');

INSERT INTO "DicCountys" (id, shname, name) VALUES (1, 'ПФО', 'Приволжский федеральный округ');

INSERT INTO "DicRegions" (id, county, shname, name) VALUES (64, 1, '64', 'Саратовская область');

-- userpass — хеш пароля (PasswordHasher, PBKDF2); здесь пароль admin
INSERT INTO "DicUsers" (id, username, userpass, fullname, role, region) VALUES
    (1, 'admin', 'AQAAAAIAAYagAAAAEB1+JKIxFg62844dm4Spk+2UM3RSYw5NQSizch2lcBUaGhbA2SLNPRQr59A1VJ1jzQ==', 'Администратор', 1, 64);

-- ОИВ региона 64 по сферам (id как у сфер DicPropertyForms 1–6); без них пользователь не сохраняется (RegisterModel.OivId)
INSERT INTO "DicOiv" (id, shname, name) VALUES
    (1, 'Минздрав', 'Министерство здравоохранения Саратовской области'),
    (2, 'Минтруд', 'Министерство труда и социальной защиты Саратовской области'),
    (3, 'Минобр', 'Министерство образования Саратовской области'),
    (4, 'Комитет по занятости', 'Комитет по труду и занятости населения Саратовской области'),
    (5, 'Минкультуры', 'Министерство культуры Саратовской области'),
    (6, 'Минспорт', 'Министерство молодежной политики и спорта Саратовской области');

-- Вышестоящая организация верхнего уровня региона 64: под ней в карточке заводятся ведомства и организации (DicExecutor_edit требует Pid)
INSERT INTO "DicExecutors" (id, region, code, shname, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate) VALUES
    (1, 64, '64', 'Правительство области', 'Правительство Саратовской области', false, false, false, false, true, false, now());

SELECT setval(pg_get_serial_sequence('"DicRoles"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicCountys"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicRegions"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicUsers"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicOiv"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicExecutors"', 'id'), 100);
