-- Seed data for a first start: system parameters, users and rights, dictionaries and a small
-- sample configuration (one company, two substations, three metering points with meters,
-- one scheme, one group) with a month of data up to today.

------------------------------------------------------------------------------------------
-- system parameters (t_sysparam: idparam, paramtype, paramname, val, paramdescr)
------------------------------------------------------------------------------------------
INSERT INTO t_sysparam VALUES
 (1, 1, 'DB_VERSION', '5.0.0', 'Database version'),
 (2, 1, 'MIN_VERS_ARM', '0.0.0.0', 'Minimal version of the ARM viewer'),
 (3, 1, 'MIN_VERS_MANUAL', '0.0.0.0', 'Minimal version of ecManual'),
 (4, 1, 'MIN_VERS_CONF', '0.0.0.0', 'Minimal version of Conf'),
 (5, 1, 'MIN_VERS_MAIL', '0.0.0.0', 'Minimal version of MailServer'),
 (6, 1, 'MIN_VERS_REPORT', '0.0.0.0', 'Minimal version of the report generator'),
 (8, 1, 'USE_CHANNELS', '0', 'Use the channel list (t_channels) instead of A+/A-/R+/R-'),
 (9, 1, 'DIV_FOR_PATH', ' / ', 'Separator of node paths'),
 (10, 1, 'GLOBAL_COUNT', '0', 'Global counters'),
 (11, 1, 'UPDATE_ENABLE', '0', 'Self-update through the database'),
 (12, 1, 'USE_MAILER_SECTORS', '0', 'Mail server sectors'),
 (13, 1, 'MAKETS_STORE_DEPTH', '365', 'Days the makets are kept'),
 (14, 1, 'MAKETS_LOG_DEPTH', '90', 'Days the maket logs are kept'),
 (15, 1, 'EXTEND_CONF_TREE', '0', 'Extended configuration tree'),
 (16, 1, 'SORTNUM_READONLY', '0', 'Sort numbers read only'),
 (17, 1, 'USE_MS_ARCHIVEDATA', '0', 'Keep maket data rows'),
 (18, 1, 'SAVE_BILLING', '0', 'Billing numbers per meter'),
 (19, 1, 'MIN_TREE_LEVEL', 'OBJECT', 'Node type of the consumer level'),
 (20, 1, 'DB_LANG', 'uk', 'Language of the database texts'),
 (21, 1, 'CHECK_SYNC_METER', '0', 'Check meter time synchronisation'),
 (22, 1, 'DEF_METER_MINSYNC', '5', 'Default minimal time difference, s'),
 (23, 1, 'DEF_METER_MAXSYNC', '600', 'Default maximal time difference, s'),
 (24, 1, 'COMPANY_ID', '0', 'Own company'),
 (25, 1, 'USE_DST', '0', 'Daylight saving time'),
 (26, 1, 'USE_LAST_AUTOREAD', '0', 'Use the last meter reading'),
 (27, 1, 'SCRIPT_DEEP', '1', 'Days scripts look back'),
 (28, 1, 'DEFAULT_REQUEST_DEEP', '1', 'Days a request looks back'),
 (29, 1, 'SALDO_PRECISION', '3', 'Balance precision'),
 (30, 1, 'SALDO_CALC_DEEP', '1', 'Days balances look back'),
 (31, 1, 'REMOTE_TASK_TIMEOUT', '60', 'Remote task timeout, s'),
 (40, 2, 'TARIF_NAME', '1', 'T1'),
 (41, 2, 'TARIF_NAME', '2', 'T2'),
 (42, 2, 'TARIF_NAME', '3', 'T3'),
 (43, 2, 'TARIF_NAME', '4', 'T4'),
 (50, 2, 'ETYPE', '0', 'All'),
 (51, 2, 'ETYPE', '1', 'Electricity'),
 (52, 2, 'ETYPE', '2', 'Heat'),
 (53, 2, 'ETYPE', '3', 'Water'),
 (54, 2, 'ETYPE', '4', 'Gas'),
 (60, 2, 'VOC_SOB', '1', 'Login'),
 (61, 2, 'VOC_SOB', '2', 'Logout'),
 (62, 2, 'VOC_SOB', '3', 'Error'),
 (63, 2, 'VOC_SOB', '4', 'Connection'),
 (64, 2, 'VOC_SOB', '13', 'Request error'),
 (65, 2, 'VOC_SOB', '17', 'Connection of a linked point'),
 (70, 2, 'VOC_PORTMODE', '0', 'Off'),
 (71, 2, 'VOC_PORTMODE', '1', 'Polling'),
 (80, 2, 'VOC_SECTOR', '1', 'Sector 1'),
 (90, 2, 'MAKET_CLASS', '1', '30817'),
 (100, 2, 'SCRIPT_TYPE', '0', 'Check'),
 (101, 2, 'SCRIPT_TYPE', '1', 'Calculation'),
 (110, 2, 'TP_ULINK', '0', 'Nodes'),
 (111, 2, 'TP_ULINK', '1', 'Schemes'),
 (112, 2, 'TP_ULINK', '2', 'Groups'),
 (113, 2, 'TP_ULINK', '3', 'Points'),
 (114, 2, 'TP_ULINK', '4', 'Reports'),
 (115, 2, 'TP_ULINK', '5', 'Makets'),
 (116, 2, 'TP_ULINK', '6', 'Transports'),
 (117, 2, 'TP_ULINK', '7', 'DB functions'),
 (120, 2, 'TP_ULINK', '100', 'All applications'),
 (121, 2, 'TP_ULINK', '101', 'ARM'),
 (122, 2, 'TP_ULINK', '102', 'Conf'),
 (123, 2, 'TP_ULINK', '106', 'MailServer'),
 (124, 2, 'TP_ULINK', '109', 'ecManual'),
 (125, 2, 'TP_ULINK', '200', 'Functions');

