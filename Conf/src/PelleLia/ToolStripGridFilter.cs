/*
 * Provides a tool strip search box that filters a grid or hands the typed text to a
 * caller-supplied function. Typing restarts a 350 ms timer, and only when it fires does the text
 * reach the custom function or the built-in Filter. Filter hides non-matching rows of an unbound
 * grid or sets a LIKE RowFilter on a DataTable source. While empty and unfocused, the box shows a
 * gray italic placeholder and Text reads as empty. ToolStripExtencion adds the box, optionally
 * with a checkable column picker whose choices are saved per form and tool strip in
 * Config.Instance.GridFilterCheckedColumns.
 */
using ARM;
using ARM.Properties;
using PresentationControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PelleLia
{
    public class ToolStripGridFilter : ToolStripTextBox
    {
        /// <summary>
        /// True while the box shows placeholderText rather than user input; the Text override and
        /// OnGotFocus rely on it.
        /// </summary>
        private bool isPlaceholder;
        private string placeholderText = string.Empty;
        /// <summary>
        /// Fore color captured in the constructor before the placeholder turns the text gray, and
        /// restored on focus.
        /// </summary>
        private Color regularColor;
        /// <summary>
        /// Column names searched when filterAllVisibleColumns is false.
        /// </summary>
        private List<string> filterColumns = new List<string>();
        /// <summary>
        /// When set, this takes over filtering entirely, and the timer never calls the built-in
        /// grid filter.
        /// </summary>
        private Func<string, bool> funcFilter;
        private Action funcAfterFilter;
        private DataGridView gridView;
        private bool filterAllVisibleColumns;
        /// <summary>
        /// Caller's SelectionChanged handler, detached while Filter rebuilds rows or the RowFilter
        /// and reattached afterwards.
        /// </summary>
        private EventHandler onSelectionChanged;
        private System.Windows.Forms.Timer txtTimer;

        /// <summary>
        /// While the placeholder is shown the getter returns empty, so a filter run never searches
        /// for the placeholder text.
        /// </summary>
        public new string Text {
            get {
                return isPlaceholder ? string.Empty : base.Text;
            }
            set {
                base.Text = value;
            }
        }

        /// <summary>
        /// Names the extension methods use to find the filter box and the column-picker host among
        /// a tool strip's items.
        /// </summary>
        public static string ControlName = "ToolStripGridFilterControl";
        public static string CbbHostName = "ToolStripCbbColumbsHost";

        public ToolStripGridFilter(Func<string, bool> func, string placeholder, int width, ToolStripItemAlignment alignment, ComponentFactory.Krypton.Toolkit.KryptonDataGridView grd, bool filterAllVisibleColumns, Action funcAfterFilter, EventHandler onSelectionChanged, params object[] cols)
        {
            // Read before ShowPlaceholder grays the text, so it holds the normal color.
            regularColor = ForeColor;
            placeholderText = placeholder;
            this.filterAllVisibleColumns = filterAllVisibleColumns;
            funcFilter = func;
            this.funcAfterFilter = funcAfterFilter;
            this.onSelectionChanged = onSelectionChanged;
            gridView = grd;

            // Column names only matter to the built-in grid filter, so they are resolved only when
            // a grid is given.
            if (grd != null)
            {
                SetColumns(cols);
            }

            Width = width;
            Alignment = alignment;
            Name = ControlName;
            GotFocus += this.OnGotFocus;
            LostFocus += this.OnLostFocus;
            TextChanged += OnTextChanged;
            // The placeholder is shown before the timer exists. ShowPlaceholder detaches
            // OnTextChanged while it sets the text, so the null timer is never touched.
            ShowPlaceholder();
            txtTimer = new System.Windows.Forms.Timer();
            // Debounce delay: each keystroke restarts the timer, and the filter runs 350 ms after
            // the last one.
            txtTimer.Interval = 350;
            txtTimer.Tick += OnTimedEvent;
        }

        /// <summary>
        /// Accepts column objects, which contribute their Name, or anything else, which contributes
        /// its ToString(); e.g. a column named colCode and the string Qty give [colCode, Qty].
        /// </summary>
        public void SetColumns(params object[] cols)
        {
            filterColumns = cols.Select((object c) => {
                DataGridViewColumn dgvCol = c as DataGridViewColumn;
                return (dgvCol == null) ? c.ToString() : dgvCol.Name;
            }).ToList();
        }

        private void SetRowFilter(string filter = "")
        {
            // Only a DataTable source gets a RowFilter; any other non-null source type is left
            // unchanged. The default empty filter shows every row.
            if (gridView.DataSource == null) { }
            else if (gridView.DataSource is DataTable)
            {
                DataTable dt = gridView.DataSource as DataTable;
                if (dt != null)
                {
                    // Makes the LIKE comparisons ignore case, to match the lowercased search text.
                    dt.CaseSensitive = false;
                    dt.DefaultView.RowFilter = filter;
                }
            }
        }

        /// <summary>
        /// Escapes text for a LIKE pattern inside single quotes in a DataColumn expression. [, ], %
        /// and * are wrapped in brackets so they match literally, and a single quote is doubled;
        /// e.g. 50% becomes 50[%] and it's becomes it''s.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        sb.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns false when the text was empty and the grid was reset to show everything, and
        /// true otherwise, including after a caught exception. Matching is a case-insensitive
        /// substring test.
        /// </summary>
        private bool Filter(string text)
        {
            List<DataGridViewRow> rows = null;
            try
            {
                text = text.ToLower();

                if (onSelectionChanged != null)
                {
                    // Each removal detaches one subscription, so two removals clear up to two
                    // copies before the single re-add below.
                    gridView.SelectionChanged -= onSelectionChanged;
                    gridView.SelectionChanged -= onSelectionChanged;
                }

                if (gridView.DataSource == null)
                {
                    // Unbound grid: takes a snapshot of all rows, makes them visible and detaches
                    // them from the grid; they are re-added below once their visibility is set.
                    rows = new List<DataGridViewRow>(gridView.Rows.Cast<DataGridViewRow>());
                    rows.Where(r => !r.Visible).ToList().ForEach(r => r.Visible = true);

                    gridView.Rows.Clear();
                }
                else
                {
                    // Bound grid: clears any previous RowFilter first, so an empty search leaves
                    // all rows showing.
                    SetRowFilter();
                }
                
                if (String.IsNullOrEmpty(text))
                {
                    // An empty search puts every snapshot row back, all of them visible.
                    if (gridView.DataSource == null)
                    {
                        gridView.Rows.AddRange(rows.ToArray());
                    }

                    if (onSelectionChanged != null)
                    {
                        gridView.SelectionChanged += onSelectionChanged;
                    }

                    if (funcAfterFilter != null)
                    {
                        funcAfterFilter();
                    }

                    return false;
                }
                
                if (gridView.DataSource == null)
                {
                    // A row is hidden when every searched cell is null or lacks the text. If no
                    // cell is searched, All is true on the empty set and the row is hidden. E.g.
                    // the text ab keeps a row whose Name cell holds Cable.
                    rows.Where(r => r.Cells.Cast<DataGridViewCell>()
                        .Where(c => filterAllVisibleColumns ? c.Visible : filterColumns.Contains(c.OwningColumn.Name))
                        .All(c =>
                            c.Value == null
                            || !c.Value.ToString().ToLower().Contains(text)))
                        .ToList().ForEach(r => r.Visible = false);

                    gridView.Rows.AddRange(rows.ToArray());
                }
                else
                {
                    // Bound columns are matched through DataPropertyName; columns without one are
                    // skipped.
                    List<string> cls = gridView.Columns.Cast<DataGridViewColumn>()
                        .Where(c => filterAllVisibleColumns ? c.Visible : filterColumns.Contains(c.Name))
                        .Select(c => c.DataPropertyName)
                        .Where(p => !String.IsNullOrEmpty(p)).ToList();
                    
                    // E.g. columns Name and Code with the text ab give CONVERT(Name,
                    // System.String) LIKE '%ab%' OR CONVERT(Code, System.String) LIKE '%ab%'. With
                    // no columns the statement is empty and all rows show.
                    string searchStatement = String.Join(" OR ", cls
                        .Select(c => String.Format(@"CONVERT({0}, System.String) LIKE '%{1}%'", c, EscapeLikeValue(text))).ToArray());

                    SetRowFilter(searchStatement);
                }

                if (onSelectionChanged != null)
                {
                    gridView.SelectionChanged += onSelectionChanged;
                }

                // If filtering left no current cell, selects the first visible row at the first
                // visible, non-read-only column, or failing that at the first visible column.
                if (gridView.CurrentCell == null && gridView.Rows.GetRowCount(DataGridViewElementStates.Visible) > 0)
                {
                    DataGridViewColumn firstColumn = gridView.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly) ?? gridView.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    if (firstColumn != null)
                    {
                        gridView.CurrentCell = gridView[firstColumn.Index, gridView.Rows.GetFirstRow(DataGridViewElementStates.Visible)];
                    }
                }

                if (funcAfterFilter != null)
                {
                    funcAfterFilter();
                }
            }
            catch (Exception)
            {
                // On failure, any rows still detached are re-added so the grid is not left empty,
                // and the selection handler is left attached once.
                if (gridView.DataSource == null && rows != null)
                {
                    gridView.Rows.AddRange(rows.Where(r => r.DataGridView == null).ToArray());
                }

                if (onSelectionChanged != null)
                {
                    gridView.SelectionChanged -= onSelectionChanged;
                    gridView.SelectionChanged += onSelectionChanged;
                }
            }

            return true;
        }

        /// <summary>
        /// Restarting the timer on each change is what debounces typing.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            txtTimer.Stop();
            txtTimer.Start();
        }


        private void OnTimedEvent(Object myObject,
                              EventArgs myEventArgs)
        {
            // Stopped at once, so one pause yields one filter run. The custom function takes
            // priority over the grid, and its exceptions, like Filter's, are swallowed.
            txtTimer.Stop();
            try
            {
                if (funcFilter != null)
                {
                    funcFilter(Text);
                }
                else if (gridView != null)
                {
                    Filter(Text);
                }
            }
            catch { }

        }

        private void OnGotFocus(object sender, System.EventArgs e)
        {
            // Clears the placeholder with OnTextChanged detached, so focusing does not start a
            // filter run, then restores the normal color and upright font.
            if (isPlaceholder)
            {
                TextChanged -= OnTextChanged;
                TextChanged -= OnTextChanged;
                Text = string.Empty;
                TextChanged += OnTextChanged;
                ForeColor = regularColor;
                Font = new Font(Font, FontStyle.Regular);
                isPlaceholder = false;
            }
        }

        private void OnLostFocus(object sender, System.EventArgs e)
        {
            ShowPlaceholder();
        }

        /// <summary>
        /// Shows the placeholder only when the real text is empty; clear=true empties it first.
        /// Both text changes happen with OnTextChanged detached, so neither triggers filtering.
        /// </summary>
        private void ShowPlaceholder(bool clear = false)
        {
            TextChanged -= OnTextChanged;
            TextChanged -= OnTextChanged;

            if (clear)
                Text = string.Empty;
            
            if (string.IsNullOrEmpty(base.Text)) {
                Text = placeholderText;
                ForeColor = Color.Gray;
                Font = new Font(Font, FontStyle.Italic);
                isPlaceholder = true;
            }

            TextChanged += OnTextChanged;
        }

        /// <summary>
        /// Resets the box without a timer run. For a DataTable-bound grid, the RowFilter is cleared
        /// directly so all rows show again.
        /// </summary>
        public void ClearText()
        {
            ShowPlaceholder(true);

            if (gridView != null && gridView.DataSource != null)
            {
                SetRowFilter();
            }
        }
    }

    /// <summary>
    /// The checked columns are stored in one string. Entries are separated by %, and each holds the
    /// key FormName_ToolStripName, a bar, then comma-separated column names, e.g.
    /// Main_ts1|colName,colCode%Orders_ts2|colDate.
    /// </summary>
    public static class ToolStripExtencion
    {
        const string sp1 = "%";
        const string sp2 = "|";
        const string sp3 = "_";
        const string sp4 = ",";

        public static void LoadCheckedColumns(this ToolStrip toolStrip, CheckBoxComboBox cbb)
        {
            cbb.CheckBoxItems.ToList().ForEach(i => i.Checked = false);
            // Unchecks everything first, then finds this strip's entry by key and checks the items
            // whose column Name is listed; with no entry, all items stay unchecked.
            string partName = toolStrip.FindForm().Name + sp3 + toolStrip.Name;
            string txtForm = Config.Instance.GridFilterCheckedColumns.SplitRemoveEmpty(sp1).FirstOrDefault(l => l.SplitRemoveEmpty(sp2)[0] == partName);

            if (!String.IsNullOrEmpty(txtForm) && txtForm.SplitRemoveEmpty(sp2).Length >= 2)
            {
                string[] colNames = txtForm.SplitRemoveEmpty(sp2)[1].SplitRemoveEmpty(sp4);
                cbb.CheckBoxItems.ToList()
                    .Where(i => colNames.Contains(((ObjectSelectionWrapper<DataGridViewColumn>)i.ComboBoxItem).Item.Name))
                    .ToList()
                    .ForEach(i => i.Checked = true);
            }
        }

        public static void SaveCheckedColumns(this ToolStrip toolStrip, CheckBoxComboBox cbb)
        {
            string partName = toolStrip.FindForm().Name + sp3 + toolStrip.Name;
            string txtForm = String.Join(sp4, cbb.CheckBoxItems.ToList().Where(i => i.Checked).Select(i => ((ObjectSelectionWrapper<DataGridViewColumn>)i.ComboBoxItem).Item.Name).ToArray());
            // Drops this strip's old entry and appends the new one at the end; TrimStart removes
            // the leading % when no other entry exists. E.g. A_t|x%B_t|y, saving A_t with colName,
            // gives B_t|y%A_t|colName.
            string txt = String.Join(sp1, Config.Instance.GridFilterCheckedColumns.SplitRemoveEmpty(sp1).Where(l => l.SplitRemoveEmpty(sp2)[0] != partName).ToArray());
            Config.Instance.GridFilterCheckedColumns = string.Format("{0}{1}{2}{3}{4}", txt, sp1, partName, sp2, txtForm).TrimStart(sp1.ToCharArray());
        }

        public static void ClearFilter(this ToolStrip toolStrip)
        {
            ToolStripItem tsi = toolStrip.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Name == ToolStripGridFilter.ControlName && i is ToolStripGridFilter);
            if (tsi != null)
            {
                ((ToolStripGridFilter)tsi).ClearText();
            }
        }

        public static void SetCbbColumns(this ToolStrip toolStrip, params DataGridViewColumn[] cols)
        {
            // Only text box columns, plain or Krypton, are offered, shown by header text, and the
            // saved checks are restored afterwards.
            ToolStripControlHost tschc = (ToolStripControlHost)toolStrip.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Name == ToolStripGridFilter.CbbHostName && i is ToolStripControlHost);
            if (tschc != null)
            {
                CheckBoxComboBox cbb = (CheckBoxComboBox)tschc.Control;
                cbb.DataSource = new ListSelectionWrapper<DataGridViewColumn>(cols.Where(c => c is DataGridViewTextBoxColumn || c is ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn), "HeaderText");
                LoadCheckedColumns(toolStrip, cbb);
            }
        }

        public static void CreateFilter(this ToolStrip toolStrip, Func<string, bool> func)
        {
            // These overloads pass no grid, so the typed text goes only to func.
            toolStrip.Items.Add(new ToolStripGridFilter(func, CommonResource.cFilter, 100, ToolStripItemAlignment.Right, null, false, null, null));
        }

        public static void CreateFilter(this ToolStrip toolStrip, Func<string, bool> func, string placeholder, int width, ToolStripItemAlignment alignment)
        {
            toolStrip.Items.Add(new ToolStripGridFilter(func, placeholder, width, alignment, null, false, null, null));
        }

        public static void CreateFilter(this ToolStrip toolStrip, 
            ComponentFactory.Krypton.Toolkit.KryptonDataGridView grd, 
            bool filterAllVisibleColumns,
            bool addColumnsOnDataSource, 
            Action funcAfterFilter, 
            EventHandler onSelectionChanged, 
            params object[] columns)
        {
            CreateFilter(toolStrip, grd, filterAllVisibleColumns, addColumnsOnDataSource, CommonResource.cFilter, 100, ToolStripItemAlignment.Right, funcAfterFilter, onSelectionChanged, columns);
        }


        public static void CreateFilter(this ToolStrip toolStrip, 
            ComponentFactory.Krypton.Toolkit.KryptonDataGridView grd,            
            bool filterAllVisibleColumns, 
            bool addColumnsOnDataSource,
            string placeholder,
            int width,
            ToolStripItemAlignment alignment,
            Action funcAfterFilter, 
            EventHandler onSelectionChanged,
            params object[] columns)
        {
            ToolStripGridFilter filter = new ToolStripGridFilter(null, placeholder, width, alignment, grd, filterAllVisibleColumns, funcAfterFilter, onSelectionChanged, columns);

            // A column picker is added only when neither all visible columns nor explicit columns
            // are requested; until a column is checked, the filter searches no column.
            if (!filterAllVisibleColumns && columns.Length == 0)
            {
                CheckBoxComboBox cbb = new CheckBoxComboBox() { Width = 20, DisplayMemberSingleItem = "Name", DisplayMember = "NameConcatenated", ValueMember = "Selected" };

                if (addColumnsOnDataSource)
                {
                    // Refills the picker from the visible columns each time the grid's data source
                    // changes.
                    grd.DataSourceChanged += (object sender, EventArgs e) => {
                        SetCbbColumns(toolStrip, grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToArray());
                    };
                }

                cbb.dropDown.VisibleChanged += (object sender, EventArgs e) => {
                    // The dropdown width is the widest item's text plus three scroll bar widths,
                    // with 150 used when that comes out below 100. E.g. a widest item of 80 and a
                    // 17-pixel scroll bar give 131, while no items give 0 and so 150.
                    int w = cbb.CheckBoxItems.Count == 0 ? 0 : cbb.CheckBoxItems.ToList().Max(i => TextRenderer.MeasureText(i.Text, cbb.Font).Width) + SystemInformation.VerticalScrollBarWidth * 3;
                    cbb.dropDown.Width = w < 100 ? 150 : w;
                };

                cbb.CheckBoxCheckedChanged += (object sender, EventArgs e) => {
                    // Each check change resets the filter's columns to the checked ones and saves
                    // the choice to the config.
                    filter.SetColumns(cbb.CheckBoxItems.Where(i => i.Checked).Select(i => ((ObjectSelectionWrapper<DataGridViewColumn>)i.ComboBoxItem).Item).ToArray());
                    SaveCheckedColumns(toolStrip, cbb);
                };
                toolStrip.Items.Add(new ToolStripControlHost(cbb, ToolStripGridFilter.CbbHostName) { Alignment = ToolStripItemAlignment.Right });
            }
            else
            {
                filter.SetColumns(columns);
            }

            // The filter box is added last, after any picker host.
            toolStrip.Items.Add(filter);
         }
    }
}
