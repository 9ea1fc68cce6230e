-- PostgreSQL schema for the suite (database "EnergoCenter", schema version 5.0.0).
-- Worked out from the SQL in the programs: tables and columns as the code reads and writes
-- them, ids integer, times timestamp, measured values double precision (the code casts them
-- to numeric where it rounds). Loaded by db/load.sh after db/schema.sql is applied, seed.sql
-- fills the rows a first start needs.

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
    val double precision,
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
    kolvodr integer DEFAULT 4
);

CREATE TABLE sp_usertypeschet (
    idsubtype serial PRIMARY KEY,
    idbasictype integer,
    nametype varchar(100),
    ismanual integer DEFAULT 0,
    sort_id integer DEFAULT 0
);

CREATE TABLE sp_grcom (
    idgrcom integer PRIMARY KEY,
    nametype varchar(100),
    value integer,
    idtypeschet integer,
    modify_date timestamp
);

CREATE TABLE sp_typefiders (
    idtypefider integer PRIMARY KEY,
    nametype varchar(100)
);

CREATE TABLE sp_list (
    denom varchar(50) NOT NULL,
    val integer,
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
    color integer
);

CREATE TABLE sp_quality (
    idparam integer PRIMARY KEY,
    txt varchar(255),
    dr integer,
    etype integer DEFAULT 1,
    typeparam integer DEFAULT 0,
    unitref integer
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
    paramtype integer DEFAULT 0,
    defval varchar(255),
    vocsql text,
    valsql text,
    withhistory integer DEFAULT 0,
    etype integer DEFAULT 0,
    idgroup integer DEFAULT 0
);

CREATE TABLE sp_typenodeparamset (
    typedenom varchar(20),
    paramdenom varchar(50)
);

CREATE TABLE sp_typeport (
    idtypeport integer PRIMARY KEY,
    nametypeport varchar(100)
);

CREATE TABLE sp_trans (
    idtrans integer PRIMARY KEY,
    nametrans varchar(255)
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
    passw varchar(50),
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
-- column order as the positional INSERT ... SELECT in MainW.8 / Recalc / fViewBalanceRP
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
    dr integer,
    val double precision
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