------------------------------------------------------------------------------------------
-- users and rights
-- admin / admin        : full access to every program (group 1)
-- blocked / blocked    : blocked account (isblocked = 1), login refused with result 3
-- noaccess / noaccess  : valid account whose group has NO_ACCESS (0) to all programs,
--                        login refused with result 5 (user has no access to the program)
-- pwd = Cryptor_RENSAVIA.Enc(password.PadRight(12)); dbpwd = Enc('postgres'.PadRight(12))
------------------------------------------------------------------------------------------
INSERT INTO web_groups VALUES (1, 'Administrators'), (2, 'Blocked'), (3, 'No access');

INSERT INTO web_users (id, un, pwd, fio, idgr, isblocked, isclosed, dbun, dbpwd) VALUES
 (1, 'admin', 'zzEwmNTsR0tfX8hNLnvvkA==', 'Administrator', 1, 0, 0, 'postgres', 'feAburlxfeZC0M2VEZXkNA=='),
 (2, 'blocked', 'WRBT6l2hrmvSoISal/567A==', 'Blocked user', 2, 1, 0, 'postgres', 'feAburlxfeZC0M2VEZXkNA=='),
 (3, 'noaccess', 'dSn0uIh3mmQSEAKwqgF1/g==', 'User without program access', 3, 0, 0, 'postgres', 'feAburlxfeZC0M2VEZXkNA==');
SELECT setval('web_users_id_seq', 3);

-- group rights: all nodes, schemes, groups, points, reports, makets, transports (idlink 0 = all)
-- and AppList.ALL (100) with FULL_ACCESS (0xFFFF); group 3 has ALL with NO_ACCESS (0)
INSERT INTO web_grouplink (idgr, tp, idlink)
SELECT g, tp, 0 FROM unnest(ARRAY[1, 2, 3]) g, generate_series(0, 7) tp;
INSERT INTO web_grouplink (idgr, tp, idlink) VALUES
 (1, 100, 65535), (2, 100, 65535), (3, 100, 0);
-- the same per user, for a login that reads the user's own rows (UseGroupAccess = false)
INSERT INTO web_userlink (iduser, tp, idlink)
SELECT u.id, l.tp, l.idlink FROM web_users u JOIN web_grouplink l ON l.idgr = u.idgr;

------------------------------------------------------------------------------------------
-- dictionaries
------------------------------------------------------------------------------------------
-- parenttype: ids of the node types a node may be put under, space separated; -1 = never
-- added by hand
INSERT INTO sp_typenode (idtype, typedenom, typename, parenttype) VALUES
 (1, 'COMPANY', 'Company', ' 0 '),
 (2, 'OBJECT', 'Object', ' 0 1 2 '),
 (3, 'SHINA', 'Bus', ' 2 '),
 (10, 'FIDER', 'Metering point', ' 1 2 3 '),
 (11, 'METER', 'Meter', ' -1 '),
 (12, 'CALCDATA', 'Calculated parameter', ' 1 2 3 20 21 '),
 (13, 'LINK', 'Link to a point', ' 1 2 3 '),
 (20, 'CDDIR', 'Folder of calculated parameters', ' 0 1 2 '),
 (21, 'CDDIRGROUP', 'Group of calculated parameters', ' 20 21 '),
 (22, 'TARIFF', 'Tariff', ' 20 21 '),
 (30, 'MUDIR', 'Folder of devices', ' -1 ');

