-- Строки, на которые код опирается по id: роли, регион 64 (по умолчанию в User_edit), первый администратор.

INSERT INTO "DicRoles" (id, code, name, description) VALUES
    (1, 'ipra_admin', 'Администратор', 'Администрирование системы'),
    (2, 'ipra_reg', 'Региональный пользователь', 'Данные своего региона'),
    (3, 'ipra_ved', 'Пользователь ведомства', 'Данные своего ОИВ'),
    (4, 'ipra_org', 'Пользователь организации', 'Данные своей организации-исполнителя');

INSERT INTO "DicCountys" (id, shname, name) VALUES (1, 'ПФО', 'Приволжский федеральный округ');

INSERT INTO "DicRegions" (id, county, shname, name) VALUES (64, 1, '64', 'Саратовская область');

INSERT INTO "DicUsers" (id, username, userpass, fullname, role, region) VALUES
    (1, 'admin', 'admin', 'Администратор', 1, 64);

SELECT setval(pg_get_serial_sequence('"DicRoles"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicCountys"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicRegions"', 'id'), 100);
SELECT setval(pg_get_serial_sequence('"DicUsers"', 'id'), 100);
