-- PostgreSQL schema for the suite (database "EnergoCenter", schema version 5.0.0).
-- Worked out from the SQL in the programs: tables and columns as the code reads and writes
-- them, ids integer, times timestamp, measured values double precision (the code casts them
-- to numeric where it rounds). db/load.sh creates the database and loads this file, then
-- db/seed.sql with the rows a first start needs.

-- The code compares varchar columns with integers (t_sysparam.val > 0, p.idports = fp.val);
-- MainVar.CriticalUpdate creates this cast at a login as postgres, it is made here up front.
CREATE CAST (varchar AS integer) WITH INOUT AS IMPLICIT;

-- ids handed out by DM.GetNewId (seq_idFider, seq_idNode, seq_idSchet) and other callers
CREATE SEQUENCE seq_idfider START 1000;
CREATE SEQUENCE seq_idnode START 1000;
CREATE SEQUENCE seq_idschet START 1000;
CREATE SEQUENCE seq_idtask_t_masstasks;
CREATE SEQUENCE seq_idarc_ms_archive;
CREATE SEQUENCE rseq_objects;

------------------------------------------------------------------------------------------
-- system parameters, users and rights
------------------------------------------------------------------------------------------
CREATE TABLE t_sysparam (
    idparam integer PRIMARY KEY,
    paramtype integer,
    paramname varchar(50),
    val varchar(255),
    paramdescr text
);
CREATE INDEX ix_sysparam_name ON t_sysparam(paramname);