INSERT INTO sp_typeschet (idtypeschet, nametypeschet, vendor, etype, schetmode, nametype) VALUES
 (1, 'CE301', 'Energomera', 1, 1, 'CE301'),
 (2, 'NIK 2303', 'NIK', 1, 1, 'NIK 2303'),
 (3, 'Manual', 'Manual', 1, 0, 'Manual'),
 (143, 'DC24', 'Data concentrator', 1, 1, 'DC24');

INSERT INTO sp_grcom (idgrcom, nametype, value) VALUES (1, '30 min', 30), (2, '60 min', 60);

INSERT INTO sp_typefiders (idtypefider, nametype) VALUES (0, 'Consumer'), (1, 'Feeder');

INSERT INTO sp_seasonw (idstree, name) VALUES (1, 'Winter'), (2, 'Summer');

INSERT INTO sp_zonenames (idzone, namezone, numzone, color) VALUES (1, 'Peak', 1, 16711680), (2, 'Half-peak', 2, 16776960), (3, 'Night', 3, 255);
-- one season for the whole year in each day-zone scheme, zones as 30-minute slot ranges:
-- night 00:00-07:00 and 23:00-24:00, peak 07:00-11:00 and 17:00-21:00, half-peak otherwise
INSERT INTO t_seasons (idseason, idstree, nameseason, startdt, enddt) VALUES
 (1, 1, 'Winter', '2000-01-01', null), (2, 2, 'Summer', '2000-01-01', null);
INSERT INTO t_seasonsmonth (idseason, idmonth) SELECT s, m FROM generate_series(1, 2) s, generate_series(1, 12) m;
INSERT INTO t_zoneswork (idseason, idzone, startw, endw)
SELECT s, z, b, e FROM generate_series(1, 2) s,
  (VALUES (3, 1, 14), (1, 15, 22), (2, 23, 34), (1, 35, 42), (2, 43, 46), (3, 47, 48)) AS w(z, b, e);

INSERT INTO sp_unit (idunit, nameunit, sikoef, sortnum) VALUES (1, 'kWh', 1, 1), (2, 'kvarh', 1, 2);

-- channels: dr 1..4 = A+, A-, R+, R-
INSERT INTO sp_quality (idparam, txt, dr, etype, typeparam, unitref) VALUES
 (1, 'Active energy import', 1, 1, 0, 1),
 (2, 'Active energy export', 2, 1, 0, 1),
 (3, 'Reactive energy import', 3, 1, 0, 2),
 (4, 'Reactive energy export', 4, 1, 0, 2);
INSERT INTO t_channels (noderef, paramref, cname, integration, unitref) VALUES
 (1, 1, 'A+', 0, 1), (2, 2, 'A-', 0, 1), (3, 3, 'R+', 0, 2), (4, 4, 'R-', 0, 2);

------------------------------------------------------------------------------------------
-- sample configuration
------------------------------------------------------------------------------------------
-- calculation type of a point in a node's balance: 10 incoming, 20 outgoing, 40 both (the
-- unbalance analysis); the point editor lists the types above 0
INSERT INTO sp_typecalc (idtypecalc, nametypecalc) VALUES (10, 'Incoming'), (20, 'Outgoing'), (40, 'Incoming and outgoing');
INSERT INTO t_fiders (idfiders, idtypefider, namefider, data_set, modify_date, etype, ismanual, eiccode, idtypecalc) VALUES
 (1, 1, 'Feeder 1', '2024-01-01', '2024-01-01', 1, 0, '62Z0000000000011', 10),
 (2, 1, 'Feeder 2', '2024-01-01', '2024-01-01', 1, 0, '62Z0000000000022', 20),
 (3, 0, 'Consumer 3', '2024-01-01', '2024-01-01', 1, 1, '62Z0000000000033', 20),
 (4, 1, 'DCU 1', '2024-01-01', '2024-01-01', 1, 0, null, null);
