/*
 * A WinForms user control that wraps a Krypton combo box bound to a DataTable and narrows the list
 * to rows whose display column contains the typed text. Callers set DisplayMember and ValueMember,
 * then DataSource, which calls LoadList to bind the full table. Each keystroke runs
 * cbFilter_TextChanged, which rebinds the combo to a filtered copy. A committed selection or
 * leaving the control rebinds it to the full table. The SelectionChangeCommitted flag decides
 * whether a SelectedIndexChanged from the inner combo is passed on to the single external
 * subscriber, so that rebinding does not look like a user choice.
 */
using System;
using System.Text;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using System.Data;

namespace ARM.Common
{
    public class FilterCbbSelect : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private KryptonPanel panMain;
        public KryptonComboBox cbFilter;

        /// <summary>
        /// Setting the table binds it at once through LoadList, so DisplayMember and ValueMember
        /// must already be set or the combo binds with empty member names.
        /// </summary>
        public DataTable DataSource
        {
            set
            {
                this.tblInit = value;
                LoadList();
            }
        }

        public string DisplayMember
        {
            set
            {
                this.strDisplayMember = value;
            }
        }

        public string ValueMember
        {
            set
            {
                this.strValueMember = value;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null value into 0, and a value it cannot convert gives
        /// int.MinValue.
        /// </summary>
        public int SelectedValue
        {
            get
            {
                try
                {
                    return Convert.ToInt32(this.cbFilter.SelectedValue);
                }
                catch
                {
                    return int.MinValue;
                }
            }
            // TextChanged is detached so that changing the value does not run the filter; if the
            // value is not found, it falls back to 0, then to index 1 when the list has at least
            // two items.
            set
            {
                cbFilter.TextChanged -= cbFilter_TextChanged;
                try
                {
                    this.cbFilter.SelectedValue = value;
                }
                catch
                {
                    this.cbFilter.SelectedValue = 0;
                }
                if (this.SelectedIndex == -1)
                {
                    this.cbFilter.SelectedValue = 0;
                    if (this.SelectedIndex == -1 && ItemsCount >= 2)
                        this.cbFilter.SelectedIndex = 1;
                }
                cbFilter.TextChanged += cbFilter_TextChanged;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return cbFilter.SelectedIndex;
            }
            set
            {
                cbFilter.TextChanged -= cbFilter_TextChanged;
                cbFilter.SelectedIndex = value;
                cbFilter.TextChanged += cbFilter_TextChanged;
            }
        }

        public int ItemsCount
        {
            get
            {
                return this.cbFilter.Items.Count;
            }
        }

        public String SelectedText
        {
            get
            {
                return this.cbFilter.Text;
            }
            set
            {
                cbFilter.TextChanged -= cbFilter_TextChanged;
                this.cbFilter.Text = value;
                cbFilter.TextChanged += cbFilter_TextChanged;
            }
        }

        /// <summary>
        /// DropDownList stops free typing, so the text filter then only reacts to text set from
        /// code.
        /// </summary>
        public bool CbbClassic
        {
            set
            {
                if (value) this.cbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
                else this.cbFilter.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        public bool CbbEnabled
        {
            set
            {
                this.cbFilter.Enabled = value;
            }
        }

        public bool CbbDroppedDown
        {
            set
            {
                this.cbFilter.DroppedDown = value;
            }
        }

        String filterText = "";
        String filterTextStart = "";

        string strDisplayMember = "";
        string strValueMember = "";
        /// <summary>
        /// tblInit is the full table; tblFilter holds the rows copied out by the most recent
        /// filter.
        /// </summary>
        DataTable tblInit = new DataTable();
        DataTable tblFilter = new DataTable();
        /// <summary>
        /// Set to false while the control rebinds or filters itself, and back to true by the
        /// combo's SelectionChangeCommitted event, so only user commits are forwarded.
        /// </summary>
        public Boolean SelectionChangeCommitted = true;

        /// <summary>
        /// Only one external handler is kept: each add replaces the stored one, and adding null
        /// detaches the inner forwarding handler. Remove clears the handler whatever is passed.
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add
            {
                if (value == null)
                    this.cbFilter.SelectedIndexChanged -= this.cbFilter_SelectedIndexChanged;
                else
                    this.cbFilter.SelectedIndexChanged += this.cbFilter_SelectedIndexChanged;
                selectedIndexChanged = value;
            }
            remove { this.cbFilter.SelectedIndexChanged -= this.cbFilter_SelectedIndexChanged; selectedIndexChanged = null; }
        }

        EventHandler selectedIndexChanged = null;
        Boolean isBigList;

        public FilterCbbSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handlers are detached before rebinding so the binding and the selection reset do not
        /// raise filtering or forwarding. They are always restored in finally, and any exception
        /// while binding is discarded.
        /// </summary>
        public void LoadList()
        {
            EventHandler savedHandler = null;
            try
            {
                savedHandler = selectedIndexChanged;
                // This goes through the event's remove accessor, which also clears
                // selectedIndexChanged, which is why the handler was copied first.
                this.SelectedIndexChanged -= selectedIndexChanged;
                cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);
                cbFilter.Leave -= FilterCbbSelect_Leave;
                this.cbFilter.DisplayMember = this.strDisplayMember;
                this.cbFilter.ValueMember = this.strValueMember;
                this.cbFilter.DataSource = this.tblInit;
                // Lists with more than 10000 rows are only filtered once at least three non-blank
                // characters are typed.
                this.isBigList = (tblInit.Rows.Count > 10000);
                this.cbFilter.AutoCompleteMode = AutoCompleteMode.None;
                this.cbFilter.AutoCompleteSource = AutoCompleteSource.None;
                this.cbFilter.SelectedIndex = -1;
                this.cbFilter.SelectedValue = null;
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                this.SelectedIndexChanged += savedHandler;
                cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
                cbFilter.Leave += FilterCbbSelect_Leave;
            }
        }

        private void cbFilter_TextChanged(object sender, EventArgs e)
        {
            if (this.isBigList && this.cbFilter.Text.Trim().Length < 3) return;  // Для больших списков не включать фильтр проги "прилипает"

            cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);
            this.SelectionChangeCommitted = false;
            filterTextStart = this.cbFilter.Text;
            // Single quotes are doubled so the text stays inside the quoted literal of the
            // DataTable filter expression.
            filterText = this.cbFilter.Text.Replace("'", "''").Trim();
            StringBuilder likeText = new StringBuilder();
            foreach (char c in filterText)
            {
                // These characters are wrapped in brackets so LIKE treats them literally: typing
                // 50% gives the pattern '%50[%]%'.
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    likeText.Append('[').Append(c).Append(']');
                else
                    likeText.Append(c);
            }
            string filterString = string.Format(" {0} LIKE '%{1}%' ", this.strDisplayMember, likeText);
            // A match rebinds the combo to a copy of the matching rows. Rebinding resets the text,
            // so the typed text and the caret at its end are restored afterwards.
            if (tblInit.Select(filterString).Length > 0)
            {
                this.tblFilter = tblInit.Select(filterString).CopyToDataTable();
                this.cbFilter.DisplayMember = this.strDisplayMember;
                this.cbFilter.ValueMember = this.strValueMember;
                // Binding the full table before opening the dropdown and then switching to the
                // filtered table keeps this order. Changing it changes what the open list shows.
                this.cbFilter.DataSource = this.tblInit;
                this.cbFilter.DroppedDown = true;
                this.cbFilter.DataSource = this.tblFilter;
                this.cbFilter.Text = filterTextStart;
                this.cbFilter.SelectionStart = filterTextStart.Length;
                this.cbFilter.SelectionLength = 0;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // With no match, the last typed character is dropped. For example, if abcx matches
                // nothing, the text becomes abc. This does not filter again, because TextChanged
                // is detached.
                this.cbFilter.Text = filterTextStart.Length > 0 ? filterTextStart.Substring(0, filterTextStart.Length - 1) : string.Empty;
                this.cbFilter.SelectionStart = this.cbFilter.Text.Length;
                this.cbFilter.SelectionLength = 0;
                this.cbFilter.SelectedIndex = -1;
                Cursor.Current = Cursors.Default;
            }
            cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
        }

        void FilterCbbSelect_Leave(object sender, EventArgs e)
        {
            // Typed text that matches no item is cleared on leaving, and the full list is bound
            // again. This handler is attached both to the control and to the inner combo.
            if (this.cbFilter.Text.Trim().Length > 0 && this.cbFilter.SelectedIndex == -1)
            {
                this.cbFilter.TextChanged -= cbFilter_TextChanged;
                this.cbFilter.DisplayMember = this.strDisplayMember;
                this.cbFilter.ValueMember = this.strValueMember;
                this.cbFilter.DataSource = this.tblInit;
                this.cbFilter.Text = string.Empty;
                this.cbFilter.TextChanged += cbFilter_TextChanged;
            }
        }

        private void cbFilter_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void cbFilter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.SelectionChangeCommitted = true;
        }

