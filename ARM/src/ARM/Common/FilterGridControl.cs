/*
 * Two buttons filter and sort a DataGridView. FilterGridControlApply must be called first to set
 * the grid and an optional DataTable. The filter button maps column names to header texts and
 * opens FilterGridSet with the settings kept from earlier runs. On OK it applies the dialog's
 * choices in one of two modes. An unbound grid with no table has numeric conditions tested per
 * row, hiding rows that fail, and is sorted by RowComparer. A bound DataTable, or else the given
 * table, gets the dialog's filter and sort strings on its DefaultView. The clear button shows all
 * rows again and forgets the kept settings.
 */
using System;
using System.Data;
using System.Linq;
using System.Globalization;
using ARM.Properties;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
#region 描述
/******************************************************
  データグリッドビュー フィルタ、ソートリング
  DataGridViewに一括してフィルタ、ソートリングを進行する機能を実装した
 ******************************************************/
#endregion
namespace ARM.Common
{    
    public class FilterGridControl : UserControl
    {
        #region 変数構成
        private DataGridView grd;
        private DataTable tbl;
        /// <summary>
        /// These hold the RowFilter and Sort expressions last applied to a DataView and are handed
        /// back to the dialog on the next opening.
        /// </summary>
        public String strF = "", strS = "";
        /// <summary>
        /// Filter entries read as "column;operator;value" and sort entries as "column;direction",
        /// where the direction is an integer multiplier.
        /// </summary>
        public List<string> lstF = new List<string>(), lstS = new List<string>();
        #endregion

        #region コンストラクタ

        public FilterGridControl()
        {
            InitializeComponent();
            ToolTip t = new ToolTip();
            t.SetToolTip(Btn, CommonResource.cFilter); //フィルタ
            t.SetToolTip(BtnClear, CommonResource.cCancelFilter); //フィルタキャンセル
        }

        #endregion

        #region FilterGridControlApply初期化データグリッドビューコントロール

        /// <Summary>
        /// FilterGridControlApply初期化データグリッドビューコントロール
        /// </Summary>
        public void FilterGridControlApply(DataGridView _grd, DataTable _tbl = null) 
        {
            // Must be called before either button is used. tbl is only consulted when the grid has
            // no DataSource.
            grd = _grd;
            tbl = _tbl;
        }
               
        #endregion

        #region GetCellValue選択項目になっているCellデータ数値変換

        /// <Summary>
        /// GetCellValue選択項目になっているCellデータ数値変換
        /// </Summary>
        private double GetCellValue(DataGridViewCell cell)
        {
            double result = 0;
            // "%" and spaces are trimmed, e.g. "12.5 %" gives 12.5. Empty or non-numeric cells give NaN, which
            // fails every comparison, so such rows are hidden by "=" and kept by ">", "<", ">=",
            // "<=" and "!=".
            if (cell.Value != null && cell.Value != DBNull.Value)
                result = Double.TryParse(cell.Value.ToString().Trim('%', ' '), out result) ? result : Double.NaN;
            else
                result = Double.NaN;
            return result;
        }

        #endregion

        #region Btn_Click選択値をデータグリッドビューにフィルタ、ソートリング