-- the channel a point's incoming / outgoing energy is read from (1 A+, 2 A-, 0 none), as the
-- point editor stores it for its calculation type
INSERT INTO t_fidersparam (idfiders, paramname, val) VALUES
 (1, 'CALC_DR_IN', '1'), (1, 'CALC_DR_OUT', '0'), (2, 'CALC_DR_IN', '0'), (2, 'CALC_DR_OUT', '1'),
 (3, 'CALC_DR_IN', '0'), (3, 'CALC_DR_OUT', '1');

-- drmeter: channels the meter records, bits 1, 2, 4, 8 = A+, A-, R+, R-; meter 4 is the data concentrator
-- (type 143) of point 4, which ecManual's mass operations need
INSERT INTO t_schet (idschet, idfiders, idtypeschet, idgrcom, serial, dt_start, isactive, idsubtypeschet, drmeter) VALUES
 (1, 1, 1, 1, 100001, '2024-01-01', 1, -1, 15),
 (2, 2, 1, 1, 100002, '2024-01-01', 1, -1, 15),
 (3, 3, 2, 1, 100003, '2024-01-01', 1, -1, 3),
 (4, 4, 143, 1, 200001, '2024-01-01', 1, -1, 0);

INSERT INTO t_conftree (idnode, typedenom, nodename, objref, parentref, sortnum, etype) VALUES
 (1, 'COMPANY', 'Demo company', 0, 0, 1, 0),
 (2, 'OBJECT', 'Substation 1', 0, 1, 1, 0),
 (3, 'FIDER', 'Feeder 1', 1, 2, 1, 1),
 (4, 'METER', 'CE301 100001', 1, 3, 1, 1),
 (5, 'FIDER', 'Feeder 2', 2, 2, 2, 1),
 (6, 'METER', 'CE301 100002', 2, 5, 1, 1),
 (7, 'OBJECT', 'Substation 2', 0, 1, 2, 0),
 (8, 'FIDER', 'Consumer 3', 3, 7, 1, 1),
 (9, 'METER', 'NIK 2303 100003', 3, 8, 1, 1);

-- node parameters: definitions, the node types that carry them, one value
INSERT INTO sp_typenodeparam (idparam, paramdenom, nameparam, paramtype, defval, withhistory) VALUES
 (1, 'USE_MANUAL', 'Manual data entry', 'NUM', '0', 0),
 (2, 'READONLY', 'Read only', 'NUM', '0', 0);
SELECT setval('sp_typenodeparam_idparam_seq', 2);
INSERT INTO sp_typenodeparamset (typedenom, paramdenom) VALUES
 ('FIDER', 'USE_MANUAL'), ('CALCDATA', 'USE_MANUAL'), ('COMPANY', 'READONLY'), ('OBJECT', 'READONLY'), ('FIDER', 'READONLY');
INSERT INTO t_nodeparam (idnode, paramdenom, paramval, dateval) VALUES (8, 'USE_MANUAL', '1', '2024-01-01');

INSERT INTO t_tree (idtree, nametree, etype) VALUES (1, 'Main scheme', 1);
SELECT setval('t_tree_idtree_seq', 1);
INSERT INTO t_treemembers (idtree, idmember) VALUES (1, 1), (1, 2), (1, 3);

-- parentref -1: a point that stands in the group itself (not through a subgroup)
INSERT INTO gr_descr (idgr, namegr, parentref, sortnum, islevel) VALUES (1, 'Substation 1 total', 0, 1, 0);
INSERT INTO gr_sostav (idgr, idfiders, dr, znak, parentref) VALUES (1, 1, 1, 1, -1), (1, 2, 1, 1, -1);

-- mail server: one e-mail transport (combine_bitmap 1; sector 1, empty time window, so the scheduler
-- never runs it on its own; makets written to the folder "outbox" beside the exe and attached) with
-- one active task (combine_bitmap 1) sending the profile of the two feeders (values as 0.000) as
-- profile_<yyyyMMdd>.txt
INSERT INTO ms_maket (idmaket, maketname, idclass, is_sql) VALUES (1, 'Profile 30 min', '4', 0);
INSERT INTO ms_transport (idtransport, transportname, direction, idsector, periodity, week_schedule, retry_number,
                          connection_start, connection_finish, combine_bitmap, email_sender, email_smtp_addres, email_smtp_port, outbox)