-- Application users. pwd = Cryptor_RENSAVIA.Enc(password.PadRight(12)) (ChUserPasswordF).
-- idgr: the user's rights group (web_grouplink.idgr). isblocked <> 0: login refused, result 3;
-- isclosed <> 0: account closed, result 2. dbun/dbpwd: the DB login the programs connect
-- with after the user is checked (dbpwd encrypted like pwd; empty = keep the dialog's login).
CREATE TABLE web_groups (
    idgr integer PRIMARY KEY,
    namegr varchar(100)
);
CREATE TABLE web_users (
    id serial PRIMARY KEY,
    un varchar(50) NOT NULL UNIQUE,
    pwd varchar(255),
    fio varchar(255),
    idgr integer DEFAULT 0,
    isblocked integer DEFAULT 0,
    isclosed integer DEFAULT 0,
    dbun varchar(50),
    dbpwd varchar(255),
    email varchar(255),
    phone varchar(50),
    dt_create timestamp DEFAULT now()
);
-- tp: 0 nodes, 1 schemes, 2 groups, 3 fiders, 4 reports, 5 makets, 6 transports, 7 DB functions
-- (idlink = object id, 0 = all); 100..199 application (AppList) with idlink = AppAccess level;
-- 200 functions (idlink = t_functree.idnode).
CREATE TABLE web_grouplink (
    idgr integer NOT NULL,
    tp integer NOT NULL,
    idlink integer NOT NULL
);
CREATE TABLE web_userlink (
    iduser integer NOT NULL,
    tp integer NOT NULL,
    idlink integer NOT NULL
);
CREATE TABLE t_functree (
    idnode integer PRIMARY KEY,
    parentref integer DEFAULT 0,
    typedenom varchar(20),
    nodename varchar(255),
    class text,
    active integer DEFAULT 1,
    sortnum integer DEFAULT 0
);

CREATE TABLE d_log (
    idsession integer,
    dt timestamp,
    idports integer,
    idtypemes integer,
    mes text,
    val double precision,
    iduser integer,
    idapp integer,
    host_ip varchar(50),
    host_name varchar(255)
);
CREATE INDEX ix_d_log_dt ON d_log(dt);

CREATE TABLE d_work_event (
    dt timestamp,
    eventcode integer,
    src integer,
    objref integer,
    subobjref integer,
    val varchar(250),
    descr text
);

CREATE TABLE t_userdll (
    fname varchar(255),
    isactive integer DEFAULT 1,
    module varchar(50),
    minversion varchar(20),
    menutext varchar(255)
);

-- stored SQL: DM.GetSQL(id) and the ExecProc dispatcher (row sql_id = 0)
CREATE TABLE sqlqry (
    sql_id integer NOT NULL,
    sql_type varchar(10) NOT NULL,
    sql_str text,
    descr text,
    PRIMARY KEY (sql_id, sql_type)
);

------------------------------------------------------------------------------------------
-- dictionaries
------------------------------------------------------------------------------------------
CREATE TABLE sp_typenode (
    idtype integer PRIMARY KEY,
    typedenom varchar(20) NOT NULL UNIQUE,
    typename varchar(100),
    parenttype varchar(255),
    typepic text,
    valsql text
);

CREATE TABLE sp_typeschet (
    idtypeschet integer PRIMARY KEY,
    nametypeschet varchar(100),
    vendor varchar(100),
    etype integer DEFAULT 1,
    schetmode integer DEFAULT 0,
    nametype varchar(100),
    idprotocol integer,
    kolvodr integer DEFAULT 4,
    sort_id integer DEFAULT 0
);

CREATE TABLE sp_usertypeschet (
    idsubtype serial PRIMARY KEY,
    idbasictype integer,
    nametype varchar(100),
    ismanual integer DEFAULT 0,
    sort_id integer DEFAULT 0
);

-- column order: VocGrCom edits the first two columns after the key (name, value)
CREATE TABLE sp_grcom (
    idgrcom integer PRIMARY KEY,
    nametype varchar(100),
    value integer,
    namegrcom varchar(100),
    idtypeschet integer,
    modify_date timestamp
);

CREATE TABLE sp_typefiders (
    idtypefider integer PRIMARY KEY,
    nametype varchar(100)
);

CREATE TABLE sp_list (
    denom varchar(50) NOT NULL,
    val varchar(50),
    name_param varchar(255),
    isro integer DEFAULT 0,
    isvisible integer DEFAULT 1,
    val_attach text
);

CREATE TABLE sp_seasonw (
    idstree integer PRIMARY KEY,
    name varchar(100)
);

CREATE TABLE sp_zonenames (
    idzone integer PRIMARY KEY,
    namezone varchar(100),
    numzone integer,
    color integer
);

CREATE TABLE sp_quality (
    idparam integer PRIMARY KEY,
    txt varchar(255),
    dr integer,
    etype integer DEFAULT 1,
    typeparam integer DEFAULT 0,
    unitref integer,
    usekoef integer DEFAULT 1
);

CREATE TABLE sp_unit (
    idunit integer PRIMARY KEY,
    nameunit varchar(50),
    sikoef double precision DEFAULT 1,
    sortnum integer DEFAULT 0
);

CREATE TABLE sp_typekoef (
    idtypekoef integer PRIMARY KEY,
    koefdenom varchar(50),
    koefname varchar(255)
);

CREATE TABLE sp_typedate (
    idtypedate integer PRIMARY KEY,
    datename varchar(100)
);

CREATE TABLE sp_typecalc (
    idtypecalc integer PRIMARY KEY,
    nametypecalc varchar(100)
);

CREATE TABLE sp_typenodeparam (
    idparam serial PRIMARY KEY,
    paramdenom varchar(50) UNIQUE,
    nameparam varchar(255),
    paramtype varchar(10) DEFAULT 'STR',
    defval varchar(255),
    vocsql text,
    valsql text,
    withhistory integer DEFAULT 0,
    etype integer DEFAULT 0,
    idgroup integer DEFAULT 0,
    ishint integer DEFAULT 0
);

CREATE TABLE sp_typenodeparamset (
    typedenom varchar(20),
    paramdenom varchar(50)
);

CREATE TABLE sp_typeport (
    idtypeport integer PRIMARY KEY,
    nametypeport varchar(100)
);

-- buses (per resource type) and the other small reference books of the vocabulary forms
CREATE TABLE sp_shina (
    idshina integer PRIMARY KEY,
    nameshina varchar(255),
    etype integer DEFAULT 1
);
CREATE TABLE t_shina (
    idsh integer PRIMARY KEY,
    descr varchar(255)
);
CREATE TABLE t_switch (
    sw_id integer PRIMARY KEY,
    sw_name varchar(255),
    sw_state integer DEFAULT 0
);
CREATE TABLE sh_groups (
    gr_id integer PRIMARY KEY,
    gr_name varchar(255)
);
CREATE TABLE sp_paramaddr (
    idparam integer PRIMARY KEY,
    paramname varchar(255),
    paramaddr varchar(50),
    paramdiv double precision DEFAULT 1,
    paramtimeout integer DEFAULT 0
);

CREATE TABLE sp_trans (
    idtrans integer PRIMARY KEY,
    nametrans varchar(255),
    typetrans integer DEFAULT 0,
    npp integer DEFAULT 0
);

------------------------------------------------------------------------------------------
-- configuration tree, points (fiders), meters
------------------------------------------------------------------------------------------
CREATE TABLE t_conftree (
    idnode integer PRIMARY KEY DEFAULT nextval('seq_idnode'),
    typedenom varchar(20) NOT NULL,
    nodename varchar(255),
    objref integer DEFAULT 0,
    parentref integer DEFAULT 0,
    sortnum integer DEFAULT 0,
    etype integer DEFAULT 0
);
CREATE INDEX ix_conftree_parent ON t_conftree(parentref);
CREATE INDEX ix_conftree_obj ON t_conftree(objref, typedenom);

CREATE TABLE t_fiders (
    idfiders integer PRIMARY KEY DEFAULT nextval('seq_idfider'),
    idobjects integer DEFAULT 0,
    idtypefider integer DEFAULT 0,
    namefider varchar(255),
    data_set timestamp,
    modify_date timestamp,
    etype integer DEFAULT 1,
    ismanual integer DEFAULT 0,
    idformula integer,
    calcdatadr integer,
    idtypecalc integer,
    eiccode varchar(50),
    isactive integer DEFAULT 1
);

CREATE TABLE t_fidersparam (
    idfiders integer NOT NULL,
    paramname varchar(50) NOT NULL,
    val varchar(255),
    PRIMARY KEY (idfiders, paramname)
);

CREATE TABLE t_fiderskoef (
    idfiders integer NOT NULL,
    dtstart timestamp,
    dtend timestamp,
    koef double precision DEFAULT 1,
    ku_h double precision DEFAULT 1,
    ku_l double precision DEFAULT 1,
    ki_h double precision DEFAULT 1,
    ki_l double precision DEFAULT 1
);

CREATE TABLE t_fiderlink (
    idmaster integer,
    idslave integer
);

-- Column order matters: AddCalcFromTemplate inserts positionally (22 values).
CREATE TABLE t_schet (
    idschet integer PRIMARY KEY DEFAULT nextval('seq_idschet'),
    idfiders integer,
    idtypeschet integer,
    idgrcom integer,
    serial bigint,
    dt_start timestamp,
    dt_end timestamp,
    descr varchar(255),
    iduspd integer,
    dt_modify timestamp,
    np integer,
    callnum varchar(50),
    needsync integer DEFAULT 0,
    minsync integer DEFAULT 5,
    maxsync integer DEFAULT 600,
    meterpassw varchar(50),
    drmeter integer DEFAULT 0,
    isactive integer DEFAULT 1,
    meterkoef double precision DEFAULT 1,
    calcperiod integer DEFAULT 30,
    addr varchar(50),
    idsubtypeschet integer DEFAULT -1
);
CREATE INDEX ix_schet_fider ON t_schet(idfiders);

CREATE TABLE t_schetparam (
    idschet integer NOT NULL,
    paramname varchar(50) NOT NULL,
    val varchar(255),
    idbp integer
);

CREATE TABLE t_nodeparam (
    idnode integer NOT NULL,
    paramdenom varchar(50) NOT NULL,
    paramval varchar(255),
    dateval timestamp DEFAULT '2000-01-01',
    iduser integer,
    dateval2 timestamp
);
CREATE INDEX ix_nodeparam ON t_nodeparam(idnode, paramdenom);

CREATE TABLE t_tree (
    idtree serial PRIMARY KEY,
    nametree varchar(255),
    etype integer DEFAULT 1
);
CREATE TABLE t_treemembers (
    idtree integer NOT NULL,
    idmember integer NOT NULL
);

CREATE TABLE gr_descr (
    idgr integer PRIMARY KEY,
    namegr varchar(255),
    parentref integer DEFAULT 0,
    sortnum integer DEFAULT 0,
    islevel integer DEFAULT 0,
    idbypassfider integer DEFAULT 0,
    bfdirection integer DEFAULT 0
);
CREATE TABLE gr_sostav (
    idgr integer NOT NULL,
    idfiders integer NOT NULL,
    dr integer DEFAULT 1,
    znak integer DEFAULT 1,
    parentref integer
);
CREATE TABLE gr_tree (
    parentref integer,
    sonref integer,
    znak integer DEFAULT 1
);

CREATE TABLE t_channels (
    noderef integer,
    paramref integer,
    cname varchar(100),
    integration integer DEFAULT 0,
    unitref integer
);
CREATE TABLE t_channels_fiders (
    noderef integer,
    fiderref integer
);
CREATE TABLE t_channels_tree (
    idnode integer PRIMARY KEY,
    parentref integer DEFAULT 0,
    typedenom varchar(20),
    nodename varchar(255),
    descrnode text,
    sortnum integer DEFAULT 0
);

CREATE TABLE t_report_tabs (
    tab_id serial PRIMARY KEY,
    tab_name varchar(255),
    tab_active integer DEFAULT 1,
    tab_sortnum integer DEFAULT 0,
    tab_drs varchar(100),
    tab_show_dr integer DEFAULT 1,
    tab_show_dtbegin integer DEFAULT 1,
    tab_show_dtend integer DEFAULT 1,
    tab_show_time integer DEFAULT 0,
    tab_template_ref integer
);

CREATE TABLE rep_report (
    r_id serial PRIMARY KEY,
    r_gid integer DEFAULT 0,
    r_name varchar(255),
    r_arm integer DEFAULT 0,
    r_xls integer
);

------------------------------------------------------------------------------------------
-- measured data
------------------------------------------------------------------------------------------
-- column order as the positional INSERT ... SELECT in MainW.DataTransfer / Recalc / fViewBalanceRP
CREATE TABLE d_gr30 (
    val double precision,
    real_val double precision,
    real_val2 double precision,
    val_pokaz double precision,
    rcode integer,
    idfiders integer NOT NULL,
    dt timestamp NOT NULL,
    ind integer,
    dr integer NOT NULL,
    h25 integer DEFAULT 0,
    integrity double precision,
    pr_val double precision
);
CREATE INDEX ix_d_gr30 ON d_gr30(idfiders, dr, dt);

CREATE TABLE d_gr (
    idfiders integer NOT NULL,
    dt timestamp NOT NULL,
    ind integer,
    val double precision,
    rcode integer,
    val_pokaz double precision,
    dr integer NOT NULL,
    h25 integer DEFAULT 0,
    rounded double precision
);
CREATE INDEX ix_d_gr ON d_gr(idfiders, dr, dt);

CREATE TABLE d_autoread (
    idfiders integer NOT NULL,
    dt timestamp NOT NULL,
    dr integer NOT NULL,
    zn1 double precision,
    zn2 double precision,
    zn3 double precision,
    zn4 double precision,
    rcode integer,
    zn1_tech double precision,
    zn2_tech double precision,
    zn3_tech double precision,
    zn4_tech double precision,
    rcode_tech integer,
    dt_read timestamp
);
CREATE INDEX ix_d_autoread ON d_autoread(idfiders, dr, dt);

CREATE TABLE d_jurnal (
    idfiders integer NOT NULL,
    dt timestamp NOT NULL,
    idsob integer,
    info text,
    duration double precision
);
CREATE INDEX ix_d_jurnal ON d_jurnal(idfiders, dt);

CREATE TABLE d_quality (
    idfiders integer NOT NULL,
    dt timestamp NOT NULL,
    idparam integer,
    val double precision,
    dr integer
);
CREATE INDEX ix_d_quality ON d_quality(idfiders, dt);

------------------------------------------------------------------------------------------
-- functions the tree loaders and the data code call
------------------------------------------------------------------------------------------
-- Meter (t_schet.idschet) of a point at a moment: the one whose period covers p_dt, the
-- current one (dt_end is null) when p_dt is null.
CREATE FUNCTION fgetidschet(p_idfiders integer, p_dt timestamp) RETURNS integer
LANGUAGE sql STABLE AS $$
    SELECT idschet FROM t_schet
     WHERE idfiders = p_idfiders
       AND (CASE WHEN p_dt IS NULL THEN dt_end IS NULL
                 ELSE coalesce(dt_start, '-infinity') <= p_dt AND (dt_end IS NULL OR dt_end > p_dt) END)
     ORDER BY dt_start DESC NULLS LAST, idschet DESC
     LIMIT 1
$$;
-- the code also passes to_timestamp(...) (timestamptz) and to_date(...) values
CREATE FUNCTION fgetidschet(p_idfiders integer, p_dt timestamptz) RETURNS integer
LANGUAGE sql STABLE AS $$ SELECT fgetidschet(p_idfiders, p_dt::timestamp) $$;

-- Nodes related to a node of t_conftree, as a table of ids:
-- p_mode 0: the node, its ancestors and its whole subtree; 1: the node and its subtree;
-- 2: the node and its ancestors.
CREATE FUNCTION nodetree(p_idnode integer, p_mode integer) RETURNS TABLE(id integer)
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE down AS (
        SELECT idnode FROM t_conftree WHERE idnode = p_idnode AND p_mode IN (0, 1)
        UNION
        SELECT c.idnode FROM t_conftree c JOIN down d ON c.parentref = d.idnode
    ), up AS (
        SELECT idnode, parentref FROM t_conftree WHERE idnode = p_idnode AND p_mode IN (0, 2)
        UNION
        SELECT c.idnode, c.parentref FROM t_conftree c JOIN up u ON c.idnode = u.parentref
    )
    SELECT idnode FROM down UNION SELECT idnode FROM up
$$;

-- nodetree for a comma-separated list of node ids
CREATE FUNCTION nodetree2(p_list text, p_mode integer) RETURNS TABLE(id integer)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT n.id
      FROM unnest(string_to_array(p_list, ',')) AS l(x),
           LATERAL nodetree(nullif(trim(l.x), '')::integer, p_mode) n
     WHERE nullif(trim(l.x), '') IS NOT NULL
$$;

-- nodetree for the tree nodes of a comma-separated list of points (t_fiders ids);
-- callers use the result as a scalar column (nodeTreeByFiders(...) as n ... = n)
CREATE FUNCTION nodetreebyfiders(p_list text, p_mode integer) RETURNS SETOF integer
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT n.id
      FROM t_conftree c, LATERAL nodetree(c.idnode, p_mode) n
     WHERE c.typedenom IN ('FIDER', 'CALCDATA', 'LINK')
       AND c.objref IN (SELECT nullif(trim(x), '')::integer
                          FROM unnest(string_to_array(p_list, ',')) AS l(x)
                         WHERE nullif(trim(x), '') IS NOT NULL)
$$;

-- ids of the nodes of type p_typedenom in the subtree of a node
CREATE FUNCTION fgetnodenodesid(p_idnode integer, p_typedenom varchar) RETURNS TABLE(id integer)
LANGUAGE sql STABLE AS $$
    SELECT c.idnode FROM t_conftree c
     WHERE c.idnode IN (SELECT n.id FROM nodetree(p_idnode, 1) n)
       AND c.typedenom = p_typedenom
$$;

-- point ids (t_fiders) of the FIDER/CALCDATA/LINK nodes in the subtree of a node
CREATE FUNCTION fgetnodefidersid(p_idnode integer) RETURNS TABLE(id integer)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT c.objref FROM t_conftree c
     WHERE c.idnode IN (SELECT n.id FROM nodetree(p_idnode, 1) n)
       AND c.typedenom IN ('FIDER', 'CALCDATA', 'LINK')
$$;

-- does the subtree of a node hold a point of resource type p_etype (0 = any)?
CREATE FUNCTION subtreemeterexist(p_idnode integer, p_etype integer) RETURNS boolean
LANGUAGE sql STABLE AS $$
    SELECT EXISTS (
        SELECT 1 FROM t_conftree c JOIN t_fiders f ON f.idfiders = c.objref
         WHERE c.idnode IN (SELECT n.id FROM nodetree(p_idnode, 1) n)
           AND c.typedenom = 'FIDER'
           AND (p_etype = 0 OR f.etype = p_etype))
$$;

------------------------------------------------------------------------------------------
-- views of the trees
------------------------------------------------------------------------------------------
-- ARM viewer tree (LoadArmTree2): every node with the type and serial of the current meter
-- of point nodes (FIDER/LINK) and of METER nodes
CREATE VIEW v_view_tree AS
SELECT t.idnode, t.typedenom, t.nodename, t.objref, t.parentref, t.sortnum, t.etype,
       ts.nametypeschet, m.serial, m.isactive
  FROM t_conftree t
  LEFT JOIN t_schet m
         ON (t.typedenom IN ('FIDER', 'LINK') AND m.idfiders = t.objref
             AND m.idschet = fgetidschet(t.objref, NULL::timestamp))
         OR (t.typedenom = 'METER' AND m.idschet = t.objref)
  LEFT JOIN sp_typeschet ts ON ts.idtypeschet = m.idtypeschet;

-- configuration tree (LoadConfTree2, ConfTreeFullSql): node type data, meter type and
-- mode of METER nodes, del = meter taken out (dt_end set), serial of a point's meter
CREATE VIEW v_conf_tree AS
SELECT t.idnode, t.typedenom, t.nodename, t.objref, t.parentref, t.sortnum, t.etype,
       tn.idtype, tn.typename, tn.parenttype, tn.typepic,
       ts.nametypeschet, coalesce(ts.schetmode, 0) AS schetmode,
       CASE WHEN sch.dt_end IS NULL THEN 0 ELSE 1 END AS del,
       ser.serial
  FROM t_conftree t
  JOIN sp_typenode tn ON tn.typedenom = t.typedenom
  LEFT JOIN t_schet sch ON t.typedenom = 'METER' AND sch.idschet = t.objref
  LEFT JOIN t_schet ser ON t.typedenom IN ('FIDER', 'LINK') AND ser.idfiders = t.objref
        AND ser.idschet = fgetidschet(t.objref, NULL::timestamp)
  LEFT JOIN sp_typeschet ts ON ts.idtypeschet = sch.idtypeschet;

------------------------------------------------------------------------------------------
-- mail server: transports, tasks (makets), archive, requests from the other programs
------------------------------------------------------------------------------------------
-- direction 'O' = sending, 'I' = receiving; combine_bitmap: flags (1 active, 128 continuous,
-- 2048 send to the first success, ...); periodity / week_schedule: schedule codes
CREATE TABLE ms_transport (
    idtransport integer PRIMARY KEY,
    transportname varchar(255),
    direction varchar(1) DEFAULT 'O',
    idsector integer DEFAULT 0,
    periodity integer DEFAULT 0,
    week_schedule integer DEFAULT 0,
    retry_number integer DEFAULT 0,
    connection_start varchar(5) DEFAULT '00:00',
    connection_finish varchar(5) DEFAULT '23:59',
    combine_bitmap integer DEFAULT 0,
    lastsuccesstransfer timestamp,
    lastwrongtransfer timestamp,
    inbox varchar(255),
    outbox varchar(255),
    savefile_path varchar(255),
    savefile_typeftp integer DEFAULT 0,
    email_sender varchar(255),
    email_codepage varchar(50),
    email_smtp_addres varchar(255),
    email_smtp_port integer DEFAULT 25,
    email_smtp_secure_options integer DEFAULT 0,
    email_smtp_auth_type integer DEFAULT 0,
    email_smtp_login varchar(255),
    email_smtp_passwd varchar(255),
    email_smtp_ad_domen varchar(255),
    email_pop3_addres varchar(255),
    email_pop3_port integer DEFAULT 110,
    email_pop3_secure_options integer DEFAULT 0,
    email_pop3_login varchar(255),
    email_pop3_passwd varchar(255),
    email_proxy_addr varchar(255),
    email_proxy_port integer,
    email_proxy_login varchar(255),
    email_proxy_passwd varchar(255),
    uppd_server_addr varchar(255),
    uppd_server_port varchar(10),
    uppd_user varchar(255),
    uppd_password varchar(255),
    web_url varchar(1000),
    web_method varchar(20),
    web_content_type varchar(255),
    web_auth_type integer DEFAULT 0,
    web_user varchar(255),
    web_password varchar(255),
    web_response_ok varchar(1000),
    web_response_fail varchar(1000),
    web_error_tag varchar(255),
    web_usesign integer DEFAULT 0,
    web_idsign integer,
    web_key_path varchar(255)
);

CREATE TABLE ms_maket (
    idmaket integer PRIMARY KEY,
    maketname varchar(255),
    idclass varchar(10),
    is_sql integer DEFAULT 0
);

CREATE TABLE ms_template (
    idmaket integer PRIMARY KEY,
    templatemaket text
);

CREATE TABLE ms_tasks (
    idtask integer PRIMARY KEY,
    taskname varchar(255),
    idmaket integer,
    idtransport integer,
    combine_bitmap integer DEFAULT 0,
    filemask varchar(255),
    objectid varchar(255),
    energyunit integer DEFAULT 0,
    date_mask varchar(50),
    decimal_separator varchar(1),
    number_mask varchar(50),
    zero_value varchar(20),
    null_value varchar(20),
    text_encoding integer DEFAULT 0,
    roundtype integer DEFAULT 0,
    roundplace integer DEFAULT 0,
    draplus integer DEFAULT 0,
    draminus integer DEFAULT 0,
    drrplus integer DEFAULT 0,
    drrminus integer DEFAULT 0,
    qrone integer DEFAULT 0,
    qrtwo integer DEFAULT 0,
    qrthree integer DEFAULT 0,
    qrfour integer DEFAULT 0,
    type_source integer DEFAULT 0,
    usesign integer DEFAULT 0,
    idsign integer DEFAULT 0,
    email_addres_list text,
    email_subject varchar(1000),
    email_inbodytext text,
    convert_to_pdf integer DEFAULT 0,
    use_template_parser integer DEFAULT 0,
    select_node_denom varchar(20),
    sending_node_denom varchar(20),
    email_param_denom varchar(50),
    disable_pokaz_recalc integer DEFAULT 0,
    lastsuccesstransfer timestamp
);

CREATE TABLE ms_tasksparam (
    idtask integer NOT NULL,
    paramname varchar(100) NOT NULL,
    val text,
    dateval timestamp
);

-- subelement_type: 'F' point, 'G' group, 'N' node
CREATE TABLE ms_mailfiders (
    idtask integer NOT NULL,
    subelement_id integer NOT NULL,
    subelement_type varchar(1) DEFAULT 'F',
    codeinmaket varchar(255),
    direction integer DEFAULT 0,
    draplus integer DEFAULT 0,
    draminus integer DEFAULT 0,
    drrplus integer DEFAULT 0,
    drrminus integer DEFAULT 0,
    qrone integer DEFAULT 0,
    qrtwo integer DEFAULT 0,
    qrthree integer DEFAULT 0,
    qrfour integer DEFAULT 0,
    sortnum integer DEFAULT 0,
    usesufix integer DEFAULT 0
);

CREATE TABLE t_mailertree (
    idnode integer PRIMARY KEY,
    namenode varchar(255),
    objref integer,
    parentref integer DEFAULT 0,
    sortnum integer DEFAULT 0
);

CREATE TABLE ms_archive (
    idarc integer PRIMARY KEY DEFAULT nextval('seq_idarc_ms_archive'),
    dt timestamp,
    idtask integer,
    filelink varchar(1000),
    dtdata timestamp,
    ismanual integer DEFAULT 0,
    result varchar(1000),
    maketbody text,
    transportref integer,
    isdel integer DEFAULT 0
);
CREATE INDEX ix_ms_archive_task ON ms_archive(idtask, dtdata);

CREATE TABLE ms_archivedata (
    idarc_ref integer,
    fidersid integer,
    dr integer,
    data_code varchar(100),
    data_val double precision,
    rcode integer,
    row_code varchar(100)
);

CREATE TABLE ms_archiverows (
    idarc integer,
    idrow integer,
    typerow integer,
    textrow text,
    status integer,
    dtaccept timestamp
);

CREATE TABLE ms_compensation (
    src_idarc_ref integer,
    dst_idarc_ref integer,
    fidersid integer,
    directionid integer,
    dt timestamp,
    val double precision
);

CREATE TABLE ms_datamanual (
    idfiders integer,
    dr integer,
    ind integer,
    codeinmaket varchar(255),
    value double precision,
    rcode integer,
    datapercentage double precision,
    fullmaket text,
    dt timestamp
);

-- requests the other programs queue for the mail server (command codes, addinfo = args)
CREATE TABLE ms_remoterequest (
    idrequest integer PRIMARY KEY,
    dtrequest timestamp,
    command integer,
    addinfo text,
    dtdata timestamp,
    isdone integer DEFAULT 0
);

CREATE VIEW ms_v_arc AS
SELECT a.idarc, a.dt, a.dtdata, a.idtask, t.taskname, t.idmaket, a.result, a.ismanual
  FROM ms_archive a LEFT JOIN ms_tasks t ON t.idtask = a.idtask;

------------------------------------------------------------------------------------------
-- polling: ports, devices, request tree, remote tasks for the requester service
------------------------------------------------------------------------------------------
CREATE TABLE t_ports (
    idports integer PRIMARY KEY,
    nameports varchar(255),
    idtypeport integer,
    active integer DEFAULT 1,
    portmode integer DEFAULT 0,
    idsector integer DEFAULT 0,
    rsport varchar(50),
    rsspeed varchar(50),
    ipadres varchar(255),
    ipport varchar(10),
    ismodem integer DEFAULT 0,
    modemstr varchar(255),
    period integer DEFAULT 30,
    lastconn timestamp,
    timeoffset integer DEFAULT 0,
    repeatcnt integer DEFAULT 3,
    readtm integer DEFAULT 3000,
    writetm integer DEFAULT 3000,
    writedelay integer DEFAULT 0,
    handhtm integer DEFAULT 0,
    etype integer DEFAULT 1,
    reserveport integer,
    reservportlist varchar(255),
    useevents integer DEFAULT 0,
    iduspd integer,
    passw varchar(255),
    modify_date timestamp
);
CREATE TABLE t_portdescr (
    idports integer,
    idfiders integer,
    asdu varchar(50)
);
CREATE TABLE t_portparam (
    idport integer,
    idparam integer,
    idtype integer,
    active integer DEFAULT 1,
    val varchar(255),
    eventparam varchar(255),
    dt timestamp
);
CREATE TABLE t_portschedule (
    idports integer PRIMARY KEY,
    allmonth integer DEFAULT 1,
    dayofmonth integer DEFAULT 0,
    allweek integer DEFAULT 1,
    dayofweek integer DEFAULT 0,
    alltime integer DEFAULT 1,
    daytimeb timestamp,
    daytimee timestamp
);
CREATE TABLE t_systemuspd (
    iduspd integer PRIMARY KEY,
    nameuspd varchar(255),
    idports integer,
    isactive integer DEFAULT 1,
    asdu varchar(50)
);
CREATE TABLE t_sostavuspd (
    iduspd integer,
    idfiders integer
);
-- typenode: 'GROUP', 'PORT', 'USPD', 'FIDER'
CREATE TABLE t_reqtree (
    idnode integer PRIMARY KEY,
    namenode varchar(255),
    typenode varchar(20),
    objref integer DEFAULT 0,
    parentref integer DEFAULT 0,
    sortnum integer DEFAULT 0
);
CREATE VIEW v_reqtree AS
SELECT t.*,
       coalesce(port.active, uspd.isactive, m.isactive, 1) AS active,
       coalesce(port.portmode, ts.schetmode, 0) AS mode, m.serial,
       coalesce(uspd.asdu, cast(m.callnum AS varchar)) AS callnum, ts.nametypeschet, m.idschet
  FROM t_reqtree t
  LEFT JOIN t_ports port ON port.idports = t.objref AND t.typenode = 'PORT'
  LEFT JOIN t_systemuspd uspd ON uspd.iduspd = t.objref AND t.typenode = 'USPD'
  LEFT JOIN t_fiders f ON f.idfiders = t.objref AND t.typenode = 'FIDER'
  LEFT JOIN t_schet m ON m.idfiders = f.idfiders AND m.idschet = fgetidschet(f.idfiders, NULL::timestamp)
  LEFT JOIN sp_typeschet ts ON ts.idtypeschet = m.idtypeschet;

-- commands for the requester service: devlist "<meter> #<request type>@<param>"
CREATE TABLE remotetasks (
    idtask integer PRIMARY KEY,
    idport integer,
    devlist text,
    dtstart timestamp,
    nametask varchar(255),
    isdone integer DEFAULT 0,
    result text,
    idsession integer
);

CREATE TABLE t_schetextparam (
    idschet integer,
    idport integer,
    idtable smallint,
    active smallint DEFAULT 1,
    deep smallint DEFAULT 1
);

CREATE TABLE d_spec_log (
    dt timestamp,
    task_type integer,
    task_id integer,
    log_text text
);

------------------------------------------------------------------------------------------
-- calculated parameters, formulas, losses, scripts
------------------------------------------------------------------------------------------
CREATE TABLE t_formula (
    idformula integer PRIMARY KEY,
    nameformula varchar(255),
    txt text,
    pic text,
    noderef integer DEFAULT 0,
    period integer DEFAULT 30,
    fmode integer DEFAULT 0,
    formulatemplateref integer,
    roundmode integer DEFAULT 0,
    roundkoef integer DEFAULT 0
);
CREATE TABLE t_formula_member (
    idformula integer,
    idfiders integer,
    idmission integer,
    dr integer,
    loss_mode integer DEFAULT 0,
    sign varchar(1) DEFAULT '+'
);
CREATE TABLE t_formula_member_period (
    id serial PRIMARY KEY,
    idformula integer,
    idfiders integer,
    dr integer,
    datefrom timestamp,
    dateto timestamp
);
CREATE TABLE t_formulaobjects (
    formularef integer,
    objectdenom varchar(50),
    objectid integer
);
CREATE TABLE sp_formulatemplate (
    idformulatemplate integer PRIMARY KEY,
    nameformulatemplate varchar(255),
    txt text,
    pic text,
    period integer DEFAULT 30,
    ftype integer DEFAULT 0
);
CREATE TABLE sp_formulatemplateobjects (
    formulatemplateref integer,
    objectdenom varchar(50),
    objectdescr varchar(255)
);
CREATE TABLE t_loss (
    idloss integer PRIMARY KEY,
    nameloss varchar(255),
    txt text
);
CREATE TABLE t_losstype_member (
    idtype integer,
    idparam integer
);

CREATE TABLE t_calc (
    idfiders integer,
    dtbegin timestamp,
    dtend timestamp,
    calcmode integer DEFAULT 0,
    idsector integer DEFAULT 0,
    modify_date timestamp DEFAULT now()
);

CREATE TABLE t_bypassjournal (
    idfider integer,
    idbpfider integer,
    dt timestamp,
    state varchar(10)
);

CREATE TABLE t_script (
    s_id integer PRIMARY KEY,
    s_name varchar(255),
    s_descr text,
    s_text text,
    s_denom varchar(50),
    s_active integer DEFAULT 1,
    s_type integer DEFAULT 0,
    subtype integer DEFAULT 0,
    idsector integer DEFAULT 0
);
CREATE TABLE t_script_nodes (
    s_ref integer,
    idnode integer,
    isactive integer DEFAULT 1
);
CREATE TABLE t_script_result (
    s_ref integer,
    fider_ref integer,
    dt timestamp,
    res integer,
    reftaskmail integer,
    reftasksms integer
);
CREATE TABLE t_script_email (
    s_ref integer,
    res integer,
    idtask integer,
    repeatcnt integer DEFAULT 0,
    tmsilent integer DEFAULT 0
);
CREATE TABLE t_script_sms (
    s_ref integer,
    res integer,
    phones varchar(1000),
    portref integer,
    repeatcnt integer DEFAULT 0,
    tmsilent integer DEFAULT 0
);
CREATE TABLE t_script_errdescr (
    s_ref integer,
    res integer,
    errdescr text
);

------------------------------------------------------------------------------------------
-- zones, seasons, limits, calendars
------------------------------------------------------------------------------------------
CREATE TABLE t_seasons (
    idseason integer PRIMARY KEY,
    idstree integer,
    nameseason varchar(100),
    startdt timestamp,
    enddt timestamp
);
CREATE TABLE t_seasonsmonth (
    idseason integer,
    idmonth integer
);
CREATE TABLE t_zoneswork (
    idseason integer,
    idzone integer,
    startw integer,
    endw integer
);
-- zone intervals of each season; startw/endw are 30-minute slot numbers (1..48); callers
-- join t_seasonsmonth for the month
CREATE VIEW v_zones AS
SELECT s.idstree, s.idseason, w.idzone, z.namezone, z.numzone, z.color, w.startw, w.endw
  FROM t_seasons s
  JOIN t_zoneswork w ON w.idseason = s.idseason
  LEFT JOIN sp_zonenames z ON z.idzone = w.idzone;
CREATE TABLE t_limits (
    idnode integer,
    idzonekind integer,
    idzone integer,
    limittype integer,
    startdt timestamp,
    val double precision
);
CREATE TABLE t_calendar (
    calendardenom varchar(50),
    dt timestamp,
    daytype integer
);
CREATE TABLE t_vocdate (
    idtypedate integer,
    dateval timestamp
);
CREATE TABLE t_pntkoef (
    idtypekoef integer,
    dt timestamp,
    h_num integer,
    val double precision
);

------------------------------------------------------------------------------------------
-- reports (ARM report tabs, report generator tables)
------------------------------------------------------------------------------------------
CREATE TABLE rep_vocab (
    voc_id integer,
    voc_gid integer,
    voc_param integer,
    voc_txt varchar(255)
);
CREATE TABLE rep_xls (
    x_id integer PRIMARY KEY,
    x_name varchar(255),
    x_ext varchar(10),
    x_bytes bytea
);
CREATE TABLE rep_param (
    p_id integer PRIMARY KEY,
    p_gid integer,
    p_name varchar(255)
);
CREATE TABLE rep_paramlist (
    paramlistid integer PRIMARY KEY,
    reportref integer,
    paramref integer,
    paramcoord varchar(50),
    datacoord varchar(50),
    datadirect integer DEFAULT 0,
    objdirect integer DEFAULT 0,
    groupfieldname varchar(255),
    useinsert integer DEFAULT 0,
    pl_pid integer
);
CREATE TABLE rep_object (
    o_id integer,
    o_plid integer
);
CREATE TABLE rep_elementlist (
    paramlistref integer,
    fieldname varchar(255),
    colnum integer,
    rownum integer,
    isshow integer DEFAULT 1,
    sortind integer DEFAULT 0
);
CREATE TABLE rep_paramelements (
    paramref integer,
    elementname varchar(255)
);
CREATE TABLE d_report (
    idfiders integer,
    dt timestamp,
    reptype integer,
    repdata text
);
CREATE TABLE rs_vocab (
    voc_id integer,
    voc_gid integer,
    voc_txt varchar(255),
    voc_param integer
);
CREATE TABLE rs_param (
    p_id integer PRIMARY KEY,
    p_gid integer,
    p_name varchar(255)
);
CREATE TABLE rt_report (
    r_id integer PRIMARY KEY,
    r_gid integer,
    r_name varchar(255),
    r_xls integer,
    r_template varchar(255),
    r_docmode integer DEFAULT 0,
    r_info text
);
CREATE TABLE rt_paramlist (
    pl_id integer PRIMARY KEY,
    pl_rid integer,
    pl_pid integer,
    pl_x integer,
    pl_y integer,
    pl_insert integer,
    pl_step integer,
    pl_direct integer,
    pl_odirect integer,
    pl_objdirect integer,
    pl_edirect integer,
    pl_zone integer,
    pl_gid integer,
    pl_folder integer,
    pl_param varchar(255)
);
CREATE TABLE rt_object (
    o_id integer,
    o_plid integer,
    o_fid integer,
    o_gid integer,
    sort_id integer
);
CREATE TABLE rt_xls (
    x_id integer PRIMARY KEY,
    x_name varchar(255),
    x_ext varchar(10),
    x_bytes bytea,
    sha1 varchar(64)
);
CREATE TABLE rt_sql (
    sql_pid integer,
    sql_mode integer DEFAULT 0,
    sql_txt text
);

------------------------------------------------------------------------------------------
-- self-update, user filters, mass tasks, misc dictionaries
------------------------------------------------------------------------------------------
CREATE TABLE t_update (
    u_path varchar(1000),
    sha1 varchar(64),
    update_mode integer
);
CREATE TABLE t_update_b (
    u_id integer PRIMARY KEY,
    u_path varchar(1000),
    u_type integer,
    u_mode integer,
    u_date timestamp,
    u_text text
);
CREATE TABLE t_userfilter (
    idfilter integer PRIMARY KEY,
    iduser integer,
    filtername varchar(255),
    typetree integer,
    filterdata text
);
CREATE TABLE t_userfilterparam (
    userid integer,
    paramdenom varchar(50),
    paramname varchar(255)
);
CREATE TABLE sp_filterparam (
    paramdenom varchar(50),
    paramname varchar(255),
    sortid integer
);
CREATE TABLE t_masstasks (
    idtask integer PRIMARY KEY,
    name varchar(255),
    type integer,
    state integer DEFAULT 0,
    data text,
    listeic text,
    userid integer,
    adminid integer,
    dtcreate timestamp DEFAULT now(),
    dtconfirm timestamp,
    dtdone timestamp,
    info text
);
CREATE TABLE t_massfiders (
    idtask integer,
    idf integer,
    eiccode varchar(50),
    iddcu integer,
    idondcu integer,
    status varchar(20),
    error text,
    data text
);
CREATE TABLE t_objects (
    idobjects integer PRIMARY KEY,
    nameobjects varchar(255),
    descr text,
    etype integer DEFAULT 1
);
CREATE TABLE sp_transparam (
    idtrans integer,
    paramdenom varchar(50),
    paramval varchar(255)
);
CREATE TABLE sp_descfirma (
    namefirma varchar(255),
    contractid varchar(50)
);
CREATE TABLE sp_esign (
    idsign integer PRIMARY KEY,
    namesign varchar(255),
    keypath varchar(1000),
    keypwd varchar(255)
);
CREATE TABLE sp_events_pair (
    idsob_begin integer,
    idsob_end integer
);
CREATE TABLE d_events (
    idfiders integer,
    idschet integer,
    dt timestamp,
    idsob integer
);
CREATE TABLE d_multim (
    idfiders integer,
    dt timestamp,
    idparam integer,
    val double precision
);

------------------------------------------------------------------------------------------
-- helper functions the SQL of the programs calls
------------------------------------------------------------------------------------------
-- the code rounds float columns with round(x, n)
CREATE FUNCTION round(double precision, integer) RETURNS double precision
LANGUAGE sql IMMUTABLE AS $$ SELECT round($1::numeric, $2)::double precision $$;

-- ordering key of a profile row: the repeated (25th) hour sorts after the first one
CREATE FUNCTION dt_h25(p_dt timestamp, p_h25 integer) RETURNS timestamp
LANGUAGE sql IMMUTABLE AS $$ SELECT p_dt + coalesce(p_h25, 0) * interval '1 second' $$;

CREATE FUNCTION getdate_db() RETURNS timestamp
LANGUAGE sql STABLE AS $$ SELECT now()::timestamp $$;

-- path of names from the root to a node of t_conftree (p_mode 0: without the node itself)
CREATE FUNCTION nodepath(p_idnode integer, p_mode integer) RETURNS text
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (
        SELECT idnode, parentref, nodename, 0 AS lvl FROM t_conftree WHERE idnode = p_idnode
        UNION ALL
        SELECT c.idnode, c.parentref, c.nodename, u.lvl + 1 FROM t_conftree c JOIN up u ON c.idnode = u.parentref
    )
    SELECT string_agg(nodename, coalesce((SELECT val FROM t_sysparam WHERE paramname = 'DIV_FOR_PATH' LIMIT 1), ' / ')
                      ORDER BY lvl DESC)
      FROM up WHERE p_mode <> 0 OR lvl > 0
$$;

-- path of a point (t_fiders id) in the configuration tree; p_mode 0 without, 1 with its name
CREATE FUNCTION fgetfiderpath(p_idfiders integer, p_mode integer) RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT coalesce(nodepath(c.idnode, p_mode), f.namefider)
      FROM t_fiders f
      LEFT JOIN t_conftree c ON c.objref = f.idfiders AND c.typedenom IN ('FIDER', 'CALCDATA')
     WHERE f.idfiders = p_idfiders
     LIMIT 1
$$;

CREATE FUNCTION fgetfiderpaths(p_mode integer) RETURNS TABLE(objref integer, fiderpath text)
LANGUAGE sql STABLE AS $$
    SELECT c.objref, nodepath(c.idnode, p_mode) FROM t_conftree c WHERE c.typedenom IN ('FIDER', 'CALCDATA')
$$;

-- path of a node of the request tree, names joined by p_div
CREATE FUNCTION fgetportpath(p_idnode integer, p_div varchar) RETURNS text
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (
        SELECT idnode, parentref, namenode, 0 AS lvl FROM t_reqtree WHERE idnode = p_idnode
        UNION ALL
        SELECT r.idnode, r.parentref, r.namenode, u.lvl + 1 FROM t_reqtree r JOIN up u ON r.idnode = u.parentref
    )
    SELECT string_agg(namenode, p_div ORDER BY lvl DESC) FROM up WHERE lvl > 0
$$;

-- nearest node of type p_typedenom on the way from a node to the root (id / name)
CREATE FUNCTION fgetparentnodeid(p_idnode integer, p_typedenom varchar) RETURNS integer
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (
        SELECT idnode, parentref, typedenom, 0 AS lvl FROM t_conftree WHERE idnode = p_idnode
        UNION ALL
        SELECT c.idnode, c.parentref, c.typedenom, u.lvl + 1 FROM t_conftree c JOIN up u ON c.idnode = u.parentref
    )
    SELECT idnode FROM up WHERE typedenom = p_typedenom ORDER BY lvl LIMIT 1
$$;
CREATE FUNCTION fgetparentnode(p_idnode integer, p_typedenom varchar) RETURNS varchar
LANGUAGE sql STABLE AS $$
    SELECT nodename FROM t_conftree WHERE idnode = fgetparentnodeid(p_idnode, p_typedenom)
$$;
-- the same from a metering point: name of the nearest node of type p_typedenom above it
CREATE FUNCTION fgetnamenodetype_veldavo(p_idfiders integer, p_typedenom varchar) RETURNS varchar
LANGUAGE sql STABLE AS $$
    SELECT fgetparentnode(c.idnode, p_typedenom) FROM t_conftree c
     WHERE c.objref = p_idfiders AND c.typedenom IN ('FIDER', 'CALCDATA') LIMIT 1
$$;

-- request tree ids: p_mode 0 node, ancestors and subtree; 1 node and subtree; 2 node and ancestors
CREATE FUNCTION reqtree(p_idnode integer, p_mode integer) RETURNS TABLE(id integer)
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE down AS (
        SELECT idnode FROM t_reqtree WHERE idnode = p_idnode AND p_mode IN (0, 1)
        UNION
        SELECT r.idnode FROM t_reqtree r JOIN down d ON r.parentref = d.idnode
    ), up AS (
        SELECT idnode, parentref FROM t_reqtree WHERE idnode = p_idnode AND p_mode IN (0, 2)
        UNION
        SELECT r.idnode, r.parentref FROM t_reqtree r JOIN up u ON r.idnode = u.parentref
    )
    SELECT idnode FROM down UNION SELECT idnode FROM up
$$;
CREATE FUNCTION reqtree2(p_list text, p_mode integer) RETURNS TABLE(id integer)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT n.id
      FROM unnest(string_to_array(p_list, ',')) AS l(x),
           LATERAL reqtree(nullif(trim(l.x), '')::integer, p_mode) n
     WHERE nullif(trim(l.x), '') IS NOT NULL
$$;

-- serial number of the meter of a point at a moment (null: the current one)
CREATE FUNCTION fgetschetserial(p_idfiders integer, p_dt timestamptz) RETURNS bigint
LANGUAGE sql STABLE AS $$
    SELECT serial FROM t_schet WHERE idschet = fgetidschet(p_idfiders, p_dt)
$$;
CREATE FUNCTION fgetschetserials(p_dt timestamptz) RETURNS TABLE(idfiders integer, serial bigint)
LANGUAGE sql STABLE AS $$
    SELECT f.idfiders, fgetschetserial(f.idfiders, p_dt) FROM t_fiders f
$$;

-- transformer ratios of a point valid at a moment (t_fiderskoef), 1 when none is set
CREATE FUNCTION fgetfiderkoefrow(p_idfiders integer, p_dt timestamptz) RETURNS t_fiderskoef
LANGUAGE sql STABLE AS $$
    SELECT * FROM t_fiderskoef
     WHERE idfiders = p_idfiders
       AND (p_dt IS NULL OR ((dtstart IS NULL OR dtstart <= p_dt) AND (dtend IS NULL OR dtend > p_dt)))
     ORDER BY dtstart DESC NULLS LAST LIMIT 1
$$;
CREATE FUNCTION fgetfiderkoef(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$ SELECT coalesce((fgetfiderkoefrow(p_idfiders, p_dt)).koef, 1) $$;
CREATE FUNCTION fgetfiderkoefau(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$ SELECT fgetfiderkoef(p_idfiders, p_dt) $$;
CREATE FUNCTION fgetfiderkoefi(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$
    SELECT coalesce((r).ki_h / nullif((r).ki_l, 0), 1) FROM (SELECT fgetfiderkoefrow(p_idfiders, p_dt) AS r) x
$$;
CREATE FUNCTION fgetfiderkoefu(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$
    SELECT coalesce((r).ku_h / nullif((r).ku_l, 0), 1) FROM (SELECT fgetfiderkoefrow(p_idfiders, p_dt) AS r) x
$$;
CREATE FUNCTION fgetfiderkoefih(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$ SELECT coalesce((fgetfiderkoefrow(p_idfiders, p_dt)).ki_h, 1) $$;
CREATE FUNCTION fgetfiderkoefil(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$ SELECT coalesce((fgetfiderkoefrow(p_idfiders, p_dt)).ki_l, 1) $$;
CREATE FUNCTION fgetfiderkoefuh(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$ SELECT coalesce((fgetfiderkoefrow(p_idfiders, p_dt)).ku_h, 1) $$;
CREATE FUNCTION fgetfiderkoeful(p_idfiders integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$ SELECT coalesce((fgetfiderkoefrow(p_idfiders, p_dt)).ku_l, 1) $$;

-- consumption of a point in one direction over [p_dtbeg, p_dtend) that the unbalance analysis
-- compares: the sum of its 30-minute values with the transformer ratios (null without data)
CREATE FUNCTION consumptionforunbalance(p_idfiders integer, p_dr integer, p_dtbeg timestamp, p_dtend timestamp)
RETURNS double precision
LANGUAGE sql STABLE AS $$
    SELECT sum(real_val) FROM d_gr30 WHERE idfiders = p_idfiders AND dr = p_dr AND dt >= p_dtbeg AND dt < p_dtend $$;

-- value of a node parameter valid at a moment (latest dateval not after p_dt)
CREATE FUNCTION nodeparam(p_idnode integer, p_paramdenom varchar, p_dt timestamptz) RETURNS varchar
LANGUAGE sql STABLE AS $$
    SELECT paramval FROM t_nodeparam
     WHERE idnode = p_idnode AND paramdenom = p_paramdenom AND (p_dt IS NULL OR dateval <= p_dt)
     ORDER BY dateval DESC LIMIT 1
$$;
-- current parameters of a node
CREATE FUNCTION node_params(p_idnode integer) RETURNS TABLE(paramname varchar, paramval varchar)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT ON (paramdenom) paramdenom, paramval FROM t_nodeparam
     WHERE idnode = p_idnode AND dateval <= now()
     ORDER BY paramdenom, dateval DESC
$$;
-- parameter of a point: the parameter of its tree node, else its t_fidersparam value
CREATE FUNCTION fiderparam(p_idfiders integer, p_paramdenom varchar, p_dt timestamptz) RETURNS varchar
LANGUAGE sql STABLE AS $$
    SELECT coalesce(
        (SELECT nodeparam(c.idnode, p_paramdenom, p_dt) FROM t_conftree c
          WHERE c.objref = p_idfiders AND c.typedenom IN ('FIDER', 'CALCDATA') LIMIT 1),
        (SELECT val FROM t_fidersparam WHERE idfiders = p_idfiders AND paramname = p_paramdenom))
$$;

-- channels of a point: its own channel list (t_channels_fiders) or the standard channels
-- the current meter records (t_schet.drmeter bits 1, 2, 4, 8 = A+, A-, R+, R-)
CREATE FUNCTION channels_get(p_idfiders integer)
RETURNS TABLE(dr integer, cname varchar, paramref integer, unit integer, integration integer, usekoef integer)
LANGUAGE sql STABLE AS $$
    SELECT q.dr, c.cname, c.paramref, coalesce(c.unitref, q.unitref), c.integration, q.usekoef
      FROM t_channels c JOIN sp_quality q ON q.idparam = c.paramref
     WHERE c.noderef IN (SELECT noderef FROM t_channels_fiders WHERE fiderref = p_idfiders)
    UNION ALL
    SELECT q.dr, c.cname, c.paramref, coalesce(c.unitref, q.unitref), c.integration, q.usekoef
      FROM t_channels c JOIN sp_quality q ON q.idparam = c.paramref
     WHERE NOT EXISTS (SELECT 1 FROM t_channels_fiders WHERE fiderref = p_idfiders)
       AND q.dr BETWEEN 1 AND 4
       AND c.noderef = (SELECT min(c2.noderef) FROM t_channels c2 WHERE c2.paramref = c.paramref)
       AND (coalesce((SELECT drmeter FROM t_schet WHERE idschet = fgetidschet(p_idfiders, NULL::timestamp)), 0)
            & (1 << (q.dr - 1))) > 0
$$;
CREATE FUNCTION channels_get_all()
RETURNS TABLE(idfiders integer, dr integer, cname varchar, paramref integer, unit integer, integration integer, usekoef integer)
LANGUAGE sql STABLE AS $$
    SELECT f.idfiders, c.* FROM t_fiders f, LATERAL channels_get(f.idfiders) c
$$;

-- name of a channel (direction) number
CREATE FUNCTION fgetdirectionname(p_dr integer) RETURNS varchar
LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT min(c.cname) FROM t_channels c JOIN sp_quality q ON q.idparam = c.paramref WHERE q.dr = p_dr),
                    p_dr::varchar)
$$;

-- "hh:mi-hh:mi" of interval number p_ind (1-based) of p_period minutes
CREATE FUNCTION fintervaltostr(p_ind integer, p_period integer) RETURNS varchar
LANGUAGE sql IMMUTABLE AS $$
    SELECT to_char(time '00:00' + (p_ind - 1) * p_period * interval '1 minute', 'HH24:MI') || '-' ||
           CASE WHEN p_ind * p_period >= 1440 THEN '24:00'
                ELSE to_char(time '00:00' + p_ind * p_period * interval '1 minute', 'HH24:MI') END
$$;

CREATE FUNCTION fgetzonename(p_idzone integer) RETURNS varchar
LANGUAGE sql STABLE AS $$ SELECT namezone FROM sp_zonenames WHERE idzone = p_idzone $$;

-- limit of a node for a zone kind and limit type valid at a moment
CREATE FUNCTION fgetlimit(p_idnode integer, p_idzone integer, p_limittype integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$
    SELECT val FROM t_limits
     WHERE idnode = p_idnode AND idzone = p_idzone AND limittype = p_limittype AND (p_dt IS NULL OR startdt <= p_dt)
     ORDER BY startdt DESC LIMIT 1
$$;

-- meter event text and code of a d_jurnal row
CREATE FUNCTION fgetsobdescr(p_idfiders integer, p_idsob integer, p_dt timestamptz) RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT info FROM d_jurnal WHERE idfiders = p_idfiders AND idsob = p_idsob AND dt = p_dt LIMIT 1),
                    (SELECT name_param FROM sp_list WHERE denom = 'EVENTS' AND val = p_idsob LIMIT 1),
                    p_idsob::text)
$$;
CREATE FUNCTION fgetsobgostcode(p_idfiders integer, p_idsob integer, p_dt timestamptz) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$ SELECT p_idsob $$;

-- text and priority of a script result
CREATE FUNCTION fgetscripterr(p_s_ref integer, p_res integer) RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT errdescr FROM t_script_errdescr WHERE s_ref = p_s_ref AND res = p_res LIMIT 1), p_res::text)
$$;
CREATE FUNCTION fgetscriptpriority(p_s_ref integer, p_res integer) RETURNS integer
LANGUAGE sql STABLE AS $$ SELECT CASE WHEN coalesce(p_res, 0) = 0 THEN 0 ELSE 1 END $$;

CREATE FUNCTION formulaperiod(p_idformula integer) RETURNS integer
LANGUAGE sql STABLE AS $$ SELECT coalesce((SELECT period FROM t_formula WHERE idformula = p_idformula), 30) $$;

------------------------------------------------------------------------------------------
-- data entry: profile values, 30-minute profile, quality values
------------------------------------------------------------------------------------------
-- Rebuilds the 30-minute profile (d_gr30) of a point from its interval values (d_gr) for
-- [p_dt1, p_dt2]: a value of a longer interval is split evenly over its 30-minute slots,
-- shorter intervals are summed into their slot; real_val = val * ratio of the point.
CREATE FUNCTION fupdate_gr30(p_idfiders integer, p_dt1 timestamp, p_dt2 timestamp) RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    v_step integer;
    v_n integer;
BEGIN
    SELECT coalesce(g.value, 30) INTO v_step
      FROM t_schet s LEFT JOIN sp_grcom g ON g.idgrcom = s.idgrcom
     WHERE s.idschet = fgetidschet(p_idfiders, p_dt1);
    v_step := coalesce(nullif(v_step, 0), 30);
    DELETE FROM d_gr30 WHERE idfiders = p_idfiders AND dt >= date_trunc('hour', p_dt1) AND dt <= p_dt2
       AND coalesce(rcode, 0) NOT IN (107, 108, 113);
    INSERT INTO d_gr30 (val, real_val, real_val2, val_pokaz, rcode, idfiders, dt, ind, dr, h25, integrity, pr_val)
    SELECT sum(x.v), sum(x.v) * fgetfiderkoef(p_idfiders, x.slot), null, null, max(x.rcode), p_idfiders, x.slot,
           (extract(hour FROM x.slot) * 2 + extract(minute FROM x.slot) / 30)::integer + 1, x.dr, x.h25, 100, null
      FROM (SELECT date_trunc('hour', d.dt) + floor(extract(minute FROM d.dt + k * interval '30 minutes') / 30)
                   * interval '30 minutes' + (k / 2) * interval '1 hour' AS slot,
                   d.val / greatest(v_step / 30, 1) AS v, d.rcode, d.dr, d.h25
              FROM d_gr d, generate_series(0, greatest(v_step / 30, 1) - 1) k
             WHERE d.idfiders = p_idfiders AND d.dt >= date_trunc('hour', p_dt1) AND d.dt <= p_dt2) x
     WHERE NOT EXISTS (SELECT 1 FROM d_gr30 o WHERE o.idfiders = p_idfiders AND o.dt = x.slot AND o.dr = x.dr AND o.h25 = x.h25)
     GROUP BY x.slot, x.dr, x.h25;
    GET DIAGNOSTICS v_n = ROW_COUNT;
    RETURN v_n;
END $$;

-- Stores one interval value of a point (d_gr, replacing the row of the same slot) and
-- refreshes its 30-minute profile. Arguments as the programs pass them:
-- point, time, value, two multipliers, channel, data kind, 25th-hour flag, mask, code, slot.
CREATE FUNCTION addtodata(p_idfiders integer, p_dt timestamp, p_val double precision, p_k1 double precision,
                          p_k2 double precision, p_dr integer, p_kind integer, p_h25 integer, p_mask integer,
                          p_rcode integer, p_ind integer) RETURNS integer
LANGUAGE plpgsql AS $$
BEGIN
    -- kind 8: a day-start meter reading; p_h25 is the zone (0 the total in zn1, 1-3 in zn2-zn4)
    IF p_kind = 8 THEN
        UPDATE d_autoread SET zn1 = CASE WHEN p_h25 = 0 THEN p_val ELSE zn1 END,
                              zn2 = CASE WHEN p_h25 = 1 THEN p_val ELSE zn2 END,
                              zn3 = CASE WHEN p_h25 = 2 THEN p_val ELSE zn3 END,
                              zn4 = CASE WHEN p_h25 = 3 THEN p_val ELSE zn4 END,
                              rcode = p_rcode
         WHERE idfiders = p_idfiders AND dt = p_dt AND dr = p_dr;
        IF NOT FOUND THEN
            INSERT INTO d_autoread (idfiders, dt, dr, zn1, zn2, zn3, zn4, rcode)
            VALUES (p_idfiders, p_dt, p_dr, CASE WHEN p_h25 = 0 THEN p_val END, CASE WHEN p_h25 = 1 THEN p_val END,
                    CASE WHEN p_h25 = 2 THEN p_val END, CASE WHEN p_h25 = 3 THEN p_val END, p_rcode);
        END IF;
        RETURN 1;
    END IF;
    DELETE FROM d_gr WHERE idfiders = p_idfiders AND dt = p_dt AND dr = p_dr AND h25 = p_h25;
    INSERT INTO d_gr (idfiders, dt, ind, val, rcode, val_pokaz, dr, h25, rounded)
    VALUES (p_idfiders, p_dt, p_ind, p_val * coalesce(p_k1, 1) * coalesce(p_k2, 1), p_rcode, null, p_dr, p_h25, null);
    DELETE FROM d_gr30 WHERE idfiders = p_idfiders AND dr = p_dr AND h25 = p_h25
       AND dt >= p_dt AND dt < p_dt + interval '1 minute' * greatest(coalesce(
           (SELECT g.value FROM t_schet s JOIN sp_grcom g ON g.idgrcom = s.idgrcom
             WHERE s.idschet = fgetidschet(p_idfiders, p_dt)), 30), 30);
    PERFORM fupdate_gr30(p_idfiders, p_dt, p_dt);
    RETURN 1;
END $$;

-- quality (instant) values
CREATE FUNCTION addtoquality(p_idfiders integer, p_dt timestamp, p_idparam integer, p_val double precision) RETURNS integer
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM d_quality WHERE idfiders = p_idfiders AND dt = p_dt AND idparam = p_idparam;
    INSERT INTO d_quality (idfiders, dt, idparam, dr, val)
    VALUES (p_idfiders, p_dt, p_idparam, (SELECT dr FROM sp_quality WHERE idparam = p_idparam), p_val);
    RETURN 1;
END $$;
CREATE FUNCTION addtoqualitygr(p_idfiders integer, p_dt timestamp, p_idparam integer, p_val double precision,
                               p_addtogr integer, p_grtype integer, p_minusint integer, p_addtodaybill integer) RETURNS integer
LANGUAGE sql AS $$ SELECT addtoquality(p_idfiders, p_dt, p_idparam, p_val) $$;

-- after an edit of the 30-minute profile: real values of the point from its raw values and
-- ratio (calculated parameters built on it are not evaluated here)
CREATE FUNCTION calclossandparam(p_idfiders integer, p_dt1 timestamptz, p_dt2 timestamptz) RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE v_n integer;
BEGIN
    UPDATE d_gr30 SET real_val = val * fgetfiderkoef(idfiders, dt)
     WHERE idfiders = p_idfiders AND dt >= p_dt1 AND dt < p_dt2 AND val IS NOT NULL;
    GET DIAGNOSTICS v_n = ROW_COUNT;
    RETURN v_n;
END $$;
CREATE FUNCTION recalc(p_idfiders integer, p_dt1 timestamptz, p_dt2 timestamptz) RETURNS integer
LANGUAGE sql AS $$ SELECT fupdate_gr30(p_idfiders, p_dt1::timestamp, p_dt2::timestamp) $$;

------------------------------------------------------------------------------------------
-- stored procedures called through DM.ExecProc
------------------------------------------------------------------------------------------
-- DM.ExecProc(n, a, b, ...) reads sqlqry row sql_id = 0 (the call below) and passes n and
-- the packed arguments "{a}{b}..." ("{null}" for an empty one).  execproc runs the statement
-- stored in sqlqry row sql_id = n with $1, $2, ... replaced by the arguments as literals and
-- answers 'OK', or the error text.
CREATE FUNCTION execproc(p_sql_ref integer, p_params text) RETURNS text
LANGUAGE plpgsql AS $$
DECLARE
    v_sql text;
    v_args text[];
    i integer;
BEGIN
    SELECT sql_str INTO v_sql FROM sqlqry WHERE sql_id = p_sql_ref AND sql_type = 'PG';
    IF v_sql IS NULL THEN
        RETURN 'Proc ' || p_sql_ref || ' not found';
    END IF;
    SELECT array_agg(CASE WHEN m[1] = 'null' THEN NULL ELSE m[1] END ORDER BY n)
      INTO v_args
      FROM regexp_matches(coalesce(p_params, ''), '\{([^}]*)\}', 'g') WITH ORDINALITY AS r(m, n);
    FOR i IN REVERSE coalesce(array_length(v_args, 1), 0) .. 1 LOOP
        v_sql := replace(v_sql, '$' || i, quote_nullable(v_args[i]));
    END LOOP;
    EXECUTE v_sql;
    RETURN 'OK';
EXCEPTION WHEN OTHERS THEN
    RETURN SQLERRM;
END $$;

------------------------------------------------------------------------------------------
-- fills (data completion rules), loss and script trees of Conf
------------------------------------------------------------------------------------------
CREATE TABLE t_filltree (
    idnode integer PRIMARY KEY,
    parentref integer DEFAULT 0,
    typedenom varchar(20) DEFAULT 'GROUP',
    nodename varchar(255),
    sortnum integer DEFAULT 0
);
CREATE TABLE t_fill (
    idfill integer PRIMARY KEY,
    namefill varchar(255),
    typefill integer DEFAULT 0,
    isactive integer DEFAULT 1,
    noderef integer
);
CREATE TABLE t_fillfider (
    idfill integer,
    idfiders integer
);
CREATE TABLE t_fillparams (
    idfill integer,
    paramname varchar(50),
    val varchar(255)
);
CREATE TABLE t_lossestree (
    idnode integer PRIMARY KEY,
    parentref integer DEFAULT 0,
    namenode varchar(255),
    objref integer,
    sortnum integer DEFAULT 0
);
CREATE TABLE t_scripttree (
    idnode integer PRIMARY KEY,
    parentref integer DEFAULT 0,
    typedenom varchar(20) DEFAULT 'GROUP',
    nodename varchar(255),
    objref integer
);

------------------------------------------------------------------------------------------
-- billing (IBS): companies, bills, payments, volumes, tariffs, acts
------------------------------------------------------------------------------------------
CREATE TABLE ibs_company (
    idcomp integer PRIMARY KEY,
    namecomp varchar(255),
    typecomp integer DEFAULT 0,
    npp integer DEFAULT 0
);
CREATE TABLE ibs_companyparam (
    idcomp integer,
    paramname varchar(50),
    val varchar(255)
);
CREATE TABLE ibs_manager (
    idmanager integer PRIMARY KEY,
    fio varchar(255),
    phone varchar(50),
    email varchar(255),
    descr varchar(1000),
    status integer DEFAULT 0
);
CREATE TABLE ibs_bill (
    id integer PRIMARY KEY,
    noderef integer,
    b_d1 timestamp,
    b_d2 timestamp,
    b_type varchar(10),
    b_num varchar(50),
    b_date timestamp,
    b_user integer,
    d_pay timestamp,
    dateedit timestamp
);
CREATE TABLE ibs_bill_sub (
    id integer,
    idfiders integer,
    par varchar(50),
    priz integer DEFAULT 0,
    val varchar(255)
);
CREATE TABLE ibs_pay (
    noderef integer,
    dt timestamp,
    suma double precision,
    edrpou varchar(20),
    month_index varchar(20),
    dateedit timestamp,
    pay_purpose varchar(1000),
    bill_ref integer
);
CREATE TABLE ibs_platform (
    noderef integer,
    idfiders integer,
    idpostach integer,
    idosr integer,
    numclass integer,
    numgroup integer,
    d1 timestamp,
    d2 timestamp,
    edit_user integer,
    dateedit timestamp
);
CREATE TABLE ibs_volumes (
    noderef integer,
    idfiders integer,
    idnode integer,
    dt_period timestamp,
    vol_decl double precision,
    vol_corr_prev double precision,
    vol_corr_cur double precision,
    vol_fact double precision,
    tar_bill double precision,
    tar_bal double precision,
    tar_withoutbal double precision,
    edit_user integer,
    dateedit timestamp,
    id_zn integer
);
CREATE TABLE ibs_tarif (
    comp_ref integer,
    class_ref integer,
    dt timestamp,
    val double precision,
    ish25 integer DEFAULT 0,
    typetarif integer
);
CREATE TABLE ibs_act (
    id integer PRIMARY KEY,
    num_act varchar(50),
    noderef integer,
    dt timestamp
);
CREATE TABLE ibs_act_sub (
    id integer,
    idfiders integer,
    par varchar(50),
    priz integer DEFAULT 0,
    val double precision
);

------------------------------------------------------------------------------------------
-- data transfer templates (dts_*) of the mail server
------------------------------------------------------------------------------------------
CREATE TABLE dts_transport (
    idtransport integer PRIMARY KEY,
    nametr varchar(255),
    typetr integer,
    direction varchar(1)
);
CREATE TABLE dts_tr_param (
    idtransport integer,
    param varchar(50),
    val varchar(1000)
);
CREATE TABLE dts_template (
    idtemplate integer PRIMARY KEY,
    nametemplate varchar(255),
    idshedule integer,
    idtransport integer
);
CREATE TABLE dts_templ_param (
    idtemplate integer,
    param varchar(50),
    val varchar(1000)
);
CREATE TABLE dts_shedule (
    idshedule integer PRIMARY KEY,
    nameshedule varchar(255),
    period integer
);
CREATE TABLE dts_shed_time (
    idshedule integer,
    daytimeb timestamp,
    daytimee timestamp
);

------------------------------------------------------------------------------------------
-- group parameters, control dates, string constants
------------------------------------------------------------------------------------------
CREATE TABLE gr_groupparam (
    idgr integer NOT NULL,
    paramname varchar(50) NOT NULL,
    val varchar(255)
);
CREATE TABLE t_fiderscontroldate (
    idfiders integer NOT NULL,
    dt timestamp NOT NULL
);
CREATE TABLE t_strconst (
    constname varchar(50) PRIMARY KEY,
    val varchar(1000)
);

-- Recalc.RecalcFider: the point's recalculation with the mode (RecalcFormulaMode) it was asked for
CREATE FUNCTION recalc(p_idfiders integer, p_dt1 timestamptz, p_dt2 timestamptz, p_mode integer) RETURNS integer
LANGUAGE sql AS $$ SELECT recalc(p_idfiders, p_dt1, p_dt2) $$;

-- Conf's company and tariff books (VocCompany, Tariff) and TemplateParser's IBS_OPERATOR read a company's description
ALTER TABLE ibs_company ADD COLUMN descr varchar(1000);

-- the report's layout fields that ReportDataModule.GetReportParams reads, and the query of a
-- report parameter that DbParam.InitFields reads (sql_txt: {0} = point ids, {2}/{3} = period)
ALTER TABLE rep_report ADD COLUMN r_template varchar(255), ADD COLUMN r_info varchar(255),
    ADD COLUMN r_pagenum integer DEFAULT 1, ADD COLUMN r_docmode integer DEFAULT 0,
    ADD COLUMN r_choosefid integer DEFAULT 0, ADD COLUMN r_isvedom integer DEFAULT 0,
    ADD COLUMN r_copyrow integer DEFAULT 0, ADD COLUMN r_coordrow varchar(50),
    ADD COLUMN r_cnttyperow integer DEFAULT 0, ADD COLUMN r_copycol integer DEFAULT 0,
    ADD COLUMN r_coordcol varchar(50), ADD COLUMN r_cnttypecol integer DEFAULT 0;
ALTER TABLE rep_param ADD COLUMN sql_txt text, ADD COLUMN sql_mode varchar(10);

-- a node's limit for the zone that a moment falls in under a zone kind (sp_seasonw.idstree): every
-- caller (fViewLimits, fViewGr, Func) passes the zone kind, and the zone follows from the moment's
-- season and half-hour slot (t_zoneswork); a limit with no zone holds for all zones of the kind
DROP FUNCTION fgetlimit(integer, integer, integer, timestamptz);
CREATE FUNCTION fgetlimit(p_idnode integer, p_idzonekind integer, p_limittype integer, p_dt timestamptz) RETURNS double precision
LANGUAGE sql STABLE AS $$
    SELECT l.val FROM t_limits l
     WHERE l.idnode = p_idnode AND l.idzonekind = p_idzonekind AND l.limittype = p_limittype AND (p_dt IS NULL OR l.startdt <= p_dt)
       AND (coalesce(l.idzone, -1) = -1 OR p_dt IS NULL OR l.idzone IN (
            SELECT w.idzone FROM t_seasons s JOIN t_seasonsmonth m ON m.idseason = s.idseason JOIN t_zoneswork w ON w.idseason = s.idseason
             WHERE s.idstree = p_idzonekind AND m.idmonth = extract(month FROM p_dt) AND s.startdt <= p_dt AND (s.enddt IS NULL OR s.enddt >= p_dt)
               AND extract(hour FROM p_dt) * 2 + floor(extract(minute FROM p_dt) / 30) + 1 BETWEEN w.startw AND w.endw))
     ORDER BY l.startdt DESC LIMIT 1
$$;

-- the poll point editor (PortForm) inserts a poll schedule by position: point, all day, from, to,
-- all week, day of week, all month, day of month
DROP TABLE t_portschedule;
CREATE TABLE t_portschedule (
    idports integer PRIMARY KEY,
    alltime integer DEFAULT 1,
    daytimeb timestamp,
    daytimee timestamp,
    allweek integer DEFAULT 1,
    dayofweek integer DEFAULT 0,
    allmonth integer DEFAULT 1,
    dayofmonth integer DEFAULT 0
);
