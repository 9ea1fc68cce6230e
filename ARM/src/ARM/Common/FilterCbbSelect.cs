/*
 * A combo box that narrows its item list to the rows whose display column contains the typed text.
 * The full table comes in through DataSource, and LoadList binds it. Each text change copies the
 * matching rows into a second table and binds that table instead, with the list dropped down.
 * Committing a pick rebinds the full table and keeps the chosen text, while leaving the control
 * with unmatched text clears it. DisplayMember and ValueMember must be set before DataSource.
 * TextChanged is detached around every programmatic text or binding change so that those changes
 * don't start a new filter pass.
 */
using System;
using System.Data;
using System.Text;
using ARM.Properties;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

#region 描述
/*****************************
  FilterCbb選択項目
 *****************************/
#endregion
namespace ARM.Common
{
    public class FilterCbbSelect : UserControl
    {
        #region 변수 프로퍼티 이벤트정의

        private string filterText = "";
        private string filterTextStart = "";
        private string strDisplayMember = "";
        private string strValueMember = "";
        private DataTable tblInit = new DataTable();
        private DataTable tblFilter = new DataTable();
        private EventHandler selectedIndexChanged;
        /// <summary>
        /// This flag is false while typing drives the filter and true after the combo raises
        /// SelectionChangeCommitted. Only while it is true is SelectedIndexChanged passed on to the
        /// consumer.
        /// </summary>
        public bool SelectionChangeCommitted = true;
        /// <summary>
        /// LoadList sets this for tables of more than 10000 rows. Filtering then waits until at
        /// least 3 non-space characters are typed.
        /// </summary>
        private bool isBigList = false;

        /// <summary>
        /// The setter binds at once through LoadList, so the member names must already be set.
        /// </summary>
        public DataTable DataSource { set { this.tblInit = value; LoadList(); } }
        public string DisplayMember { set { this.strDisplayMember = value; } }
        public string ValueMember { set { this.strValueMember = value; } }
        /// <summary>
        /// The getter returns int.MinValue when the value doesn't convert to int. The setter falls
        /// back to value 0, then to index 1 when at least two items exist. For example, with value
        /// 7 absent, 0 absent and 3 items, index 1 is selected.
        /// </summary>
        public int SelectedValue { get { try { return Convert.ToInt32(cbFilter.SelectedValue); } catch { return int.MinValue; } } set { cbFilter.TextChanged -= cbFilter_TextChanged; try { cbFilter.SelectedValue = value; } catch { cbFilter.SelectedValue = 0; } if (SelectedIndex == -1) { cbFilter.SelectedValue = 0; if (SelectedIndex == -1 && ItemsCount >= 2) { cbFilter.SelectedIndex = 1; } } cbFilter.TextChanged += cbFilter_TextChanged; } }
        public int SelectedIndex { get { return cbFilter.SelectedIndex; } set { cbFilter.TextChanged -= cbFilter_TextChanged; cbFilter.SelectedIndex = value; cbFilter.TextChanged += cbFilter_TextChanged; } }
        public int ItemsCount { get { return cbFilter.Items.Count; } }
        public string SelectedText { get { return cbFilter.Text; } set { cbFilter.TextChanged -= cbFilter_TextChanged; cbFilter.Text = value; cbFilter.TextChanged += cbFilter_TextChanged; } }
        public bool CbbClassic { set { if (value) cbFilter.DropDownStyle = ComboBoxStyle.DropDownList; else cbFilter.DropDownStyle = ComboBoxStyle.DropDown; } }
        public bool CbbEnabled { set { cbFilter.Enabled = value; } }
        public bool CbbDroppedDown { set { cbFilter.DroppedDown = value; } }
        public event EventHandler SelectedIndexChanged
        {
            // Only the last handler added is kept. Adding null detaches the internal forwarder and
            // clears the stored handler.
            add { if (value == null)cbFilter.SelectedIndexChanged -= cbFilter_SelectedIndexChanged; else cbFilter.SelectedIndexChanged += new EventHandler(cbFilter_SelectedIndexChanged); selectedIndexChanged = value; }
            remove { cbFilter.SelectedIndexChanged -= cbFilter_SelectedIndexChanged; selectedIndexChanged = null; }
        }

        #endregion

        public FilterCbbSelect()
        {
            InitializeComponent();
        }

        #region LoadList項目読込
        /***********************************************

            LoadList項目読込

         ***********************************************/
        public void LoadList()
        {
            // The consumer's handler is saved so that finally can reattach it even if binding
            // throws.
            EventHandler eh = null;
            try
            {
                eh = this.selectedIndexChanged;
                // Detaching first keeps the rebinding's index changes from reaching the consumer.
                SelectedIndexChanged -= selectedIndexChanged;
                cbFilter.TextChanged -= cbFilter_TextChanged;
                cbFilter.Leave -= FilterCbbSelect_Leave;
                cbFilter.DisplayMember = strDisplayMember;
                cbFilter.ValueMember = strValueMember;
                cbFilter.DataSource = tblInit;
                isBigList = tblInit.Rows.Count > 10000;
                cbFilter.AutoCompleteMode = AutoCompleteMode.None;
                cbFilter.AutoCompleteSource = AutoCompleteSource.None;
                // Clearing both index and value leaves the control empty after each load.
                cbFilter.SelectedIndex = -1;
                cbFilter.SelectedValue = null;
            }
            catch { }
            finally
            {
                // Reattaching a null handler goes through the add accessor with null, which leaves
                // forwarding off.
                SelectedIndexChanged += eh;
                cbFilter.TextChanged += cbFilter_TextChanged;
                cbFilter.Leave += FilterCbbSelect_Leave;
            }
        }

