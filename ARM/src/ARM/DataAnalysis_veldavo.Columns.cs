/*
 * Sets up a grid whose rows are keyed by idfiders and fills it with extra data columns. Every
 * column is hidden first. Then the saved column sets are walked in order: each set either shows an
 * existing grid column or adds new named columns, and its position comes from running counters.
 * The numeric idfiders of all rows become one comma list that is placed in every query's IN
 * clause. Each query result is stored in one DataSet under its own table name, and each row's
 * cells are filled by looking up that row's idfiders. Rows whose idtypefider is -2 are handled as
 * groups, and all other rows as fiders.
 */
using ARM.Common;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {
        /// <summary>
        /// Every row must have non-null idfiders and idtypefider cells, because both are read with
        /// Value.ToString(). Each call adds new columns for every non-BASETABLE set, so the column
        /// names depend on the set list used at that time.
        /// </summary>
        void FillColumns(KryptonDataGridView grd)
        {
            // Both flags test for at least one matching row (Any), so both can be true at once
            // when groups and fiders are mixed.
            bool allfiders = grd.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["idtypefider"].Value.ToString() != "-2");
            bool allgroup = grd.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["idtypefider"].Value.ToString() == "-2");
            // The flags are computed first, but nothing else runs unless the node type is FIDER,
            // so for other types the columns stay exactly as they were.
            if (nodeTypeSelect.SelectedValue != "FIDER")
                return;
            // Non-numeric ids are dropped and duplicates removed, so rows "12", "abc", "12", "7"
            // give "12,7". An empty result means no query can be built.
            string idfiders = string.Join(",", grd.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["idfiders"].Value.ToString()).Where(v => { long id; return long.TryParse(v, out id); }).Distinct());
            if (idfiders.Length == 0)
                return;
            DataSet ds = new DataSet();
            string qry;
            // When the saved list is empty, it is seeded with columnSets() and saved, so later
            // calls reuse and edit the stored list instead.
            if (Config.Instance.SetColumnDataAnalysis.Count == 0)
            {
                Config.Instance.SetColumnDataAnalysis = columnSets();
                Config.Instance.Save();
            }
            List<ColumnSetDataAnalysis> columns = Config.Instance.SetColumnDataAnalysis;
            int sourceCount = 0;
            // Offset 2 reserves display positions 0 and 1 for objectpath and nameobject when any
            // group row exists.
            int colIndex = allgroup ? 2 : 0;
            int groupcol = 0;
            int hidecol = 0;
            string funclist = MainVar.UserInfo.FuncList;
            // True when FuncList is empty or one of its comma entries is exactly "4". So "1,4,7"
            // enables POINTSPARAM sets, while "1,14" does not.
            bool enablePointsParam = string.IsNullOrEmpty(MainVar.UserInfo.FuncList) || funclist.Split(',').Any(o => o == "4") ? true : false;
            // Columns not named by the current set list stay hidden, and Tag is reset so that only
            // placed columns carry their ColumnSetDataAnalysis.
            foreach (DataGridViewColumn r in grd.Columns)
            {
                r.Visible = false;
                r.Tag = null;
            }
            if (allgroup)
            {
                grd.Columns["objectpath"].DisplayIndex = 0;
                grd.Columns["objectpath"].Visible = true;
                grd.Columns["nameobject"].DisplayIndex = 1;
                grd.Columns["nameobject"].Visible = true;
            }
            // Each display index is groupcol + sourceCount + colIndex - hidecol. With group rows
            // and sets [objectpath, nameobject, X], the first two bump groupcol and hidecol to 2,
            // so X lands at 2 + 0 + 2 - 2 = 2.
            foreach (ColumnSetDataAnalysis col in columns)
            {
                if (col.TypeDenom == "POINTSPARAM" && !enablePointsParam)
                    continue;
                if (col.TypeDenom == "BASETABLE")
                {
                    // These two columns are already placed at positions 0 and 1. Counting them in
                    // both groupcol and hidecol keeps later positions from leaving a gap. The
                    // continue skips the groupcol increment at the end of the loop.
                    if (allgroup && (col.ParamDenom == "objectpath" || col.ParamDenom == "nameobject"))
                    {
                        groupcol++;
                        hidecol++;
                        continue;
                    }
                    // BASETABLE sets refer to columns that already exist in the grid under the
                    // ParamDenom name. Those columns are only shown and relabelled here, not
                    // added.
                    grd.Columns[col.ParamDenom].Visible = true;
                    grd.Columns[col.ParamDenom].DisplayIndex = groupcol + sourceCount + colIndex - hidecol;
                    grd.Columns[col.ParamDenom].HeaderText = col.NameParam;
                    // A configured width of 0 means the column keeps the width the grid already
                    // gives it.
                    grd.Columns[col.ParamDenom].Width = col.Width == 0 ? grd.Columns[col.ParamDenom].Width : col.Width;
                    grd.Columns[col.ParamDenom].Tag = col;
                }
                else if (col.TypeDenom == "FIDERSPARAM" && col.ParamDenom == "source")
                {
                    // One column is added for each TYPESOURCE row, in val order. If the query
                    // returns false, the set is skipped and sourceCount keeps its earlier value.
                    qry = @"SELECT name_param as source, cast(val as int) as dev FROM sp_list where denom='TYPESOURCE' order by val";
                    if (!dm.ExecQry(ds, "source", qry))
                        continue;
                    // After the loop, sourceCount equals the number of source columns, so every
                    // later set is shifted right by that many positions.
                    sourceCount = 0;
                    for (; sourceCount < ds.Tables["source"].Rows.Count; sourceCount++)
                    {
                        DataRow r = ds.Tables["source"].Rows[sourceCount];
                        // The name carries the dev value, for example dev 3 gives
                        // FIDERSPARAM_source3. The fill step later rebuilds the same name from the
                        // same source table.
                        int cIndex = grd.Columns.Add("FIDERSPARAM_" + "source" + r["dev"].ToString(), r["source"].ToString());
                        grd.Columns[cIndex].Visible = true;
                        grd.Columns[cIndex].DisplayIndex = groupcol + sourceCount + colIndex - hidecol;
                        grd.Columns[cIndex].Width = col.Width == 0 ? grd.Columns[cIndex].Width : col.Width;
                        grd.Columns[cIndex].Tag = col;
                    }
                }
                else
                {
                    // The column name is TypeDenom_ParamDenom, for example POINTSPARAM_ipPort. The
                    // fill loops below find columns only by this exact name.
                    int cIndex = grd.Columns.Add(col.TypeDenom + "_" + col.ParamDenom, col.NameParam);
                    grd.Columns[cIndex].Visible = true;
                    grd.Columns[cIndex].DisplayIndex = groupcol + sourceCount + colIndex - hidecol;
                    grd.Columns[cIndex].Width = col.Width == 0 ? grd.Columns[cIndex].Width : col.Width;
                    grd.Columns[cIndex].Tag = col;
                    // An extra _dtval column is placed right after its value column. The extra
                    // groupcol increment moves every later set one position further.
                    if (col.TimeStamp.HasValue && col.TimeStamp.Value)
                    {
                        groupcol++;
                        cIndex = grd.Columns.Add(col.TypeDenom + "_" + col.ParamDenom + "_dtval", col.NameParam + "\r\n" + "Мітка часу");
                        grd.Columns[cIndex].Visible = true;
                        grd.Columns[cIndex].DisplayIndex = groupcol + sourceCount + colIndex - hidecol;
                        grd.Columns[cIndex].Width = col.Width == 0 ? grd.Columns[cIndex].Width : col.Width;
                        grd.Columns[cIndex].Tag = col;
                    }
                }
                groupcol++;
            }
            // Runs only when source columns were added and at least one fider row exists. gr30
            // takes, for each fider and dr, the latest dt and the highest source dev not above dr.
            // The outer select keeps the latest dt per fider and dev.
            if (sourceCount > 0 & allfiders)
            {
                qry = $@"WITH source AS(SELECT name_param as source, cast(val as int) as dev FROM sp_list where denom = 'TYPESOURCE'),
	            gr30 AS(SELECT gr.idfiders, gr.dr, max(gr.dt) as dt, max(s1.dev) as dev FROM d_gr30 gr, source s1
                where idfiders in ({idfiders}) and s1.dev <= gr.dr group by idfiders, dr)
                select gr.idfiders,gr.dev,sc.source, max(gr.dt) as maxdt from gr30 gr,source sc
                where gr.dev = sc.dev group by 1,2,3 order by 1,2";
                // Setting sourceCount to 0 here is what makes the source branch in the FIDERSPARAM
                // fill skip reading the missing getsource table.
                if (!dm.ExecQry(ds, "getsource", qry))
                    sourceCount = 0;
            }
            // The target cells use the plain names lastPointCollectName and
            // lastPointCollectSerial, so only grid columns with exactly those names are filled,
            // not the TypeDenom-prefixed columns added above.
            if (columns.Any(p => p.ParamDenom == "lastPointCollectName" || p.ParamDenom == "lastPointCollectSerial"))
            {
                qry = $"select * from  public.apdarm_getlastpointcollect('{idfiders}')";
                if (dm.ExecQry(ds, "lastpoint", qry))
                {
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        string fidersId = r.Cells["idfiders"].Value.ToString();
                        // The filter reads like "idfiders = 12". Only the first matching row is
                        // used.
                        DataRow itemrow = ds.Tables["lastpoint"].Select("idfiders = " + fidersId).FirstOrDefault();
                        if (itemrow != null)
                        {
                            if (grd.Columns.Contains("lastPointCollectName"))
                                r.Cells["lastPointCollectName"].Value = (itemrow["nameconc"].ToString());
                            if (grd.Columns.Contains("lastPointCollectSerial"))
                                r.Cells["lastPointCollectSerial"].Value = (itemrow["serialconc"].ToString());
                        }
                    }
                }
            }
            // Fills non-group rows only, since the query excludes idtypefider -2. kt_i and kt_u
            // are built from the coefficient row whose dtend is null, as "high / low" with a
            // leading quote character, or as empty text when both parts are null.
            if (columns.Any(p => p.TypeDenom == "FIDERSPARAM"))
            {
                // Each entry is both a result column of the query and the suffix of a FIDERSPARAM_
                // grid column.
                List<string> s = new List<string>(new[] { "kt_i", "kt_u", "typecalc", "eiccode", "name", "source", "typefider" });

                qry = $@"SELECT tf.idfiders, tf.namefider as name, tc.nametypecalc as typecalc, tf.eiccode,  stf.nametype as typefider ,
                case when tk.ki_h is not null or tk.ki_l is not null THEN concat('''',tk.ki_h, ' / ', tk.ki_l) else '' end as kt_i, 
                case when tk.ku_h is not null or tk.ku_l is not null THEN concat('''',tk.ku_h, ' / ', tk.ku_l) else '' end as kt_u 
                FROM t_fiders tf left join sp_typecalc tc on tf.idtypecalc = tc.idtypecalc 
                left  join sp_typefiders stf on stf.idtypefider = tf.idtypefider
                left join t_fiderskoef tk on tf.idfiders = tk.idfiders and tk.dtend is null 
                WHERE tf.idtypefider<>-2 and tf.idfiders in ({idfiders})";
                if (dm.ExecQry(ds, "fiderparam", qry))
                {
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        if (r.Cells["idtypefider"].Value.ToString() == "-2")
                            continue;
                        string fidersId = r.Cells["idfiders"].Value.ToString();
                        DataRow itemrow = ds.Tables["fiderparam"].Select("idfiders = " + fidersId).FirstOrDefault();
                        if (itemrow != null)
                        {
                            foreach (string c in s)
                            {
                                // For the "source" entry, each source dev gets its latest maxdt
                                // from getsource, for example into FIDERSPARAM_source3. Cells with
                                // no matching fider and dev pair keep their value. The plain
                                // FIDERSPARAM_source column is never added, so the general write
                                // below skips "source".
                                if (c == "source" && sourceCount > 0 & allfiders)
                                {
                                    foreach (DataRow source in ds.Tables["source"].Rows)
                                    {
                                        DataRow itemsource = ds.Tables["getsource"].Select("idfiders = " + fidersId + " and dev=" + source["dev"].ToString()).FirstOrDefault();
                                        if (grd.Columns.Contains("FIDERSPARAM_" + c + source["dev"].ToString()) && itemsource != null)
                                            r.Cells["FIDERSPARAM_" + c + source["dev"].ToString()].Value = itemsource["maxdt"].ToString();
                                    }
                                }
                                if (grd.Columns.Contains("FIDERSPARAM_" + c))
                                    r.Cells["FIDERSPARAM_" + c].Value = itemrow[c].ToString();
                            }
                        }
                    }
                }
            }
            // Ports are linked to fiders through t_portdescr. A fider with several ports yields
            // several rows, and only the first returned row is used. The sector lookup adds a row
            // with val 0 so that sector 0 also gets a name.
            if (columns.Any(p => p.TypeDenom == "POINTSPARAM"))
            {
                List<string> s = new List<string>(new[] { "typePort", "ipAdres", "ipPort", "modemStr", "period", "portMode", "nameSector", "lastConn" });

                qry = $@"Select pd.idfiders,  tp.nametypeport typePort, ipAdres, ipPort, modemStr, period, pm.paramdescr portMode , sr.paramdescr nameSector , lastConn from t_ports p
                                            join sp_typeport tp on tp.idtypeport=p.idtypeport
                                            join t_portdescr pd on pd.idports=p.idports and pd.idfiders in ({idfiders})
                                            left join (select val::int,paramdescr from t_sysparam where paramname='VOC_SECTOR' union all select 0, 'Все') sr on sr.val=p.idsector
                                            left join (select val::int,paramdescr from t_sysparam where paramname = 'VOC_PORTMODE')pm on  pm.val=p.portmode";
                if (dm.ExecQry(ds, "POINTSPARAM", qry))
                {
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        if (r.Cells["idtypefider"].Value.ToString() == "-2")
                            continue;
                        string fidersId = r.Cells["idfiders"].Value.ToString();
                        DataRow itemrow = ds.Tables["POINTSPARAM"].Select("idfiders = " + fidersId).FirstOrDefault();
                        if (itemrow != null)
                        {
                            foreach (string c in s)
                            {
                                if (grd.Columns.Contains("POINTSPARAM_" + c))
                                    r.Cells["POINTSPARAM_" + c].Value = itemrow[c].ToString();
                            }
                        }
                    }
                }
            }
            // Fills group rows only, since the query selects idtypefider -2. The channel text
            // joins the channel name, quality text, integration label (for codes 0 to 4) and unit
            // name with " | ". When a group has several channels, only the first returned row is
            // shown.
            if (columns.Any(p => p.TypeDenom == "CALCSPARAM"))
            {
                List<string> s = new List<string>(new[] { "eiccode", "name", "channel" });

                qry = $@"SELECT tf.idfiders, tf.namefider as name, tf.eiccode, concat(ch.cname,' | ',sq.txt,' | ',
                case ch.integration when 0 then 'Сумма' when 1 then 'Минимальное' when 2 then 'Максимальное' when 3 then 'Среднее' when 4 then 'Последнее' end,
                ' | ',su.nameunit) as channel FROM t_fiders tf left join t_channels_fiders cf on cf.fiderref=tf.idfiders
                left join t_channels ch on ch.noderef=cf.noderef left join sp_quality sq on sq.idparam=ch.paramref
                left join sp_unit su on su.idunit=ch.unitref where tf.idtypefider=-2 and tf.idfiders in ({idfiders})";
                if (dm.ExecQry(ds, "calcparam", qry))
                {
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        if (r.Cells["idtypefider"].Value.ToString() != "-2")
                            continue;
                        string fidersId = r.Cells["idfiders"].Value.ToString();
                        DataRow itemrow = ds.Tables["calcparam"].Select("idfiders = " + fidersId).FirstOrDefault();
                        if (itemrow != null)
                        {
                            foreach (string c in s)
                            {
                                if (grd.Columns.Contains("CALCSPARAM_" + c))
                                    r.Cells["CALCSPARAM_" + c].Value = itemrow[c].ToString();
                            }
                        }
                    }
                }
            }

            // Collects each remaining TypeDenom once, in first-seen order. These are types such as
            // FIDER, PORT or other tree node types, whose values come from node parameters.
            List<string> lists = new List<string>();
            foreach (ColumnSetDataAnalysis col in columns)
            {
                if (col.TypeDenom != "BASETABLE" && col.TypeDenom != "FIDERSPARAM" && col.TypeDenom != "CALCSPARAM" && col.TypeDenom != "POINTSPARAM" && !lists.Any(d => d == col.TypeDenom))
                    lists.Add(col.TypeDenom);
            }
            if (lists.Count != 0)
            {
                string voclist = "";
                // Parameter metadata keyed by paramdenom: the value type, the vocabulary SQL, and
                // the default value used when a row has no value.
                DataTable dt = dm.ExecQry(@"select paramdenom, paramtype, vocsql, withhistory, defval from sp_typenodeparam", new object[0]);
                // The recursive part climbs from each FIDER or CALCDATA node through its parents
                // and carries the start node id as idfider. Every ancestor is therefore tagged
                // with the fider it belongs to, and can later be joined by its typedenom.
                qry = $@"WITH RECURSIVE fidertree AS(
                SELECT c1.idnode, c1.parentref, c1.typedenom, c1.nodename, c1.sortnum, c1.idnode as idfider
                FROM t_conftree c1 where c1.typedenom = 'FIDER' or c1.typedenom = 'CALCDATA'
                UNION ALL
                SELECT c2.idnode, c2.parentref, c2.typedenom, c2.nodename, c2.sortnum, r.idfider
                FROM t_conftree c2 JOIN fidertree r ON c2.idnode = r.parentref)";
                string joinntports = "";
                if (lists.Any(d => d == "PORT"))
                {
                    // For each fider, exactly one port is chosen: the lowest idports among ports
                    // in mode 0, or in mode 6 and inactive, with an open t_schet row and a
                    // positive combined active flag. idnodert is that port's t_reqtree node, which
                    // the PORT parameter joins use.
                    qry += $@"
,fidersPorts as  ( select idfiders, idports, idnodert from (SELECT f.idfiders,
	 CASE WHEN idports is not null and pr.active=1 THEN s.isactive ELSE (CASE WHEN s.isactive = 0 THEN s.isactive ELSE coalesce(pr.active, 1) END) END as isactive,
   coalesce(pr.idports, 0) as idports,
  idnode idnodert, row_number() over (partition by f.idfiders order by idports) rn 
  FROM t_fiders f  LEFT JOIN (SELECT idfiders, p.active, p.nameports, p.idports     FROM t_portdescr pd JOIN t_ports p ON pd.idports = p.idports 
   WHERE portmode = 0 OR (portmode = 6 AND active = 0)) pr ON f.idfiders = pr.idfiders 
        join t_schet s on s.idfiders = f.idfiders and s.dt_end is null
  join t_reqtree rt on rt.objref = pr.idports and rt.typenode='PORT'
        WHERE  f.idtypefider <> 0  AND f.idfiders in({idfiders}) 
  and CASE WHEN idports is not null and pr.active=1 THEN s.isactive ELSE (CASE WHEN s.isactive = 0 THEN s.isactive ELSE coalesce(pr.active, 1) END) END >0  ) q where rn=1)
";
                    joinntports = " left join fidersPorts PORT on fd.idfiders = PORT.idfiders \r\n";
                }
                // The select aliases match the grid column names. Non-NAME_NODE sets also return a
                // _dtval date, which the fill step uses to pick the newest value.
                qry += "select fd.idfiders\r\n";
                foreach (ColumnSetDataAnalysis col in columns)
                {
                    if (lists.Any(d => d == col.TypeDenom))
                    {
                        if (col.ParamDenom == "NAME_NODE")
                            qry += $", coalesce(\"{col.TypeDenom}\".nodename, '') as {col.TypeDenom}_{col.ParamDenom}\n";
                        else
                        {
                            // Each parameter becomes a value column (with nulls turned into empty
                            // text) and a matching _dtval column, both read from that parameter's
                            // own join alias.
                            qry += $", coalesce({col.TypeDenom}_{col.ParamDenom}.paramval, '') as {col.TypeDenom}_{col.ParamDenom}, {col.TypeDenom}_{col.ParamDenom}.dateval as {col.TypeDenom}_{col.ParamDenom}_dtval\n";

                            DataRow dr = ((IEnumerable<DataRow>)dt.Select("paramdenom='" + col.ParamDenom + "'")).FirstOrDefault();
                            string dritem = dr["paramtype"] as string;
                            if (dritem != null)
                            {
                                // VOC wraps the parameter's vocsql. YESNO uses vocsql if it is
                                // set, otherwise a fixed two-row list for '0' and '1'. Each piece
                                // is tagged with the ParamDenom as pd, so one combined table can
                                // serve all parameters.
                                switch (dritem)
                                {
                                    case "VOC":
                                        voclist += "UNION " + "Select '" + col.ParamDenom + "' pd,  cast(q.val as text), cast(name_param as text) from  (select x.* from (" + dr["vocsql"].ToString() + ") x ) q ";
                                        break;
                                    case "YESNO":
                                        if (string.IsNullOrEmpty(dr["vocsql"].ToString()))
                                        {
                                            voclist += "UNION " + "Select '" + col.ParamDenom + "' pd, x.* from (" + "select '0' val, 'Ні' name_param union select '1' val, 'Так' name_param" + ") x ";
                                        }
                                        else
                                            voclist += "UNION " + "Select '" + col.ParamDenom + "' pd,  cast(q.val as text), cast(name_param as text) from  (select x.* from (" + dr["vocsql"].ToString() + ") x ) q ";
                                        break;
                                }
                            }
                        }


                    }
                }
                if (!string.IsNullOrEmpty(voclist))
                {
                    // Every piece starts with "UNION ", so removing the first five characters
                    // turns the concatenation into one valid union query.
                    sp_List = dm.ExecQry(voclist.Remove(0, 5), new object[0]);
                }
                // The FIDER alias is the fider's own tree node. FIDER-type parameters join
                // t_nodeparam on it directly and ignore the literal text NULL.
                qry += "from t_fiders fd\n" +
                     "join t_conftree FIDER on fd.idfiders = FIDER.objref and (FIDER.typedenom = 'FIDER' or FIDER.typedenom = 'CALCDATA')\n";
                foreach (ColumnSetDataAnalysis col in columns)
                {
                    if (col.TypeDenom == "FIDER")
                    {
                        qry += $"left join t_nodeparam FIDER_{col.ParamDenom} on FIDER_{col.ParamDenom}.idnode = FIDER.idnode and FIDER_{col.ParamDenom}.paramdenom = '{col.ParamDenom}' and upper(FIDER_{col.ParamDenom}.paramval)<> 'NULL'\n";

                    }
                }
                // The fidersPorts join has to come before the PORT_ joins, because those joins
                // refer to PORT.idnodert.
                qry += joinntports;
                foreach (ColumnSetDataAnalysis col in columns)
                {
                    if (col.TypeDenom == "PORT")
                    {
                        qry += $"left join t_reqnodeparam  PORT_{col.ParamDenom} on PORT_{col.ParamDenom}.idnode = PORT.idnodert and PORT_{col.ParamDenom}.paramdenom = '{col.ParamDenom}' and upper(PORT_{col.ParamDenom}.paramval)<> 'NULL'\n";
                    }
                }
                foreach (string l in lists)
                {
                    if (l != "FIDER" && l != "PORT")
                    {
                        // Each other type gets its own fidertree alias, limited to that typedenom,
                        // so it resolves to the fider's ancestor of that type. Its parameters are
                        // joined to that ancestor node.
                        qry += $"left join fidertree \"{l}\" on FIDER.idnode = \"{l}\".idfider and \"{l}\".typedenom = '{l}'\n";
                        foreach (ColumnSetDataAnalysis col in columns)
                        {
                            if (l == col.TypeDenom && col.ParamDenom != "NAME_NODE")
                            {
                                qry += $"left join t_nodeparam {col.TypeDenom}_{col.ParamDenom} on {col.TypeDenom}_{col.ParamDenom}.idnode = \"{col.TypeDenom}\".idnode and {col.TypeDenom}_{col.ParamDenom}.paramdenom = '{col.ParamDenom}' and upper({col.TypeDenom}_{col.ParamDenom}.paramval)<> 'NULL'\n";

                            }
                        }
                    }
                }
                qry += $"where fd.idfiders in ({idfiders})";
                // The joins can return several rows per fider, so each cell below picks its own
                // row.
                if (dm.ExecQry(ds, "paramdenom", qry))
                {
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        string idfider = r.Cells["idfiders"].Value.ToString();
                        string res = "";
                        foreach (ColumnSetDataAnalysis col in columns)
                        {
                            if (lists.Any(d => d == col.TypeDenom) && grd.Columns.Contains(col.TypeDenom + "_" + col.ParamDenom))
                            {

                                if (col.ParamDenom == "NAME_NODE")
                                {
                                    // NAME_NODE takes the first row for the fider. The cast to int
                                    // assumes that idfiders comes back as an int column.
                                    string s1 = ds.Tables["paramdenom"].Rows.Cast<DataRow>().Where(myRow => (int)myRow["idfiders"] == Convert.ToInt32(idfider)).Take(1).FirstOrDefault()[col.TypeDenom + "_" + col.ParamDenom].ToString();
                                    r.Cells[col.TypeDenom + "_" + col.ParamDenom].Value = s1;
                                }
                                else
                                {
                                    // Rows are sorted by this parameter's _dtval, newest first, so
                                    // the most recently dated value is shown.
                                    IEnumerable<DataRow> result =
                                    ds.Tables["paramdenom"].Rows.Cast<DataRow>().Where(myRow => (int)myRow["idfiders"] == Convert.ToInt32(idfider))
                                    .OrderByDescending(myRow => myRow[col.TypeDenom + "_" + col.ParamDenom + "_dtval"])
                                    .Take(1);
                                    string val =
                                        result.FirstOrDefault()[col.TypeDenom + "_" + col.ParamDenom].ToString();
                                    DateTime dateval;
                                    // The timestamp is kept only when the set asks for it and the
                                    // date parses to 2000 or later. A value dated 1999 becomes
                                    // MinValue, so its _dtval cell is not written.
                                    if (col.TimeStamp.HasValue && col.TimeStamp.Value)
                                    {
                                        if (!DateTime.TryParse(result.FirstOrDefault()[col.TypeDenom + "_" + col.ParamDenom + "_dtval"].ToString(), out dateval))
                                            dateval = DateTime.MinValue;
                                        if (dateval < new DateTime(2000, 1, 1))
                                            dateval = DateTime.MinValue;
                                    }
                                    else
                                        dateval = DateTime.MinValue;

                                    DataRow dr = ((IEnumerable<DataRow>)dt.Select("paramdenom='" + col.ParamDenom + "'")).FirstOrDefault();
                                    string pt = dr["paramtype"].ToString();
                                    // Vocabulary values are looked up in sp_List by pd and val,
                                    // and an empty value falls back to defval first. For example,
                                    // a YESNO value "1" without vocsql shows the name of the fixed
                                    // '1' row, and a value with no match shows empty text.
                                    if ((pt == "VOC") || (pt == "YESNO"))
                                    {
                                        if (string.IsNullOrEmpty(val))
                                        {
                                            if (!string.IsNullOrEmpty(dr["defval"].ToString()))
                                            {
                                                val = dr["defval"].ToString();
                                            }
                                            else
                                                res = "";
                                        }
                                        if (!string.IsNullOrEmpty(val))
                                        {
                                            string f = "pd=" + "'" + col.ParamDenom + "' and val=" + "'" + val + "'";
                                            res = sp_List?.Select(f).FirstOrDefault()?["name_param"]?.ToString() ?? "";
                                        }
                                    }
                                    else
                                    {
                                        // Any other parameter type is shown as its raw text.
                                        if (string.IsNullOrEmpty(val))
                                        {
                                            res = "";
                                        }
                                        else
                                            res = val;
                                    }
                                    r.Cells[col.TypeDenom + "_" + col.ParamDenom].Value = res;

                                    // MinValue marks "no timestamp", which leaves the _dtval cell
                                    // as it was. Otherwise the date is shown as
                                    // day.month.two-digit-year hour:minute.
                                    if (dateval != DateTime.MinValue)
                                    {
                                        r.Cells[col.TypeDenom + "_" + col.ParamDenom + "_dtval"].Value = dateval.ToString("dd.MM.yy HH:mm");
                                    }
                                }

                            }
                        }
                    }

                }

            }
        }
    }
}
