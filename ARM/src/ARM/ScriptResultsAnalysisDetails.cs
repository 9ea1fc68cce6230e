/*
 * Shows details for a set of feeder ids over a date range, either as a vector diagram or as an
 * event journal grid. ShowDetails is the entry point: it stores the cleaned id list and dates,
 * keeps only the matching tab page at index 0, then either fills the list of measurement times and
 * draws the diagram, or loads the journal. CreateGraph reads data through dm, adds a second pane
 * tagged "Vector" and hands both panes to VectorDiagramPainter. Clicks on the phase boxes in that
 * pane change the phase colours stored in Config and redraw. Window location, size and journal
 * column widths are kept in Config and MainVar between sessions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

using System.Timers;
using ComponentFactory.Krypton.Toolkit;
using ARM.Properties;



namespace ARM
{
    /// <summary>
    /// Окно аналитики по скриптам
    /// </summary>
    public partial class ScriptResultsAnalysisDetails : KryptonForm
    {
        /// <summary>
        /// Data access object from the constructor; every query and the vector data read go through
        /// it.
        /// </summary>
        private DM dm;
        /// <summary>
        /// Initial phase colours from Config; CreateGraph rebuilds this list on every draw, so
        /// colour changes made by clicking a phase box take effect.
        /// </summary>
        List<Color> colors = new List<Color>{
                                Color.FromArgb(Config.Instance.UaIaColorR, Config.Instance.UaIaColorG, Config.Instance.UaIaColorB),
                                Color.FromArgb(Config.Instance.UbIbColorR, Config.Instance.UbIbColorG, Config.Instance.UbIbColorB),
                                Color.FromArgb(Config.Instance.UcIcColorR, Config.Instance.UcIcColorG, Config.Instance.UcIcColorB),                   
                            };

        /// <summary>
        /// Only the date parts are used; both queries run up to the start of the day after dtEnd,
        /// so the end day is included whole.
        /// </summary>
        private DateTime dtStart, dtEnd;
        /// <summary>
        /// Comma-separated integer ids produced by SanitizeIdList; the vector view needs exactly
        /// one id here.
        /// </summary>
        private string selFiders;
        /// <summary>
        /// Shared by both views: "d_Jurnal" and "par_time" are refilled in place on each refresh.
        /// </summary>
        private DataSet ds = new DataSet();

        /// <summary>
        /// Holds the query text of the fallback journal load in RefreshTextData.
        /// </summary>
        private string Sql = "";
        private bool isVect = true;



        /// <summary>
        /// ctor
        /// </summary>
        public ScriptResultsAnalysisDetails(DM _dm)
        {
            dm = _dm;
            InitializeComponent();
            
            SetLang();

            // No selection yet, so a draw before the list is filled reads no measurement time.
            lbPossibleDates.SelectedIndex = -1;
            
            
        }


        /// <summary>
        /// Each call replaces the ids, dates and mode, and rebuilds the visible view from scratch.
        /// </summary>
        public void ShowDetails(string fiders, DateTime _dtStart, DateTime _dtEnd, bool _isVect)
        {
            selFiders = SanitizeIdList(fiders);
            dtStart = _dtStart;
            dtEnd = _dtEnd;
            isVect = _isVect;
            if (isVect)
            {
                // Inserting at index 0 keeps the shown page first, so the caption set on
                // TabPages[0] below lands on it.
                if (!tabC.TabPages.Contains(tabV))
                    tabC.TabPages.Insert(0, tabV);
                if (tabC.TabPages.Contains(tabJ))
                    tabC.TabPages.Remove(tabJ);
                tabC.TabPages[0].Text = txtV;
                // The time list is filled before drawing, so CreateGraph uses the first, newest
                // time; without it the diagram would be drawn with no time.
                dtParam_ValueChanged();
                CreateGraph(zedGrVectDiag);
            }
            else
            {
                if (!tabC.TabPages.Contains(tabJ))
                    tabC.TabPages.Insert(0, tabJ);
                if (tabC.TabPages.Contains(tabV))
                    tabC.TabPages.Remove(tabV);
                tabC.TabPages[0].Text = txtJ;
                RefreshTextData();
            }

        }

        /// <summary>
        /// Оставляет в списке идентификаторов только целые числа
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            // Null stays null; any other input yields a string, empty if no part parses.
            if (ids == null)
                return null;
            var parts = new List<string>();
            // Example: " 12, x ,7" gives "12,7": parts are trimmed and non-integers dropped. "-1"
            // parses and survives, which the check in dtParam_ValueChanged relies on.
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    parts.Add(id.ToString());
            }
            return string.Join(",", parts);
        }
//------------------------------------------------------------------
        private void ScriptResultsAnalysisDetails_Load(object sender, EventArgs e)
        {
            // A negative coordinate means nothing was saved; with the designer's Manual start
            // position the saved location is honoured.
            if (Config.Instance.ScripDetailsLocation.X >= 0 && Config.Instance.ScripDetailsLocation.Y >= 0)
                this.Location = Config.Instance.ScripDetailsLocation;
            if (Config.Instance.ScripDetailsSize.Height > 0 && Config.Instance.ScripDetailsSize.Width > 0)
                this.Size = Config.Instance.ScripDetailsSize;
        }
//------------------------------------------------------------------
        private void ScriptResultsAnalysisDetails_Activated(object sender, EventArgs e)
        {
            // Reports this form as the active child to the main window, which must be a MainW.
            if (ParentForm != null) ((MainW)ParentForm).MDIActiveForm = this;
        }

        /// <summary>
        /// Tab captions filled by SetLang and applied by ShowDetails to the page at index 0.
        /// </summary>
        string txtV = "";
        string txtJ = "";
        private void SetLang()
        {
            Text = ARM.Properties.CommonResource.lblLogsExtInfo;
            txtV = ARM.Properties.CommonResource.tabVector;
            txtJ = ARM.Properties.CommonResource.tabEventJournal;
        }
        private void ScriptResultsAnalysisDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            Config.Instance.ScripDetailsLocation = this.Location;
            Config.Instance.ScripDetailsSize = this.Size;
        }



        /// <summary>
        /// Возвращает коэффициент перерасчета лин/фаз
        /// </summary>
        double KoefLineV
        {
            get
            {
                // 1 unless the line-voltage option is both shown and checked; then √3 ≈ 1.732 is
                // returned. CreateGraph shows the option only for three-phase data.
                if (!panLineV.Visible || !cbLineV.Checked) return 1;
                return System.Math.Sqrt(3);
            }
        }

        /// <summary>
        /// Cleared while columns are rebuilt in code, so the width handler does not save default
        /// widths over the user's saved ones.
        /// </summary>
        bool needSaveColWidth = true;
        private void RefreshTextData()
        {
            try
            {
                string quotaStr = "";

                // Joins journal rows to feeders for the listed ids, from dtStart's date up to the
                // day after dtEnd's date; for 1 to 1 March that is 1 March 00:00 to 2 March 00:00.
                // A false result throws, so this and any failure below fall through to the catch
                // branch.
                if (!dm.ExecQryNE(ds, "d_Jurnal",
              "select * from (select "+MainVar.FuncPrefix+"fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, "
                    + "j.dt, j.IDSOB, "+MainVar.FuncPrefix+"fGetSobDescr(j.idFiders,j.idsob,j.dt) as descr, " +
                    MainVar.FuncPrefix+"fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode, "
                + "f.idfiders FROM d_Jurnal j, t_fiders f WHERE j.idfiders=f.idfiders and j.idFiders in ({0}) " +
              "and j.dt>={1} and j.dt<{2})" +
              " jur" + " {3} order by dt", selFiders, MainVar.DateToDateTimeFormat(dtStart.Date), MainVar.DateToDateTimeFormat(dtEnd.Date.AddDays(1.0)), quotaStr))
                    throw new Exception();


                // Columns get default widths first, then saved widths are restored, and only then
                // is saving switched back on.
                needSaveColWidth = false;
                gridJur.Columns.Clear();
                gridJur.Rows.Clear();
                var idx = gridJur.Columns.Add("FiderPath", CommonResource.cPlacement); 
                gridJur.Columns[idx].Visible = Config.Instance.ShowFiderPath;
                gridJur.Columns[idx].Width = 120;
                idx = gridJur.Columns.Add("NameFider", CommonResource.cPoint); gridJur.Columns[idx].Width = 120;
                idx = gridJur.Columns.Add("dt", CommonResource.cDateTime); gridJur.Columns[idx].Width = 115;
                idx = gridJur.Columns.Add("idsob", CommonResource.lblEventCode); gridJur.Columns[idx].Width = 40;
                idx = gridJur.Columns.Add("descr", CommonResource.lblEventDescr); gridJur.Columns[idx].Width = 200;
                idx = gridJur.Columns.Add("gostcode", "gostcode"); gridJur.Columns[idx].Visible = false;
                
                MainVar.RestoreGridColumnsWidth("ScriptDetails_gridJur", gridJur);
                needSaveColWidth = true;

                foreach (DataRow row in ds.Tables["d_Jurnal"].Rows)
                {
                    // The path is blanked when path display is off, matching the hidden column.
                    var FP = Config.Instance.ShowFiderPath ? (row["fiderpath"].ToString()) : "";
                    // Values are first added by position, then each named cell is set by name as a
                    // string, so the grid's column order decides the layout.
                    var r = gridJur.Rows.Add(row.ItemArray);
                    gridJur.Rows[r].Cells["FiderPath"].Value = FP;
                    gridJur.Rows[r].Cells["NameFider"].Value = row["NameFider"].ToString();
                    gridJur.Rows[r].Cells["dt"].Value = row["dt"].ToString();
                    gridJur.Rows[r].Cells["idsob"].Value = row["idsob"].ToString();
                    gridJur.Rows[r].Cells["descr"].Value = row["descr"].ToString();
                    gridJur.Rows[r].Cells["gostcode"].Value = row["gostcode"].ToString();
                }
            }
            catch 
            {
                this.Sql = dm.GetSQL((int)SQLID.js_Jurnal, selFiders, dtStart.Date.ToString(MainVar.cDT), dtEnd.Date.AddDays(1.0).ToString(MainVar.cDT));
                if (Sql != "" && dm.ExecQry(ds, "d_Jurnal", Sql))
                {
                    needSaveColWidth = false;
                    gridJur.AutoGenerateColumns = true;
                    gridJur.DataSource = ds;
                    gridJur.DataMember = "d_Jurnal";
                    gridJur.Columns[0].Width = 120;
                    gridJur.Columns[1].Width = 115;
                    gridJur.Columns[2].Width = 40;
                    gridJur.Columns[3].Width = 300;
                    MainVar.RestoreGridColumnsWidth("ScriptDetails_gridJur", gridJur);
                    needSaveColWidth = true;
                }
            }
        }


        //************************** VECTOR ******************************
        
        

//------------------------------------------------------------------------
        private void dtParam_ValueChanged()
        {
            #region заполнение listbox вариантами времени

            // Lists the times of stored measurements for one feeder in the range, newest first, as
            // text in the cDTime format.
            lbPossibleDates.Items.Clear();

            string idFider = selFiders;

            // With a -1 id or several ids the list stays empty, and CreateGraph then reads with no
            // time.
            if (idFider == "-1" || idFider.Contains(","))
                return;

            DateTime start = dtStart.Date;
            DateTime stop = dtEnd.Date;

            // The upper bound is the day after stop, so measurements on the end day are included.
            if (dm.ExecQry(ds, "par_time",
                "select dt from d_multim where idfiders={0} and dt between {1} and {2} order by dt desc",
                idFider,
                MainVar.DateToDateFormat(start),
                MainVar.DateToDateFormat(stop.AddDays(1))
                ))
                foreach (DataRow row in ds.Tables["par_time"].Rows)
                    lbPossibleDates.Items.Add(((DateTime)row[0]).ToString(MainVar.cDTime));

            if (lbPossibleDates.Items.Count > 0)
            {
                // The handler is detached so selecting the first item does not draw; ShowDetails
                // draws right after this.
                lbPossibleDates.SelectedIndexChanged -= lbPossibleDates_SelectedIndexChanged;
                lbPossibleDates.SelectedIndex = 0;
                lbPossibleDates.SelectedIndexChanged += lbPossibleDates_SelectedIndexChanged;
            }
            #endregion
        }
        private void tabV_Resize(object sender, EventArgs e)
        {
            // Keeps the graph at width:height of 3:2 plus the title height. Example: free width
            // 600 and a 14-point title need 414 pixels of height; if the tab is shorter, say 300,
            // height becomes 300 and width (300−14)×1.5 = 429.
            int captionSize = (int)zedGrVectDiag.GraphPane.Title.FontSpec.Size;
            // ширина доступного пространства
            int clientWidth = tabV.ClientSize.Width - panVectDiag.Width - 5;
            // если ширины хватает, то в ширину
            if (0.666667 * clientWidth + captionSize < tabV.ClientSize.Height)
            {
                zedGrVectDiag.Top = panVectDiag.Top;
                zedGrVectDiag.Height = (int)(0.666667 * clientWidth) + captionSize;
                zedGrVectDiag.Width = clientWidth;
            }
            else // в высоту, может быть скролл
            {
                zedGrVectDiag.Top = panVectDiag.Top;
                zedGrVectDiag.Height = tabV.ClientSize.Height;
                zedGrVectDiag.Width = (int)((zedGrVectDiag.Height - captionSize) * 1.5);
            }
        }
//------------------------------------------------------------------------
        private void zedGrVectDiag_Click(object sender, EventArgs e)
        {
            // Click arguments are read as mouse coordinates within the graph control.
            Point mousePt = new Point(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
            ZedGraphControl zgc = (ZedGraphControl)sender;
            // Acts only when the vector pane built by CreateGraph is present as the second pane.
            if (zgc.MasterPane.PaneList.Count > 1 && (string)zgc.MasterPane.PaneList[1].Tag == "Vector")
            {
                using (var g = CreateGraphics())
                {
                    // Lays out the two panes in 2:1 proportions before hit testing, so the phase
                    // boxes are tested where they are drawn.
                    zgc.MasterPane.SetLayout(g, false, new[] { 1, 1 }, new[] { 2f, 1f });
                    foreach (GraphObj go in zgc.MasterPane.PaneList[1].GraphObjList)
                    {
                        if (go is BoxObj)
                        {
                            string tagStr = (string)go.Tag;
                            // The box under the click picks the phase; the dialog starts from the
                            // stored colour, and OK saves the RGB parts to Config and redraws. The
                            // loop stops after the first hit, whether or not the dialog was
                            // confirmed.
                            if (tagStr == "Phase A" &&  go.PointInBox((PointF)mousePt, zgc.MasterPane.PaneList[1], g, 1))
                            {
                                cdVectorPhasesColor.Color = Color.FromArgb(Config.Instance.UaIaColorR, Config.Instance.UaIaColorG, Config.Instance.UaIaColorB);
                                if (cdVectorPhasesColor.ShowDialog() == DialogResult.OK)
                                {
                                    Config.Instance.UaIaColorR = cdVectorPhasesColor.Color.R;
                                    Config.Instance.UaIaColorG = cdVectorPhasesColor.Color.G;
                                    Config.Instance.UaIaColorB = cdVectorPhasesColor.Color.B;
                                    CreateGraph(zgc);
                                }
                                break;
                            }
                            else if (tagStr == "Phase B" && go.PointInBox((PointF)mousePt, zgc.MasterPane.PaneList[1], g, 1))
                            {
                                cdVectorPhasesColor.Color = Color.FromArgb(Config.Instance.UbIbColorR, Config.Instance.UbIbColorG, Config.Instance.UbIbColorB);
                                if (cdVectorPhasesColor.ShowDialog() == DialogResult.OK)
                                {
                                    Config.Instance.UbIbColorR = cdVectorPhasesColor.Color.R;
                                    Config.Instance.UbIbColorG = cdVectorPhasesColor.Color.G;
                                    Config.Instance.UbIbColorB = cdVectorPhasesColor.Color.B;
                                    CreateGraph(zgc);
                                }
                                break;
                            }
                            else if (tagStr == "Phase C" && go.PointInBox((PointF)mousePt, zgc.MasterPane.PaneList[1], g, 1))
                            {
                                cdVectorPhasesColor.Color = Color.FromArgb(Config.Instance.UcIcColorR, Config.Instance.UcIcColorG, Config.Instance.UcIcColorB);
                                if (cdVectorPhasesColor.ShowDialog() == DialogResult.OK)
                                {
                                    Config.Instance.UcIcColorR = cdVectorPhasesColor.Color.R;
                                    Config.Instance.UcIcColorG = cdVectorPhasesColor.Color.G;
                                    Config.Instance.UcIcColorB = cdVectorPhasesColor.Color.B;
                                    CreateGraph(zgc);
                                }
                                break;
                            }
                        }
                    }
                }
            }

        }
//------------------------------------------------------------------------
        private void lbPossibleDates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing another measurement time redraws the diagram for that time.
            CreateGraph(zedGrVectDiag);
        }
//------------------------------------------------------------------------
        private void CreateGraph(ZedGraphControl zgc)
        {
            // Drops the previous vector pane so at most one is ever added; the main pane is then
            // cleared and reused.
            if (zgc.MasterPane.PaneList.Count > 1)
                zgc.MasterPane.PaneList.RemoveAt(1);
            GraphPane pane = zgc.GraphPane;
            pane.Tag = "MainPane";
            using (var g = CreateGraphics())
                zgc.MasterPane.SetLayout(g, PaneLayout.SquareColPreferred);
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();
            pane.XAxis.IsVisible = true;
            pane.YAxis.IsVisible = true;
            pane.XAxis.Scale.Min = 0.0;
            pane.YAxis.Scale.Min = 0.0;
            pane.XAxis.Type = AxisType.Linear;
            zgc.IsShowHScrollBar = true;
            zgc.IsAutoScrollRange = true;
            zgc.ScrollGrace = 0.01;
            zgc.IsEnableHPan = true;
            zgc.IsEnableHZoom = true;
            zgc.IsEnableVPan = false;
            zgc.IsEnableVZoom = false;
            zgc.IsShowHScrollBar = false;
            zgc.IsAutoScrollRange = false;
            zgc.ScrollGrace = 0.0;
            zgc.IsEnableHPan = false;
            zgc.IsEnableHZoom = false;


            // заполнение Hashtable для передачи в отрисовщик векторной диаграммы
            Dictionary<int,string> selSIs = new Dictionary<int,string>();
            // One parsed id gives a single entry; a list of ids or an empty string fails to parse
            // and null is passed on instead.
            try { selSIs.Add(int.Parse(selFiders), ""); }
            catch (Exception) { selSIs = null; }
            // The selected text is parsed with the same cDTime format used to fill the list, so
            // the round trip is exact; with no selection the time is null.
            DateTime? _dtParam = lbPossibleDates.SelectedIndex == -1
                                    ? (DateTime?)null
                                    : DateTime.ParseExact(lbPossibleDates.SelectedItem.ToString(), MainVar.cDTime, System.Globalization.CultureInfo.InvariantCulture);
            // The line-voltage coefficient is read here, before panLineV visibility is updated for
            // this data below, so it reflects the visibility left by the previous draw.
            var htThrData = dm.ReadDataForVector(selFiders, _dtParam,
                                                            cbUseKoefGraf.Checked, cbLineV.Checked, KoefLineV);
            htThrData["_selecedLinks"] = selSIs;
            // Rebuilt from Config so colours chosen in the click dialog are used on this draw.
            colors = new List<Color>{
                                Color.FromArgb(Config.Instance.UaIaColorR, Config.Instance.UaIaColorG, Config.Instance.UaIaColorB),
                                Color.FromArgb(Config.Instance.UbIbColorR, Config.Instance.UbIbColorG, Config.Instance.UbIbColorB),
                                Color.FromArgb(Config.Instance.UcIcColorR, Config.Instance.UcIcColorG, Config.Instance.UcIcColorB),
                            };
            htThrData["_colors"] = colors;

            // The "Vector" tag is how the click handler finds this pane.
            GraphPane TmpPane = new GraphPane();
            TmpPane.Tag = "Vector";
            zgc.MasterPane.Add(TmpPane);
            using (var g = CreateGraphics())
                zgc.MasterPane.SetLayout(g, false, new[] { 1, 1 }, new[] { 1.7f, 1f });
            // The line-voltage option is shown only when the data reports three phases; hidden,
            // KoefLineV returns 1.
            panLineV.Visible = (int)htThrData["_phases"] == 3;

            // отрисовка
            var painter = new VectorDiagramPainter();
            // The painter draws into both the new vector pane and the main pane from the collected
            // data.
            painter.DrawVectorDiagram(dm,TmpPane,pane,htThrData);

            zgc.AutoSize = true;
            zgc.AxisChange();
            // Applies the 3:2 sizing rule to the new content.
            tabV_Resize(null, null);
            zgc.Refresh();
        }
//-------------------------------------------------------------------------
        private static void CreatePhaseSection(GraphPane pane, double HorPosition, double VertPosition, string UName, string IName)
        {
            TextObj t;
            BoxObj bx;
            t = new TextObj(String.Format(ARM.Properties.CommonResource.cPhaseSectionU, UName), HorPosition, VertPosition, CoordType.AxisXYScale,
                    AlignH.Right, AlignV.Center);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 18;
            pane.GraphObjList.Add(t);
            t = new TextObj(String.Format(ARM.Properties.CommonResource.cPhaseSectionI, IName), HorPosition, VertPosition -= 8, CoordType.AxisXYScale,
                    AlignH.Right, AlignV.Center);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 18;
            pane.GraphObjList.Add(t);
            t = new TextObj(ARM.Properties.CommonResource.cPhaseSectionCos, HorPosition - 5, VertPosition -= 8, CoordType.AxisXYScale,
                    AlignH.Right, AlignV.Center);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 18;
            pane.GraphObjList.Add(t);
            t = new TextObj(ARM.Properties.CommonResource.cPhaseSectionPower, HorPosition - 67, VertPosition, CoordType.AxisXYScale,
                    AlignH.Right, AlignV.Center);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 18;
            pane.GraphObjList.Add(t);
            t = new TextObj(ARM.Properties.CommonResource.cPhaseSectionPowerActive, HorPosition, VertPosition -= 8, CoordType.AxisXYScale,
                    AlignH.Right, AlignV.Center);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 18;
            pane.GraphObjList.Add(t);
            t = new TextObj(ARM.Properties.CommonResource.cReactivePower, HorPosition, VertPosition -= 8, CoordType.AxisXYScale,
                    AlignH.Right, AlignV.Center);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 18;
            pane.GraphObjList.Add(t);
            t = new TextObj(ARM.Properties.CommonResource.cPhaseSectionPowerFull, HorPosition, VertPosition -= 8, CoordType.AxisXYScale,
                    AlignH.Right, AlignV.Center);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 18;
            pane.GraphObjList.Add(t);
            bx = new BoxObj(-100, VertPosition + 55, 200, 60);
            bx.ZOrder = ZOrder.D_BehindAxis;
            pane.GraphObjList.Add(bx);

        }
//-------------------------------------------------------------------------
        public static void AddTip(GraphPane TmpPane, double Degree)
        {
        	// The angle is measured from the vertical axis toward positive x at radius 100: 0°
        	// gives (0, 100), 90° gives (100, 0).
        	TextObj t = new TextObj(Degree.ToString(), 100 * Math.Sin(Degree * Math.PI / 180), 100 * Math.Cos(Degree * Math.PI / 180));
        	t.FontSpec.Border.IsVisible = false;
        	t.FontSpec.Size = 17;
        	TmpPane.GraphObjList.Add(t);
        }
//-------------------------------------------------------------------------
        public static void AddVectorMark(GraphPane TmpPane, double x, double y, string inStr)
        {
            // The label sits 10 scale units above the given point.
            TextObj t = new TextObj(inStr, x, y + 10);
            t.FontSpec.Border.IsVisible = false;
            t.FontSpec.Size = 14;
            TmpPane.GraphObjList.Add(t);
        }

//-------------------------------------------------------------------------
        private double FindMax(params double[] values)
        {
            // Starting from 0 means an empty list or all-negative values return 0; for example
            // (−3, −1) gives 0.
            double retV = 0;
            foreach (double i in values)
                if (i > retV)
                    retV = i;
            return retV;
        }

        private void tabC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returning to the vector tab redraws it with the current options.
            if (tabC.SelectedTab == tabV)
                CreateGraph(zedGrVectDiag);
        }

        private void gridJur_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Saves widths only for user changes, not during code rebuilds or while the grid has
            // no columns.
            if (needSaveColWidth && gridJur.Columns.Count>0)
                MainVar.SaveGridColumnsWidth("ScriptDetails_gridJur", gridJur);
        }

        private void btWork_Click(object sender, EventArgs e)
        {
        }

        private void cbUseKoefGraf_CheckedChanged(object sender, EventArgs e)
        {
            // The data is read again with the new coefficient flag, not only redrawn.
            CreateGraph(zedGrVectDiag);
        }

        private void cbLineV_CheckedChanged(object sender, EventArgs e)
        {
            // The data is read again with the new line-voltage flag and coefficient.
            CreateGraph(zedGrVectDiag);
        }
        
    }


}