VALUES (1, 'Demo e-mail', 'O', 1, 0, 0, 0, '00:00', '00:00', 1, 'arm@localhost', '127.0.0.1', 25, 'outbox');
INSERT INTO ms_tasks (idtask, taskname, idmaket, idtransport, combine_bitmap, filemask, email_addres_list, email_subject,
                      draplus, draminus, number_mask, decimal_separator)
VALUES (1, 'Daily profile', 1, 1, 1, 'profile_<yyyyMMdd>.txt', 'operator@localhost', 'Daily profile', 1, 0, '0.000', '.');
INSERT INTO ms_mailfiders (idtask, subelement_id, subelement_type, codeinmaket, draplus, sortnum) VALUES
 (1, 1, 'F', '62Z0000000000011', 1, 1), (1, 2, 'F', '62Z0000000000022', 1, 2);
INSERT INTO t_mailertree (idnode, namenode, objref, parentref, sortnum) VALUES
 (1, 'Makets', null, 0, 1), (2, 'Daily profile', 1, 1, 1);

------------------------------------------------------------------------------------------
-- sample data: 30-minute profile (d_gr30), meter interval values (d_gr) and midnight readings
-- (d_autoread) for A+ and A- of the three points, from 31 days ago up to today; no losses, so
-- the value without losses (real_val2) equals the value with them (real_val)
------------------------------------------------------------------------------------------
INSERT INTO d_gr30 (val, real_val, real_val2, val_pokaz, rcode, idfiders, dt, ind, dr, h25, integrity, pr_val)
SELECT v, v, v, null, 100, f, dt,
       (extract(hour FROM dt) * 2 + extract(minute FROM dt) / 30)::integer + 1, d, 0, 100, null
  FROM generate_series(1, 3) f, generate_series(1, 2) d,
       generate_series(current_date - 31, current_date + interval '23 hours 30 minutes', interval '30 minutes') dt,
       LATERAL (SELECT round((f * 10 + (3 - d) * 5 + 8 * sin(extract(epoch FROM dt) / 7200.0))::numeric, 3)::double precision AS v) x;

-- the meters record 30-minute intervals (sp_grcom 1), so their interval values equal the profile
INSERT INTO d_gr (idfiders, dt, ind, val, rcode, val_pokaz, dr, h25, rounded)
SELECT idfiders, dt, ind, val, rcode, null, dr, h25, null FROM d_gr30;

INSERT INTO d_autoread (idfiders, dt, dr, zn1, zn2, zn3, zn4, rcode)
SELECT f.idfiders, day, f.dr, round((10000 + coalesce(s.tot, 0))::numeric, 3), round((6000 + coalesce(s.tot, 0) * 0.6)::numeric, 3),
       round((4000 + coalesce(s.tot, 0) * 0.4)::numeric, 3), 0, 100
  FROM (SELECT DISTINCT idfiders, dr FROM d_gr30) f
  CROSS JOIN generate_series(current_date - 31, current_date, interval '1 day') day
  LEFT JOIN LATERAL (SELECT sum(val) AS tot FROM d_gr30 g
                      WHERE g.idfiders = f.idfiders AND g.dr = f.dr AND g.dt < day) s ON true;

INSERT INTO d_jurnal (idfiders, dt, idsob, info) VALUES
 (1, current_date - 2 + interval '10 hours', 1, 'Power on'),
 (2, current_date - 1 + interval '11 hours', 2, 'Cover opened');