        #endregion

        /// <summary>
        /// Wildcard and bracket characters are wrapped in brackets so that they match literally in
        /// a DataTable LIKE pattern. For example, "50%" becomes "50[%]".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        private void cbFilter_TextChanged(object sender, EventArgs e)
        {
            if (isBigList && cbFilter.Text.Trim().Length < 3) return;
            cbFilter.TextChanged -= cbFilter_TextChanged;
            SelectionChangeCommitted = false;
            filterTextStart = cbFilter.Text;
            // Single quotes are doubled so they stay inside the string literal, e.g. "O'Neil"
            // becomes "O''Neil".
            filterText = cbFilter.Text.Replace("'", "''").Trim();

            // For example, with DisplayMember "Name" and text "ab", this gives " Name LIKE '%ab%'
            // ".
            string expression = string.Format(" {0} LIKE '%{1}%' ", strDisplayMember, EscapeLikeValue(filterText));

            if (tblInit.Select(expression).Length > 0)
            {
                tblFilter = tblInit.Select(expression).CopyToDataTable();
                cbFilter.DisplayMember = strDisplayMember;
                cbFilter.ValueMember = strValueMember;
                // The full table is bound and the list dropped down before the filtered copy is
                // swapped in. Rebinding changes the text, so the typed text and the caret at its
                // end are restored afterwards.
                cbFilter.DataSource = tblInit;
                cbFilter.DroppedDown = true;
                cbFilter.DataSource = tblFilter;
                cbFilter.Text = filterTextStart;
                cbFilter.SelectionStart = filterTextStart.Length;
                cbFilter.SelectionLength = 0;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // When nothing matches, the last typed character is dropped, e.g. "abz" becomes
                // "ab", and the selection is cleared.
                cbFilter.Text = filterTextStart.Substring(0, filterTextStart.Length - 1);
                cbFilter.SelectionStart = cbFilter.Text.Length;
                cbFilter.SelectionLength = 0;
                cbFilter.SelectedIndex = -1;
                Cursor.Current = Cursors.Default;
            }
            cbFilter.TextChanged += cbFilter_TextChanged;
        }

        private void FilterCbbSelect_Leave(object sender, EventArgs e)
        {
            // Leaving with text that selects no item clears the text and restores the full list.
            if (cbFilter.Text.Trim().Length > 0 && cbFilter.SelectedIndex == -1)
            {
                cbFilter.TextChanged -= cbFilter_TextChanged;
                cbFilter.DisplayMember = strDisplayMember;
                cbFilter.ValueMember = strValueMember;
                cbFilter.DataSource = tblInit;
                cbFilter.Text = string.Empty;
                cbFilter.TextChanged += cbFilter_TextChanged;
            }
        }

        private void cbFilter_DropDownClosed(object sender, EventArgs e)
        {

        }

        private void cbFilter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SelectionChangeCommitted = true;
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index changes caused by typing arrive while the flag is false and are not passed on.
            if (SelectionChangeCommitted)
            {
                if (selectedIndexChanged != null) selectedIndexChanged(sender, e);
                // After a pick from the filtered list, the full table is rebound and the picked
                // text restored. The flag is held false so that the rebinding's own index change
                // isn't passed on.
                if (cbFilter.DataSource != tblInit)
                {
                    SelectionChangeCommitted = false;
                    cbFilter.TextChanged -= cbFilter_TextChanged;
                    string strHangulTmp = cbFilter.Text.Trim();
                    cbFilter.DisplayMember = strDisplayMember;
                    cbFilter.ValueMember = strValueMember;
                    cbFilter.DataSource = tblInit;
                    cbFilter.Text = strHangulTmp;
                    cbFilter.DroppedDown = false;
                    SelectionChangeCommitted = true;
                    cbFilter.TextChanged += cbFilter_TextChanged;
                }
            }
        }

        #region デザイナ

        private System.ComponentModel.IContainer components = null;
        private KryptonPanel panMain;
        public KryptonComboBox cbFilter;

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
            this.panMain = new KryptonPanel();
            this.cbFilter = new KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbFilter);
            this.panMain.Dock = DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(279, 21);
            this.panMain.TabIndex = 0;
            // 
            // cbFilter
            // 
            this.cbFilter.Dock = DockStyle.Fill;
            this.cbFilter.DropDownWidth = 73;
            this.cbFilter.Location = new System.Drawing.Point(0, 0);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(279, 21);
            this.cbFilter.TabIndex = 37;
            this.cbFilter.DropDownClosed += new EventHandler(this.cbFilter_DropDownClosed);
            this.cbFilter.SelectionChangeCommitted += new EventHandler(this.cbFilter_SelectionChangeCommitted);
            this.cbFilter.TextChanged += new EventHandler(this.cbFilter_TextChanged);
            this.cbFilter.Leave += new EventHandler(this.FilterCbbSelect_Leave);
            // 
            // FilterCbbSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panMain);
            this.Name = "FilterCbbSelect";
            this.Size = new System.Drawing.Size(279, 21);
            this.Leave += new EventHandler(this.FilterCbbSelect_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