        /// <summary>
        /// Only user-committed changes reach the external handler. After that, a filtered list is
        /// replaced by the full table while the trimmed text is kept. The flag is lowered during
        /// the rebind so the index change it causes is not forwarded again.
        /// </summary>
        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectionChangeCommitted)
            {
                if (selectedIndexChanged != null)
                    selectedIndexChanged(sender, e);
                if (this.cbFilter.DataSource != tblInit)
                {
                    SelectionChangeCommitted = false;
                    this.cbFilter.TextChanged -= cbFilter_TextChanged;
                    string currentText = this.cbFilter.Text.Trim();
                    this.cbFilter.DisplayMember = this.strDisplayMember;
                    this.cbFilter.ValueMember = this.strValueMember;
                    this.cbFilter.DataSource = this.tblInit;
                    this.cbFilter.Text = currentText;
                    this.cbFilter.DroppedDown = false;
                    this.SelectionChangeCommitted = true;
                    this.cbFilter.TextChanged += cbFilter_TextChanged;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TextChanged and Leave are attached here and then detached and re-attached by LoadList,
        /// so each stays attached once. The inner SelectedIndexChanged forwarding is attached only
        /// when a handler is added to the public event.
        /// </summary>
        private void InitializeComponent()
        {
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbFilter = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbFilter);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(279, 21);
            this.panMain.TabIndex = 0;
            // 
            // cbFilter
            // 
            this.cbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbFilter.DropDownWidth = 73;
            this.cbFilter.Location = new System.Drawing.Point(0, 0);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(279, 21);
            this.cbFilter.TabIndex = 37;
            this.cbFilter.DropDownClosed += new System.EventHandler(this.cbFilter_DropDownClosed);
            this.cbFilter.SelectionChangeCommitted += new System.EventHandler(this.cbFilter_SelectionChangeCommitted);
            this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
            this.cbFilter.Leave += new System.EventHandler(this.FilterCbbSelect_Leave);
            // 
            // FilterCbbSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panMain);
            this.Name = "FilterCbbSelect";
            this.Size = new System.Drawing.Size(279, 21);
            this.Leave += new System.EventHandler(this.FilterCbbSelect_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