------------------------------------------------------------------------------------------
-- stored SQL (sqlqry): row 0 is the ExecProc dispatcher call; rows n hold the statements of
-- ExecProc(n, ...) with $1, $2, ... for its arguments in the order the forms pass them
-- (insert: key, shown columns; update: shown columns, key; delete: key)
------------------------------------------------------------------------------------------
INSERT INTO sqlqry (sql_id, sql_type, sql_str, descr) VALUES
 (0, 'PG', 'select execproc({0}, ''{1}'')', 'ExecProc dispatcher'),
 (101, 'PG', 'insert into sp_shina (idshina, nameshina, etype) values ($1, $2, $3)', 'sp_Shina_Insert'),
 (102, 'PG', 'update sp_shina set nameshina = $1 where idshina = $2', 'sp_Shina_Update'),
 (103, 'PG', 'delete from sp_shina where idshina = $1', 'sp_Shina_Delete'),
 (104, 'PG', 'insert into sp_typefiders (idtypefider, nametype) values ($1, $2)', 'sp_TypeFiders_Insert'),
 (105, 'PG', 'update sp_typefiders set nametype = $1 where idtypefider = $2', 'sp_TypeFiders_Update'),
 (106, 'PG', 'delete from sp_typefiders where idtypefider = $1', 'sp_TypeFiders_Delete'),
 (107, 'PG', 'insert into sp_typeschet (idtypeschet, nametypeschet, nametype) values ($1, $2, $2)', 'sp_TypeSchet_Insert'),
 (108, 'PG', 'update sp_typeschet set nametype = $1 where idtypeschet = $2', 'sp_TypeSchet_Update'),
 (109, 'PG', 'delete from sp_typeschet where idtypeschet = $1', 'sp_TypeSchet_Delete'),
 (110, 'PG', 'insert into sp_grcom (idgrcom, nametype, value) values ($1, $2, $3)', 'sp_GRCom_Insert'),
 (111, 'PG', 'update sp_grcom set nametype = $1, value = $2 where idgrcom = $3', 'sp_GRCom_Update'),
 (112, 'PG', 'delete from sp_grcom where idgrcom = $1', 'sp_GRCom_Delete'),
 (113, 'PG', 'insert into sp_typeport (idtypeport, nametypeport) values ($1, $2)', 'sp_TypePort_Insert'),
 (114, 'PG', 'update sp_typeport set nametypeport = $1 where idtypeport = $2', 'sp_TypePort_Update'),
 (115, 'PG', 'delete from sp_typeport where idtypeport = $1', 'sp_TypePort_Delete'),
 (116, 'PG', 'insert into gr_descr (idgr, namegr) values ($1, $2)', 'gr_Descr_Insert'),
 (117, 'PG', 'update gr_descr set namegr = $1 where idgr = $2', 'gr_Descr_Update'),
 (118, 'PG', 'delete from gr_sostav where idgr = $1; delete from gr_descr where idgr = $1', 'gr_Descr_Delete'),
 (119, 'PG', 'insert into t_objects (idobjects, nameobjects, descr) values ($1, $2, $3)', 't_Objects_Insert'),
 (120, 'PG', 'update t_objects set nameobjects = $1, descr = $2 where idobjects = $3', 't_Objects_Update'),
 (121, 'PG', 'delete from t_objects where idobjects = $1', 't_Objects_Delete'),
 (126, 'PG', 'insert into t_tree (idtree, nametree, etype) values ($1, $2, $3)', 't_Tree_Insert'),
 (127, 'PG', 'update t_tree set nametree = $1, etype = $2 where idtree = $3', 't_Tree_Update'),
 (128, 'PG', 'delete from t_treemembers where idtree = $1; delete from t_tree where idtree = $1', 't_Tree_Delete'),
 (131, 'PG', 'update sp_paramaddr set paramname = $1, paramaddr = $2, paramdiv = $3, paramtimeout = $4 where idparam = $5', 'sp_ParamAddr_Update'),
 (213, 'PG', 'insert into t_shina (idsh, descr) values ($1, $2)', 't_Shina_Insert'),
 (214, 'PG', 'update t_shina set descr = $1 where idsh = $2', 't_Shina_Update'),
 (245, 'PG', 'delete from t_shina where idsh = $1', 't_Shina_Delete'),
 (233, 'PG', 'insert into t_switch (sw_id, sw_name, sw_state) values ($1, $2, $3)', 't_Switch_Insert'),
 (234, 'PG', 'update t_switch set sw_name = $1, sw_state = $2 where sw_id = $3', 't_Switch_Update'),
 (235, 'PG', 'delete from t_switch where sw_id = $1', 't_Switch_Delete'),
 (500, 'PG', 'update t_schet set idtypeschet = $2 where idschet = $1', 't_schet type (detail insert)'),
 (501, 'PG', 'update t_schet set serial = $1 where idschet = $2', 't_schet serial (detail update)'),
 (502, 'PG', 'update t_schet set idtypeschet = null where idschet = $1', 't_schet type (detail delete)'),
 (201, 'PG', 'delete from t_schetparam where idschet = $1 and paramname = $2; insert into t_schetparam (idschet, paramname, val) values ($1, $2, $3)',
  'UpdateStartEndPerForMeter: meter, VAL_POKAZ_START*/END* name, reading, label'),
 (202, 'PG', 'delete from t_schetparam where idschet = $1 and paramname like $2', 'RemoveStartEndPerForMeterCommon: meter, name pattern'),
 (203, 'PG', 'insert into t_schetparam (idschet, paramname, val) values ($1, $2, $3)', 'Add_t_schetparam: meter, name, value, label'),
 (204, 'PG', 'delete from t_schetparam where idschet = $1 and paramname = $2', 'Del_t_schetparam: meter, name'),
 -- the dates come as the to_timestamp(''text'',''format'') expression the forms build
 (205, 'PG', 'update t_schet set idfiders = $1, idtypeschet = $2, idgrcom = $3, serial = $4, dt_start = to_timestamp(split_part($5, '''''''', 2), split_part($5, '''''''', 4)), dt_end = to_timestamp(split_part($6, '''''''', 2), split_part($6, '''''''', 4)), dt_modify = now() where idschet = $8',
  'UPDATE_d_schet_dt_start: point, meter type, graph type, serial, start, end (or null), 0, meter'),
 (20001, 'PG', 'insert into sh_groups (gr_id, gr_name) values ($1, $2)', 'sh_groups_Insert'),
 (20002, 'PG', 'update sh_groups set gr_name = $1 where gr_id = $2', 'sh_groups_Update'),
 (20003, 'PG', 'delete from sh_groups where gr_id = $1', 'sh_groups_Delete');

