/*
 * Builds a per-port, per-day poll status table for the ports under the node selected in the left
 * tree, and lets the user inspect and export it. The constructor creates the controls, applies
 * localized texts and loads the tree. Refresh rebuilds the day columns and runs one query per
 * port; each result row becomes an "x/x1/y/z" cell that CellFormatting colors through ValsToColor.
 * The shared DataSet DS holds one table per port plus an "errors" table. The dtStart value
 * captured at refresh lets CellEnter map a day column back to a date, then load that port's error
 * log into the lower grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ARM.Common;
using Office;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class RequestAnalysis : Form
    {
        #region Поля
        /// <summary>
        /// Объект для работы с БД
        /// </summary>
        DM dm;
        /// <summary>
        /// Набор таблиц для работы с БД (для анализа и для грида с подробностями)
        /// </summary>
        DataSet DS;
        /// <summary>
        /// Начальная дата 
        /// </summary>
        DateTime dtStart;
        /// <summary>
        /// Конечная дата
        /// </summary>
        DateTime dtEnd;

        /// <summary>
        /// Смещение для столбцов с данными
        /// </summary>
        private const int dataColumnOffset = 3;
        #endregion
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="dm_">Объект для работы с БД</param>
        public RequestAnalysis(DM dm_)
        {
            // InitializeComponent must run first because SetLang writes into the controls it
            // creates.
            InitializeComponent();
            SetLang();
            //
            dm = dm_;
            // Init queries through dm, so dm has to be assigned before this call.
            Init();
        }

        public void SetLang()
        {
            Text = CommonResource.txtAnaliz;
            string s = CommonResource.lblPeriodFrom;
            // Capitalizes only the first character of the resource text; this expects a non-empty
            // string, since s[0] throws on an empty one.
            kryptonLabel1.Text = char.ToUpper(s[0]) + s.Substring(1);
            kryptonLabel2.Text = CommonResource.lblTo;
            BtRefresh.Text = CommonResource.btRefresh;
            labelInfo.Text = CommonResource.txtFormatD;
            //
            label1.Text = CommonResource.lbAllOk;
            // label4 and label41 describe the OrangeRed and Pink cases, which ValsToColor tells
            // apart by whether the fourth value, z, is zero.
            label4.Text = CommonResource.lbAllNo;
            label41.Text = CommonResource.lbAllAttempt;
            label2.Text = CommonResource.lbNotAllOk;
            label3.Text = CommonResource.lbNoLaunch;
        }
        /// <summary>
        /// Событие при загрузке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RequestAnalysis_Load(object sender, EventArgs e)
        {
            // Установим иконку для формы
            MainVar.FixFormIcon(this);

            // размер формы
            if (Config.Instance.RequestAnalysisFormState != FormWindowState.Maximized)
            {
                // The stored size is applied only when both dimensions are positive, so a size
                // that was never saved (0x0) leaves the designer size in place.
                if (Config.Instance.RequestAnalysisFormSize.Width > 0 && Config.Instance.RequestAnalysisFormSize.Height > 0)
                {
                    Size = Config.Instance.RequestAnalysisFormSize;
                }
                if (Config.Instance.RequestAnalysisFormLocation.X >= 0 & Config.Instance.RequestAnalysisFormLocation.Y >= 0)
                {
                    Location = Config.Instance.RequestAnalysisFormLocation;
                }
            }
            // Size and location are applied before WindowState, so a form restored as Normal opens
            // with the saved bounds.
            WindowState = Config.Instance.RequestAnalysisFormState;

            // Both splitter distances come from the values stored by RequestAnalysis_FormClosing.
            splMain.SplitterDistance = Config.Instance.RequestAnalysisMainSpliterDist;
            DataSplitContainer.SplitterDistance = Config.Instance.RequestAnalysisContentSpliterDist;
        }

        private void RequestAnalysis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // размер формы
            if (this.WindowState != FormWindowState.Maximized)
            {
                // Bounds are saved only in the Normal or Minimized state, so the maximized size
                // never overwrites the normal size that Load restores.
                Config.Instance.RequestAnalysisFormSize = Size;
                Config.Instance.RequestAnalysisFormLocation = Location;
            }
            Config.Instance.RequestAnalysisFormState = this.WindowState;

            Config.Instance.RequestAnalysisMainSpliterDist = splMain.SplitterDistance;
            Config.Instance.RequestAnalysisContentSpliterDist = DataSplitContainer.SplitterDistance;
        }

        #region Методы

        /// <summary>
        /// Инициализация формы
        /// </summary>
        private void Init()
        {
            // DS receives one table per port, named by the port id, and an "errors" table for the
            // details grid.
            DS = new DataSet();

            //инициализация дат
            EdDtStart.Value = DateTime.Today.AddDays(-7);
            // The default range is eight calendar days including today; for example, the 3rd
            // through the 10th gives eight day columns.
            EdDtEnd.Value = DateTime.Today;

            // Selecting the first root node gives RefreshGrid a starting node; an empty tree would
            // make Nodes[0] throw.
            LoadReqTree.LoadTree(SchemeTree, dm, null, MainVar.ilConfTree, string.Empty, false);
            SchemeTree.SelectedNode = SchemeTree.Nodes[0];
        }

        /// <summary>
        /// Depth-first search that selects the first descendant whose lowercased text contains
        /// FindText and stops there; only the node text is lowercased, so FindText must already be
        /// lowercase to match.
        /// </summary>
        bool FindNode(ReqTreeNode Node, string FindText)
        {
            foreach (ReqTreeNode child in Node.Nodes)
            {
                if (child.Text.ToLower().Contains(FindText))
                {
                    SchemeTree.SelectedNode = child;
                    return true;
                }
                else
                {
                    // A child's whole subtree is searched before the next sibling, so matches are
                    // found in pre-order.
                    if (FindNode(child, FindText))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void BtRefresh_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }
        /// <summary>
        /// Обновление грида
        /// </summary>
        private void RefreshGrid()
        {
            // Columns are rebuilt on every refresh because their number depends on the current
            // pickers; clearing all columns also empties the rows.
            InitMainGrid();

            // Collects the ports below the selected node; each port that returns data becomes one
            // grid row.
            var portsList = LoadReqTree.GetPortsList(SchemeTree.SelectedNode as ReqTreeNode);
            // Query 63 takes the port id, the range in the database date format, and the range
            // again in the MainVar.cDT text format.
            string query = dm.GetSQL(63);
            InitProgresBar(portsList);
            foreach (ReqTreeNode port in portsList)
            {
                // These three values fill the hidden id column, the hidden active-flag column and
                // the path column; the day strings follow by position only, so the n-th result row
                // lands in the n-th day column.
                var vals = new List<object> { port.IdReal, port.IsActive, port.FullPath };
                // заполняем данные в разрезе дней
                dtStart = EdDtStart.Value;
                dtEnd = EdDtEnd.Value;
                // The result table is named after the port id; when ExecQry returns false the port
                // gets no row, but the progress bar still advances.
                if (dm.ExecQry(DS, port.IdReal.ToString(), query,
                    new object[] {port.IdReal, 
                                MainVar.DateToDateFormat(this.dtStart), MainVar.DateToDateFormat(this.dtEnd), 
                                dtStart.ToString(MainVar.cDT), dtEnd.ToString(MainVar.cDT) }
                    ))
                {
                    // заполняем
                    foreach (DataRow row in DS.Tables[port.IdReal.ToString()].Rows)
                    {
                        // Fields 1 to 4 of each result row are joined as x/x1/y/z; a DBNull field
                        // becomes an empty segment, for example "3//0/12".
                        vals.Add((row[1]?.ToString() + "/" + row[2]?.ToString()+ "/"+ row[3]?.ToString() + "/" + row[4]?.ToString()));               
                    }
                    MainGrid.Rows.Add(vals.ToArray());
                }
                // After the last port, Value equals Maximum, which InitProgresBar set to the port
                // count.
                progressBar.Value++;
            }
            progressBar.Visible = false;
            MainGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        private void InitProgresBar(List<ReqTreeNode> portsList)
        {
            // The bar appears only for more than three ports; with four ports it is visible with
            // Maximum 4.
            progressBar.Visible = portsList.Count > 3;
            progressBar.Maximum = portsList.Count;
            progressBar.Step = 1;
            progressBar.Value = 0;
        }

        /// <summary>
        /// Иинициализация грида
        /// </summary>
        private void InitMainGrid()
        {
            MainGrid.Columns.Clear();
            MainGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Column 0 (port id) and column 1 (active flag) are hidden but read by CellFormatting
            // and CellEnter; column 2 is the path, and day columns start at dataColumnOffset.
            int colIndex = MainGrid.Columns.Add("portid", CommonResource.txtNumberPort);
            MainGrid.Columns[colIndex].Visible = false;
            colIndex = MainGrid.Columns.Add("portenable", CommonResource.txtActPort);
            MainGrid.Columns[colIndex].Visible = false;
            colIndex = MainGrid.Columns.Add("portname", CommonResource.cPort);
            // колонки под дни            
            double dateRange = (EdDtEnd.Value - EdDtStart.Value).TotalDays + 1;
            // The range counts both ends, so the 1st to the 7th gives 6 + 1 = 7 columns; an end
            // date before the start gives no day columns.
            for (int i = 0; i < dateRange; i++)
            {
                // Each header is the start date plus i, as day.month.
                colIndex = MainGrid.Columns.Add("date" + i, this.EdDtStart.Value.AddDays(i).ToString("dd.MM"));
                MainGrid.Columns[colIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }
        /// <summary>
        /// Событие при форматировании ячеек грида
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // если заголовок - то выходим
            if (e.RowIndex == -1)
                return;

            // индекс колонки с данными
            if (e.ColumnIndex >= dataColumnOffset)
            {
                // Day cells without a result row stay null and keep the default color.
                if (e.Value != null)
                {                
                    string[] vals = e.Value.ToString().Split('/');
                    e.CellStyle.BackColor = ValsToColor(vals);
                }
            }
            else if (e.ColumnIndex == 2) 
            {
                // Column 1 holds port.IsActive, so the cast expects a boolean value there.
                if ((bool)MainGrid[1, e.RowIndex].Value)
                {
                    e.CellStyle.BackColor = Color.YellowGreen;
                }
                else 
                {
                    e.CellStyle.BackColor = Color.LightGray;
                }
            }
            // A selected cell keeps its status color; the designer marks selection with a dashed
            // white border instead.
            e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
        }

        /// <summary>
        /// Maps x/x1/y/z to a status color: "0/..." LightGray, "5/0/2/0" OrangeRed, "5/0/2/14"
        /// Pink, "4/4/0/7" YellowGreen, "4/3/1/7" Gold. Any array with fewer than four parts and a
        /// non-zero first value throws.
        /// </summary>
        Color ValsToColor(string[] vals)
        {
            var result = Color.Transparent;

            if (vals == null || vals.Length == 0)
                return result;

            // если не было запсков - красим серым
            if (vals[0] == "0")
            {
                result = Color.LightGray;
            }
            // если все запуски упали - красно
            else if(vals[1] == "0" )
            {
                // vals[3] is z, the total poll time, which separates failed attempts with no
                // duration from attempts that took time.
                if (vals[3] == "0")
                {
                    result = Color.OrangeRed;
                }
                else 
                {
                    result = Color.Pink;
                }
            }
                // если все было хорошо - зеленым
            else if (String.CompareOrdinal(vals[0].PadLeft(10, '0'), vals[1].PadLeft(10, '0')) <= 0)
            {
                // Zero-padding to ten digits makes the ordinal string comparison numeric: "9"
                // against "10" becomes "0000000009" against "0000000010", so x <= x1 holds.
                result = Color.YellowGreen;
            }
            // иначе - желтым
            else
            {
                result = Color.Gold;
            }

            return result;
        }
        /// <summary>
        /// Выделение ячеек
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //выведем ошибки
            if (e.ColumnIndex >= dataColumnOffset)
            {
                // The day is taken from the column position: column 5 gives dtStart plus 2 days.
                DateTime dt = dtStart.AddDays(e.ColumnIndex - dataColumnOffset);
                // Hidden column 0 holds port.IdReal, so the cast expects a boxed int.
                int port = (int)MainGrid[0, e.RowIndex].Value;
                GetErrors(dt, port);
            }          
        }

        /// <summary>
        /// Метод для определения ошибок
        /// </summary>
        /// <param name="dt">Дата</param>
        /// <param name="port">Идентификатор порта</param>
        private void GetErrors(DateTime dt, int port)
        {
            // Selects type-13 log messages for one port within the half-open day [dt, dt + 1 day),
            // in time order; placeholders {0}, {1} and {2} correspond to the array entries in
            // order.
            string formatSql = @" select dt, mes from d_log " +
                               @" where dt >= {1} and dt < {2} and idports = {0} and idtypemes = 13 order by dt";
            dm.ExecQry(DS, "errors", formatSql, new object[] { port, MainVar.DateToDateFormat(dt), MainVar.DateToDateFormat(dt.AddDays(1.0)) });

            DatailsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Binding to the "errors" table generates the columns, so indexes 0 and 1 below are dt
            // and mes in the query's order.
            DatailsGrid.DataSource = DS;
            DatailsGrid.DataMember = "errors";
            DatailsGrid.Columns[0].HeaderText = CommonResource.cDateTime;
            DatailsGrid.Columns[0].ReadOnly = true;
            DatailsGrid.Columns[0].DefaultCellStyle.BackColor = Color.Lavender;
            DatailsGrid.Columns[0].Width = 100;

            DatailsGrid.Columns[1].HeaderText = CommonResource.cError;
            DatailsGrid.Columns[1].ReadOnly = true;
            DatailsGrid.Columns[1].DefaultCellStyle.BackColor = Color.Lavender;
        }

        #endregion

        /// <summary>
        /// Entering a picker moves its calendar's today marker to the current date, replacing the
        /// fixed designer value.
        /// </summary>
        private void EdDtStart_Enter(object sender, EventArgs e)
        {
            ((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        private void EdDtEnd_Enter(object sender, EventArgs e)
        {
            ((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }


        // возвращает индекс или номер bite - если так удобней
        byte ColorToIndex(Color color) 
        {
            // Ranks the status colors for sorting: 1 YellowGreen, 2 Gold, 3 Pink, 4 OrangeRed, 5
            // LightGray, and 0 for any other color, including Transparent.
            if (color == Color.YellowGreen)
            {
                return 1;
            }
            else if (color == Color.Gold)
            {
                return 2;
            }
            else if (color == Color.Pink)
            {
                return 3;
            }
            else if (color == Color.OrangeRed)
            {
                return 4;
            }
            else if (color == Color.LightGray)
            {
                return 5;
            }
            else 
            {
                return 0;
            }
        } 
        /// <summary>
        /// If the two cells contain values that are valid colors and meet certain criteria,
        /// this method compares based on those colors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Only day columns, index above 2 (the same boundary as dataColumnOffset), sort by
            // color rank; both cells must hold a value, because ToString is called on it directly.
            if (e.Column.Index > 2) 
            {
                Color color1 = ValsToColor(MainGrid.Rows[e.RowIndex1].Cells[e.Column.Index].Value.ToString().Split('/'));
                Color color2 = ValsToColor(MainGrid.Rows[e.RowIndex2].Cells[e.Column.Index].Value.ToString().Split('/'));
                // Gold (2) against Pink (3) gives a negative result, so an ascending sort puts
                // Gold first.
                e.SortResult = ColorToIndex(color1).CompareTo(ColorToIndex(color2));
                e.Handled = true;// we handled the compare, so don't to the default
            }
        }
        /// <summary>
        /// Экспорт таблицы в шаблон
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a table document instance, export reports an error and stops.
                ATableDocument aDoc = ATableDocument.GetInstance();
                if (aDoc == null)
                {
                    Err.ShowError(CommonResource.cError + "!", CommonResource.mTableEditorErr);
                    return;
                }
                // Tries the template under three localized base names, each first with the ExtX
                // extension and then with Ext, and uses the first file that exists.
                string templatePath = Path.Combine(Application.StartupPath, string.Format(@"Reports\Templates\{0}.{1}", "Анализ опроса", aDoc.GetDefaultTemplateExtX()));
                if (!File.Exists(templatePath))
                {
                    templatePath = Path.Combine(Application.StartupPath, string.Format(@"Reports\Templates\{0}.{1}", "Анализ опроса", aDoc.GetDefaultTemplateExt()));
                    if (!File.Exists(templatePath))
                    {
                        templatePath = Path.Combine(Application.StartupPath, string.Format(@"Reports\Templates\{0}.{1}", "Poll analysis", aDoc.GetDefaultTemplateExtX()));
                        if (!File.Exists(templatePath))
                        {
                            templatePath = Path.Combine(Application.StartupPath, string.Format(@"Reports\Templates\{0}.{1}", "Poll analysis", aDoc.GetDefaultTemplateExt()));
                            if (!File.Exists(templatePath))
                            {
                                templatePath = Path.Combine(Application.StartupPath, string.Format(@"Reports\Templates\{0}.{1}", "Аналіз опитування", aDoc.GetDefaultTemplateExtX()));
                                if (!File.Exists(templatePath))
                                {
                                    templatePath = Path.Combine(Application.StartupPath, string.Format(@"Reports\Templates\{0}.{1}", "Аналіз опитування", aDoc.GetDefaultTemplateExt()));
                                    if (!File.Exists(templatePath))
                                    {
                                        // The message shows the last path tried, the third name
                                        // with the Ext extension.
                                        MessageBox.Show(CommonResource.mReportNotFound + templatePath);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                aDoc.Create(templatePath, 1);

                // Hidden id and flag columns are excluded, so the width is the path column plus
                // the day columns.
                int visibleCols = this.MainGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible==true).Count();


                //Extractin headers
                int i = 1;
                foreach (DataGridViewColumn col in this.MainGrid.Columns)
                {
                    if (col.Visible)
                    {
                        // Headers go into row 1 in column-index order, not in the display order
                        // the user may have set by dragging.
                        aDoc.SetCellValue(1, i, col.HeaderText);
                       
                        i++;
                    }
                }
                //Copy values to an array

                object[,] cells = new object[this.MainGrid.RowCount, visibleCols];

                // Cells are placed by row index and by the count of visible columns; a null cell
                // still advances j so later values keep their columns, and the block is written
                // from row 3.
                foreach (DataGridViewRow Myrow in this.MainGrid.Rows)
                {
                    int j = 0;
                    foreach (DataGridViewColumn col in this.MainGrid.Columns)
                    {
                        if (col.Visible)
                        {
                            if (Myrow.Cells[col.Index].Value == null)
                            {
                                j++;
                                continue;
                            }
                            cells[Myrow.Index, j] = Myrow.Cells[col.Index].Value;
                            j++;
                        }
                    }

                }
                //Copying the array's contents to page
                aDoc.SetRangeValue(3, 1, 3 + this.MainGrid.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1, 1 + visibleCols - 1, cells);

                aDoc.Show();
                // The document is shown to the user before this form releases it.
                aDoc.Release();
            }
            catch (Exception ex)
            {
                // Any failure during export is reported in a message box, together with the
                // exception's Source.
                MessageBox.Show("Error: " + ex.Message + " Line: " + ex.Source, "Error");
            }

        }
    }
}
