/*
 * Lets an operator pick a metering point and send commands to its meter: read or switch its relay,
 * read its clock or sync it with the PC, and read or write three gas parameters. Picking a tree
 * node runs RefreshGridData, which fills grMeters. The grid's current row loads its ports into
 * cbPorts, and the selected port decides which command groups are enabled. Every button then goes
 * through CreateRemoteTaskAndWaitResults. That method inserts a row into remotetasks and polls it
 * until it is done or the timeout passes. The handlers share curFider, diff, eType and the
 * izoP1..izoP3 baselines.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class ManageDeviceF : KryptonForm
    {
        /// <summary>
        /// Database access for every query on this form; only the DM constructor sets it.
        /// </summary>
        readonly DM dm;
        /// <summary>
        /// One DataSet shared by all queries; each result lives under its own table name
        /// (tblResources, mList, Ports).
        /// </summary>
        readonly DataSet ds = new DataSet();
        /// <summary>
        /// Selected resource type; starts at 1. It filters the tree, and
        /// cbbResource_SelectedIndexChanged uses it to choose the visible group: 1 shows the relay
        /// group, 3 the gas group.
        /// </summary>
        int eType = 1;
        /// <summary>
        /// Command wait in seconds, read from edTimeout, which the designer limits to 10..600 with
        /// a default of 120.
        /// </summary>
        int CommandTimeout { get { return (int)edTimeout.Value; } }

        /// <summary>
        /// Fider whose ports are loaded in cbPorts, or -1. grMeters_CellClick compares against it
        /// so that clicking the same row again does not reload the ports or reset the readings.
        /// </summary>
        int curFider = -1;
        /// <summary>
        /// Baselines of the last values read from or written to the meter. P1 is parameter 41, P2
        /// is 38 and P3 is 39. edPx_TextChanged compares the text boxes with them to enable the Set
        /// button.
        /// </summary>
        string izoP1 = "";
        string izoP2 = "";
        string izoP3 = "";

        /// <summary>
        /// Seconds the meter clock is ahead of the PC, so the meter time is shown as DateTime.Now
        /// plus diff. It is the negated result of the time request.
        /// </summary>
        double diff;

        public ManageDeviceF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves the gas-parameter group onto the relay group's place;
        /// cbbResource_SelectedIndexChanged never shows both at once.
        /// </summary>
        public ManageDeviceF(DM _dm)
        {
            InitializeComponent();
            dm = _dm;
            gbIzodromOE.Top = gbMeterRelayState.Top;
            gbIzodromOE.Left = gbMeterRelayState.Left;
        }

        /// <summary>
        /// Replaces designer texts with localized resources. It runs at the end of Load, so these
        /// texts win over the designer ones.
        /// </summary>
        void SetLang()
        {
            Text = Properties.CommonResource.mnManage;
            gbMeterRelayState.Text = Properties.CommonResource.txtRelayState;
            lMeterRelayState.Text = Properties.CommonResource.txtCurRelayState;
            btReadMeterRelayState.Text = Properties.CommonResource.txtReadRelayState;
            btSetMeterRelayState.Text = Properties.CommonResource.msgPowerToX;
            edMeterRelayState.Text = Properties.CommonResource.msgUnknown;
            lPorts.Text = Properties.CommonResource.cFiderOne1 + ":";
            gbMeterTime.Text = Properties.CommonResource.cDateTime;
            lMeterTime.Text = Properties.CommonResource.logTimeOnMeter + ":";
            lDiff.Text = Properties.CommonResource.colDifTime + ":";
            btReadMeterTime.Text = Properties.CommonResource.btDoRead;
            btSyncMeterTime.Text = Properties.CommonResource.btDoSyncTime;
            grMeters.Columns["fPath"].HeaderText = Properties.CommonResource.cPath;
            grMeters.Columns["nameFiders"].HeaderText = Properties.CommonResource.cPoint;
            hgrResource.ValuesPrimary.Heading = Properties.CommonResource.lblRes;
            hgrFinder.ValuesPrimary.Heading = Properties.CommonResource.lblFind;
            btnFind.Text = Properties.CommonResource.btSearch;
            lP1.Text = Properties.CommonResource.lGasPlotn;
            lP2.Text = Properties.CommonResource.lKoncAzot;
            lP3.Text = Properties.CommonResource.lKoncUGas;
            btGetIzoParam.Text = Properties.CommonResource.btDoRead;
            btSetIzoParam.Text = Properties.CommonResource.btSet;
            lTimeout.Text = Properties.CommonResource.lManualCommandTimeout;
            gbFiders.Text = Properties.CommonResource.tabTreeFider;
        }

        /// <summary>
        /// Sets up the tree parameters before anything loads. It then binds the resource list,
        /// loads the tree, turns off grid auto-columns so only the designer columns appear, and
        /// applies the localized texts.
        /// </summary>
        private void ManageDeviceF_Load(object sender, EventArgs e)
        {
            if (cbbResource.Items.Count > 0)
                cbbResource.SelectedValue = eType;
            Tree.SchemeTree.ImageList = MainVar.ilConfTree;
            Tree.Type = TreeControl.eTreeType.ARMTree;
            Tree.UseMultiSelect = false;
            Tree.TreeDM = dm;
            Tree.Param.dm = dm;
            Tree.Param.useSerial = false;
            Tree.Param.eType = eType;
            Tree.Param.schetMode = "0";
            Tree.Param.useLink = true;
            Tree.Param.showMeters = false;
            Tree.Param.showFiders = false;
            Tree.Param.useCalcData = false;
            Tree.Param.multiSelect = false;
            Tree.Param.useDel = false;
            Tree.Param.delEmpty = true;

            Tree.OldFinderPanel = hgrFinder;
            Tree.OldTreeFinder = null;
            Tree.OldSortBtn = null;

            LoadResources();
            LoadTreeView();
            grMeters.AutoGenerateColumns = false;
            SetLang();
        }

        /// <summary>
        /// Lists ETYPE system parameters whose positive value occurs as an etype in t_fiders,
        /// ordered by value. The combo binds idres as its value and nameres as its text.
        /// </summary>
        void LoadResources()
        {
            string select = @"
SELECT val as idres, paramdescr as nameres
FROM t_sysparam
WHERE paramname = 'ETYPE' AND cast(val as int) > 0 AND cast(val as int) IN (SELECT distinct etype FROM t_fiders) order by 1";
            dm.ExecQry(ds, "tblResources", select);
            cbbResource.ValueMember = "idres";
            cbbResource.DisplayMember = "nameres";
            cbbResource.DataSource = ds.Tables["tblResources"];
        }

        /// <summary>
        /// A full refresh is requested unless the speed tree is enabled and the database is PG. For
        /// example, UseSpeedTree true with DB_TYPE "PG" gives false, and any other combination
        /// gives true.
        /// </summary>
        void LoadTreeView()
        {
            Tree.Param.eType = eType;
            Tree.Param.fullRefresh = (!Config.Instance.UseSpeedTree) || (Config.Instance.DB_TYPE != "PG");
            Tree.LoadTree("0", Tree.Param.fullRefresh, null);
        }

        /// <summary>
        /// Returns "-1" when no node is selected or the node yields no fiders, so the IN clause in
        /// RefreshGridData stays valid and simply matches no rows.
        /// </summary>
        private string GetSelectedFiders()
        {
            if (Tree.SelectedNode == null) return "-1";
            string sFiders = LoadViewTree.GetSelectedFiders((ViewTreeNode)Tree.SelectedNode);
            if (sFiders == "") return "-1";
            return sFiders;
        }
		
		/// <summary>
		/// Disables the relay group until a row is chosen, then lists the selected fiders with
		/// their path, built by a database function.
		/// </summary>
		void RefreshGridData()
        {
            string sFiders = GetSelectedFiders();
            if (sFiders == "") return;
            gbMeterRelayState.Enabled = false;
            string sql =
                string.Format(@"select idFiders,NameFider,{0}fgetfiderpath(idFiders, 0) as path from t_Fiders where idFiders in ({1}) order by 1", MainVar.FuncPrefix, sFiders);
            if (dm.ExecQry(ds, "mList", sql))
            {                
                // Bound to the table itself: Mono rebinds a grid bound to the whole DataSet when another table of it is reloaded, and loses its values.
                grMeters.DataSource = ds.Tables["mList"];
            }
        }

        /// <summary>
        /// Tree_AfterSelect also calls this with null arguments. Ports are reloaded only when the
        /// current fider differs from curFider. The list covers ports described for the fider
        /// itself and ports of fiders linked to it as masters in t_fiderlink. A change also stops
        /// the clock timer and clears the time and relay displays. Any exception is swallowed.
        /// </summary>
        private void grMeters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int fides = getCurrentFiderId();
                gbMeterRelayState.Enabled = grMeters.CurrentRow != null;
                if (fides != curFider)
                {
                    cbPorts.DataSource = null;
                    if (grMeters.CurrentRow != null)
                    {
                        string sql = string.Format("select idports, nameports from t_ports where idports in (select idports from t_portdescr where idfiders={0} union all select idports from t_portdescr where idfiders in (select idmaster from t_fiderlink where idslave={0}))",
                            fides);
                        if (dm.ExecQry(ds, "Ports", sql))
                        {
                            cbPorts.DataSource = ds.Tables["Ports"];
                            cbPorts.DisplayMember = "nameports";
                            cbPorts.ValueMember = "idports";
                        }
                    }
                    timerM.Enabled = false;
                    edMeterTime.Text = string.Empty;
                    edDiffTime.Text = string.Empty;
                    UpdateRelayState(-1);
                }
                curFider = fides;
                // Always runs, so the group enables follow the port list, even when the fider did
                // not change.
                cbPorts_SelectedIndexChanged(sender, e);
            }
            catch
            { }

        }

        /// <summary>
        /// Every group is enabled only while a port is selected. The gas group is further disabled
        /// unless the fider has a meter of type 301 or 302; a failed query also disables it.
        /// </summary>
        private void cbPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            gbMeterTime.Enabled = cbPorts.SelectedIndex >= 0;
            gbMeterRelayState.Enabled = gbMeterTime.Enabled;
            gbIzodromOE.Enabled = gbMeterTime.Enabled;
            if (gbIzodromOE.Enabled)
            {
                try
                {
                    int fides = getCurrentFiderId();
                    var rd = dm.Select(string.Format("select count(*) from t_schet where idfiders={0} and idtypeschet in (301,302)", fides));
                    if (rd != null)
                    {
                        rd.Read();
                        if (rd[0].ToString() == "0")
                            gbIzodromOE.Enabled = false;
                        rd.Close();
                    }
                }
                catch
                {
                    gbIzodromOE.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Ignores fiderId and returns the selected port. A null or non-int SelectedValue makes the
        /// unboxing cast throw, which gives -1.
        /// </summary>
        public int GetPortId(int fiderId)
        {
            try
            {
                return (int)cbPorts.SelectedValue;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Asks a database function for the meter of the fider. A null, empty or non-numeric answer
        /// fails int.Parse and gives -1.
        /// </summary>
        public int GetMeterId(int fiderId)
        {
            try
            {
                string sql = string.Format(" select {0}fGetIdSchet({1}, null){2}", MainVar.FuncPrefix, fiderId.ToString(), MainVar.OraDual);               
                return int.Parse(dm.GetStringNE(sql));
            }
            catch (Exception)
            {
                return -1;
            }
        }

        #region Управление состоянием реле
        /// <summary>
        /// "1" means on: the button offers to switch off and Tag becomes 1. "0" means off: the
        /// button offers to switch on and Tag becomes 0. Anything else, including the -1 passed by
        /// grMeters_CellClick, shows unknown and leaves the button disabled with Tag -1.
        /// </summary>
        void UpdateRelayState(object state)
        {
            btSetMeterRelayState.Enabled = false;
            btSetMeterRelayState.Tag = -1;
            btSetMeterRelayState.Text = Properties.CommonResource.msgPowerToX;
            if (state != null)
            {
                if (state.ToString() == "1")
                {
                    edMeterRelayState.Text = Properties.CommonResource.msgStateOn;
                    btSetMeterRelayState.Enabled = true;
                    btSetMeterRelayState.Text = Properties.CommonResource.msgPowerToOff;
                    btSetMeterRelayState.Tag = 1;
                    return;
                }
                else if (state.ToString() == "0")
                {
                    edMeterRelayState.Text = Properties.CommonResource.msgStateOff;
                    btSetMeterRelayState.Enabled = true;
                    btSetMeterRelayState.Text = Properties.CommonResource.msgPowerToOn;
                    btSetMeterRelayState.Tag = 0;
                    return;
                }
                else
                {
                    edMeterRelayState.Text = Properties.CommonResource.msgUnknown;
                    return;
                }
            }
            edMeterRelayState.Text = Properties.CommonResource.msgUnknown;
        }

        /// <summary>
        /// Reads idFiders from the DataRowView behind the current grid row, which needs the grid
        /// bound to a DataTable as RefreshGridData does. Returns -1 when there is no row.
        /// </summary>
        private int getCurrentFiderId()
        {
            if (grMeters.CurrentRow != null)
                return int.Parse(((DataRowView)grMeters.CurrentRow.DataBoundItem).Row["idFiders"].ToString());
            return -1;
        }

        private void btReadMeterRelayState_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Shows unknown before waiting, so a failed request does not leave an old state on
                // screen.
                edMeterRelayState.Text = Properties.CommonResource.msgUnknown;
                object result;
                if (CreateRemoteTaskAndWaitResults(getCurrentFiderId(), ecRemote.RequestType.GetRelayState, null, "", CommandTimeout, out result))
                    UpdateRelayState(result);
            }
            catch
            {
                edMeterRelayState.Text = Properties.CommonResource.msgUnknown;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btSetMeterRelayState_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                object result;
                // Tag 1 means the relay is on, so 0 is sent to switch it off; any other tag sends
                // 1.
                bool mOn = btSetMeterRelayState.Tag.ToString() == "1";
                if (CreateRemoteTaskAndWaitResults(getCurrentFiderId(), ecRemote.RequestType.SetRelayState, mOn ? 0 : 1, "", CommandTimeout, out result))
                    UpdateRelayState(result);
            }
            catch (Exception)
            {
                edMeterRelayState.Text = Properties.CommonResource.msgUnknown;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion Управление состоянием реле

        #region Работа с часами
        private void btReadMeterTime_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                timerM.Stop();
                edMeterTime.Text = "";
                edMeterTime.Invalidate();
                object result;
                if (CreateRemoteTaskAndWaitResults(getCurrentFiderId(), ecRemote.RequestType.GetMeterTime, null, "", CommandTimeout, out result))
                {
                    // The result is negated into diff. For example, a result of "-30" gives diff
                    // 30, shows "30" and displays the meter time as Now plus 30 s. Starting timerM
                    // then redraws that every 1000 ms.
                    diff = -double.Parse(result.ToString());
                    edDiffTime.Text = ((int)diff).ToString();
                    result = DateTime.Now.AddSeconds(diff);
                    edMeterTime.Text = result.ToString();
                    timerM.Start();
                }
            }
            catch
            {
                edMeterTime.Text = "";
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void timerM_Tick(object sender, EventArgs e)
        {
            edMeterTime.Text = DateTime.Now.AddSeconds(diff).ToString();
        }

        private void btSyncMeterTime_Click(object sender, EventArgs e)
        {
            // Nothing to do when the whole-second difference is 0; edDiffTime_TextChanged already
            // disables the button in that case.
            if ((int)diff == 0) return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                timerM.Stop();
                edMeterTime.Text = "";
                edMeterTime.Invalidate();
                object result;
                // Sends the correction as a double. For example, diff 30.7 gives (int)(-30.7) +
                // 2.5 = -27.5. The answer is handled like a time read, so the new difference shows
                // at once.
                if (CreateRemoteTaskAndWaitResults(getCurrentFiderId(), ecRemote.RequestType.SetMeterTime, (int)(-diff) + 2.5, "", CommandTimeout, out result))
                {
                    diff = -double.Parse(result.ToString());
                    edDiffTime.Text = ((int)diff).ToString();
                    result = DateTime.Now.AddSeconds(diff);
                    edMeterTime.Text = result.ToString();
                    timerM.Start();
                }
            }
            catch
            { edMeterTime.Text = ""; }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion Работа с часами

        /// <summary>
        /// Returns true with the task result, or false with result null or the error number.
        /// </summary>
        bool CreateRemoteTaskAndWaitResults(int idFider, ecRemote.RequestType rt, object rp, string sqlToGetResult, int waitTm, out object result)
        {
            result = null;
            try
            {
                int idMeter = GetMeterId(idFider);
                if (idMeter < 0) return false;
                int idPort = GetPortId(idFider);
                if (idPort < 0) return false;
                // If the fider is not itself described on the chosen port, the highest-id master
                // linked to it on that port is taken. That master's meter id then comes first in
                // the device list.
                int idMFider = 0;
                if (dm.GetNumber("select count(*) from t_portdescr where idfiders={0} and idports={1}", idFider, idPort) == 0)
                {
                    idMFider = dm.GetNumber("select max(idfiders) from t_portdescr join t_fiderlink on idfiders=idmaster where idports={1} and idslave={0}", idFider, idPort);
                    idMFider = GetMeterId(idMFider);
                }
                // For example, meter 15 with master meter 7 gives "7 15"; without a master it
                // gives "15".
                string idMeters = idMFider == 0 ? idMeter.ToString() : idMFider.ToString() + " " + idMeter.ToString();
                // Task ids are taken as the current maximum plus one, and 1 on an empty table.
                string idtask = dm.GetString("select coalesce(max(idtask),0)+1 from remotetasks");
                // devlist has the form "ids #request@parameter", with the request as the enum's
                // integer and "@parameter" left out when rp is null. Quotes are doubled for the
                // SQL literal.
                string sql = string.Format(
                     @"insert into remotetasks (idtask,idport,nametask,devlist,dtstart) values({0},{1},'','{2}',{3})",
                     idtask, idPort, (idMeters + " #" + ((int)rt).ToString() + (rp == null ? "" : ("@" + rp.ToString()))).Replace("'", "''"), MainVar.SqlNow());
                dm.ExecCommand(sql);
                DateTime dtStart = DateTime.Now;
                // Polls isdone every 500 ms until it is nonzero or waitTm seconds pass. The result
                // is read either way.
                while ((DateTime.Now - dtStart).TotalSeconds <= waitTm)
                {
                    string finished = dm.GetString("select isdone from remotetasks where idtask={0}", idtask);
                    if ((finished != null) && (Convert.ToInt32(finished) != 0))
                        break;
                    Thread.Sleep(500);
                }
                result = dm.GetString("select result from remotetasks where idtask={0}", idtask);
                // A missing result counts as "error4". An "errorN" result turns into byte N and
                // makes the call return false. A suffix that is not a byte throws, and the catch
                // then also returns false.
                if ((result == null) || (result == DBNull.Value)) result = "error4";
                if (result.ToString().StartsWith("error"))
                {
                    result = byte.Parse(result.ToString().Replace("error", ""));
                    return false;
                }
                else if (!string.IsNullOrEmpty(sqlToGetResult))
                    result = dm.GetString(sqlToGetResult);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The sync button follows the whole-second diff each time the difference text changes,
        /// including when grMeters_CellClick clears it.
        /// </summary>
        private void edDiffTime_TextChanged(object sender, EventArgs e)
        {
            btSyncMeterTime.Enabled = (int)diff != 0;
        }

        /// <summary>
        /// The check button's state shows or hides the resource panel.
        /// </summary>
        private void btnResource_Click(object sender, EventArgs e)
        {
            hgrResource.Visible = btnResource.Checked;
        }

        /// <summary>
        /// The check button's state shows or hides the search panel.
        /// </summary>
        private void btnFinder_Click(object sender, EventArgs e)
        {
            hgrFinder.Visible = btnFinder.Checked;
        }

        /// <summary>
        /// A failed TryParse leaves eType at 0 and skips the tree reload; the else branch then
        /// hides both groups. Type 1 shows the relay group, type 3 the gas group, and other types
        /// neither.
        /// </summary>
        private void cbbResource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbResource.SelectedValue == null)
                return;
            if (int.TryParse(cbbResource.SelectedValue.ToString(), out eType))
            {
                LoadTreeView();
            }
            if (eType == 1)
            {
                gbIzodromOE.Visible = false;
                gbMeterRelayState.Visible = true;
            }
            else
            {
                gbMeterRelayState.Visible = false;
                gbIzodromOE.Visible = eType == 3;
            }
        }

        /// <summary>
        /// Depth-first, case-insensitive substring search. Each child is tested and then searched
        /// into before its next sibling, and the first match is selected.
        /// </summary>
        private bool FindNode(TreeView tree, TreeNode node, string findText)
        {
            if (node == null)
                return false;
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Text.ToUpper().Contains(findText.ToUpper()))
                {
                    tree.SelectedNode = child;
                    return true;
                }
                if (FindNode(tree, child, findText))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Tests each top-level node and then its subtree in order, stopping at the first match. If
        /// nothing matches, it tells the user there are no results.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {            
            if (txtFinder.Text == string.Empty)
                return;
            foreach (TreeNode node in Tree.Nodes)
            {
                if (node.Text.ToUpper().Contains(txtFinder.Text.ToUpper()))
                {
                    Tree.SelectedNode = node;
                    return;
                }
                if (FindNode(Tree.SchemeTree, node, txtFinder.Text))
                    return;
            }
            MessageBox.Show(Properties.CommonResource.mNoResults, Properties.CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Parses "key=value;key=value" with integer keys. For example, "38=1.2;41=0.7" gives
        /// {38:"1.2", 41:"0.7"}. An empty string, a part without '=' or a duplicate key throws, and
        /// the callers catch it.
        /// </summary>
        Hashtable StringToHashtable(string sht)
        {
            Hashtable res = new Hashtable();
            string[] elements = sht.Split(';');
            foreach (string element in elements)
            {
                string[] values = element.Split('=');
                res.Add(int.Parse(values[0]), values[1]);
            }
            return res;
        }

        /// <summary>
        /// Requests parameters 38, 39 and 41. A non-string result or a missing key ends in the
        /// catch, which shows "-" in every field and clears the baselines.
        /// </summary>
        private void btGetIzoParam_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                object result;
                if (CreateRemoteTaskAndWaitResults(getCurrentFiderId(), ecRemote.RequestType.GetMeterParams, "38;39;41", "", CommandTimeout, out result))
                {
                    if (result is string)
                    {                
                        Hashtable values = StringToHashtable(result as string);

                        edP1.Text = values[41].ToString();
                        edP2.Text = values[38].ToString();
                        edP3.Text = values[39].ToString();

                        // The read values become the baselines, so edPx_TextChanged sees no
                        // change.
                        izoP1 = edP1.Text;
                        izoP2 = edP2.Text;
                        izoP3 = edP3.Text;

                        // Setting the text boxes above fired edPx_TextChanged before the baselines
                        // were updated and may have enabled the button, so it is turned off here.
                        btSetIzoParam.Enabled = false;
                    }
                    else throw new Exception();
                }
            }
            catch
            {
                edP1.Text = "-";
                edP2.Text = edP1.Text;                
                edP3.Text = edP1.Text;

                izoP1 = "";
                izoP2 = "";
                izoP3 = "";

                btSetIzoParam.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btSetIzoParam_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                object result;
                string s = "";
                // Each changed field adds 60 s to the wait. For example, the default 120 with P1
                // and P3 changed gives 240 s and sends "41=<P1>;39=<P3>".
                int timeout = CommandTimeout;
                // Fields equal to their baseline, or holding only dashes, are not sent.
                if ((izoP1 != edP1.Text) && (edP1.Text.Trim('-') != ""))
                {
                    s = s + "41=" + edP1.Text + ";";
                    timeout += 60;
                }
                if ((izoP2 != edP2.Text) && (edP2.Text.Trim('-') != ""))
                {
                    s = s + "38=" + edP2.Text + ";";
                    timeout += 60;
                }                
                if ((izoP3 != edP3.Text) && (edP3.Text.Trim('-') != ""))
                {
                    s = s + "39=" + edP3.Text + ";";
                    timeout += 60;
                }

                s = s.TrimEnd(';');

                // Nothing is sent when no field qualifies.
                if (s != "")
                    if (CreateRemoteTaskAndWaitResults(getCurrentFiderId(), ecRemote.RequestType.SetMeterParams, s, "", timeout, out result))
                    {
                        // A bool false resets all fields to "-"; otherwise the sent values become the stored ones.
                        if (result is bool)
                        {
                            if (!(bool)result) throw new Exception();  
                        }
                        // Only fields holding real values become the new baselines; the call below
                        // then re-evaluates the button.
                        if (edP1.Text.Trim('-') != "") izoP1 = edP1.Text;
                        if (edP2.Text.Trim('-') != "") izoP2 = edP2.Text;
                        if (edP3.Text.Trim('-') != "") izoP3 = edP3.Text;
                        edPx_TextChanged(null, null);
                    }
            }
            catch
            {
                // Any failure shows "-" in every field. The baselines are kept, so
                // edPx_TextChanged may enable Set if they were not empty.
                edP1.Text = "-";
                edP2.Text = edP1.Text;
                edP3.Text = edP1.Text;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Compares each baseline with its text with dashes trimmed, and enables Set at the first
        /// difference. After a failed read, "-" trims to "" and matches the cleared baseline, so
        /// the button stays off.
        /// </summary>
        private void edPx_TextChanged(object sender, EventArgs e)
        {
            if (izoP1 != edP1.Text.Trim('-'))
            {
                btSetIzoParam.Enabled = true;
                return;
            }
            if (izoP2 != edP2.Text.Trim('-'))
            {
                btSetIzoParam.Enabled = true;
                return;
            }
            if (izoP3 != edP3.Text.Trim('-'))
            {
                btSetIzoParam.Enabled = true;
                return;
            }
            btSetIzoParam.Enabled = false;
        }

        /// <summary>
        /// Refreshes the grid for the new node, then runs the row-click logic so ports and groups
        /// follow the grid's new current row, or clear when there is none.
        /// </summary>
        private void Tree_AfterSelect(object sender, EventArgs e)
        {
            RefreshGridData();
            grMeters_CellClick(null, null);
        }
    }
}