        /// <Summary>
        /// Btn_Click選択値をデータグリッドビューにフィルタ、ソートリング
        /// </Summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            // Both lists use the same condition, so index i in one matches index i in the other.
            // These columns are the visible ones whose Tag is neither empty nor "-1".
            var orderColumns = grd.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible && x.Tag != null && x.Tag.ToString() != "" && x.Tag.ToString() != "-1").Select(c => c.Name).ToList();
            var FC = grd.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible && x.Tag != null && x.Tag.ToString() != "" && x.Tag.ToString() != "-1").Select(c => c.HeaderText).ToList();
            var Columns = grd.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).Select(c => c.Name).ToList();
            var C = grd.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).Select(c => c.HeaderText).ToList();
            Dictionary<string, string> orderHeader = new Dictionary<string, string>();
            for (int i = 0; i <= orderColumns.Count - 1; i++)
            {
                orderHeader.Add(orderColumns[i], FC[i]);
            }
            Dictionary<string, string> Header = new Dictionary<string, string>();
            for (int i = 0; i <= Columns.Count - 1; i++)
            {
                Header.Add(Columns[i], C[i]);
            }

            #region FilterGridSet

            // The kept lists and strings go in so the dialog can show the previous choices.
            using (FilterGridSet fgs = new FilterGridSet(orderHeader, Header, lstF, lstS, strF, strS))
            {
                if (fgs.ShowDialog() == DialogResult.OK)
                {
                    #region grd.DataSource == null

                    if (grd.DataSource == null && tbl == null)
                    {
                        List<DataGridViewRow> rows = null;
                        // The new row is skipped, earlier hidden rows are made visible again, and
                        // the grid is emptied. The rows are added back after the filter pass.
                        rows = new List<DataGridViewRow>(grd.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow));
                        rows.Where(r => !r.Visible).ToList().ForEach(r => r.Visible = true);
                        grd.Rows.Clear();
                        double val = 0.0;
                        string opt = "";

                        #region フィルタ処理

                        if (fgs.lstF.Count > 0)
                        {
                            lstF = fgs.lstF;
                            foreach (DataGridViewRow row in rows)
                            {
                                foreach (string item in fgs.lstF)
                                {
                                    // For example, "Price;>=;1,5" gives column Price, operator
                                    // ">=" and value 1.5, because the comma is turned into a dot
                                    // and parsed with the invariant culture. A value that doesn't
                                    // parse becomes 0.
                                    string[] subs = item.Split(';');
                                    opt = subs[1];
                                    Double.TryParse(subs[2].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out val);
                                    // First throws if no cell belongs to the named column.
                                    double check = GetCellValue(row.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Name == subs[0]));

                                    // Conditions are combined with AND: any failed condition hides
                                    // the row, and nothing in this pass shows it again.
                                    switch (opt)
                                    {
                                        case ">":
                                            if (check <= val)
                                                row.Visible = false;
                                            break;
                                        case "<":
                                            if (check >= val)
                                                row.Visible = false;
                                            break;
                                        case "=":
                                            if (check != val)
                                                row.Visible = false;
                                            break;
                                        case "!=":
                                            if (check == val)
                                                row.Visible = false;
                                            break;
                                        case ">=":
                                            if (check < val)
                                                row.Visible = false;
                                            break;
                                        case "<=":
                                            if (check > val)
                                                row.Visible = false;
                                            break;
                                    }
                                }
                            }
                        }

                        #endregion
                                                
                        grd.Rows.AddRange(rows.ToArray());

                        #region NameSort処理

                        // The kept sort list is replaced only when the dialog returns entries.
                        if (fgs.lstS.Count > 0)
                        {
                            grd.Sort(new RowComparer(fgs.lstS));
                            lstS = fgs.lstS;
                        }

                        #endregion
                    }

                    #endregion

                    #region grd.DataSource != null
                    else if (grd.DataSource != null)
                    {
                        // An empty string from the dialog leaves the view's current filter or sort
                        // in place.
                        if (fgs.strF != "")
                        {
                            (grd.DataSource as DataTable).DefaultView.RowFilter = fgs.strF;
                            strF = fgs.strF;
                        }
                        if (fgs.strS != "")
                        {
                            (grd.DataSource as DataTable).DefaultView.Sort = fgs.strS;
                            strS = fgs.strS;
                        }
                    }
                    #endregion

                    #region tbl != null

                    else if (tbl != null)
                    {
                        if (fgs.strF != "")
                        {
                            tbl.DefaultView.RowFilter = fgs.strF;
                            strF = fgs.strF;
                        }
                        if (fgs.strS != "")
                        {
                            tbl.DefaultView.Sort = fgs.strS;
                            strS = fgs.strS;
                        }
                    }

                    #endregion
                }
            }

            #endregion
        }
        #endregion

        #region BtnClear_Click選択値しょっき化

        /// <Summary>
        /// BtnClear_Click選択値しょっき化
        /// </Summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            // Shows all rows again, clears a bound table's filter and sort, and forgets the stored settings.
            if (grd == null) return;
            // The bound table is preferred, and tbl is used when the grid has none.
            DataTable table = (grd.DataSource as DataTable) ?? tbl;
            if (table != null)
                table.DefaultView.RowFilter = table.DefaultView.Sort = "";

            List<DataGridViewRow> rows = null;
            // Unlike the filter pass, this list includes the new row.
            rows = new List<DataGridViewRow>(grd.Rows.Cast<DataGridViewRow>());
            rows.Where(r => !r.Visible).ToList().ForEach(r => r.Visible = true);

            lstF.Clear();
            lstS.Clear();

            strF = "";
            strS = "";
        }

        #endregion

        #region pan_Resize伸縮処理

        /// <Summary>
        /// pan_Resize伸縮処理
        /// </Summary>
        private void pan_Resize(object sender, EventArgs e)
        {
            // Both buttons are square, with a side equal to the smaller of the height and half the
            // width after margins. For example, a 111x51 panel gives h=45 and w=51, so each side
            // is 45.
            int h = pan.Height - 6;
            int w = (pan.Width - 9) / 2;
            Btn.Height = Btn.Width = BtnClear.Height = BtnClear.Width = (h <= w ? h : w);
            Btn.Location = new System.Drawing.Point(3, (pan.Height - Btn.Height) / 2);
            // The second button starts 6 px after the first button's width, leaving a 3 px gap on
            // each side of the pair.
            BtnClear.Location = new System.Drawing.Point(Btn.Width + 6, (pan.Height - Btn.Height) / 2);
        }

        #endregion

        #region デザイナ

        private System.ComponentModel.IContainer components = null;
        private ImageList imlSort;
        private ToolTip toolTip;
        private KryptonButton Btn;
        private KryptonButton BtnClear;
        private KryptonPanel pan;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterGridControl));
            this.imlSort = new ImageList(this.components);
            this.toolTip = new ToolTip(this.components);
            this.Btn = new KryptonButton();
            this.BtnClear = new KryptonButton();
            this.pan = new KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pan)).BeginInit();
            this.pan.SuspendLayout();
            this.SuspendLayout();
            // 
            // imlSort
            // 
            this.imlSort.ImageStream = ((ImageListStreamer)(resources.GetObject("imlSort.ImageStream")));
            this.imlSort.TransparentColor = System.Drawing.Color.Silver;
            this.imlSort.Images.SetKeyName(0, "Alphabet");
            this.imlSort.Images.SetKeyName(1, "Number");
            // 
            // Btn
            // 
            this.Btn.Location = new System.Drawing.Point(3, 3);
            this.Btn.Name = "Btn";
            this.Btn.Size = new System.Drawing.Size(50, 45);
            this.Btn.TabIndex = 0;
            this.Btn.Values.Image = Resources.filter;
            this.Btn.Values.Text = "";
            this.Btn.Click += new EventHandler(this.Btn_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Location = new System.Drawing.Point(56, 3);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(50, 45);
            this.BtnClear.TabIndex = 1;
            this.BtnClear.Values.Image = Resources.filter_del;
            this.BtnClear.Values.Text = "";
            this.BtnClear.Click += new EventHandler(this.BtnClear_Click);
            // 
            // pan
            // 
            this.pan.Controls.Add(this.Btn);
            this.pan.Controls.Add(this.BtnClear);
            this.pan.Dock = DockStyle.Fill;
            this.pan.Location = new System.Drawing.Point(0, 0);
            this.pan.Name = "pan";
            this.pan.PanelBackStyle = (PaletteBackStyle)55;
            this.pan.Size = new System.Drawing.Size(111, 51);
            this.pan.TabIndex = 2;
            this.pan.Resize += new EventHandler(this.pan_Resize);
            // 
            // FilterGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pan);
            this.Name = "FilterGridControl";
            this.Size = new System.Drawing.Size(111, 51);
            ((System.ComponentModel.ISupportInitialize)(this.pan)).EndInit();
            this.pan.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region RowClass RowComparer

        /// <Summary>
        /// RowClass RowComparer
        /// </Summary>
        private class RowComparer : IComparer
        {
            private List<string> listSort = new List<string>();
            /// <summary>
            /// This is overwritten from the current entry on each comparison, so it only holds the
            /// direction of the column being compared.
            /// </summary>
            private static int sortOrderModifier = 1;

            public RowComparer(List<string> _listSort)
            {
                listSort = _listSort;
            }

            public int Compare(object x, object y)
            {
                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;

                return doComp(0, DataGridViewRow1, DataGridViewRow2);
            }

            /// <summary>
            /// Entry i's column is compared as text, and a tie moves on to entry i+1. For example,
            /// with ["Name;1","Age;-1"], rows with equal names are ordered by Age descending.
            /// Because the comparison is on strings, "10" sorts before "9".
            /// </summary>
            public int doComp(int i, DataGridViewRow dgr1, DataGridViewRow dgr2)
            {
                int compareResult = 0;
                string[] subs = null;
                subs = listSort[i].Split(';');
                sortOrderModifier = int.Parse(subs[1]);
                string s1 = Convert.ToString(dgr1.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Name == subs[0]).Value);
                string s2 = Convert.ToString(dgr2.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Name == subs[0]).Value);

                compareResult = string.Compare(s1, s2) * sortOrderModifier;

                if (compareResult == 0 && i < listSort.Count - 1)
                {
                    compareResult = doComp(i + 1, dgr1, dgr2);
                }
                return compareResult;
            }
        }

        #endregion
    }
}