-- statements read by DM.GetSQL(id, args) (String.Format placeholders)
INSERT INTO sqlqry (sql_id, sql_type, sql_str, descr) VALUES
 (13, 'PG', 'select j.dt, f.namefider, j.idsob, fgetsobdescr(j.idfiders, j.idsob, j.dt) as descr from d_jurnal j join t_fiders f on f.idfiders = j.idfiders where j.idfiders in ({0}) and j.dt >= to_date(''{1}'', ''dd.mm.yyyy'') and j.dt < to_date(''{2}'', ''dd.mm.yyyy'') order by j.dt, f.namefider',
  'event journal of points: {0} points, {1} from, {2} to (dd.MM.yyyy)'),
 (32, 'PG', 'select v as "Value", n as "Name" from (values (1, ''1 min''), (5, ''5 min''), (10, ''10 min''), (15, ''15 min''), (30, ''30 min''), (60, ''1 h''), (180, ''3 h''), (720, ''12 h''), (1440, ''24 h'')) p(v, n) order by v',
  'polling periods of a port, minutes'),
 (63, 'PG', 'select d.day, count(l.dt) filter (where l.idtypemes = 4) as runs, count(l.dt) filter (where l.idtypemes = 4 and coalesce(l.val, 0) = 0) as successful, count(l.dt) filter (where l.idtypemes = 13) as errors, coalesce(sum(l.val) filter (where l.idtypemes = 5), 0)::integer as minutes from generate_series({1}::timestamp, {2}::timestamp, interval ''1 day'') d(day) left join d_log l on l.idports = {0} and l.dt >= d.day and l.dt < d.day + interval ''1 day'' group by d.day order by d.day',
  'request analysis: per day of a port runs/successful/errors/minutes; {0} port, {1} {2} from/to as to_date');

-- the mail task's maket 1 (Paradox by its number) is built from a template: a line per point with
-- its code and the day's 30-minute values
INSERT INTO ms_template (idmaket, templatemaket) VALUES
 (1, '<header>Profile<CRLF/></header><body><C_GROUP type="FIDER"><EIC/>;<GR1_50 devider=";"/><CRLF/></C_GROUP></body>');
-- a report tab of the scheme window on such a template for its browser view (a line break is <br/>):
-- the chosen points' A+ profile of a day
INSERT INTO ms_maket (idmaket, maketname, idclass, is_sql) VALUES (2, 'Profile 30 min, report tab', '4', 0);
INSERT INTO ms_template (idmaket, templatemaket) VALUES
 (2, '<header>Profile<br/></header><body><C_GROUP type="FIDER"><EIC/>;<GR1_50 devider=";"/><br/></C_GROUP></body>');
INSERT INTO t_report_tabs (tab_id, tab_name, tab_drs, tab_show_dtbegin, tab_show_dtend, tab_template_ref) VALUES (1, 'Profile 30 min', '1', 1, 0, 2);
SELECT setval(pg_get_serial_sequence('t_report_tabs', 'tab_id'), 1);

-- the class of the makets the maket type book adds (DetailVocTypeMaket writes idclass '4'), which
-- the mail task editor (AddTask) lists its maket types by
INSERT INTO t_sysparam (idparam, paramtype, paramname, val, paramdescr) VALUES (91, 2, 'MAKET_CLASS', '4', 'Maket type book');

