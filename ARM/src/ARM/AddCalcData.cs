/*
 * Dialog that creates or edits a calculated parameter, calculated group, manual unbalance or
 * tariff parameter, chosen by formType, and writes it to the database as linked rows in t_fiders,
 * t_conftree, t_formula, t_schet and the channel tables. The constructor fills the combo boxes,
 * then either loads an existing record by id or sets defaults. While the user edits, the
 * direction, channel and all-channels selectors keep chEdit and channelChanged current.
 * btnOK_Click builds one batch of SQL per created parameter and runs it. It then saves the extra
 * node parameters and the NEK direction settings for every node it touched, and closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Globalization;

namespace ARM
{
    public partial class AddCalcData : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Data access object passed in by the caller; every query, command, transaction and id
        /// lookup in this form goes through it.
        /// </summary>
        readonly DM dm;
        /// <summary>
        /// Set whenever the chosen channel may differ from the stored one. In edit mode only a true
        /// value rewrites calcdatadr, the formula member and the channel row.
        /// </summary>
        bool channelChanged;
        /// <summary>
        /// Parent node id written as parentref of the new t_conftree row; it is used only when
        /// inserting.
        /// </summary>
        readonly int parentRef = -1;
        readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Channel editor holding the current channel's name, paramref, integration, unit and
        /// direction. btnOK_Click reads CparamDr, Cparam, Cname, Cintegration and Cunit from it, so
        /// createChannelEdit or the choose button must have set it beforehand.
        /// </summary>
        ChannelEdit chEdit;
        /// <summary>
        /// Number of distinct positive etype values in t_fiders, set by LoadRes. When it is 1 the
        /// resource combo is hidden and not read while loading.
        /// </summary>
        private int ResCount;
        private int oldSource;

        /// <summary>
        /// Id of the t_fiders row; 0 means a new record. The insert loop overwrites it with each
        /// newly created id.
        /// </summary>
        public int id;
        /// <summary>
        /// Node id in t_conftree. On insert it is assigned inside the t_conftree format arguments
        /// and later collected into nodeIdList.
        /// </summary>
        public int nodeId;
        public int formulaId;
        /// <summary>
        /// 1 calculated parameter, 2 calculated group, 3 manual unbalance, 4 tariff list, compared
        /// elsewhere through MainVar.FormulaType.
        /// </summary>
        public int formType;
        public int graphTypeValue;
        /// <summary>
        /// Name last saved by btnOK_Click, readable by the caller after the dialog closes.
        /// </summary>
        public string RPName;

        /// <summary>
        /// Insert template for t_nodeparam; the dateval column always gets the same fixed date
        /// built once when the form is created. It is used together with sqlDeleteNodeParam to
        /// replace the NEK settings.
        /// </summary>
        readonly string sqlInsertNodeParam = "INSERT INTO t_nodeparam(idnode, paramdenom, paramval, dateval) VALUES ({0}, '{1}', '{2}', " + MainVar.DateToDateFormat(new DateTime(1753, 1, 1)) + ")";
        /// <summary>
        /// Public data set that the code shown here neither reads nor writes.
        /// </summary>
        public DataSet SectorDS;

        /// <summary>
        /// Parameter names stored in t_fidersparam (or t_nodeparam for the NEK ones) for each
        /// calculated parameter.
        /// </summary>
        const string cCALC_SUBTYPE = "CALC_SUBTYPE";
        const string cIS_FIXED = "IS_FIXED";
        const string cFIXED_DAY = "FIXED_DAY";
        const string cNEK_DR_IN = "NEK_IN";
        const string cNEK_DR_OUT = "NEK_OUT";
        const string cSOURCEDATA = "SOURCEDATA";
        const string cSECTORWORK = "SECTORWORK";
        const string cSCHEDULEOFWORK = "SCHEDULEOFWORK";
        #region - SQL's -
        /// <summary>
        /// Reads one t_fidersparam value, falling back to the third format argument when no row
        /// exists. For example (id, "IS_FIXED", 0) yields '0' for a parameter never saved as fixed.
        /// </summary>
        const string sqlGetParam = "SELECT coalesce ((SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'), '{2}')";
        /// <summary>
        /// Each template ends with "; " so several can be appended into one batch string.
        /// </summary>
        const string sqlInsertParam = "INSERT INTO t_fidersparam(idfiders, paramname, val) VALUES ({0}, '{1}', '{2}'); ";
        const string sqlDeleteParam = "DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'; ";
        /// <summary>
        /// Same fallback pattern as sqlGetParam, but for t_nodeparam keyed by node id.
        /// </summary>
        const string sqlGetNodeParam = "SELECT coalesce ((SELECT paramval FROM t_nodeparam WHERE idnode = {0} AND paramdenom = '{1}'), '{2}')";
        const string sqlDeleteNodeParam = "DELETE FROM t_nodeparam WHERE idnode = {0} AND paramdenom = '{1}'";
        #endregion
        /// <summary>
        /// Tooltip used only for the EIC code hint; _toolTip above is used for the rounding
        /// coefficient hint.
        /// </summary>
        readonly ToolTip tt = new ToolTip();


        /// <summary>
        /// True when the form opened with id 0. FormClosing uses it to remember the graph type only
        /// for new calculated parameters.
        /// </summary>
        bool isNew;
        /// <summary>
        /// Keeps btnOK disabled after EIC validation, which would otherwise re-enable it.
        /// </summary>
        bool isReadOnly;
        public AddCalcData(DM dm, int id, int parentRef, int formType, bool isformulareq, bool _readonly = false)
        {
            // The designer controls must exist before any of the loaders below bind data to them.
            InitializeComponent();
            this.dm = dm;
            this.parentRef = parentRef;
            this.formType = formType; // 1 - расчетный параметр, 2 - расчетная группа, 3 - ручной небаланс, 4 - список расчетных параметров тарифов

            // Graph types, periods and resource types are loaded before any stored value is
            // assigned through SelectedValue, since that lookup needs the bound data.
            LoadGraphType();
            LoadPeriods();
            LoadRes();

            // Decided from the argument, because the id field is set only later, at 1307.
            isNew = id == 0;

            switch (formType)
            {
                case 1:
                    Text = isNew ? ARM.Properties.CommonResource.txtNewCalcPar : ARM.Properties.CommonResource.txtEditCalcPar;
                    if (isNew)
                        cbbGraphType.SelectedValue = Config.Instance.LastCalcDataGraphType;
                    break;
                case 2: Text = isNew ? ARM.Properties.CommonResource.txtNewCalcGr : ARM.Properties.CommonResource.txtEditCalcGr;
                    break;
                case 3:
                    {
                        Text = isNew ? ARM.Properties.CommonResource.txtNewManualUnbalance : ARM.Properties.CommonResource.txtEditManualUnbalance;
                        // Manual unbalance has no channel selector, graph type, EIC code or NEK
                        // group. Hiding grbNEK also skips the NEK save in btnOK_Click.
                        gbSelector.Visible = lblGraphType.Visible = cbbGraphType.Visible = lEICCode.Visible = edEICCode.Visible = grbNEK.Visible = false;
                        break;
                    }
                case 4:
                    {
                        Text = isNew ? ARM.Properties.CommonResource.txtNewTarPar : ARM.Properties.CommonResource.txtEditTarPar;
                        lEICCode.Visible = edEICCode.Visible = grbNEK.Visible = false;

                        cbbGraphType.Enabled = false;
                        // Tariff parameters are fixed to graph type 50 and the combo is locked.
                        cbbGraphType.SelectedValue = graphTypeValue = 50;
                        break;
                    }
            }

            // SetLang sets btnOK to the "add" caption because the id field is still 0 here; the
            // edit branch replaces it at 1305.
            SetLang();
            // The three selector panels are stacked at the same position so that exactly one is
            // visible at a time, switched by rb_CheckedChanged.
            gbChannels.Top = gbDirection.Top;
            gbChannels.Left = gbDirection.Left;
            gbChannels.Width = gbDirection.Width;
            gbAllChannels.Top = gbDirection.Top;
            gbAllChannels.Left = gbDirection.Left;
            gbAllChannels.Width = gbDirection.Width;

            // With rbDirection checked by the designer, this fills cbbTypeCalc. Its
            // SelectedIndexChanged handler is what assigns grbDrIn.Tag and grbDrOut.Tag, which
            // later code casts to bool.
            rb_CheckedChanged(rbDirection, null);
            // New records default to the all-channels mode; the explicit call shows its panel.
            rbAllChannels.Checked = true;
            rb_CheckedChanged(rbAllChannels, null);
            chbIsFixed.Visible = (formType == 1); // Только для расчетных параметров

            //Количество секторов 
            MainVar.LoadCountSectorComboBox(cbSector);

            // The data source combo is filled only for calculated parameters on a "PG" database.
            // Everywhere else it stays empty and the source type is never saved.
            if (formType == (int)MainVar.FormulaType.CALCDATA && MainVar.cDB_TYPE == "PG")
            {
                MainVar.LoadSourceTypes(false, cbbSourceType, MainVar.SourceGroup.All, true, grbSourceType); //Все типы данных (Разнесенная информация + Прочие)

                if (cbbSourceType.Items.Count > 0)
                    grbSourceType.Visible = true;

                // Locked when the caller passes isformulareq.
                cbbSourceType.Enabled = !isformulareq;
            }

            // Tree type name of the record. The same mapping is repeated inline in the insert and
            // update statements of btnOK_Click.
            string parentTypeDenom = formType == (int)MainVar.FormulaType.TARIFF ? "TARIFF" :
                            formType == (int)MainVar.FormulaType.MANUNBAL ? "MANUNBAL" : "CALCDATA";

            if (id != 0)
            {
                btnOK.Text = ARM.Properties.CommonResource.btApply;
                // The multi-channel mode creates several records at once, so it is not offered
                // when editing one record.
                rbChannels.Enabled = false;
                this.id = id;

                // One row joining the parameter, its tree node and its meter record. dt.Rows[0]
                // below assumes the id exists for this tree type.
                DataTable dt = dm.ExecQryNE(@" 
SELECT coalesce(idformula, 0) as idformula, namefider, eiccode, idtypecalc, idnode, sortnum, s.idgrcom
FROM t_fiders f
LEFT JOIN (SELECT idnode, objref, sortnum FROM t_conftree WHERE typedenom = '{0}') c ON c.objref = f.idfiders
LEFT JOIN (SELECT idgrcom, idfiders FROM t_schet) s ON s.idfiders = f.idfiders
WHERE f.idfiders = {1}", parentTypeDenom, id);
                DataRow dr = dt.Rows[0];
                nodeId = Convert.ToInt32(dr["idnode"]);
                formulaId = Convert.ToInt32(dr["idformula"]);
                txtName.Text = dr["namefider"].ToString();
                edEICCode.Text = dr["eiccode"].ToString();
                txtSortNum.Text = dr["sortnum"].ToString();
                // Also stores the stored value in graphTypeValue.
                cbbGraphType.SelectedValue = graphTypeValue = Convert.ToInt32(dr["idgrcom"]);
                // Selecting the calculation type fires cbbTypeCalc_SelectedIndexChanged, which
                // sets the direction tags tested at 1374.
                cbbTypeCalc.SelectedValue = dr["idtypecalc"];

                // Channel rows attached to this parameter through t_channels_fiders. The first row
                // drives the displayed channel and chEdit.
                dt = dm.ExecQryNE(@"
SELECT c.cname, c.integration, s.txt, u.nameunit, c.paramref, c.unitref
FROM t_channels c, sp_quality s, sp_unit u
WHERE c.paramref = s.idparam AND u.idunit = c.unitref AND noderef IN (SELECT noderef FROM t_channels_fiders WHERE fiderref = {0})", id);
                if (dt.Rows.Count > 0)
                {
                    try
                    {
                        // Rebuilds chEdit and the button tag from the stored channel; errors here
                        // are swallowed and the text is set directly below.
                        createChannelEdit(dt.Rows[0]["cname"].ToString(), int.Parse(dt.Rows[0]["paramref"].ToString()), (MainVar.Integration)int.Parse(dt.Rows[0]["integration"].ToString()), int.Parse(dt.Rows[0]["unitref"].ToString()));
                    }
                    catch
                    {

                    }
                    // Display format is "name | quality | integration | unit", the same layout
                    // used by createChannelEdit and the choose button.
                    txtChannel1.Text = string.Format("{0} | {1} | {2} | {3}", dt.Rows[0]["cname"], dt.Rows[0]["txt"], MainVar.Integration2String((MainVar.Integration)dt.Rows[0]["integration"]), dt.Rows[0]["nameunit"]);
                    txtChannel1.Tag = dt.Rows[0]["cname"];
                }

                if (formType == (int)MainVar.FormulaType.CALCDATA)
                {
                    if (cbbSourceType.Items.Count > 0)
                    {
                        // Stored source type, default 0. Read only when the combo was filled at
                        // 1292.
                        oldSource = dm.GetNumberNE(sqlGetParam, id, cSOURCEDATA, 0);
                        cbbSourceType.SelectedValue = oldSource;
                    }


                    // Applied only when the sector combo has more than one item.
                    if (cbSector.Items.Count > 1)
                        cbSector.SelectedValue = dm.GetNumberNE(sqlGetParam, id, cSECTORWORK, 0);

                    // An empty schedule means "recalculate on refresh of components"; otherwise it
                    // is a ';'-joined list of times, the inverse of GetlstScheduleString. For
                    // example, "08:00;17:30" adds two list items.
                    string scheduleString = dm.GetStringNE(sqlGetParam, id, cSCHEDULEOFWORK, "");
                    if (scheduleString == string.Empty)
                        rbtRefreshData.Checked = true;
                    else
                    {
                        rbtByTime.Checked = true;
                        string[] split = scheduleString.Split(';');
                        for (int i = 0; i < split.Length; i++)
                        {
                            string s = split[i];
                            lstSchedule.Items.Add(s);
                        }
                    }



                    // CALC_SUBTYPE selects the selector mode: "1" direction, "2" channels,
                    // anything else (including the "0" written for all-channels mode) falls to the
                    // all-channels branch.
                    string str = dm.GetStringNE("SELECT val FROM t_fidersparam where idfiders={0} and paramname='{1}'; ", id, cCALC_SUBTYPE);
                    if (str == "1") // Учет по направлению
                    {
                        rbDirection.Checked = true;
                        // If the stored channel name starts with "A-" under an incoming type, or
                        // with "A+" under an outgoing type, the matching radio button is checked;
                        // otherwise the designer defaults stay.
                        if ((bool)grbDrIn.Tag && txtChannel1.Text.StartsWith("A-"))
                            rbtAmIn.Checked = true;
                        else if ((bool)grbDrOut.Tag && txtChannel1.Text.StartsWith("A+"))
                            rbtApOut.Checked = true;
                    }
                    else if (str == "2")
                    {
                        rbChannels.Checked = true;
                    }
                    else
                    {
                        // All-channels records cannot be switched to direction mode while editing.
                        rbAllChannels.Enabled = true;
                        rbDirection.Enabled = false;

                        // Takes the channel's paramref from the channel query at 1324, then
                        // selects its resource type and the parameter in cbDirect.
                        int idParam = int.Parse(dt.Rows[0]["paramref"].ToString());
                        if (ResCount > 1)
                        {
                            int idetype = dm.GetNumber("select etype from sp_quality where idparam ={0}", idParam);
                            // An etype of 0 is read as 1, matching the insert and update paths and
                            // LoadChanells, which treats resource 1 as etype 0 or 1.
                            if (idetype == 0) idetype = 1; //Для старых данных
                            cbRes.SelectedValue = idetype;
                        }
                        // This selection fires cbDirect_SelectedIndexChanged, which sets
                        // channelChanged, so saving an all-channels record always rewrites its
                        // channel.
                        cbDirect.SelectedValue = idParam;
                    }

                    chbIsFixed.Checked = dm.GetNumberNE(sqlGetParam, id, cIS_FIXED, 0) == 1;
                    // A missing FIXED_DAY row falls back to DateTime.MinValue formatted with
                    // MainVar.cDT, then is shown without seconds.
                    txtFixedDay.Text = dm.GetDateTime(sqlGetParam, id, cFIXED_DAY, DateTime.MinValue.ToString(MainVar.cDT)).ToString(MainVar.cDTimeWithoutSec);
                    // The fixed-date fields are shown only when fixing is on, the same rule
                    // chbIsFixed_CheckedChanged applies.
                    lblFixedDay.Visible = txtFixedDay.Visible = chbIsFixed.Checked;
                }
                else
                {
                    // Only calculated parameters keep a selector mode; the other types are shown
                    // as all channels.
                    rbChannels.Enabled = false;
                    rbDirection.Enabled = false;
                    rbAllChannels.Checked = true;
                }

                // Formula options are loaded only when a formula is linked and the type is not
                // manual unbalance; otherwise the options tab is removed.
                if (formulaId > 0 && formType != (int)MainVar.FormulaType.MANUNBAL)
                {
                    dt = this.dm.ExecQryNE("select * from t_formula where idformula={0}", formulaId);

                    // проверяем, что формула есть
                    if ((dt.Rows.Count == 0))
                    {
                        // A dangling formula id is cleared so btnOK_Click skips the t_formula
                        // options update.
                        formulaId = 0;
                        if (TC.Pages.Contains(tabOptions))
                            TC.Pages.Remove(tabOptions);
                    }
                    else
                    {
                        cbPeriod.SelectedValue = dt.Rows[0]["period"];
                        // roundmode and fmode are stored as combo indexes, so the item order in
                        // the designer and in SetLang must stay as it is.
                        cbRoundMode.SelectedIndex = int.Parse(dt.Rows[0]["roundmode"].ToString());
                        edRoundKoef.Text = dt.Rows[0]["roundkoef"].ToString();
                        cbFMode.SelectedIndex = int.Parse(dt.Rows[0]["fmode"].ToString());
                    }
                }
                else if (TC.Pages.Contains(tabOptions))
                    TC.Pages.Remove(tabOptions);

                //Только для расчетных параметров и расчетных групп
                if (formType == (int)MainVar.FormulaType.CALCDATA || formType == (int)MainVar.FormulaType.CALCGROUP)
                {
                    // The NEK handlers mirror one group into the other. They are detached so the
                    // stored IN and OUT values load independently, then reattached at 1447.
                    rbtNEKApOut.CheckedChanged -= rbtNEKApOut_CheckedChanged;
                    rbtNEKApIn.CheckedChanged -= rbtNEKApIn_CheckedChanged;

                    // NEK_IN defaults to 2 (A-) and NEK_OUT to 1 (A+) when no node parameter
                    // exists; btnOK_Click writes 1 for A+ and 2 for A-.
                    if (dm.GetStringNE(sqlGetNodeParam, nodeId, cNEK_DR_IN, 2) == "2")
                        rbtNEKAmIn.Checked = true;
                    else
                        rbtNEKApIn.Checked = true;

                    if (dm.GetStringNE(sqlGetNodeParam, nodeId, cNEK_DR_OUT, 1) == "2")
                        rbtNEKAmOut.Checked = true;
                    else
                        rbtNEKApOut.Checked = true;

                    rbtNEKApOut.CheckedChanged += rbtNEKApOut_CheckedChanged;
                    rbtNEKApIn.CheckedChanged += rbtNEKApIn_CheckedChanged;
                }
            }
            else
            {
                // Основные параметры
                if (formType == (int)MainVar.FormulaType.MANUNBAL && TC.Pages.Contains(tabOptions))
                    TC.Pages.Remove(tabOptions);

                // New records start at the first period, no rounding mode and the first
                // calculation mode.
                cbPeriod.SelectedIndex = 0;
                cbRoundMode.SelectedIndex = 0;
                cbFMode.SelectedIndex = 0;
                // Default channel: name A+, paramref 337, sum integration, unit 7, the same values
                // the direction A+ case uses.
                createChannelEdit("A+", 337, MainVar.Integration.Sum, 7);
                // Next sort number is the largest in this tree type plus one; for example, 1 when
                // the tree type has no rows yet.
                txtSortNum.Text = dm.GetLongNE("SELECT coalesce(max(sortnum), 0) + 1 FROM t_conftree WHERE TypeDenom='{0}'", parentTypeDenom).ToString();
            }

            // The extra parameters page loads by node id and tree type; for new records nodeId is
            // still 0 here.
            addNodeParams.Dm = this.dm;
            addNodeParams.NodeId = nodeId;
            addNodeParams.TypeDenom = parentTypeDenom;
            addNodeParams.LoadParams();

            // Enables the schedule panel only when a schedule mode was chosen above.
            rbtRefreshData_CheckedChanged(null, null);

            isReadOnly = _readonly;
            // Runs after every load step, because EIC TextChanged during loading sets
            // btnOK.Enabled before isReadOnly is known.
            if (_readonly) btnOK.Enabled = false;
        }

        private void SetLang()
        {
            // Replaces the designer captions with resource strings for the current language.
            lbSource.Text = ARM.Properties.CommonResource.txtDataSource;

            //Tabs
            tabMain.Text = ARM.Properties.CommonResource.tabScriptErrorMain;
            tabParams.Text = ARM.Properties.CommonResource.tsDopParam;
            tabOptions.Text = ARM.Properties.CommonResource.txtOptions;

            //Labels
            lName.Text = ARM.Properties.CommonResource.lblName;
            lEICCode.Text = ARM.Properties.CommonResource.lEICCode;
            lblSortNum.Text = ARM.Properties.CommonResource.lblNum;
            lblChannel.Text = ARM.Properties.CommonResource.lblCanal;
            lblGraphType.Text = ARM.Properties.CommonResource.lblGraph;
            lPeriod.Text = ARM.Properties.CommonResource.lblPeriodIntegr;
            lRoundMode.Text = ARM.Properties.CommonResource.lblRound;
            lRoundKoef.Text = ARM.Properties.CommonResource.lblRoundKoeff;
            lFMode.Text = ARM.Properties.CommonResource.lbCalcMode;
            // Items are replaced in place by index, so the designer must keep exactly three items
            // here and seven in cbRoundMode.
            cbFMode.Items[0] = ARM.Properties.CommonResource.cbCalcMode0;
            cbFMode.Items[1] = ARM.Properties.CommonResource.cbCalcMode1;
            cbFMode.Items[2] = ARM.Properties.CommonResource.cbCalcMode2;

            // Buttons
            btnOK.Text = id == 0 ? ARM.Properties.CommonResource.lblAdd : ARM.Properties.CommonResource.btOk;
            btnCancel.Text = ARM.Properties.CommonResource.btCancel;

            //RadioButtons

            rbDirection.Text = ARM.Properties.CommonResource.lblDr;
            lblDr.Text = ARM.Properties.CommonResource.lblDr + ":";
            grbDrOut.Text = ARM.Properties.CommonResource.grOut;
            grbDrIn.Text = ARM.Properties.CommonResource.grIn;
            rbChannels.Text = ARM.Properties.CommonResource.lblCanals;
            lblChannel.Text = ARM.Properties.CommonResource.lblCanal + ":";
            rbAllChannels.Text = ARM.Properties.CommonResource.lblAllChannels;
            lblChanells.Text = ARM.Properties.CommonResource.lblCanals + ":";
            chbIsFixed.Text = ARM.Properties.CommonResource.cIsFixedCalcData;
            lblFixedDay.Text = ARM.Properties.CommonResource.lblFixedDay;

            lWorkSector.Text = ARM.Properties.CommonResource.lWorkSector;
            lbRes.Text = ARM.Properties.CommonResource.lblRes;

            grbNEK.Text = ARM.Properties.CommonResource.cFiderNEK;

            cbRoundMode.Items[0] = ARM.Properties.CommonResource.itRound1;
            cbRoundMode.Items[1] = ARM.Properties.CommonResource.itRound2;
            cbRoundMode.Items[2] = ARM.Properties.CommonResource.itRound3;
            cbRoundMode.Items[3] = ARM.Properties.CommonResource.itRound4;
            cbRoundMode.Items[4] = ARM.Properties.CommonResource.itRound5;
            cbRoundMode.Items[5] = ARM.Properties.CommonResource.itRound6;
            cbRoundMode.Items[6] = ARM.Properties.CommonResource.itRound7;

            grbTypeCalc.Values.Heading = ARM.Properties.CommonResource.lblTypeCalc;
            rbtRefreshData.Text = ARM.Properties.CommonResource.rbtRefreshData;
            rbtByTime.Text = ARM.Properties.CommonResource.rbtByTime;
        }

        private void LoadRes()
        {
            // Counts the distinct positive resource types in use. With exactly one, the resource
            // combo and its label are hidden.
            ResCount = dm.GetNumber("select count(distinct etype) from t_fiders where etype > 0");

            // Only resource types that actually occur in t_fiders are listed, ordered by value.
            DataTable dt = dm.ExecQry("select * from t_sysparam where paramname='ETYPE' and val >0 and val in (select distinct etype from t_fiders)  order by val");

            cbRes.ValueMember = "val";
            cbRes.DisplayMember = "paramdescr";
            cbRes.DataSource = dt;

            if (cbRes.Items.Count > 0)
            {
                // Selecting the first resource fires cbRes_SelectedIndexChanged, which loads
                // cbDirect through LoadChanells.
                cbRes.SelectedIndex = 0;
            }

            if (ResCount == 1)
            {
                cbRes.Visible = false;
                lbRes.Visible = false;
            }
        }

        private void LoadChanells()
        {
            string s;
            // Resource type 1 also matches etype 0, so rows without a type are grouped with it.
            // For example, 1 gives "etype in (0,1)" and 3 gives "etype in (3)".
            int ResInd = Convert.ToInt32(cbRes.SelectedValue);
            if (ResInd == 1)
            {
                s = "0,1";
            }
            else
            {
                s = ResInd.ToString();
            }

            // Distinct channels of that resource, valued by idparam and shown by channel name,
            // ordered by parameter and direction.
            DataTable dt = dm.ExecQry(@"select distinct dr, idparam, cname from t_channels join sp_quality on paramref=idparam where etype in ({0}) order by idparam,dr", s);
            cbDirect.ValueMember = "idparam";
            cbDirect.DisplayMember = "cname";
            cbDirect.DataSource = dt;

            if (cbDirect.Items.Count > 0)
            {
                // Picking the first channel fires cbDirect_SelectedIndexChanged and marks the
                // channel as changed.
                cbDirect.SelectedIndex = 0;
            }
        }


        private void LoadPeriods()
        {
            // In-memory list of integration periods; the value column is what t_formula.period
            // stores.
            DataTable dt = new DataTable();
            dt.Columns.Add("val", typeof(int));
            dt.Columns.Add("txt", typeof(string));
            dt.Rows.Add(10, ARM.Properties.CommonResource.txtDefault);
            dt.Rows.Add(20, ARM.Properties.CommonResource.txt60min);
            dt.Rows.Add(30, ARM.Properties.CommonResource.txt1day);
            dt.Rows.Add(40, ARM.Properties.CommonResource.txt1month);

            cbPeriod.ValueMember = "val";
            cbPeriod.DisplayMember = "txt";
            cbPeriod.DataSource = dt;
        }

        /// <summary>
        /// Sets the displayed channel and builds a new chEdit from a name, quality id, integration
        /// and unit. Any failure, such as a lookup error, leaves the previous text and chEdit
        /// untouched.
        /// </summary>
        private void createChannelEdit(string channelName, int paramId, MainVar.Integration intergation, int unit)
        {
            try
            {
                string paramName = dm.GetStringNE("SELECT txt FROM sp_quality WHERE idparam=" + paramId.ToString());
                string integration = MainVar.Integration2String(intergation);
                string unitName = dm.GetStringNE("SELECT nameunit FROM sp_unit WHERE idunit=" + unit.ToString());

                txtChannel1.Text = string.Format("{0} | {1} | {2} | {3}", channelName, paramName, integration, unitName);
                txtChannel1.Tag = channelName;
                // The button tag keeps "paramref|integration|unitref" so btnChooseChannel_Click
                // can reopen the editor on this channel.
                btnChooseChannel.Tag = string.Format("{0}|{1}|{2}", paramId, (int)intergation, unit);
                chEdit = new ChannelEdit(dm, channelName, paramId, (int)intergation, unit);
            }
            catch { }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            // Checks run in order: name, channel, sort number, rounding coefficient. The first
            // failure shows an error and leaves the dialog open.
            if (String.IsNullOrEmpty(txtName.Text))
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mEnterName);
                txtName.Focus();
                return;
            }
            if (String.IsNullOrEmpty(txtChannel1.Text))
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mEnterChannle);
                return;
            }

            //проверим номер для сортировки
            long tstNum = 0;
            // The sort number must parse as a long; it is written unquoted into
            // t_conftree.sortnum.
            if (!long.TryParse(txtSortNum.Text, out tstNum))
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mWrongNumberFormat);
                return;
            }

            //проверим коэффициент округления
            decimal roundKoef;
            // Accepts either a dot or the local separator, then stores the invariant form. For
            // example, "0,5" fails the invariant parse but parses as 0.5 under a comma-decimal
            // culture and is saved as "0.5".
            if (!decimal.TryParse(edRoundKoef.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out roundKoef)
                && !decimal.TryParse(edRoundKoef.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out roundKoef))
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mWrongNumberFormat);
                edRoundKoef.Focus();
                return;
            }
            string roundKoefValue = roundKoef.ToString(CultureInfo.InvariantCulture);

            // Collects the tree node of every record this save creates or edits; the
            // extra-parameter and NEK steps below iterate over it.
            List<int> nodeIdList = new List<int>(); // Список узлов дерева для добавления доп. параметров
            RPName = txtName.Text;

            StringBuilder sqlCommand = new StringBuilder();
            int _nDr = 0;

            if (id == 0)
            {
                // Запрос на добавление нового расчетного параметра
                try
                {
                    // One pass normally. In channels mode there are four passes, mapped 1 A+, 2
                    // A-, 3 R+, 4 R-, one new record per checked box.
                    int drs = 1;

                    // Если выбраны каналы - добавляем по параметру на каждый отмеченный канал
                    if (rbChannels.Checked) drs = 4;

                    for (int drcount = 1; drcount <= drs; drcount++)
                    {
                        if (rbChannels.Checked) //Если создаем расчетные группы
                        {
                            // Passes for unchecked channels are skipped. For example, with A+ and
                            // R- checked only passes 1 and 4 create records, named "Name_A+" and
                            // "Name_R-".
                            if (!cbAp.Checked && drcount == 1) continue;
                            if (!cbAm.Checked && drcount == 2) continue;
                            if (!cbRp.Checked && drcount == 3) continue;
                            if (!cbRm.Checked && drcount == 4) continue;
                        }

                        // The builder is cleared each pass, so every record's statements run as a
                        // separate batch.
                        sqlCommand.Remove(0, sqlCommand.Length);

                        string temp = "";
                        if (rbChannels.Checked)
                        {
                            if (cbAp.Checked && drcount == 1)
                                temp = "_A+";
                            else if (cbAm.Checked && drcount == 2)
                                temp = "_A-";
                            else if (cbRp.Checked && drcount == 3)
                                temp = "_R+";
                            else if (cbRm.Checked && drcount == 4)
                                temp = "_R-";
                        }

                        // New ids are obtained before the statements are built because they are
                        // embedded in several inserts and the channel node must link back to this
                        // t_fiders id.
                        id = dm.GetNextIdFromSequence("t_fiders");
                        formulaId = dm.GetMaxInt("idformula", "t_formula");
                        int schetId = dm.GetNextIdFromSequence("t_schet");
                        int channelNodeId = dm.GetMaxInt("idnode", "t_channels_tree");

                        int idetype = 0;
                        if (formType == (int)MainVar.FormulaType.CALCDATA)
                        {
                            idetype = Convert.ToInt32(cbRes.SelectedValue);
                        }
                        // Only calculated parameters take the resource type from the combo; all
                        // other types and empty selections are stored as 1.
                        if (idetype == 0) idetype = 1; // Для старых данных - тип ресурса значение 1

                        // By default the pass number is the direction, so in channels mode A+..R-
                        // become 1..4.
                        _nDr = drcount; //направление по умолчанию

                        if (rbAllChannels.Checked) // Если выбран способ "Все каналы"
                        {
                            int idparam = Convert.ToInt32(cbDirect.SelectedValue);
                            // In all-channels mode the direction is looked up from the chosen
                            // quality parameter instead.
                            _nDr = dm.GetNumber("select dr from sp_quality where idparam={0}", idparam); //определим направление по выбранному параметру
                        }


                        // Main record. idtypefider is -2, ismanual is 1 only for manual unbalance,
                        // and idtypecalc is the combo value in direction mode, otherwise 10. Names
                        // pass through EscapeSql.
                        sqlCommand.AppendFormat(@"
INSERT INTO t_fiders (idobjects, idfiders, idtypefider, namefider, data_set, modify_date, etype, ismanual, idformula, calcdatadr, idtypecalc, eiccode)
VALUES ( 0, {0}, -2, '{1}', {2}, {2}, {8}, {3}, {4}, {5}, {6}, '{7}'); ",
                            id, EscapeSql(txtName.Text + temp), MainVar.DateToDateFormat(DateTime.Now), formType == (int)MainVar.FormulaType.MANUNBAL ? 1 : 0, formulaId, _nDr, rbDirection.Checked ? cbbTypeCalc.SelectedValue : 10, EscapeSql(edEICCode.Text), idetype);

                        // nodeId is assigned inside the format arguments and collected in
                        // nodeIdList; the NEK settings below are saved for every created node.
                        sqlCommand.AppendFormat(@"INSERT INTO t_conftree (idnode, typedenom, nodename, objref, parentref, sortnum, etype) VALUES ({0}, '{1}', '{2}', {3}, {4}, {5}, {6}); ", nodeId = dm.GetNextIdFromSequence("t_conftree"), formType == (int)MainVar.FormulaType.TARIFF ? "TARIFF" : formType == (int)MainVar.FormulaType.MANUNBAL ? "MANUNBAL" : "CALCDATA", EscapeSql(txtName.Text + temp), id, parentRef, tstNum, idetype);

                        // Empty formula with period 10; the chosen period and rounding are applied
                        // by a separate update after the batch.
                        sqlCommand.AppendFormat(@"INSERT INTO t_formula (idformula, nameformula, txt, pic, noderef, period) VALUES ({0}, '{1}', '', '', 0, 10); ", formulaId, EscapeSql(txtName.Text + temp));

                        // t_schet row with positional values: meter id, parameter id, the chosen
                        // graph type and a fixed start date.
                        sqlCommand.AppendFormat(@"INSERT INTO t_schet VALUES ({0}, {1}, -1, {2}, 0, {3}, null, '', null, {3}, null, '', 0, 5, 600, '', 0, 1, 1, 15, '', -1); ", schetId, id, cbbGraphType.SelectedValue, MainVar.DateToDateFormat(new DateTime(2010, 1, 1)));

                        if (formType == (int)MainVar.FormulaType.CALCDATA)
                        {
                            // Writes "1" for direction mode and "0" otherwise; the constructor
                            // maps anything not "1" or "2" to all channels.
                            sqlCommand.AppendFormat("INSERT INTO t_fidersparam VALUES ({0},'{1}','{2}'); ", id, cCALC_SUBTYPE, rbDirection.Checked ? "1" : "0");
                            sqlCommand.AppendFormat(sqlInsertParam, id, cIS_FIXED, chbIsFixed.Checked ? 1 : 0);
                            int sourcetype = 0;
                            // The source type is saved only when the combo holds a positive value;
                            // otherwise no SOURCEDATA row is written.
                            if (cbbSourceType.Items.Count > 0 & cbbSourceType.SelectedIndex > -1)
                            {
                                sourcetype = Convert.ToInt32(cbbSourceType.SelectedValue);
                            }
                            if (sourcetype > 0)
                                sqlCommand.AppendFormat(sqlInsertParam, id, cSOURCEDATA, sourcetype);

                            // The first sector entry is not stored; any later selection writes
                            // SECTORWORK.
                            if (cbSector.SelectedIndex > 0)
                                sqlCommand.AppendFormat(sqlInsertParam, id, cSECTORWORK, cbSector.SelectedValue);

                            string scheduleString = GetlstScheduleString();
                            // The refresh-driven mode saves an empty schedule even if times are
                            // listed, which the constructor reads back as that mode.
                            if (rbtRefreshData.Checked)
                                scheduleString = "";

                            sqlCommand.AppendFormat(sqlInsertParam, id, cSCHEDULEOFWORK, scheduleString);
                        }

                        if (formType != (int)MainVar.FormulaType.MANUNBAL)
                        {
                            // Создадим канальный узел
                            // Проверим способ определения узла
                            if (rbDirection.Checked)
                            {
                                // chEdit must match the chosen direction before the member and
                                // channel inserts below read its values. Incoming and outgoing
                                // choices map to the same A+ 337 or A- 338 channels.
                                if ((bool)grbDrIn.Tag)
                                {
                                    if (rbtApIn.Checked)
                                        createChannelEdit("A+", 337, MainVar.Integration.Sum, 7);
                                    else if (rbtAmIn.Checked)
                                        createChannelEdit("A-", 338, MainVar.Integration.Sum, 7);
                                }
                                else if ((bool)grbDrOut.Tag)
                                {
                                    // Отпуск
                                    if (rbtApOut.Checked)
                                        createChannelEdit("A+", 337, MainVar.Integration.Sum, 7);
                                    else if (rbtAmOut.Checked)
                                        createChannelEdit("A-", 338, MainVar.Integration.Sum, 7);
                                }
                            }
                            else if (rbChannels.Checked) // параметры по каналам
                            {
                                // определяем канал
                                if (cbAp.Checked && drcount == 1)
                                    createChannelEdit("A+", 337, MainVar.Integration.Sum, 7);
                                else if (cbAm.Checked && drcount == 2)
                                    createChannelEdit("A-", 338, MainVar.Integration.Sum, 7);
                                else if (cbRp.Checked && drcount == 3)
                                    createChannelEdit("R+", 339, MainVar.Integration.Sum, 7);
                                else if (cbRm.Checked && drcount == 4)
                                    createChannelEdit("R-", 340, MainVar.Integration.Sum, 7);
                            }
                            else // Все каналы
                            {
                                // All-channels mode uses the name and quality id picked in
                                // cbDirect with sum integration and unit 7.
                                if (rbAllChannels.Checked) createChannelEdit(cbDirect.Text, Convert.ToInt32(cbDirect.SelectedValue), MainVar.Integration.Sum, 7);
                            }
                        }
                        else
                        {
                            // Manual unbalance always gets the default A+ channel.
                            createChannelEdit("A+", 337, MainVar.Integration.Sum, 7);
                        }



                        // Добавляем верхнюю формулу
                        sqlCommand.AppendFormat("INSERT INTO t_formula_member (idformula, idfiders, idmission, dr, loss_mode) VALUES ({0}, {1}, 2, {2},1); ", formulaId, id, chEdit.CparamDr);

                        // Добавляем узел-канал в дерево каналов
                        sqlCommand.AppendFormat(@"
INSERT INTO t_channels_tree (idnode, typedenom, nodename, descrnode, parentref, sortnum)
(SELECT {0}, 'CHANNELS', '{1}', '', -1, coalesce(max(sortnum), 0) + 1 FROM t_channels_tree WHERE parentref = -1); ", channelNodeId, EscapeSql(txtName.Text));

                        // Links the new channel node to the new parameter; the constructor later
                        // finds the channel through this link.
                        sqlCommand.AppendFormat("INSERT INTO t_channels_fiders (noderef, fiderref) VALUES ({0}, {1}); ", channelNodeId, id);

                        // Создаем канал
                        sqlCommand.AppendFormat("INSERT INTO t_channels (noderef, paramref, cname, integration, unitref) VALUES ({0}, {1}, '{2}', {3}, {4}); ", channelNodeId, chEdit.Cparam, chEdit.Cname, chEdit.Cintegration, chEdit.Cunit);

                        // Запускаем запрос для текущего расчетного параметра
                        dm.ExecCommand(string.Format("{0}{1}{2}", MainVar.OraBegin, sqlCommand, MainVar.OraEnd));

                        // Записываем период интеграции и порядок округления в таблицу формул
                        if (formulaId > 0 && formType != (int)MainVar.FormulaType.MANUNBAL)
                            dm.ExecCommand("UPDATE t_formula SET period = {0}, roundMode = {1}, roundKoef={2}, fmode={3} WHERE idformula = {4}"
                                , cbPeriod.SelectedValue, cbRoundMode.SelectedIndex, roundKoefValue, cbFMode.SelectedIndex, formulaId);

                        // Заносим идентификатор узла в список узлов для добавления доп. параметров
                        nodeIdList.Add(nodeId);
                    }
                }
                catch (Exception ex)
                {
                    // id is reset to 0 so a retry takes the insert path again. Batches already run
                    // for earlier passes stay in the database.
                    Err.ShowError(ARM.Properties.CommonResource.cError + "!", ARM.Properties.CommonResource.txtErrorInsert, ex.StackTrace);
                    id = 0;
                    return;
                }
            }
            else
            {
                // Запрос на изменение расчетного параметра
                try
                {
                    int idetype = 0;
                    if (formType == (int)MainVar.FormulaType.CALCDATA)
                        idetype = Convert.ToInt32(cbRes.SelectedValue);
                    if (idetype == 0) idetype = 1;

                    // Starts from the direction of the current chEdit; the all-channels case
                    // overrides it from sp_quality and forces the channel rewrite.
                    _nDr = chEdit.CparamDr;
                    if (rbAllChannels.Checked) // Если выбран способ "Все каналы"
                    {
                        // определяем напр-е по параметру

                        int idparam = Convert.ToInt32(cbDirect.SelectedValue);
                        _nDr = dm.GetNumber("select dr from sp_quality where idparam={0}", idparam);
                        channelChanged = true;
                    }

                    // calcdatadr is included only when channelChanged is set. For example, for id
                    // 5 with no channel change the SET list ends at idtypecalc.
                    sqlCommand.AppendFormat(@"UPDATE t_fiders SET etype={5}, namefider = '{0}', eiccode='{3}', idtypecalc = {4}{1} WHERE idfiders = {2}; ",
                        EscapeSql(txtName.Text), channelChanged ? string.Format(", calcdatadr = {0}", _nDr) : String.Empty, id, EscapeSql(edEICCode.Text), rbDirection.Checked ? cbbTypeCalc.SelectedValue : 10, idetype);

                    sqlCommand.AppendFormat(@"UPDATE t_conftree SET etype = {4}, nodename = '{0}', sortnum = {1} WHERE objref = {2} AND typedenom = '{3}'; ",
                        EscapeSql(txtName.Text), tstNum, id, formType == (int)MainVar.FormulaType.TARIFF ? "TARIFF" : formType == (int)MainVar.FormulaType.MANUNBAL ? "MANUNBAL" : "CALCDATA", idetype);

                    sqlCommand.AppendFormat(@"UPDATE t_formula SET nameformula = '{0}' WHERE idformula = {1}; ", EscapeSql(txtName.Text), formulaId);

                    sqlCommand.AppendFormat(@"UPDATE t_schet SET idgrcom = {0} WHERE idfiders = {1}; ", cbbGraphType.SelectedValue, id);

                    //  Доп. свойства
                    if (formType == (int)MainVar.FormulaType.CALCDATA)
                    {
                        int sourcetype = 0;
                        if (cbbSourceType.Items.Count > 0 & cbbSourceType.SelectedIndex > -1)
                        {
                            sourcetype = Convert.ToInt32(cbbSourceType.SelectedValue);
                        }
                        // Each fiders parameter is deleted and reinserted in the same batch, so at
                        // most one row per name remains after saving.
                        sqlCommand.AppendFormat(sqlDeleteParam, id, cSOURCEDATA);
                        if (sourcetype > 0)
                            sqlCommand.AppendFormat(sqlInsertParam, id, cSOURCEDATA, sourcetype);

                        sqlCommand.AppendFormat(sqlDeleteParam, id, cSECTORWORK);
                        if (cbSector.SelectedIndex > 0)
                            sqlCommand.AppendFormat(sqlInsertParam, id, cSECTORWORK, cbSector.SelectedValue);

                        sqlCommand.AppendFormat(sqlDeleteParam, id, cSCHEDULEOFWORK);
                        string scheduleString = GetlstScheduleString();
                        if (rbtRefreshData.Checked)
                            scheduleString = "";

                        sqlCommand.AppendFormat(sqlInsertParam, id, cSCHEDULEOFWORK, scheduleString);

                        sqlCommand.AppendFormat(sqlDeleteParam, id, cCALC_SUBTYPE);
                        sqlCommand.AppendFormat("INSERT INTO t_fidersparam VALUES ({0},'{1}','{2}'); ", id, cCALC_SUBTYPE, rbDirection.Checked ? "1" : "0");

                        sqlCommand.AppendFormat(sqlDeleteParam, id, cIS_FIXED);
                        sqlCommand.AppendFormat(sqlInsertParam, id, cIS_FIXED, chbIsFixed.Checked ? 1 : 0);
                        // Turning fixing on copies each row's current values into the _tech
                        // columns, but only rows whose rcode_tech is still null.
                        if (chbIsFixed.Checked)
                        {
                            sqlCommand.AppendFormat(@"
UPDATE d_autoread SET zn1_tech = zn1, zn2_tech = zn2, zn3_tech = zn3, zn4_tech = zn4, rcode_tech = rcode
WHERE idfiders = {0} AND rcode_tech is null; ", id);
                        }
                        else
                        {
                            // These deletes run at once, outside the batch, so they happen even if
                            // the batch later fails.
                            dm.ExecCommand(sqlDeleteParam, id, cFIXED_DAY);
                            dm.ExecCommand("DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname like 'COMP_DAY_DR_%'", id, cFIXED_DAY);
                        }
                    }

                    if (formType != (int)MainVar.FormulaType.MANUNBAL)
                    {
                        //канальный узел
                        int channelNodeId = dm.GetMaxInt("idnode", "t_channels_tree");
                        if (dm.Exists("SELECT 1 FROM t_channels_tree WHERE idnode = (SELECT noderef FROM t_channels_fiders WHERE fiderref = {0})", id))
                            sqlCommand.AppendFormat("UPDATE t_channels_tree SET nodename = '{0}' WHERE idnode = (SELECT noderef FROM t_channels_fiders WHERE fiderref = {1}); ", EscapeSql(txtName.Text), id);
                        else
                            sqlCommand.AppendFormat(@"INSERT INTO t_channels_tree (idnode, typedenom, nodename, descrnode, parentref, sortnum)
(SELECT {0}, 'CHANNELS', '{1}', '', -1, coalesce(max(sortnum), 0) + 1 FROM t_channels_tree WHERE parentref = -1); ", channelNodeId, EscapeSql(txtName.Text));

                        if (channelChanged)
                        {
                            if (rbAllChannels.Checked)
                            {
                                // Rebuilds chEdit from cbDirect so the statements below use the
                                // newly chosen channel.
                                createChannelEdit(cbDirect.Text, Convert.ToInt32(cbDirect.SelectedValue), MainVar.Integration.Sum, 7);
                            }

                            // Добавляем верхнюю формулу
                            sqlCommand.AppendFormat("DELETE from t_formula_member WHERE idformula = {0} AND idfiders = {1} AND idmission = 2; ", formulaId, id);
                            sqlCommand.AppendFormat("INSERT INTO t_formula_member (idformula, idfiders, idmission, dr) VALUES ({0}, {1}, 2, {2}); ", formulaId, id, chEdit.CparamDr);

                            // Updates the channel row found through t_channels_fiders, or inserts
                            // one on the candidate node when none exists.
                            if (dm.Exists("SELECT 1 FROM t_channels WHERE noderef = (SELECT noderef FROM t_channels_fiders WHERE fiderref = {0})", id))
                                sqlCommand.AppendFormat("UPDATE t_channels SET paramref = {0}, cname = '{1}', integration = {2}, unitref = {3} WHERE noderef = (SELECT noderef FROM t_channels_fiders WHERE fiderref = {4}); ", chEdit.Cparam, chEdit.Cname, chEdit.Cintegration, chEdit.Cunit, id);
                            else
                                sqlCommand.AppendFormat("INSERT INTO t_channels (noderef, paramref, cname, integration, unitref) VALUES ({0}, {1}, '{2}', {3}, {4}); ", channelNodeId, chEdit.Cparam, chEdit.Cname, chEdit.Cintegration, chEdit.Cunit);

                            // Adds the link row only when it is missing, so repeated saves do not
                            // duplicate it.
                            if (!dm.Exists("SELECT 1 FROM t_channels_fiders WHERE noderef = (SELECT noderef FROM t_channels_fiders WHERE fiderref = {0}) AND fiderref = {0}", id))
                                sqlCommand.AppendFormat("INSERT INTO t_channels_fiders (noderef, fiderref) VALUES ({0}, {1}); ", channelNodeId, id);
                        }

                    }

                    // Запускаем запрос для текущего расчетного параметра
                    dm.ExecCommand(string.Format("{0}{1}{2}", MainVar.OraBegin, sqlCommand, MainVar.OraEnd));


                    // Записываем период интеграции в таблицу формул
                    if (formulaId > 0 && formType != (int)MainVar.FormulaType.MANUNBAL)
                        dm.ExecCommand("UPDATE t_formula SET period = {0}, roundMode = {1}, roundKoef={2}, fmode={3} WHERE idformula = {4}"
                                , cbPeriod.SelectedValue, cbRoundMode.SelectedIndex, roundKoefValue, cbFMode.SelectedIndex, formulaId);


                    // Заносим идентификатор узла в список узлов для добавления доп. параметров
                    nodeIdList.Add(nodeId);

                    // Only edits are written to the database log here.
                    MainVar.ToDbLog(MainVar.DbLogMessageType.EditCalculatedDataParam, id, string.Format(ARM.Properties.CommonResource.logEditCalculatedDataParam, txtName.Text));
                }
                catch (Exception ex)
                {
                    Err.ShowError(ARM.Properties.CommonResource.cError + "!", ARM.Properties.CommonResource.txtErrorEdit, ex.ToString());
                    return;
                }
            }

            // Сохранение добавочных параметров
            try
            {
                // Each node gets its own transaction: delete the old extra parameters, then save
                // the new ones. If SaveParams returns false, that node rolls back and the dialog
                // stays open, while earlier nodes stay committed.
                foreach (int id1 in nodeIdList)
                {
                    addNodeParams.NodeId = id1;
                    dm.StartTransaction();
                    addNodeParams.DeleteParams();
                    if (!addNodeParams.SaveParams())
                    {
                        dm.RollbackTransaction();
                        return;
                    }
                    dm.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                dm.RollbackTransaction();
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mSavingError, ex.StackTrace);
                return;
            }

            try
            {
                // NEK directions are stored only when the NEK group is visible, that is, not for
                // manual unbalance or tariff forms. Each is replaced as 1 for A+ and 2 for A-.
                if (grbNEK.Visible)
                {
                    foreach (int nekNodeId in nodeIdList)
                    {
                        dm.ExecCommand(sqlDeleteNodeParam, nekNodeId, cNEK_DR_IN);
                        dm.ExecCommand(sqlInsertNodeParam, nekNodeId, cNEK_DR_IN, rbtNEKApIn.Checked ? 1 : 2);

                        dm.ExecCommand(sqlDeleteNodeParam, nekNodeId, cNEK_DR_OUT);
                        dm.ExecCommand(sqlInsertNodeParam, nekNodeId, cNEK_DR_OUT, rbtNEKApOut.Checked ? 1 : 2);
                    }
                }
            }
            catch (Exception ex)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mSavingError, ex.ToString());
                return;
            }

            // Reached only when every step succeeded; AddCalcData_FormClosing then sees
            // DialogResult.OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void LoadGraphType()
        {
            DataTable dt = dm.ExecQryNE("SELECT idgrcom, namegrcom FROM sp_grcom ORDER BY idgrcom");

            // DataSource is set before ValueMember here, the reverse of the other loaders; the
            // default selection 40 is applied after binding.
            cbbGraphType.DataSource = dt;
            cbbGraphType.ValueMember = "idgrcom";
            cbbGraphType.DisplayMember = "namegrcom";
            cbbGraphType.SelectedValue = 40;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnChooseChannel_Click(object sender, EventArgs e)
        {
            // The channel editor starts from the channel shown ("paramref|integration|unitref" in
            // the button tag, its name in the text box tag), or blank when there is none.
            try
            {
                // Both tags are set by createChannelEdit or a previous choice; without them the
                // editor opens empty.
                if (btnChooseChannel.Tag != null && txtChannel1.Tag != null)
                {
                    var channelParams = btnChooseChannel.Tag.ToString().Split('|');
                    chEdit = new ChannelEdit(dm, txtChannel1.Tag.ToString(), Convert.ToInt32(channelParams[0]),
                        Convert.ToInt32(channelParams[1]), Convert.ToInt32(channelParams[2]));
                }
                else
                    chEdit = new ChannelEdit(dm);
            }
            catch
            {
                // If the stored tag cannot be parsed or the editor fails to build, the click does
                // nothing.
                return;
            }

            if (chEdit.ShowDialog(this) == DialogResult.OK)
            {
                txtChannel1.Text = string.Format("{0} | {1} | {2} | {3}", chEdit.Cname, chEdit.CparamName,
                    MainVar.Integration2String((MainVar.Integration)chEdit.Cintegration), chEdit.CunitName);
                txtChannel1.Tag = chEdit.Cname;
                btnChooseChannel.Tag = string.Format("{0}|{1}|{2}", chEdit.Cparam, chEdit.Cintegration, chEdit.Cunit);
                // A confirmed choice marks the channel as changed so an edit save rewrites it.
                channelChanged = true;
            }
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one radio button also raises CheckedChanged for the one being unchecked;
            // that call is ignored. Calls with a null sender, or any sender that is not a radio
            // button, always refresh the panels.
            if (sender is ComponentFactory.Krypton.Toolkit.KryptonRadioButton && !((ComponentFactory.Krypton.Toolkit.KryptonRadioButton)sender).Checked)
                return;

            // All three selector panels are hidden first so that only the panel of the checked
            // mode shows.
            gbDirection.Visible = gbChannels.Visible = gbAllChannels.Visible = false;

            if (rbDirection.Checked)
            {
                gbDirection.Visible = true;
                cbbTypeCalcFilling();
            }
            else if (rbChannels.Checked)
            {
                gbChannels.Visible = true;
            }
            else if (rbAllChannels.Checked)
            {
                gbAllChannels.Visible = true;
            }
        }

        private void cbbTypeCalcFilling()
        {
            // The calculation types are loaded only once, the first time direction mode is shown,
            // and limited to ids 10, 20 and 60.
            if (cbbTypeCalc.DataSource == null)
            {
                DataSet typeCalcDS = new DataSet();
                dm.ExecQry(typeCalcDS, "tblTypeCalc", "SELECT idtypecalc, nametypecalc FROM sp_typecalc WHERE idtypecalc in (10, 20, 60)", null);
                cbbTypeCalc.ValueMember = "idtypecalc";
                cbbTypeCalc.DisplayMember = "nametypecalc";
                cbbTypeCalc.DataSource = typeCalcDS.Tables["tblTypeCalc"];
            }
        }





        private void AddCalcData_Load(object sender, EventArgs e)
        {
            // Shrinks the form by 50 pixels when it loads.
            Height -= 50;
        }

        private void cbbTypeCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets which direction group is shown and flags the active one through Tag. Type 10
            // shows the incoming group, 20 shows the outgoing group in the incoming group's place,
            // and any other type, such as 60, hides both and forces incoming A+.
            int Code = Convert.ToInt32(cbbTypeCalc.SelectedValue);

            switch (Code)
            {
                case 10:
                    grbDrIn.Visible = true;
                    grbDrIn.Tag = true;
                    grbDrOut.Left = grbDrIn.Left;
                    grbDrOut.Visible = false;
                    grbDrOut.Tag = false;
                    break;
                case 20:
                    grbDrIn.Visible = false;
                    grbDrIn.Tag = false;
                    grbDrOut.Left = grbDrIn.Left;
                    grbDrOut.Visible = true;
                    grbDrOut.Tag = true;
                    break;
                default:
                    grbDrIn.Visible = grbDrOut.Visible = false;
                    grbDrIn.Tag = true;
                    grbDrOut.Tag = false;
                    rbtApIn.Checked = true;
                    break;
            }
            // Re-derives the channel for the new type right away.
            rbtApIn_CheckedChanged(sender, e);
        }

        private void rbtApIn_CheckedChanged(object sender, EventArgs e)
        {
            // Direction radio buttons only affect the channel while the direction panel is shown,
            // so hidden changes during loading do not overwrite chEdit.
            if (!gbDirection.Visible)
                return;

            // The active group's A+ choice maps to paramref 337 and A- to 338, both with sum
            // integration and unit 7. For example, type 20 with outgoing A- checked selects the A-
            // channel.
            if ((bool)grbDrIn.Tag && rbtApIn.Checked || (bool)grbDrOut.Tag && rbtApOut.Checked)
            {
                createChannelEdit("A+", 337, MainVar.Integration.Sum, 7);
                channelChanged = true;
            }
            else if ((bool)grbDrIn.Tag && rbtAmIn.Checked || (bool)grbDrOut.Tag && rbtAmOut.Checked)
            {
                createChannelEdit("A-", 338, MainVar.Integration.Sum, 7);
                channelChanged = true;
            }
        }

        private void AddCalcData_Shown(object sender, EventArgs e)
        {
            // Once the form is shown, the channel is aligned with the loaded direction choice. It
            // has no effect unless the direction panel is visible.
            rbtApIn_CheckedChanged(sender, e);
        }

        private void chbIsFixed_CheckedChanged(object sender, EventArgs e)
        {
            lblFixedDay.Visible = txtFixedDay.Visible = chbIsFixed.Checked;
        }


        /// <summary>
        /// Отобразить всплывающее сообщение об ошибке EICCode
        /// </summary>
        private void ShowEICCodeErrorHint()
        {
            // Shown just below the text box.
            tt.Show(ARM.Properties.CommonResource.mEICCodeError, edEICCode, 0, edEICCode.Height);
        }

        private void edEICCode_TextChanged(object sender, EventArgs e)
        {
            // The border turns red and saving is blocked while the EIC code fails
            // MainVar.IsEICCodeOK. A valid code resets the border to its second colour.
            bool eicok = MainVar.IsEICCodeOK(edEICCode.Text);
            edEICCode.StateCommon.Border.Color1 = eicok ? edEICCode.StateCommon.Border.Color2 : Color.Red;
            btnOK.Enabled = eicok && !isReadOnly;

            if (eicok)
            {
                tt.Hide(edEICCode);
            }
            else
            {
                ShowEICCodeErrorHint();
            }
        }

        private void edEICCode_Enter(object sender, EventArgs e)
        {
            if (!MainVar.IsEICCodeOK(edEICCode.Text))
            {
                ShowEICCodeErrorHint();
            }
        }

        private void edEICCode_Leave(object sender, EventArgs e)
        {
            tt.Hide(edEICCode);
        }

        private void rbtNEKApIn_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps IN and OUT opposite: IN A+ checks OUT A-, IN A- checks OUT A+. The other
            // handler is detached so the change does not bounce back into this one.
            rbtNEKApOut.CheckedChanged -= rbtNEKApOut_CheckedChanged;
            rbtNEKApOut.Checked = !rbtNEKApIn.Checked;
            rbtNEKAmOut.Checked = !rbtNEKAmIn.Checked;
            rbtNEKApOut.CheckedChanged += rbtNEKApOut_CheckedChanged;
        }

        private void rbtNEKApOut_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of rbtNEKApIn_CheckedChanged for changes on the OUT side.
            rbtNEKApIn.CheckedChanged -= rbtNEKApIn_CheckedChanged;
            rbtNEKApIn.Checked = !rbtNEKApOut.Checked;
            rbtNEKAmIn.Checked = !rbtNEKAmOut.Checked;
            rbtNEKApIn.CheckedChanged += rbtNEKApIn_CheckedChanged;
        }


        private void cbbSourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbDirect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any cbDirect selection, including ones made by LoadChanells or while loading, marks
            // the channel as changed.
            channelChanged = true;
        }

        private void cbRes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new resource type reloads the channel list for it.
            LoadChanells();
        }

        private void gbAllChannels_Paint(object sender, PaintEventArgs e)
        {

        }

        private void rbtRefreshData_CheckedChanged(object sender, EventArgs e)
        {
            // The time list and its buttons are usable only in schedule mode.
            if (rbtRefreshData.Checked)
                pnTimeSet.Enabled = false;
            else
                pnTimeSet.Enabled = true;
        }

        private void kryptonButton2_Click(object sender, EventArgs e)
        {
            // Adds a "HH:mm" entry, for example hour 8 and minute 5 give "08:05". The same time
            // can be added more than once.
            lstSchedule.Items.Add(numHour.Value.ToString("00") + ":" + numMin.Value.ToString("00"));
        }

        private string GetlstScheduleString()
        {
            // Joins the items with ';' and no trailing separator, for example "08:00;17:30"; an
            // empty list gives "".
            if (lstSchedule.Items.Count > 0)
            {
                string returnString = "";
                for (int i = 0; i < lstSchedule.Items.Count; i++)
                {
                    returnString += lstSchedule.Items[i].ToString();
                    if (i < lstSchedule.Items.Count - 1)
                        returnString += ";";
                }
                return returnString;
            }

            return "";
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a name such as "it's" is written as 'it''s' inside the
            // string literals of the generated SQL.
            return value == null ? null : value.Replace("'", "''");
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            // Removes only the selected time; nothing happens when no item is selected.
            if (lstSchedule.SelectedIndex >= 0)
                lstSchedule.Items.RemoveAt(lstSchedule.SelectedIndex);
        }
        #region Подсказки на поля Округления и Коэффициента округления
        private void edRoundKoef_Enter(object sender, EventArgs e)
        {
            // Shows the rounding coefficient hint below the box for up to 30 seconds, or until
            // focus leaves.
            _toolTip.Show(ARM.Properties.CommonResource.msgRoundKoef, edRoundKoef, 0, edRoundKoef.Height, 30000);
        }

        private void edRoundKoef_Leave(object sender, EventArgs e)
        {
            _toolTip.Hide(edRoundKoef);
        }
        #endregion

        private void AddCalcData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Remembers the graph type only after a successful save of a new calculated parameter;
            // the constructor pre-selects it for the next new one.
            if (DialogResult == DialogResult.OK && formType == (int)MainVar.FormulaType.CALCDATA)
                if (isNew)
                {
                    Config.Instance.LastCalcDataGraphType = Convert.ToInt32(cbbGraphType.SelectedValue);
                }
        }


    }
}
