/*
 * Shows and recalculates a consumption balance for a project or distribution point in a WinForms
 * form. The constructors set up the object-type filter and a default date. The Load handler then
 * copies project info into Q's shared dates, builds the project tree and picks the starting tab.
 * RefreshPotrData turns the period type and date pickers into Q.gDate and Q.gDateEnd, chooses the
 * data sources from gs.Source, loads sensor data into cDS.Slave, and then either recalculates the
 * selected grid row or reloads consumption and the graph table. RecalculateValues resets the dates
 * from the period combo and calls CalculateRP with a source ID kept in r, and btTransfer_Click
 * copies sensor values from one date to another. Q's date fields are shared by all of these steps,
 * so they must be set before anything loads or calculates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using System.Diagnostics;
using System.Linq;
using ZedGraph;
using PelleLia;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class fViewBalanceRP : fBaseViewForm
    {
        /// <summary>
        /// Used when no project is given: prjPotr keeps its initial 0, so the Load handler shows
        /// the feeder tool group and does not read project info.
        /// </summary>
        public fViewBalanceRP()
        {
            InitializeComponent();

            // Both arrays are given twelve slots in each constructor, so they exist before any
            // handler of the form runs.
            koeffGraph30 = new string[12];
            notSold = new string[12];

            // Limits the object-type selector hosted on panel1 to these thirteen ConnectionPoint
            // kinds; the same list is repeated in the other constructor, so a change must be made
            // in both.
            filterData.ObjType = IMRSComboSelectorType.GetObjType(controlPanel: panel1, objTypes: new[] { ConnectionPoint.Other,
                                                                ConnectionPoint.RP,  ConnectionPoint.AutoTr,
                                                                ConnectionPoint.AutoTrTreeTop, ConnectionPoint.Fider,
                                                                ConnectionPoint.ConductingPart,ConnectionPoint.ConductingPartTop, 
                                                                ConnectionPoint.Rec, ConnectionPoint.System, 
                                                                ConnectionPoint.EnergyObjectMeasuringSystem, ConnectionPoint.EnergyObjectMeasuringSystemTreeTop,
                                                                ConnectionPoint.Prod30, ConnectionPoint.PVProd30});

            // The default day is the day of one hour ago: at 00:30 the picker moves back to the
            // previous day, at 05:00 it stays on today.
            dfdtAll.Value = DateTime.Now.AddHours(-1);

            // Keeps only the date from the previous line and fixes the time at 01:58, so the
            // picker always opens at that time of the chosen day.
            dfdtAll.Value = new DateTime(dfdtAll.Value.Year, dfdtAll.Value.Month, dfdtAll.Value.Day, 1, 58, 0);

        }
        #region Введение типов данных приложения
        /// <summary>
        /// Тип периода(день, месяц, период)
        /// </summary>
        enum PeriodType
        {
            /// <summary>
            /// Chosen through prtype; RefreshPotrData and CheckDateValues branch on it to decide
            /// how the begin and end dates are derived and which date buttons are enabled.
            /// </summary>
            Day, Month, Period
        }
        /// <summary>
        /// Тип показаний
        /// </summary>
        enum ReadType
        {
            WithPredictions, WithDates, WithPredictionsAndCheckKoeffEmmetValue
        }
        #endregion
        #region Переменные
        /// <summary>
        /// Date passed to Q.NormalView in Load and RecalculateValues; Load sets it from Q.gDate0
        /// only when a project ID is given.
        /// </summary>
        DateTime gdt;
        /// <summary>
        /// Project ID from the second constructor; a value above zero makes Load read the project's
        /// name and memo and hide the feeder tool group.
        /// </summary>
        int prjPotr = 0;
        TreeNode ProjTN;
        public List<ProdDataSource> dataSources = new List<ProdDataSource>();
        PeriodType prtype;
        com_RP1 comRP1;
        /// <summary>
        /// Starts at -1. FileDefOrSel sets it to 1..5, RecalculateValues overwrites it with a data
        /// source ID, btTransfer_Click writes it as n_controller, and DeviceHierarchyBack uses r -
        /// 1 as a list index, so its meaning depends on which of these ran last.
        /// </summary>
        public int r = -1;
        /// <summary>
        /// True only while RefreshOne runs inside RefreshPotrData's recalculation branch.
        /// </summary>
        bool isFixGrid = false;
        string colkoef30h = "";
        string colkoefRec30h = "";
        public bool okDisplay = false;
        public bool RefreshProj = false;
        DataRow pokDetailRow;
        List<double> hourVals;
        #endregion
        /// <summary>
        /// Opens the form for a given project: the fields are stored before InitializeComponent so
        /// that they are set before any designer-wired handler can run, and RefreshProj is raised
        /// for this path only.
        /// </summary>
        public fViewBalanceRP(int prjID, bool okdisplay, DataRow dRow, List<double> kwtValues)
        {
            RefreshProj = true;
            this.okDisplay = okdisplay;
            this.prjPotr = prjID;
            this.pokDetailRow = dRow;
            hourVals = kwtValues;
            InitializeComponent();
            // Same setup as the default constructor: the twelve-slot arrays, the filter types and
            // the default date of one hour ago at 01:58.
            koeffGraph30 = new string[12];
            notSold = new string[12];

            filterData.ObjType = IMRSComboSelectorType.GetObjType(controlPanel: panel1, objTypes: new[] { ConnectionPoint.Other,
                                                                ConnectionPoint.RP,  ConnectionPoint.AutoTr,
                                                                ConnectionPoint.AutoTrTreeTop, ConnectionPoint.Fider,
                                                                ConnectionPoint.ConductingPart,ConnectionPoint.ConductingPartTop, 
                                                                ConnectionPoint.Rec, ConnectionPoint.System, 
                                                                ConnectionPoint.EnergyObjectMeasuringSystem, ConnectionPoint.EnergyObjectMeasuringSystemTreeTop,
                                                                ConnectionPoint.Prod30, ConnectionPoint.PVProd30});

            dfdtAll.Value = DateTime.Now.AddHours(-1);
            dfdtAll.Value = new DateTime(dfdtAll.Value.Year, dfdtAll.Value.Month, dfdtAll.Value.Day, 1, 58, 0);

        }


        /// <summary>
        /// comRP1 is closed only when IsContainRP is true; Invoke is used when the call comes from
        /// a thread other than the one that owns comRP1, because WinForms controls must be closed
        /// on their own thread.
        /// </summary>
        private void fViewBalanceRP_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (IsContainRP)
            {
                if (comRP1.InvokeRequired)
                {
                    comRP1.Invoke((MethodInvoker)delegate { comRP1.Close(); });
                }
                else
                {
                    comRP1.Close();
                }
            }
        }
        /// <summary>
        /// Методы, выполняемые при загрузке формы
        /// </summary>
        private void fViewBalanceRP_Load(object sender, EventArgs e)
        {
            // With a project, the prj table must already hold a row with this ID after
            // GetProjInfo, because the first match is read directly.
            if (prjPotr > 0)
            {
                HGToolFider.Visible = false;
                Queries.GetProjInfo(Q.mydb, prjPotr);
                // Start, end and gdt are all set to gDate0, so a project view opens on a single
                // day.
                Q.gDate = Q.gDate0;
                Q.gDateEnd = Q.gDate0;
                gdt = Q.gDate0;
                DataRow[] dr = Q.ds.Tables["prj"].Select("ID=" + prjPotr);
                textBoxN1.Text = dr[0]["Name"].ToString().Trim();
                textBoxMemo1.Text = dr[0]["Memo"].ToString();
            }
            else
            {
                HGToolFider.Visible = true;
            }
            // Uses gdt, which keeps its default value when no project was given and Load set
            // nothing.
            Q.NormalView(mydbfact, gdt);
            MainTree.InitProjTree(treeView2, Q.gProjGrID);
            MainTree.ShowTypeTree(treeView2, 2, comCB);
            // In project mode the settings button is hidden and the type combo is forced to its
            // first entry, so the tree shows a fixed type.
            if(HGToolFider.Visible == false)
            {
                button1.Visible = false;
                comCB.SelectedIndex = 0;
            }

            // Object-type combos are built at most five levels deep.
            filterData.InitializeObjectCombo(new IMRComboSelectorFilterSetting
            {
                // Какие типы объектов отображать
                maximumComboboxDeep = 5
            });

            // The curves are added before a tab is chosen, so the graph page has its curves when
            // it is shown.
            AddGraphCurves();
            tabAll.SelectedPage = tabText;
            // gs.viewTypeDown only changes the starting tab: RPBalanceGraph opens the graph page,
            // and every other value keeps the text page chosen just above.
            switch (gs.viewTypeDown)
            {
                case EViewTypeDown.RPBalance:
                    break;
                case EViewTypeDown.RPBalanceGraph:
                    tabAll.SelectedPage = tabGraph;
                    break;
                case EViewTypeDown.None:
                    break;
            }
            // The flag is set before the forced tab-change call; RefreshPotrData checks it before
            // rebuilding and clearing the graph, so until this line refreshes leave the graph
            // alone.
            bGraphInitComplete = true;
            tabAll_SelectedIndexChanged(null, null);
        }
        #region Методы, выполняемые при закгрузке дерева и выборке прохождения проекта через дерево
        //загрузка дерева из проекта
        int ilptr = 1;
        /// <summary>
        /// Заполняет дерево подстанций, РП, которые относятся к заданной группе
        /// </summary>
        public IList<DataRow> FillProjTreeData(TreeView treeView, string selectedNode, string subStName)
        {
            // Returns the top-level ved rows, or null when the connection fails, the query fails,
            // nothing is found or an exception is raised. The connection opened here is closed in
            // finally on every path.
            if (Q.mydb.Connect())
            {
                try
                {
                    StringBuilder subStationQueryCondition = new StringBuilder();
                    // The "all substations" entry means no substation filter; any other name is
                    // added as a LIKE condition with single quotes doubled, so Sever'naya becomes
                    // 'Sever''naya' in the SQL text.
                    if (!subStName.Equals("Все подстанции"))
                    {
                        subStationQueryCondition.Append(" and (COALESCE(ss.name,ss2.name) like '");
                        subStationQueryCondition.Append(subStName.Replace("'", "''"));
                        subStationQueryCondition.Append("')");
                    }
                    // The tree is always cleared from treeView2, whatever control is passed in
                    // treeView.
                    treeView2.Nodes.Clear();

                    // selectedNode is pasted between "parent_id=-1 " and "and v.name", so it must
                    // be empty or a full condition fragment that starts with "and" and ends with a
                    // space; the consumption branch is excluded by name.
                    string qTreeTop = @"select v.*,s.name as team_name from ved as v 
                                        inner join sostav as s on (v.sostav_id=s.id) where v.parent_id=-1 " + selectedNode +
                                        "and v.name != 'Потребление' order by v.name";
                    DataSet TreeTopDataSet = new DataSet();
                    // On failure the message is shown and null is returned; the finally block
                    // still closes the connection.
                    if (!Q.mydb.GetDataSetByQuery(qTreeTop, ref TreeTopDataSet, out msg))
                    {
                        MessageBox.Show("Ошибка получения верхней ветки дерева: " + msg);
                        return null;
                    }
                    else
                    {
                        //общий запрос
                        String strQueryText = @"SELECT ved.*,
                                                dist.name AS dist1,
                                                train.team_dispocode AS team_dispocode1,
                                                train.team_name AS team_name1,
                                                ss.name AS ss1,
                                                ss.code_eo AS ssname1,
                                                ss2.name AS fider1,
                                                ssh.SS_ID AS ss_id1,
                                                ss2.is_fider AS fider_ind1,
                                                d.e2coperat_enname AS veddo1


                                                            FROM
                                                            ved 
                                                                 LEFT JOIN urovnalog_tree ASD
                                                                    ON ved.urovnalog_tree_id = ASD.urovnalog_tree_id

                                                                LEFT JOIN ss_hierarchy ssh
                                                                  ON ASD.SS_Hierarchy_ID = ssh.ss_hierarchy_id
                                                                LEFT JOIN eqm_ps ss
                                                                      ON ssh.ss_id = ss.ss_id
                                                                          AND ssh.fider_id IS NULL
                                                                 LEFT JOIN eqm_ps ss2
                                                                     ON ssh.fider_id = ss2.ss_id
                                                                LEFT JOIN districts dist
                                                                    ON ved.district_id=dist.id
                                                                LEFT JOIN team_code train
                                                                    ON ved.team_code_id=train.team_dispocode
                                                                LEFT JOIN departments d
                                                                    ON ss.ss_type_id = d.departmentid
                                                                WHERE
                                                                    ved.isoperative = 0 AND

                                                            ";
                        // The derived query texts are kept in fields, with {0}, {1} and {2} left
                        // as format placeholders for the parent ID, district ID and district name.
                        strQueryText_Node = @"SELECT * FROM ved WHERE vedname=";
                        // Child rows of one parent, filtered by the substation condition built
                        // above and ordered by substation type, name and feeder.
                        strQueryText_PrHier_SS = strQueryText + @"ved.parent_id={0} " + subStationQueryCondition + @" 
			                                    --AND COALESCE(SS.NAME,SS2.NAME) IS NOT NULL
                                                ORDER BY ss.ss_type_id,ss.name,ss2.name,ss.aa,ss.code_eo,ss2.aa,ss2.code_eo";
                        // Child rows grouped by district; rows with neither a substation nor a
                        // feeder name are dropped, and rows without a district sort under the
                        // label "(Без района)".
                        strQueryText_PrDist_SS = strQueryText + @"ved.parent_id={0} AND COALESCE(SS.NAME,SS2.NAME) IS NOT NULL
                                                ORDER BY COALESCE(dist.name,'(Без района)')";

                        // Rows of one district, matched either by district ID or by the district
                        // label, where the substation or the feeder name matches subStName with
                        // quotes doubled.
                        strQueryText_Prdist = strQueryText + @"ved.parent_id={0} AND ((ved.district_id={1} or COALESCE(dist.name,'(Без района)')='{2}') AND ved.isoperative=0 ) AND ((ss.name like '" + subStName.Replace("'", "''") + @"') or (ss2.name like '" + subStName.Replace("'", "''") + @"'))
                                                    ORDER BY ss.ss_type_id,ss.aa,ss.name,ss2.aa,ss2.name";

                        // Sorting is turned on before the nodes are added, so the tree orders them
                        // by text as they are inserted.
                        treeView2.Sorted = true;
                        AddNodesProj(TreeTopDataSet.Tables[0], null,subStName);

                        // An empty result gives null rather than an empty list, so callers must
                        // check for null in both cases.
                        if (TreeTopDataSet.Tables[0].Rows.Count > 0)
                        {
                            return TreeTopDataSet.Tables[0].Rows.Cast<DataRow>().ToList();
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                catch (Exception e1)
                {
                    // The error text is both copied to the clipboard and shown; control then runs
                    // through finally and returns null.
                    Clipboard.SetText(e1.Message.ToString());
                    MessageBox.Show(e1.Message.ToString());
                }
                finally
                {
                    Q.mydb.Close();
                }
                return null;
            }
            else
                return null;
        }
        /// <summary>
        /// Метод, выполняемый после нажатия кнопки обновлениния
        /// </summary>

        private void btnRefresh_Click_1(object sender, EventArgs e)
        {
            UpdateBalance();
        }
        /// <summary>
        /// Уровень вложенности
        /// </summary>
        /// <param name="col">Столбец</param>
        /// <returns>Уровень вложенности</returns>
        int findIch(DataColumn col)
        {
            // Reads the nesting level from a caption of the form "lvlN": "lvl12" gives 12.
            // Captions that do not start with "lvl", captions shorter than three characters and a
            // bare "lvl" or "lvlx" all throw inside the try, and every failure returns -1.
            try
            {
                int q = 0;
                if (col.Caption.Substring(0, 3) == "lvl")
                {
                    q = Convert.ToInt32(col.Caption.Substring(3, col.Caption.Length - 3));
                    return q;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// With close set, only the timer is stopped and the cursor reset. Otherwise dates, sources
        /// and sensor data are refreshed in that order, because each step reads what the previous
        /// one set in Q.
        /// </summary>
        private void RefreshPotrData(bool close = false)
        {
            this.Cursor = Cursors.WaitCursor;
            // The timer is stopped first so that no automatic tick can start a second refresh
            // while this one runs; it is restarted at the end only if cbAuto is checked.
            RefreshTimer.Stop();

            if (close)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            Debug.WriteLine($"{DateTime.Now} - {this.GetType().Name} -> RefreshData");
            //семафор, чтобы не сработал данный метод по событиям от компонетов
            refreshPotrON = false;
            try
            {

                // With bFast on, the connection is closed at the end of the try block.
                Q.bFast = true;
                // The notice is added to msg, not shown here; it appears when msg is shown later,
                // for example by RecalculateValues.
                if (Q.FillSensorsTableIfEmpty())
                {
                    msg.AppendLine("Произведен перевод данных на текущую дату. (СШ35-Часовой-ВК, СШ35-Часовой-ВИ, СШ37-Часовой-ВК, СШ37-Часовой-ВИ)");
                }

                #region Изменение формата получаемых дат

                // Day: both pickers and the end take Q.gDate. Month: both pickers show Q.gSQLMonth
                // and the end becomes the last day of the month at midnight, with the day count
                // taken from Q.Year and Q.Month (day 30 for a 30-day month). Period: the begin
                // picker takes Q.gSQLMonth and the end is the end picker's day at midnight.
                switch (prtype)
                {
                    case PeriodType.Day:
                        dtPotrBeg.Value = Q.gDate;
                        dtPotrEnd.Value = Q.gDate;
                        Q.gDateEnd = Q.gDate;
                        break;
                    case PeriodType.Month:
                        dtPotrBeg.Value = Q.gSQLMonth;
                        dtPotrEnd.Value = Q.gSQLMonth;

                        Q.gDateEnd = new DateTime(Q.gDate.Year, Q.gDate.Month, DateTime.DaysInMonth(Q.Year, Q.Month), 0, 0, 0);
                        break;
                    case PeriodType.Period:
                        dtPotrBeg.Value = Q.gSQLMonth;
                        Q.gDateEnd = new DateTime(dtPotrEnd.Value.Year, dtPotrEnd.Value.Month, dtPotrEnd.Value.Day, 0, 0, 0);
                        break;
                }
                // The start is always read back from the begin picker and cut to midnight, so it
                // follows whatever the branch above put into that picker.
                Q.gDate = new DateTime(dtPotrBeg.Value.Year, dtPotrBeg.Value.Month, dtPotrBeg.Value.Day, 0, 0, 0);
                DateTime dtEnd = new DateTime(Q.gDateEnd.Year, Q.gDateEnd.Month, Q.gDateEnd.Day, 0, 0, 0);
                if (Q.gDate > dtEnd)
                {
                    MessageBox.Show("Дата начала периода больше даты окончания периода !!!", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The timer restart and the flag reset are done here before the return. The
                    // finally block still restores the cursor.
                    if (cbAuto.Checked)
                    {
                        RefreshTimer.Start();
                    }
                    refreshPotrON = true;
                    return;
                }
                #endregion

                #region Словарь существующих источников данных
                // gs.Source decides which sources to use. "all" takes every source with ID above
                // zero. "org" takes the operative source, and only if DS.DataSourcesList holds a
                // source with its ID. "none" picks by period, and each case starts from a new
                // empty list.
                switch (gs.Source)
                {
                    case ESource.all:
                        dataSources = new List<ProdDataSource>();
                        foreach (ProdDataSource ds in DS.DataSourcesList)
                        {
                            if (ds.ID > 0)
                                dataSources.Add(ds);
                        }
                        break;
                    case ESource.org:
                        dataSources = new List<ProdDataSource>();
                        foreach (ProdDataSource ds in DS.DataSourcesList)
                        {
                            // The object added is p.prodSourceOperativ itself, not the list entry
                            // that matched its ID.
                            if (ds.ID == p.prodSourceOperativ.ID)
                                dataSources.Add(p.prodSourceOperativ);
                        }
                        break;
                    case ESource.none:
                        switch (prtype)
                        {
                            case PeriodType.Day:
                                dataSources = new List<ProdDataSource>();
                                foreach (ProdDataSource ds in DS.DataSourcesList)
                                {
                                    if (ds.ID == p.prodSourceOperativ.ID)
                                        dataSources.Add(p.prodSourceOperativ);
                                }
                                break;
                            case PeriodType.Month:
                                dataSources = new List<ProdDataSource>();
                                foreach (ProdDataSource ds in DS.DataSourcesList)
                                {
                                    if (ds.ID == p.prodSourceMonth.ID)
                                        dataSources.Add(p.prodSourceMonth);
                                }
                                break;
                            case PeriodType.Period:
                                // Period with "0" uses the operative source; any other selection
                                // adds every source whose ID appears in DataSourcesListArr. An ID
                                // listed twice adds that source twice, and IDs with no match add
                                // nothing.
                                switch (cbSource.DataSourcesListStr)
                                {
                                    case "0":
                                        dataSources = new List<ProdDataSource>();
                                        foreach (ProdDataSource ds in DS.DataSourcesList)
                                        {
                                            if (ds.ID == p.prodSourceOperativ.ID)
                                                dataSources.Add(p.prodSourceOperativ);
                                        }
                                        break;
                                    default:
                                        dataSources = new List<ProdDataSource>();
                                        foreach (ProdDataSource ds in DS.DataSourcesList)
                               {
                                            for (int i = 0; i < cbSource.DataSourcesListArr.Length; i++)
                                            {
                                                if (ds.ID == cbSource.DataSourcesListArr[i])
                                                    dataSources.Add(ds);
                                            }

                                        }
                                        break;
                                }
                                break;
                        }

                        break;
                }
                #endregion

                // загрузка данных в cDS.Slave для Q.gDate, если они еще не инициализированы
                switch (prtype)
                {
                    // The load window runs from one day before the start to one day after the end,
                    // with the last day as the target: for a single day D this is D-1 to D+1 with
                    // target D. The Month type loads nothing here.
                    case PeriodType.Day:
                        CompileSensors.LoadSensorsData(SensLDR.ForCurrentPotr, Q.gDate.AddDays(-1), Q.gDate.AddDays(1), Q.gDate, CompileSensors.CS.TS.APRD, cDS.Slave);
                        break;
                    case PeriodType.Period:
                        CompileSensors.LoadSensorsData(SensLDR.ForCurrentPotr, Q.gDate.AddDays(-1), Q.gDateEnd.AddDays(1), Q.gDateEnd, CompileSensors.CS.TS.APRD, cDS.Slave);
                        break;
                }

                // Recalculation mode works only on a selected grid row: it reloads that feeder for
                // the current dates, and isFixGrid is true only for the duration of RefreshOne.
                if (rbPeresch.Checked == true)
                {
                    if (GridSelectID > 0)
                    {
                        LoadPotrFider(GridSelectID, prtype, Q.gDate, Q.gDateEnd, ILate, SelID, comRP);
                        isFixGrid = true;
                        RefreshOne();
                        isFixGrid = false;
                    }
                }
                else
                {
                    // The combo indexes 0 and 2 repeat the day and period loads over the same
                    // windows as above; index 1 loads nothing here.
                    switch (cbPeriodPotr.SelectedIndex)
                    {
                        case 0: // CDay
                            CompileSensors.LoadSensorsData(SensLDR.ForCurrentPotr, Q.gDate.AddDays(-1), Q.gDate.AddDays(1), Q.gDate, CompileSensors.CS.TS.APRD, cDS.Slave);
                            break;
                        case 2: // CPeriod
                            CompileSensors.LoadSensorsData(SensLDR.ForCurrentPotr, Q.gDate.AddDays(-1), Q.gDateEnd.AddDays(1), Q.gDateEnd, CompileSensors.CS.TS.APRD, cDS.Slave);
                            break;
                    }

                    // The graph table is rebuilt with empty A, R, Im and Ex columns and the chart
                    // is cleared before LoadPotr, once Load has finished its graph setup.
                    if (bGraphInitComplete == true)
                    {
                        prGraphSetRefreshTable();
                        prGraphClearGraph(zedGrPotreb);
                    }

                    // The small consumption tree is rebuilt only when a detail is selected and
                    // TreePrizn maps it to an ID above zero.
                    if (pr_detailid > 0)
                    {
                        int pr_potrid;
                        pr_potrid = TreePrizn(pr_detailid);
                        if (pr_potrid > 0)
                        {
                            TreeElectroPotrSmall(pr_potrid);
                        }
                    }
                    LoadPotr();
                }

                if (Q.bFast == true)
                {
                    Q.mydb.Close();
                }
            }
            catch (Exception exc)
            {
                // Exceptions are only added to msg, so a failed refresh shows nothing until msg is
                // displayed later; the cursor is still reset in finally.
                msg.AppendLine(exc.Message.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            //включили таймер из-за семафоров
            if (cbAuto.Checked)
            {
                RefreshTimer.Start();
            }

            refreshPotrON = true;

            // Called with null event arguments to refresh what depends on the current grid
            // selection, so the handler must accept null.
            grdBalance_CellMouseClick(this, null);
        }
        //обновить дерево
        private void btnRecalculate_Click(object sender, EventArgs e)
        {
            RecalculateValues();
        }
        #endregion
        /// <summary>
        /// Метод, выполняющийся после нажатия на кнопку "Перенести" при перепривязке
        /// </summary>
        #region Перенос данных
        private void btTransfer_Click(object sender, EventArgs e)
        {
            // Copies v_70 values of the selected device from the dt1 day to the dt2 day. For each
            // source row it writes one copy per entry of cbSTypeTo, using the entry index as
            // cod_perev and r as n_controller. Each copy first goes through InsertIntoDBFromDB
            // with a SELECT over dt2 rows; a plain INSERT with literal values is used only when
            // that call returns 0.
            string query = "";
            string query2 = "";
            string failMsg = null;
            msg.Clear();
            if (Queries.mydb.Connect())
            {

                // Only nonzero v_70 rows of the selected device on the source day are read; column
                // 0 is v_70 and column 1 is zone, and the code below reads them by those
                // positions.
                query = "SELECT sensors.v_70,sensors.zone,devices.will_payforpower " +
                        " FROM prod_sensors as sensors,prod_devices as devices WHERE " +
                        " r_date='" + dt1.Value.Date.ToString("yyyy-MM-dd") + "' AND sensors.num_ptf=" + GridSelectID + " AND " +
                        " sensors.v_70<>0 AND devices.id=sensors.num_ptf ";
                NpgsqlDataReader dr = Queries.mydb.GetDataReaderByQuery(query, out msg);
                if (dr != null)
                {
                    double rd = Queries.GetRowCount(query, ref msg);
                    // The copy runs only when the count query does not return -1.
                    if (rd != -1)
                    {
                        int i = 0;
                        while (dr.Read())
                        {
                            int devid = Convert.ToInt32(GridSelectID);
                            for (int j = 0; j <= cbSTypeTo.Items.Count - 1; j++)
                            {
                                query2 = "SELECT num_ptf," + r.ToString() +
                                          ",'" + dt2.Value.ToString("yyyy-MM-dd") + "'," + dr.GetInt32(1) + "," + ((d1)dr.GetInt16(0)).value + "," + j.ToString() +
                                          " FROM prod_sensors WHERE num_ptf=" + devid.ToString() +
                                          " AND r_date='" + dt2.Value.Date.ToString("yyyy-MM-dd") + "' AND zone=" + dr.GetInt32(1);
                                // A return of 0 makes the code fall back to the literal INSERT
                                // below.
                                if (Queries.InsertIntoDBFromDB("prod_sensors", "num_ptf,n_controller,r_date,zone,v_70,cod_perev", query2, out msg, true) == 0)
                                {
                                    query2 = "INSERT INTO prod_sensors(num_ptf,n_controller,r_date,zone,v_70,cod_perev) " +
                                        "VALUES (" + devid.ToString() +
                                               "," + r.ToString() +
                                               ",'" + dt2.Value.ToString("yyyy-MM-dd") + "'," + dr.GetInt32(1) +
                                               "," + ((d1)dr.GetInt16(0)).value +
                                               "," + j.ToString() +
                                               ")";
                                    if (!Queries.mydb.ExecuteQuery(query2, out msg))
                                    {
                                        // failMsg keeps only the last failure text, and the final
                                        // box shows "OK" when nothing failed.
                                        failMsg = msg.ToString();
                                    }
                                }
                            }
                            i++;
                        }
                        dr.Close();
                    }
                }
            }
            MessageBox.Show(failMsg ?? "OK");
            Queries.mydb.Close();
        }
        #endregion
        #region Наполнение таблиц для отображения графиков
        /// <summary>
        /// Добавить столбец в таблицу для графика
        /// </summary>
        private void prGraphAddColumn(string columnname, string tablename)
        {
            // Adds a double column only when the table lacks one with that name, so repeated calls
            // are harmless. A table name not in ds makes the indexer return null, and the
            // resulting exception is logged to msg.
            try
            {
                DataTable Bethovendata = ds.Tables[tablename];

                if (Bethovendata.Columns.Contains(columnname) == false)
                {
                    DataColumn Column1 = new DataColumn();
                    Column1.DataType = System.Type.GetType("System.Double");
                    Column1.ColumnName = columnname;
                    Bethovendata.Columns.Add(Column1);
                }
            }
            catch (Exception e1)
            {
                msg.AppendLine("MInsertTable: " + tablename + " " + e1.Message.ToString());
            }
        }

        /// <summary>
        /// Добавляем строки в таблицу с накладыванием на существующие
        /// </summary>
        private void prGraphInsertTable(DataTable Bethovendata, ref int ia, string name, DateTime dDate, double value)
        {
            // Works as an upsert keyed by Datetime. A new time gets a new row with id ia, and ia
            // is advanced; an existing time only has the named column overwritten. For example,
            // A=5 at 10:30 creates row ia, and a later R=2 at 10:30 updates that same row.
            try
            {
                if (Bethovendata.Select("Datetime='" + dDate.ToString("yyyy-MM-dd HH:mm:ss") + "'").Length == 0)
                {
                    // The new row is built from ds.Tables[2], so Bethovendata must be that table:
                    // DataRowCollection.Add rejects rows created by another table.
                    DataRow Bethoven = ds.Tables[2].NewRow();

                    Bethoven["Datetime"] = dDate;
                    Bethoven[name] = value;
                    Bethoven["id"] = ia;
                    Bethovendata.Rows.Add(Bethoven);
                    ia++;
                }
                else
                {
                    DataRow[] Bethoven;
                    Bethoven = Bethovendata.Select("Datetime='" + dDate.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                    Bethoven[0][name] = value;
                }
            }
            catch (Exception e1)
            {
                msg.AppendLine("MInsertTable: " + e1.Message.ToString());
            }
        }
        /// <summary>
        /// Таблица для графика обновления отдельными строками
        /// </summary>
        public void prGraphSetRefreshTable()
        {
            // Clear removes rows but keeps the columns; the four value columns are then ensured,
            // so the table is empty but has the expected schema before LoadPotr fills it.
            if (ds.Tables["graph"] != null)
            {
                ds.Tables["graph"].Clear();
            }
            string[] ColTable = new[] {"A", "R", "Im", "Ex"};

            foreach(string coltable in ColTable)
            {
                prGraphAddColumn(coltable, "graph");
            }
        }
        /// <summary>
        /// Таблица для графика обновления полной таблицей
        /// </summary>
        public void prGraphSetTable(DataTable dt)
        {
            // Replaces the graph table with a copy of dt. Remove throws when ds has no "graph"
            // table, and the copy keeps dt's own name, so dt must be named "graph" for the later
            // lookups by that name to find it.
            ds.Tables.Remove("graph");
            ds.Tables.Add(dt.Copy());
            // AcceptChanges marks every row unchanged first; the next call then writes row 0
            // again, leaving that row marked modified.
            ds.AcceptChanges();
            prGraphUpdateOneRow();
        }

        /// <summary>
        /// Обновление одной строки таблицы
        /// </summary>
        public void prGraphUpdateOneRow()
        {
            if (ds.Tables["graph"].Rows.Count > 0)
                ds.Tables["graph"].Rows[0]["A"] = Convert.ToDouble(ds.Tables["graph"].Rows[0]["A"]);
        }
        #endregion
        #region Вспомогательные методы
        private void SetFormatDateForComponents()
        {
            dt1.CustomFormat = "dd.MM.yyyy";
            dt2.CustomFormat = "dd.MM.yyyy";
        }
        /// <summary>
        /// Переход на предыдущую собственную подстанцию
        /// </summary>
        private void DeviceHierarchyBack()
        {
            // FileDefOrSel sets r from the zero filters, and the previous order at index r - 1 is
            // opened. The new form is modal when okDisplay is true, so this form closes only after
            // it returns. If r stays -1, the index is invalid and the exception only goes to msg.
            try
            {
                FileDefOrSel();
                fViewHodRP fvp = new fViewHodRP(PreviousOrder.prevOrder[this.r - 1], this.okDisplay, null);
                switch (this.okDisplay)
                {
                    case false:
                        fvp.Show();
                        break;
                    case true:
                        fvp.ShowDialog(this);
                        break;
                }
                Close();
            }
            catch (Exception e)
            {
                msg.AppendLine(e.Message);
            }
        }
        /// <summary>
        /// Действие при нажатии на "назад"
        /// </summary>
        private void gobackbtn_Click(object sender, EventArgs e)
        {
            DeviceHierarchyBack();
        }
        /// <summary>
        /// Действия при открытии вложеной формы
        /// </summary>
        private void FileDefOrSel()
        {
            // Each of the five filter slots that holds 0 resets its Defaults flag and sets r to
            // the slot index plus one. The last zero slot wins: with slots 1 and 3 at zero, r ends
            // at 4. If no slot is zero, r is left unchanged.
            for (int i = 0; i <= 4; i++)
            {
                if (Defaults.def.filter[i] == 0)
                {
                    switch (i)
                    {
                        case 0:
                            Defaults.def.RFRP1 = 0;
                            r = 1;
                            break;
                        case 1:
                            Defaults.def.RFTRP2 = 0;
                            r = 2;
                            break;
                        case 2:
                            Defaults.def.RFDRP2 = 0;
                            r = 3;
                            break;
                        case 3:
                            Defaults.def.RFTRP1 = 0;
                            r = 4;
                            break;
                        case 4:
                            Defaults.def.RFDRP1 = 0;
                            r = 5;
                            break;
                    }
                }
            }
        }
        #endregion
        #region Открытие настроек формы
        /// <summary>
        /// Выставление параметров дат
        /// </summary>
        private void CheckDateValues()
        {
            // The pickers are set from Q's dates, and the year, month and day step buttons are
            // enabled only for the Period type; Day and Month show fixed dates.
            switch (prtype)
            {
                case PeriodType.Day:
                    dtPotrBeg.Value = Q.gDate;
                    dtPotrEnd.Value = Q.gDate;
                    break;
                case PeriodType.Month:
                    dtPotrBeg.Value = Q.gSQLMonth;
                    dtPotrEnd.Value = Q.gSQLMonth;
                    break; 
                case PeriodType.Period:
                    dtPotrBeg.Value = Q.gDate;
                    dtPotrEnd.Value = Q.gDateEnd;
                    break;
            }

            switch (prtype)
            {
                case PeriodType.Day:
                    btDelMonthB_Potr.Enabled = false;
                    btDelDayB_Potr.Enabled = false;
                    btAddDayB_Potr.Enabled = false;
                    btAddMonthB_Potr.Enabled = false;
                    btDelYearB_Potr.Enabled = false;
                    btAddYearB_Potr.Enabled = false;
                    btDelMonthE_Potr.Enabled = false;
                    btDelDayE_Potr.Enabled = false;
                    btAddMonthE_Potr.Enabled = false;
                    btAddDayE_Potr.Enabled = false;
                    btDelYearE_Potr.Enabled = false;
                    btAddYearE_Potr.Enabled = false;
                    break;
                case PeriodType.Month:
                    btDelMonthB_Potr.Enabled = false;
                    btDelDayB_Potr.Enabled = false;
                    btAddDayB_Potr.Enabled = false;
                    btAddMonthB_Potr.Enabled = false;
                    btDelYearB_Potr.Enabled = false;
                    btAddYearB_Potr.Enabled = false;
                    btDelMonthE_Potr.Enabled = false;
                    btDelDayE_Potr.Enabled = false;
                    btAddMonthE_Potr.Enabled = false;
                    btAddDayE_Potr.Enabled = false;
                    btDelYearE_Potr.Enabled = false;
                    btAddYearE_Potr.Enabled = false;
                    break;
                case PeriodType.Period:
                    btDelMonthB_Potr.Enabled = true;
                    btDelDayB_Potr.Enabled = true;
                    btAddDayB_Potr.Enabled = true;
                    btAddMonthB_Potr.Enabled = true;
                    btDelYearB_Potr.Enabled = true;
                    btAddYearB_Potr.Enabled = true;
                    btDelMonthE_Potr.Enabled = true;
                    btDelDayE_Potr.Enabled = true;
                    btAddMonthE_Potr.Enabled = true;
                    btAddDayE_Potr.Enabled = true;
                    btDelYearE_Potr.Enabled = true;
                    btAddYearE_Potr.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// Изменение размеров кнопок уровня вложенности
        /// </summary>
        private void ChangeButtonsButtonsLvl()
        {
            // pan2w records which layout is active. At 180 the form widens by 100, pan2 narrows by
            // 100, the level and unit controls hide and pan2w becomes 70. Otherwise the level
            // controls show, pan2 becomes 280 wide and pan2w returns to 180. A hidden pan2 is
            // shown at 280 wide.
            if (pan2.Visible == true) //панель видима ?
            {
                if (pan2w == 180)
                {
                    this.Width = this.Width + 100;
                    numLevel.Visible = false;
                    lbLevel.Visible = false;
                    panelLevel.Visible = false;
                    pan2w = 70;
                    rbKW.Visible = false;
                    rbMW.Visible = false;
                    cbUsePred.Visible = false;
                    pan2.Width = pan2.Width - 100;
                    gbCopy.Visible = true;

                    panUnits.Dock = DockStyle.None;
                }
                else
                {
                    numLevel.Visible = true;
                    rbKW.Visible = true;
                    rbMW.Visible = true;
                    cbUsePred.Visible = true;
                    cbUseDt.Visible = false;
                    labAnalize.Visible = false;
                    btnRecalc.Visible = false;
                    GrLib.Visible = false;
                    LibraryPanLeft.Visible = false;
                    pan2w = 180;
                    gbCopy.Visible = false;
                    pan2.Width = 280;
                    panUnits.Dock = DockStyle.Left;

                }
            }
            else
            {
                panLibHr.Visible = false;
                Rect.Visible = false;
                btnRecalc.Visible = false;
                Button1.Visible = false;
                rbKW.Visible = true;
                rbMW.Visible = true;
                cbUsePred.Visible = true;
                GrLib.Visible = false;
                LibraryPanLeft.Visible = false;
                cbUseDt.Visible = false;
                labAnalize.Visible = false;
                gbCopy.Visible = false;
                pan2.Visible = true;
                pan2.Width = 280;
            }
            CorrectFormSize();
        }
        /// <summary>
        /// Изменение видимости кнопки настроек формы
        /// </summary>
        private void ChangeVisibleFormSetings()
        {
            // Runs only when pan2 is visible: it hides all settings controls and the panel, then
            // moves the refresh button to a fixed spot.
            if (pan2.Visible == true)
            {
                cbUsePred.Visible = false;
                rbMW.Visible = false;
                rbKW.Visible = false;
                panLevel.Visible = false;
                lbFView.Visible = false;
                numLevel.Visible = false;
                GrLib.Visible = false;
                LibraryPanLeft.Visible = false;
                cbUseDt.Visible = false;
                labAnalize.Visible = false;
                btnRecalc.Visible = false;
                panLibHr.Visible = false;
                L_Val.Visible = false;
                Button1.Visible = false;
                pan2.Visible = false;
                btnRefresh.Location = new Point(700, 5);
            }
        }

        /// <summary>
        /// Действия при нажатии на настройки формы
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Visibility is read before ChangeButtonsButtonsLvl, because that call makes a hidden
            // pan2 visible. A hidden panel therefore opens, while a visible one is toggled and
            // then hidden entirely.
            CheckDateValues();

            bool wasVisible = pan2.Visible;
            ChangeButtonsButtonsLvl();

            if (wasVisible)
                ChangeVisibleFormSetings();

            CorrectFormSize();
        }
        #endregion
        #region Панели в верхней части формы

        /// <summary>
        /// Изменение источника данных
        /// </summary>
        private void cbSource_ColumnChanged(object sender, EventArgs e)
        {

            // With a single source the panel is locked and that source selected; every change then
            // starts a full refresh.
            GrLib.DataSource = cbSource.DataSource;
            if (cbSource.Items.Count == 1)
            {
                panSource.Enabled = false;
                cbSource.SelectedIndex = 0;
            }

            RefreshPotrData();
        }

        private void btnRecalc_Click(object sender, EventArgs e)
        {
            // The refresh runs first, so the recalculation uses the dates and sources it has just
            // set, and justContinue is passed as true.
            RefreshPotrData();
            RecalculateValues(true);
        }

        /// <summary>
        /// 1) Расчет потребления за 30 мин срез
        /// 2) Расчет баланса
        /// </summary>
        private void RecalculateValues(bool justContinue = false)
        {
            // Does nothing unless a grid row is selected. Day runs from Q.gSQLMonth to 200 ms
            // before the next day (00:00:00 to 23:59:59.800); Month runs to 200 ms before the same
            // day one month later; Period reads both dates through GetLocalDateTime and stops if
            // the end is earlier than the start.
            if (GridSelectID > 0)// Если есть такое потребление
            {
                #region Проверка корректности дат
                switch (cbPeriodPotr.SelectedIndex)
                {
                    case 0: //Потребление за день
                        {
                            Q.gDate = Q.gSQLMonth;
                            Q.gDateEnd = Q.gSQLMonth.AddDays(1).AddMilliseconds(-200);
                            dtPotrBeg.Value = Q.gSQLMonth;
                            dtPotrEnd.Value = Q.gSQLMonth;
                        }
                        break;
                    case 1: //Потребление за месяц
                        {
                            Q.gDate = Q.gSQLMonth;
                            Q.gDateEnd = Q.gSQLMonth.AddMonths(1).AddMilliseconds(-200);
                            dtPotrBeg.Value = Q.gSQLMonth;
                            dtPotrEnd.Value = Q.gSQLMonth;
                        }
                        break;
                    case 2: //Потребление за период
                        {
                            Q.gDate = Queries.GetLocalDateTime(mydb, 12);
                            Q.gDateEnd = Queries.GetLocalDateTime(mydb, 121);
                            if (Q.gDateEnd.CompareTo(Q.gDate) < 0)
                            {
                                MessageBox.Show("Дата начала периода больше даты окончания периода !!!", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            dtPotrBeg.Value = Q.gDate;
                            dtPotrEnd.Value = Q.gDateEnd;
                        }
                        break;
                }
                #endregion

                try
                {
                    Q.NormalView(mydbfact, gdt);
                    // "0", "1" and "2" take the IDs of DS.DataSourcesList entries 3, 4 and 5, and
                    // any other selection falls back to entry 3, so the list needs at least six
                    // entries for "2". The source ID is kept in r, and CalculateRP's result
                    // becomes the form title.
                    switch (cbSource.DataSourcesListStr)
                    {
                        case "0":
                            r = ((ProdDataSource)DS.DataSourcesList[3]).ID;
                            Text = CalculateRP(r, GridSelectID, prtype, Q.gDate, Q.gDateEnd, justContinue);
                            break;
                        case "1":
                            r = ((ProdDataSource)DS.DataSourcesList[4]).ID;
                            Text = CalculateRP(r, GridSelectID, prtype, Q.gDate, Q.gDateEnd, justContinue);
                            break;
                        case "2":
                            r = ((ProdDataSource)DS.DataSourcesList[5]).ID;
                            Text = CalculateRP(r, GridSelectID, prtype, Q.gDate, Q.gDateEnd, justContinue);
                            break;
                        default:
                            r = DS.DataSourcesList[3].ID;
                            Text = CalculateRP(r, GridSelectID, prtype, Q.gDate, Q.gDateEnd, justContinue);
                            break;
                    }

                    // NormalView runs with gdt before the calculation and with dt1's date after
                    // it; msg is then shown with everything added since it was last cleared,
                    // including notices from an earlier refresh.
                    Q.NormalView(mydbfact, dt1.Value);
                    MessageBox.Show(msg.ToString());
                }
                catch(Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }
        #endregion
        #region Панель потребления (мощность в низу формы)

        private void btFCopy_Click(object sender, EventArgs e)
        {
            // The copy dialog opens modally over this form.
            fViewHodRP_Copy fViewHodRP_Copy = new fViewHodRP_Copy();
            fViewHodRP_Copy.ShowDialog(this);
        }
        #endregion

        #region Компоненты формы
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer spcMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tabAll;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabText;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer SplitC;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdBalance;
        private System.Windows.Forms.ContextMenuStrip pmnGr30Cell;
        private System.Windows.Forms.ToolStripMenuItem pmnGr30ShowData;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdH;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gbCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnRecalculate;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTo;
        private PelleLia.DateChangeButton dateChangeButton5;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dt2;
        private PelleLia.DateChangeButton dateChangeButton6;
        private PelleLia.DateChangeButton dateChangeButton7;
        private PelleLia.DateChangeButton dateChangeButton8;
        private PelleLia.DateChangeButton dateChangeButton9;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dt1;
        private PelleLia.DateChangeButton dateChangeButton10;
        private PelleLia.DateChangeButton dateChangeButton11;
        private PelleLia.DateChangeButton dateChangeButton12;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbFrom;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbRP;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btTransfer;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSType;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSTypeFrom;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSTypeTo;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbT1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbT2;
        private ZedGraph.ZedGraphControl zedGrPotreb;
        private System.Windows.Forms.ToolStrip toolGrp;
        private System.Windows.Forms.ToolStripButton btGr1p;
        private System.Windows.Forms.ToolStripButton btGr2p;
        private System.Windows.Forms.ToolStripButton btGr3p;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btLineIncreasePotr;
        private System.Windows.Forms.ToolStripButton btLineDecreasePotr;
        private System.Windows.Forms.ToolStripSplitButton btGraphLineType;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineHisto;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineSmoothing;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineStandart;
        private System.Windows.Forms.ToolStripButton chbNodes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripComboBox cbbGraphWidth;
        private System.Windows.Forms.ToolStripButton tsbLegend;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabGraph;
        private ZedGraph.ZedGraphControl zedGrPotreb2;
        private System.Windows.Forms.ToolStrip toolGrp2;
        private System.Windows.Forms.ToolStripButton btGr1p2;
        private System.Windows.Forms.ToolStripButton btGr2p2;
        private System.Windows.Forms.ToolStripButton btGr3p2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btLineIncreasePotr2;
        private System.Windows.Forms.ToolStripButton btLineDecreasePotr2;
        private System.Windows.Forms.ToolStripSplitButton btGraphLineType2;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineHisto2;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineSmoothing2;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineStandart2;
        private System.Windows.Forms.ToolStripButton chbNodes2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripComboBox cbbGraphWidth2;
        private System.Windows.Forms.ToolStripButton tsbLegend2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFCopy;
        /// <summary>
        /// When checked, RefreshPotrData restarts RefreshTimer at the end of each refresh.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAuto;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFullD;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbFullD;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbFullD;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSource;
        /// <summary>
        /// DataSourcesListStr drives the source choice in RefreshPotrData and RecalculateValues,
        /// and DataSourcesListArr gives the IDs used in the Period case.
        /// </summary>
        private DataSourcesListControl cbSource;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbSource;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPred;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseDt;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUsePred;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panUnits;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbKW;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbMW;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbShowTabG;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnRefresh;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDt;
        private PelleLia.DateChangeButton btAddYearE_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPotrEnd;
        private PelleLia.DateChangeButton btDelYearE_Potr;
        private PelleLia.DateChangeButton btDelYearB_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPotrBeg;
        private PelleLia.DateChangeButton btDelMonthB_Potr;
        private PelleLia.DateChangeButton btDelDayB_Potr;
        private PelleLia.DateChangeButton btAddDayB_Potr;
        private PelleLia.DateChangeButton btAddMonthB_Potr;
        private PelleLia.DateChangeButton btDelMonthE_Potr;
        private PelleLia.DateChangeButton btDelDayE_Potr;
        private PelleLia.DateChangeButton btAddMonthE_Potr;
        private PelleLia.DateChangeButton btAddDayE_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labDtEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labdtBeg;
        private PelleLia.DateChangeButton btAddYearB_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panZoneTypeDt;
        /// <summary>
        /// The index is read as 0 for day, 1 for month and 2 for period by RefreshPotrData and
        /// RecalculateValues.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPeriodPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTypeD;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGToolFider;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox1;
        /// <summary>
        /// Stopped at the start of every RefreshPotrData and restarted only on exit or date error
        /// while cbAuto is checked.
        /// </summary>
        private System.Windows.Forms.Timer RefreshTimer;

        #endregion
    }
}