-- a report for «Выполнить отчет» (FormExecReport): A+ consumption of each point per day of the
-- period, one row per point and day from cell A2 down (rep_elementlist: field, column, row, show 2 = in data, sort)
INSERT INTO rep_report (r_id, r_gid, r_name, r_arm, r_xls, r_template, r_info) VALUES (1, 0, 'Daily consumption of points', 1, 0, '', '');
SELECT setval(pg_get_serial_sequence('rep_report', 'r_id'), 1);
INSERT INTO rep_param (p_id, p_gid, p_name, sql_txt, sql_mode) VALUES (1, 1, 'A+ per day',
  'select f.namefider, cast(g.dt as date) as day, round(sum(g.val)::numeric, 3) as val from d_gr30 g join t_fiders f on f.idfiders = g.idfiders'
  || ' where g.idfiders in ({0}) and g.dr = 1 and g.dt >= ''{2}'' and g.dt < ''{3}'' group by f.namefider, cast(g.dt as date)', '0');
INSERT INTO rep_paramlist (paramlistid, reportref, paramref, paramcoord, datacoord, datadirect, objdirect, groupfieldname, useinsert)
VALUES (1, 1, 1, 'A2:C2', 'A2', 0, 0, 'nogroup', 0);
INSERT INTO rep_object (o_id, o_plid) VALUES (1, 1), (2, 1), (3, 1);
INSERT INTO rep_elementlist (paramlistref, fieldname, colnum, rownum, isshow, sortind) VALUES
  (1, 'namefider', 1, 2, 2, 1), (1, 'day', 2, 2, 2, 2), (1, 'val', 3, 2, 2, 0);

-- limits of point 1 under zone kind 1 (t_limits, as Conf's limits book writes them): power 30 in the
-- peak zone (limit type 1, half-hours over it), consumption 400 a month in each zone (type 2, months over it)
INSERT INTO t_limits (idnode, idzonekind, idzone, limittype, startdt, val)
SELECT idnode, 1, z, t, '2000-01-01', v FROM t_conftree, (VALUES (1, 1, 30.0), (-1, 2, 400.0)) AS l(z, t, v)
 WHERE typedenom = 'FIDER' AND objref = 1;

-- data sources (sp_list TYPESOURCE): the main one and a backup, which the transfers between sources offer
INSERT INTO sp_list (denom, val, name_param) VALUES ('TYPESOURCE', '0', 'Main'), ('TYPESOURCE', '100', 'Backup');
-- the day-zone seasons run to a set end (fViewLimits finds a half-hour's zone by startdt <= dt <= enddt)
UPDATE t_seasons SET enddt = '2100-01-01' WHERE enddt IS NULL;

-- connection types of a poll point (PortForm: 1 network address and port, 2 serial port, 3 modem on a serial port)
INSERT INTO sp_typeport (idtypeport, nametypeport) VALUES (1, 'TCP/IP'), (2, 'RS-232/485'), (3, 'Modem');

-- the poll point editor (PortForm) stores a poll point through stored statements 219 (new) and 220 (change);
-- the last connection comes as MainVar.cDTime (dd.MM.yyyy HH:mm:ss)
INSERT INTO sqlqry (sql_id, sql_type, sql_str, descr) VALUES
 (219, 'PG', 'insert into t_ports (idports, nameports, rsport, rsspeed, ipadres, ipport, ismodem, modemstr, period, lastconn, active, timeoffset, repeatcnt, idtypeport, iduspd, readtm, writetm, writedelay, handhtm, etype, portmode, reserveport) values ($1, $2, $3, $4, $5, $6, $7, $8, $9, to_timestamp($10, ''DD.MM.YYYY HH24:MI:SS''), $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22)', 't_Ports_Insert'),
 (220, 'PG', 'update t_ports set nameports = $1, rsport = $2, rsspeed = $3, ipadres = $4, ipport = $5, ismodem = $6, modemstr = $7, period = $8, lastconn = to_timestamp($9, ''DD.MM.YYYY HH24:MI:SS''), active = $10, timeoffset = $11, repeatcnt = $12, idtypeport = $13, iduspd = $14, readtm = $15, writetm = $16, writedelay = $17, handhtm = $18, etype = $19, portmode = $20, reserveport = $21 where idports = $22', 't_Ports_Update');
