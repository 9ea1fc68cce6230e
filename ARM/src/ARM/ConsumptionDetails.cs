/*
 * Displays a read-only grid of consumption values per fider, channel and time slot, with optional
 * autoread comparison, tariff-zone and forecast columns, plus khaki subtotal and total rows. A
 * caller constructs the form with a dm instance and then calls ShowDetails. ShowDetails splices
 * its string arguments into SQL text, runs a detail query and a zone query through dm, rebuilds
 * the grid columns and adds one grid row per detail record. Load and FormClosing share grid column
 * widths under the "uaDetailsNewConsumption" key, and the window size and location through
 * Config.Instance. CellFormatting rounds numeric cells using the precision stored in each column's
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Krypton-styled form whose only content is grdDetails inside a padded panel; every row it
    /// shows comes from ShowDetails.
    /// </summary>
    public class ConsumptionDetails : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Instance handed to the constructor; every ExecQryNE and GetStringNE call in ShowDetails
        /// goes through it.
        /// </summary>
        DM dm;
        string fiders;
        string parent;
        string node;
        DateTime dtStart;
        DateTime dtEnd;

        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdDetails;

        /// <summary>
        /// SetLang runs after InitializeComponent so its title replaces the designer text;
        /// ShowDetails later replaces the title again with the parent and node names.
        /// </summary>
        public ConsumptionDetails(DM dm)
        {
            this.dm = dm;
            InitializeComponent();

            SetLang();
        }

        /// <summary>
        /// Stores column widths and the window bounds on every close without checks; Load applies
        /// the limits when reading them back.
        /// </summary>
        private void ConsumptionDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainVar.SaveGridColumnsWidth("uaDetailsNewConsumption", grdDetails);
            Config.Instance.ConsumptionDetailsFormSize = this.Size;
            Config.Instance.ConsumptionDetailsFormLoc = this.Location;
        }

        /// <summary>
        /// Restores the saved layout. The size is applied only when it is at least 120 wide and 40
        /// high, and the location only when both coordinates are non-negative, so a stored location
        /// of (-8, 100) is ignored.
        /// </summary>
        private void ConsumptionDetails_Load(object sender, EventArgs e)
        {
            // ShowDetails clears and recreates the columns and restores widths itself, so this
            // call only affects columns that exist when the form loads.
            MainVar.RestoreGridColumnsWidth("uaDetailsNewConsumption", grdDetails);

            if (Config.Instance.ConsumptionDetailsFormSize.Height >= 40 && Config.Instance.ConsumptionDetailsFormSize.Width >= 120)
            {
                this.Size = Config.Instance.ConsumptionDetailsFormSize;
            }
            if (Config.Instance.ConsumptionDetailsFormLoc.X >= 0 && Config.Instance.ConsumptionDetailsFormLoc.Y >= 0)
            {
                this.Location = Config.Instance.ConsumptionDetailsFormLoc;
            }
        }

        public void SetLang()
        {
            this.Text = Properties.CommonResource.cDetails;
        }

        /// <summary>
        /// Reports this form as the active MDI child to its parent, which is cast to MainW; without
        /// a parent form nothing happens.
        /// </summary>
        private void ConsumptionDetails_Activated(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                ((MainW)this.ParentForm).MDIActiveForm = this;
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch for one selection. strFiders and strDr must be
        /// comma-separated integer lists, since they are both parsed and placed into IN (...)
        /// clauses. strMax, strColumnDt, strMainFieldName, strGrDt, strConsumptionByAutoread,
        /// strTableName and strUseCalcDate are SQL fragments inserted verbatim, strDtB and strDtE
        /// become the dt bounds, and mw divides every consumption value. isAR selects the union
        /// query, cbUseDt adds per-fider subtotal rows, and zonePotrInd &gt; 0 adds zone columns.
        /// </summary>
        public void ShowDetails(
            string parent,
            string node,
            string strMax,
            string strColumnDt,
            string strMainFieldName,
            string strFiders,
            string strDtB,
            string strDtE,
            string strDr,
            string strGrDt,
            int mw,
            string strConsumptionByAutoread,
            string strTableName,
            string strUseCalcDate,
            byte strEType,
            string dtsFormat,
            object zonePotr,
            int zonePotrInd,
            List<DataRow> zonesL,
            bool isAR,
            bool isPrognoz,
            bool cbUseDt,
            bool isCheck
            )
        {
            // Title is the txtDetails template filled with parent, followed by " - node" only when
            // node is neither null nor empty.
            this.Text = string.Format(Properties.CommonResource.txtDetails, parent);
            if ((node != null) && (node != string.Empty))
            {
                this.Text += string.Format(" - {0}", node);
            }

            // Int32.Parse throws on an empty or non-numeric entry, such as the middle item of
            // "1,,2", before any query runs.
            List<int> idfiders = strFiders.Split(',').Select(x => Int32.Parse(x)).ToList();
            // The parsed channel list drives the subtotal and total loops further down.
            List<int> dr = strDr.Split(',').Select(x => Int32.Parse(x)).ToList();
            // Only the row count of this table is used, in the isCheck branch of the total row.
            DataTable dtTypeSource = dm.ExecQryNE("select val, name_param from sp_list where denom = 'TYPESOURCE' ");

            string query = "";
            string query2 = "";

            // Non-AR detail query. It returns one row per fider, channel and time group, with
            // real_val equal to the main field divided by mw. dts is strColumnDt, wrapped as
            // strMax(...) when strMax is set; that also puts dts first in the ORDER BY. For table
            // d_gr30, a pr_val sum rounded to 6 decimals is added, using MS syntax or the other
            // dialect's syntax.
            if (!isAR)
            {
                query = string.Format(@" 
SELECT d.* {12} FROM 
(
	SELECT gr.idfiders, (tf.namefider) as nameserial, {0}fgetfiderpath(gr.idfiders, 0) as fiderpath, dr as drs, {1}{2}{3} as dts, {4}/{11} as real_val, max(rcode) as rcode, dr{15}
	FROM {13} gr, t_fiders tf{14}
	WHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({5}) AND dt >= {6} AND dt < {7} AND dr in ({8})
	GROUP BY {9} gr.idfiders, tf.namefider, dr
) d
ORDER BY {10} idfiders, dr, dts",
                    MainVar.FuncPrefix,
                    strMax,
                    strColumnDt,
                    strMax == string.Empty ? string.Empty : ")",
                    strMainFieldName,
                    strFiders,
                    strDtB,
                    strDtE,
                    strDr,
                    strGrDt,
                    strMax == string.Empty ? string.Empty : "dts,",
                    mw,
                    strConsumptionByAutoread,
                    strTableName,
                    strUseCalcDate,
                    strTableName == "d_gr30" ? (MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(gr.pr_val), 15, 6) as float)/{0} as pr_val ", mw) : string.Format(", cast(round(sum(gr.pr_val), 6) as double precision)/{0} as pr_val ", mw)) : " "
                    );

                // Zone query. Each source row is matched to the zones of tree node zonePotr whose
                // startw..endw window contains its ind and whose season includes the row's month,
                // using the dialect's month function. Values are rounded to 6 decimals, summed per
                // fider, channel and zone, then divided by mw. dts is selected and grouped only
                // when strMax is empty, matching the dts condition in the zone lookup below. A
                // CALC_DAY left join is added only when strUseCalcDate is set.
                query2 = string.Format(@"
SELECT g.idfiders, dr as dr1, g.dr as drs, z.idzone, z.namezone, z.color, sum({0})/{10} as real_val{2}, max(rcode) as rcode
FROM
(
	SELECT idfiders, dr, {1} as real_val, ind, dt, rcode
	FROM {12} gr
	{13}
	WHERE idfiders in ({4}) AND dt >= {5} AND dt < {6} AND dr in ({7})
    group by  idfiders, dr, ind, dt, rcode
) g
{14},
(
	SELECT v.*, m.idmonth
	FROM v_zones v, t_seasonsmonth m
	WHERE v.idstree = {8} AND v.idseason = m.idseason
) z
WHERE g.ind >= z.startw AND ind <= z.endw AND z.idmonth = {9}
GROUP BY g.idfiders, dr1, g.dr, z.idZone, z.namezone, z.color{3}
ORDER BY z.idzone",
                    (MainVar.cDB_TYPE == "MS" ? "cast(str(real_val, 15, 6) as float)" : MainVar.cDB_TYPE == "PG" ? "cast(round(cast(real_val as numeric), 6) as float)" : "cast(round(real_val, 6) as float)"),
                    strMainFieldName,
                    strMax != string.Empty ? string.Empty : ", " + strColumnDt + " as dts",
                    strMax != string.Empty ? string.Empty : ", " + strColumnDt,
                    strFiders,
                    strDtB,
                    strDtE,
                    strDr,
                    zonePotr,
                    MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" : MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)",
                    mw,
                    MainVar.FuncPrefix,
                    strTableName,
                    strUseCalcDate,
                    string.IsNullOrEmpty(strUseCalcDate) ? string.Empty : " left join t_fidersparam pr on paramname =\'CALC_DAY\' and pr.idfiders=g.idFiders"
                    );
            }
            else
            {
                // AR detail query, a union of two halves over fiders with idtypefider 10. The
                // first half takes fiders with a positive CALC_DR_IN parameter and calc type 10 or
                // 40, keeping values positive. The second half takes fiders with CALC_DR_OUT and
                // calc type 20 or 40, and negates the values. A channel qualifies when dr or
                // dr%100 equals the parameter value or value+2, so value 1 accepts dr 1, 3, 101
                // and 203. UNION and the outer GROUP BY collapse identical rows, and {16} adds
                // pr_val to the grouping only for d_gr30.
                query = string.Format(@" 
SELECT d.* {12} FROM 
(
	SELECT gr.idfiders, dr, dr as drs, (tf.namefider) as nameserial, {0}fgetfiderpath(gr.idfiders, 0) as fiderpath, {1}{2}{3} as dts, {4}/{11} as real_val, max(rcode) as rcode{15}
	FROM {13} gr, t_fidersparam tp,
       (select idfiders,paramname,val from t_fidersparam where idfiders in ({5}) and paramname =\'CALC_DR_IN\' and val >0) selI, t_fiders tf{14}
	WHERE gr.idfiders = tf.idfiders  and gr.idfiders = tp.idfiders  and gr.idfiders = selI.idfiders 
        AND gr.idfiders in ({5}) AND dt >= {6} AND dt < {7} AND dr in ({8}) and (dr = selI.val or dr = selI.val+2 or dr%100 = selI.val or dr%100 = selI.val+2)
        and idtypefider =10   and tp.paramname =\'CALC_DR_IN\'    and idtypecalc in (10, 40)
	GROUP BY {9} gr.idfiders, tf.namefider, dr
UNION
	SELECT gr.idfiders, dr, dr as drs,(tf.namefider) as nameserial, {0}fgetfiderpath(gr.idfiders, 0) as fiderpath, {1}{2}{3} as dts, {4} *(-1)/{11} as real_val, max(rcode) as rcode{15}
	FROM {13} gr, t_fidersparam tp,
       (select idfiders,paramname,val from t_fidersparam where idfiders in ({5}) and paramname =\'CALC_DR_OUT\' and val >0) selI, t_fiders tf{14}
	WHERE gr.idfiders = tf.idfiders  and gr.idfiders = tp.idfiders  and gr.idfiders = selI.idfiders 
        AND gr.idfiders in ({5}) AND dt >= {6} AND dt < {7} AND dr in ({8}) and (dr = selI.val or dr = selI.val+2 or dr%100 = selI.val or dr%100 = selI.val+2)
        and idtypefider =10   and tp.paramname =\'CALC_DR_OUT\'    and idtypecalc in (20, 40)
	GROUP BY {9} gr.idfiders, tf.namefider, dr
) d
   GROUP BY {10} idfiders, fiderpath, nameserial, dr, drs, dts, real_val, rcode{16}  
",
                                MainVar.FuncPrefix,
                                strMax,
                                strColumnDt,
                                strMax == string.Empty ? string.Empty : ")",
                                strMainFieldName,
                                strFiders,
                                strDtB,
                                strDtE,
                                strDr,
                                strGrDt,
                                strMax == string.Empty ? string.Empty : "dts,",
                                mw,
                                strConsumptionByAutoread,
                                strTableName,
                                strUseCalcDate,
                                strTableName == "d_gr30" ? (MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(gr.pr_val), 15, 6) as float)/{0} as pr_val ", mw) : string.Format(", cast(round(sum(gr.pr_val), 6) as double precision)/{0} as pr_val ", mw)) : " ",
                                strTableName == "d_gr30" ? ",pr_val" : " "
                                );

                // Same zone query as the non-AR branch, so zone values are neither negated nor
                // restricted by the CALC_DR parameters.
                query2 = string.Format(@"
SELECT g.idfiders, dr as dr1,g.dr as drs, z.idzone, z.namezone, z.color, sum({0})/{10} as real_val{2}, max(rcode) as rcode
FROM
(
	SELECT idfiders, dr, {1} as real_val, ind, dt, rcode
	FROM {12} gr
	{13}
	WHERE idfiders in ({4}) AND dt >= {5} AND dt < {6} AND dr in ({7})
    group by  idfiders, dr, ind, dt, rcode
) g
{14},
(
	SELECT v.*, m.idmonth
	FROM v_zones v, t_seasonsmonth m
	WHERE v.idstree = {8} AND v.idseason = m.idseason
) z
WHERE g.ind >= z.startw AND ind <= z.endw AND z.idmonth = {9}
GROUP BY g.idfiders, dr1, g.dr, z.idZone, z.namezone, z.color{3}
ORDER BY z.idzone",
                                (MainVar.cDB_TYPE == "MS" ? "cast(str(real_val, 15, 6) as float)" : MainVar.cDB_TYPE == "PG" ? "cast(round(cast(real_val as numeric), 6) as float)" : "cast(round(real_val, 6) as float)"),
                                strMainFieldName,
                                strMax != string.Empty ? string.Empty : ", " + strColumnDt + " as dts",
                                strMax != string.Empty ? string.Empty : ", " + strColumnDt,
                                strFiders,
                                strDtB,
                                strDtE,
                                strDr,
                                zonePotr,
                                MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" : MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)",
                                mw,
                                MainVar.FuncPrefix,
                                strTableName,
                                strUseCalcDate,
                                string.IsNullOrEmpty(strUseCalcDate) ? string.Empty : " left join t_fidersparam pr on paramname =\'CALC_DAY\' and pr.idfiders=g.idFiders"
                                );

            }


            // Both queries run before the grid is touched; dtDetailsZones is read only when zone
            // columns exist.
            DataTable dtDetails = dm.ExecQryNE(query);
            DataTable dtDetailsZones = dm.ExecQryNE(query2);

            // Clearing happens before the null check, so a null detail result leaves an empty grid
            // with no columns.
            grdDetails.Rows.Clear();
            grdDetails.Columns.Clear();
            if (dtDetails == null)
            {
                return;
            }

            // The path column is always created and only hidden, so Cells[1] stays the name column
            // used for the subtotal and total labels.
            grdDetails.Columns.Add("fiderpath", Properties.CommonResource.cPath);
            grdDetails.Columns["fiderpath"].Visible = Config.Instance.ShowFiderPath;
            grdDetails.Columns.Add("nameserial", Properties.CommonResource.cPoint);
            grdDetails.Columns.Add("drs", Properties.CommonResource.arm_cChannel);
            grdDetails.Columns.Add("dts", Properties.CommonResource.cDate);
            grdDetails.Columns.Add("real_val", Properties.CommonResource.tabConsumption);
            grdDetails.Columns["real_val"].Width = 100;
            // Tag holds the number of decimals used by grdDetails_CellFormatting; val_dif uses a
            // fixed 2.
            grdDetails.Columns["real_val"].Tag = Config.Instance.PrecisionGR;
            grdDetails.Columns["real_val"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Autoread columns exist only when the extra select fragment is non-empty, since the
            // rows are then read for val_autoread.
            if (strConsumptionByAutoread != string.Empty)
            {
                grdDetails.Columns.Add("val_autoread", Properties.CommonResource.tabConsumption + " " + Properties.CommonResource.lblConsumptionAutoread);
                grdDetails.Columns["val_autoread"].Width = 100;
                grdDetails.Columns["val_autoread"].Tag = Config.Instance.PrecisionGR;
                grdDetails.Columns["val_autoread"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdDetails.Columns.Add("val_dif", Properties.CommonResource.lblConsumptionDif);
                grdDetails.Columns["val_dif"].Width = 100;
                grdDetails.Columns["val_dif"].Tag = 2;
                grdDetails.Columns["val_dif"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            // Zone ids whose columns were added, in zonesL order; the later loops fill one cell
            // per id.
            List<int> idZones = new List<int>();

            if (zonePotrInd > 0)
            {
                foreach (var zone in zonesL)
                {
                    // A zone id repeated in zonesL is skipped because its column already exists.
                    if (grdDetails.Columns[zone["idzone"].ToString()] == null)
                    {
                        grdDetails.Columns.Add(zone["idzone"].ToString(), zone["namezone"].ToString());
                        // The zone's color field is read as a 32-bit ARGB value for the column
                        // background.
                        grdDetails.Columns[zone["idzone"].ToString()].DefaultCellStyle.BackColor = Color.FromArgb(Convert.ToInt32(zone["color"]));
                        grdDetails.Columns[zone["idzone"].ToString()].Width = 100;
                        grdDetails.Columns[zone["idzone"].ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        grdDetails.Columns[zone["idzone"].ToString()].Tag = Config.Instance.PrecisionGR;
                        idZones.Add(Convert.ToInt32(zone["idzone"]));
                    }
                }
            }

            // The pr_val cell is filled from dr3["pr_val"], which the queries produce only when
            // strTableName is "d_gr30".
            if (isPrognoz)
            {
                grdDetails.Columns.Add("pr_val", Properties.CommonResource.cForecast);
                grdDetails.Columns["pr_val"].Width = 100;
                grdDetails.Columns["pr_val"].Tag = Config.Instance.PrecisionGR;
                grdDetails.Columns["pr_val"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Color clmPrognoz2 = MainVar.Rcode2Color(MainVar.Rcode.PrognosisData);
                grdDetails.Columns["pr_val"].DefaultCellStyle.BackColor = clmPrognoz2;
            }

            // Widths saved by FormClosing are applied to the freshly created columns. The form
            // width is then set to their sum plus 100, so five columns of 100 give 600.
            MainVar.RestoreGridColumnsWidth("uaDetailsNewConsumption", grdDetails);

            int Hgr = 0;

            foreach (DataGridViewColumn clm in grdDetails.Columns)
                Hgr += clm.Width;

            this.Width = Hgr + 100;


            // One entry per fider id, holding the first name seen; the subtotal loop reads it.
            Dictionary<int, string> fiderNames = new Dictionary<int, string>();
            if (dtDetails != null)
            {
                foreach (DataRow dr3 in dtDetails.Rows)
                {
                    // dts is parsed with the current culture and then reformatted with dtsFormat;
                    // a value that can't be parsed throws.
                    DateTime dt3 = DateTime.Parse(dr3["dts"].ToString());

                    string strDateTime = dt3.ToString(dtsFormat);

                    string strNameSerial = "";
                    string strFiderPath = "";



                    strNameSerial = dr3["nameserial"].ToString();
                    int strFiderID = Convert.ToInt32(dr3["idfiders"].ToString());
                    if (!fiderNames.ContainsKey(strFiderID))
                    {
                        fiderNames.Add(strFiderID, strNameSerial);
                    }

                    strFiderPath = Config.Instance.ShowFiderPath ? dr3["fiderpath"].ToString() : "";

                    // Default channel label; for channels 1 to 4 it may be extended below.
                    string direction = MainVar.DirectionToStr(Convert.ToInt32(dr3["drs"]), strEType, isCheck);

                    // Any exception from the source lookups, including Int32.Parse on an empty
                    // result, leaves the label as computed above.
                    try
                    {
                        // For channels 1 to 4, reads the fider's MAINSOURCE parameter with the
                        // latest date at or before strDtE. When that value is non-zero, its
                        // TYPESOURCE name is appended in brackets followed by rbRegular. An empty
                        // name leaves the label unchanged.
                        if (Convert.ToInt32(dr3["drs"]) == 1 || Convert.ToInt32(dr3["drs"]) == 2
                            || Convert.ToInt32(dr3["drs"]) == 3 || Convert.ToInt32(dr3["drs"]) == 4)
                        {
                            if (Int32.Parse(dm.GetStringNE(@"select val from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", dr3["idfiders"].ToString(), strDtE)) != 0)
                            {
                                string nameSource = "";

                                nameSource = dm.GetStringNE(@"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", dr3["idfiders"].ToString(), strDtE);

                                direction = (nameSource == "" ? direction : direction + " (" + nameSource + ") " + Properties.CommonResource.rbRegular);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // Values are given in column order: path, name, channel, date, consumption.
                    // Later columns are filled by name.
                    int row = grdDetails.Rows.Add(new object[]{ 
                    strFiderPath, 
                    strNameSerial, string.Format("{0}", 
                    direction), 
                    strDateTime, 
                    dr3["real_val"].ToString()});

                    if (strConsumptionByAutoread != string.Empty)
                    {
                        grdDetails.Rows[row].Cells["val_autoread"].Value = dr3["val_autoread"];
                        // val_dif is the percentage by which real_val falls short of the autoread
                        // value: 100 - real/auto*100. Real 90 with autoread 100 gives 10. An
                        // autoread of 0 gives 100 when real is non-zero and 0 when both are zero.
                        // The cell stays empty when either value is blank.
                        if (dr3["real_val"].ToString() != "" && dr3["val_autoread"].ToString() != "")
                        {
                            if (double.Parse(dr3["val_autoread"].ToString()) == 0)
                            {
                                if (double.Parse(dr3["real_val"].ToString()) != 0)
                                {
                                    grdDetails.Rows[row].Cells["val_dif"].Value = 100;
                                }
                                else
                                {
                                    grdDetails.Rows[row].Cells["val_dif"].Value = 0;
                                }
                            }
                            else
                            {
                                grdDetails.Rows[row].Cells["val_dif"].Value = 100 - ((double.Parse(dr3["real_val"].ToString()) / double.Parse(dr3["val_autoread"].ToString())) * 100);
                            }
                        }
                    }

                    // The rcode picks the consumption cell background; when Rcode2Color returns
                    // Color.Empty, the cell keeps its current color.
                    Color rCodeColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(dr3["rcode"]));
                    if (rCodeColor == Color.Empty)
                    {
                        rCodeColor = grdDetails.Rows[row].Cells["real_val"].Style.BackColor;
                    }
                    grdDetails.Rows[row].Cells["real_val"].Style.BackColor = rCodeColor;


                    // Rows.Count - 1 addresses the row just appended, the same index as row.
                    foreach (int _idzone in idZones)
                    {

                        // An empty formatted date leaves the zone cell empty without a lookup.
                        if (strDateTime == "")
                        {
                            grdDetails.Rows[grdDetails.Rows.Count - 1].Cells[_idzone.ToString()].Value = null;
                        }
                        else
                        {
                            DataRow[] _valsa;
                            // isCheck filters on dr1 and the other case on drs; both columns hold
                            // g.dr in the zone query. The dts condition is used only when strMax
                            // is empty and compares against the row date's ToShortDateString text.
                            if (!isCheck)
                            {
                                _valsa = dtDetailsZones.Select((strMax != string.Empty ? string.Format("idfiders = {0} and drs = '{1}' and idzone = {2}", dr3["idfiders"], dr3["drs"], _idzone) : string.Format("idfiders = {0} and drs = '{1}' and idzone = {2} and dts = '{3}'", dr3["idfiders"], dr3["drs"], _idzone, DateTime.Parse(dr3["dts"].ToString()).ToShortDateString())));

                            }
                            else
                            {
                                _valsa = dtDetailsZones.Select((strMax != string.Empty ? string.Format("idfiders = {0} and dr1 = '{1}' and idzone = {2}", dr3["idfiders"], dr3["drs"], _idzone) : string.Format("idfiders = {0} and dr1 = '{1}' and idzone = {2} and dts = '{3}'", dr3["idfiders"], dr3["drs"], _idzone, DateTime.Parse(dr3["dts"].ToString()).ToShortDateString())));
                            }


                            // Only the first matching zone row is used; no match or DBNull leaves
                            // the cell empty.
                            if (_valsa != null && _valsa.Length > 0 && _valsa[0]["real_val"] != DBNull.Value)
                            {
                                grdDetails.Rows[grdDetails.Rows.Count - 1].Cells[_idzone.ToString()].Value = Convert.ToDouble(_valsa[0]["real_val"]);
                            }
                            else
                            {
                                grdDetails.Rows[grdDetails.Rows.Count - 1].Cells[_idzone.ToString()].Value = null;
                            }

                        }

                    }
                    // The forecast value is copied as returned, and CellFormatting rounds it.
                    if (isPrognoz) grdDetails.Rows[row].Cells["pr_val"].Value = dr3["pr_val"];

                }
            }

            // When set, subtotal and total rows are inserted at index 0 instead of appended.
            bool showTotalInTop = Config.Instance.ShowTotalInTop;
            int rowCounter = 0;

            if (cbUseDt)
            {

                foreach (KeyValuePair<int, string> kv in fiderNames)
                {
                    int strIdFider = kv.Key;
                    string fiderName = kv.Value;

                    // The break at the end of this body stops the loop after the first entry of
                    // dr, so each fider gets one subtotal row, labelled and summed for that
                    // channel.
                    foreach (int dir in dr)
                    {
                        rowCounter = 0;

                        // Rows[0] serves as a template. It exists because fiderNames has entries
                        // only after at least one detail row was added. CreateCells rebuilds the
                        // cells for the current columns.
                        DataGridViewRow NewDataGridViewRow = (DataGridViewRow)grdDetails.Rows[0].Clone();
                        NewDataGridViewRow.CreateCells(grdDetails);
                        NewDataGridViewRow.Cells[1].Value = fiderName;
                        NewDataGridViewRow.DefaultCellStyle.BackColor = Color.Khaki;
                        if (showTotalInTop) grdDetails.Rows.Insert(rowCounter, NewDataGridViewRow);
                        else grdDetails.Rows.Add(NewDataGridViewRow);

                        // With showTotalInTop, rowCounter is 0, so each later fider's subtotal is
                        // inserted above the earlier ones.
                        int row = showTotalInTop ? rowCounter++ : grdDetails.Rows.Count - 1;

                        if (isAR)
                        {
                            // AR label is Act for dir 1 or for dir%100 of 1 or 2, and ReAct
                            // otherwise.
                            grdDetails.Rows[row].Cells["drs"].Value = (dir == 1 || dir % 100 == 1 || dir % 100 == 2) ? Properties.CommonResource.rbAct : Properties.CommonResource.rbReAct;
                        }
                        else
                        {
                            // Non-AR label is DirectionToStr plus the MAINSOURCE name in brackets.
                            // Unlike detail rows, it has no rbRegular suffix and no non-zero
                            // check.
                            string direction = MainVar.DirectionToStr(dir, strEType, isCheck);

                            string nameSource = "";

                            nameSource = dm.GetStringNE(@"select name_param from sp_list 
                where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
            and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
            and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
            and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", strIdFider, strDtE);

                            direction = (nameSource == "" ? direction : direction + " (" + nameSource + ")");

                            grdDetails.Rows[row].Cells["drs"].Value = direction;
                        }

                        string strD = "";
                        if (isAR)
                        {
                            // AR filter: below 10000 it matches drs = dir with dr 1 to 4.
                            // Otherwise it matches drs = dir%100 and dr/100 > dir/100, so dir
                            // 10203 gives drs = 3 and dr/100 > 102. Non-AR matches the fider and
                            // dr exactly.
                            strD = dir < 10000 ? string.Format("idfiders = {0} AND drs = {1} and dr in (1,2,3,4)", strIdFider, dir) : string.Format("idfiders = {0} AND drs = {1} and dr/100 > {2}", strIdFider, dir % 100, dir / 100);
                        }
                        else
                        {
                            strD = string.Format("idfiders = {0} AND dr = {1}", strIdFider, dir);
                        }

                        // Compute adds real_val over the matching rows at PrecisionGR; a null or
                        // DBNull result becomes 0, so the subtotal shows 0 rather than blank.
                        object ss2 = MainVar.Compute(dtDetails, MainVar.Operations.Plus, "real_val", strD, Config.Instance.PrecisionGR);

                        if (ss2 == DBNull.Value || ss2 == null) ss2 = 0;
                        grdDetails.Rows[row].Cells["real_val"].Value = ss2.ToString();

                        if (strConsumptionByAutoread != string.Empty)
                        {
                            ss2 = MainVar.Compute(dtDetails, MainVar.Operations.Plus, "val_autoread", strD, Config.Instance.PrecisionGR);
                            if (ss2 == DBNull.Value || ss2 == null) ss2 = 0;
                            grdDetails.Rows[row].Cells["val_autoread"].Value = ss2.ToString();
                        }

                        if (isPrognoz)
                        {
                            ss2 = MainVar.Compute(dtDetails, MainVar.Operations.Plus, "pr_val", strD, Config.Instance.PrecisionGR);
                            if (ss2 == DBNull.Value || ss2 == null) ss2 = 0;
                            grdDetails.Rows[row].Cells["pr_val"].Value = ss2.ToString();
                        }

                        // Zone subtotals come from dtDetailsZones filtered by fider, channel and
                        // zone.
                        foreach (int _idzone in idZones)
                        {
                            strD = string.Format("idfiders = {0} and drs = {1} and idzone = {2}", strIdFider, dir, _idzone);
                            ss2 = MainVar.Compute(dtDetailsZones, MainVar.Operations.Plus, "real_val", strD, Config.Instance.PrecisionGR);
                            if (ss2 == DBNull.Value || ss2 == null) ss2 = 0;
                            grdDetails.Rows[row].Cells[_idzone.ToString()].Value = ss2.ToString();
                        }


                        grdDetails.Rows[row].DefaultCellStyle.BackColor = Color.Khaki;
                        break;

                    }
                }
            }



            // The grand total is added only when at least one detail row was shown.
            if (fiderNames.Count > 0)
            {
                foreach (int dir in dr)
                {
                    rowCounter = 0;


                    // Same template approach as the subtotals, with cTotal placed in the name
                    // cell.
                    DataGridViewRow NewDataGridViewRow2 = (DataGridViewRow)grdDetails.Rows[0].Clone();
                    NewDataGridViewRow2.CreateCells(grdDetails);
                    NewDataGridViewRow2.Cells[1].Value = Properties.CommonResource.cTotal;
                    NewDataGridViewRow2.DefaultCellStyle.BackColor = Color.Khaki;
                    // Inserted at 0 after the subtotals, so with showTotalInTop the total sits
                    // above every subtotal; otherwise it is appended last.
                    if (showTotalInTop) grdDetails.Rows.Insert(rowCounter, NewDataGridViewRow2);
                    else grdDetails.Rows.Add(NewDataGridViewRow2);
                    int row = showTotalInTop ? rowCounter++ : grdDetails.Rows.Count - 1;

                    string strTt = "";

                    // With isCheck, the label and filter follow dir: drs = dir, except in AR mode,
                    // where dir 1 sums drs%100 in (1,2) and dir 2 sums (3,4). An empty TYPESOURCE
                    // list widens the filter to every channel in strDr.
                    if (isCheck)
                    {
                        grdDetails.Rows[row].Cells["drs"].Value = isAR ? (dir % 100 == 1) ? Properties.CommonResource.rbAct : Properties.CommonResource.rbReAct : MainVar.DirectionToStr(dir, strEType, isCheck);
                        strTt = string.Format("(drs = {0} ) ", dir);
                        if (isAR && dir == 1) strTt = " (drs%100 in (1,2))";
                        if (isAR && dir == 2) strTt = "(drs%100 in (3,4))";
                        if (dtTypeSource.Rows.Count == 0) strTt = string.Format("drs in ({0})", strDr);
                    }
                    else
                    {
                        // Without isCheck, the label follows dir but the sum covers every channel
                        // listed in strDr.
                        grdDetails.Rows[row].Cells["drs"].Value = isAR ? (dir == 1) ? Properties.CommonResource.rbAct : Properties.CommonResource.rbReAct : MainVar.DirectionToStr(dir, strEType, isCheck);
                        strTt = string.Format("drs in ({0})", strDr);
                    }



                    object _val = MainVar.Compute(dtDetails, MainVar.Operations.Plus, "real_val", strTt, Config.Instance.PrecisionGR);
                    if (_val == DBNull.Value || _val == null) _val = 0;
                    grdDetails.Rows[row].Cells["real_val"].Value = _val.ToString();

                    if (strConsumptionByAutoread != string.Empty)
                    {
                        _val = MainVar.Compute(dtDetails, MainVar.Operations.Plus, "val_autoread", strTt, Config.Instance.PrecisionGR);
                        if (_val == DBNull.Value || _val == null) _val = 0;
                        grdDetails.Rows[row].Cells["val_autoread"].Value = _val.ToString();
                    }

                    if (isPrognoz)
                    {
                        _val = MainVar.Compute(dtDetails, MainVar.Operations.Plus, "pr_val", strTt, Config.Instance.PrecisionGR);
                        if (_val == DBNull.Value || _val == null) _val = 0;
                        grdDetails.Rows[row].Cells["pr_val"].Value = _val.ToString();
                    }

                    // Zone totals add across all fiders, filtered only by channel and zone.
                    foreach (int _idzone in idZones)
                    {
                        strTt = string.Format(" drs = {0} and idzone = {1}", dir, _idzone);
                        _val = MainVar.Compute(dtDetailsZones, MainVar.Operations.Plus, "real_val", strTt, Config.Instance.PrecisionGR);
                        if (_val == DBNull.Value || _val == null) _val = 0;
                        grdDetails.Rows[row].Cells[_idzone.ToString()].Value = _val.ToString();
                    }

                    grdDetails.Rows[row].DefaultCellStyle.BackColor = Color.Khaki;
                    // The break leaves a single total row, built for the first entry of dr.
                    break;

                }
            }
        }

        /// <summary>
        /// Closing triggers FormClosing, which saves the layout.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rounds numeric cells to the decimals stored in the column Tag. Columns without a Tag
        /// keep -1 and are left as they are, as is non-numeric text. For Tag 3 and "1234.5678", the
        /// value becomes 1234.568 with format "0.000", prefixed by CellFormatThousands when
        /// SeparateDigits is on.
        /// </summary>
        private void grdDetails_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            object oTag = ((ComponentFactory.Krypton.Toolkit.KryptonDataGridView)sender).Columns[e.ColumnIndex].Tag;
            int iPrecision = -1;
            if (oTag != null) iPrecision = Int32.Parse(oTag.ToString());

            if (iPrecision > -1 && e.Value != null && e.Value.ToString() != "")
            {
                string s = "";
                for (int i = 0; i < iPrecision; i++)
                    s += "0";

                double v = 0;
                if (double.TryParse(e.Value.ToString(), out v))
                {
                    e.Value = Math.Round(v, iPrecision);
                    e.CellStyle.Format = string.Format("{0}0.{1}", Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty, s);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when present, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a read-only grid, without user-added or deleted rows, docked to fill
        /// a padded panel. It also wires CellFormatting and the form's Load, Activated and
        /// FormClosing handlers. StartPosition is Manual, so the location restored in Load is used
        /// as given.
        /// </summary>
        private void InitializeComponent()
        {
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grdDetails = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.grdDetails);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(479, 548);
            this.panMain.TabIndex = 2;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowUserToAddRows = false;
            this.grdDetails.AllowUserToDeleteRows = false;
            this.grdDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdDetails.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this.grdDetails.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.Location = new System.Drawing.Point(3, 3);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowHeadersVisible = false;
            this.grdDetails.RowHeadersWidth = 15;
            this.grdDetails.RowTemplate.Height = 24;
            this.grdDetails.Size = new System.Drawing.Size(473, 542);
            this.grdDetails.TabIndex = 11;
            this.grdDetails.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdDetails_CellFormatting);
            // 
            // ConsumptionDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 548);
            this.Controls.Add(this.panMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConsumptionDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Потребление: Подробности";
            this.Load += new System.EventHandler(this.ConsumptionDetails_Load);
            this.Activated += new System.EventHandler(this.ConsumptionDetails_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConsumptionDetails_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
