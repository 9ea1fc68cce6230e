/*
 * A window that lists four Config.Instance flags in a SettingsDataGrid, each row with its name,
 * current value and a localized note. The constructor builds the controls and sets the captions.
 * Columns and rows are only filled in the Load handler, so the grid stays empty until the form is
 * shown. The save button starts hidden, so only the close button, which returns
 * DialogResult.Cancel, is visible.
 */
using ComponentFactory.Krypton.Toolkit;
using SettingsGrid;
using System;
using System.Windows.Forms;

namespace ARM.Conf
{
    public class localParams : Form
    {
        private System.ComponentModel.IContainer components;
        private KryptonButton BtCancel;
        private KryptonButton BtOK;
        private KryptonPanel kryptonPanel1;
        private SettingsDataGrid settingsDataGrid;
        private KryptonHeaderGroup pAdditional;

        public localParams()
        {
            InitializeComponent();
            // Overwrites the captions set in InitializeComponent with resource strings.
            SetLang();
        }

        public void SetLang()
        {
            BtOK.Text = ARM.Properties.CommonResource.btSave;
            BtCancel.Text = ARM.Properties.CommonResource.btnClose;
            this.Text = ARM.Properties.CommonResource.mnlocalParams;
            pAdditional.ValuesPrimary.Heading = ARM.Properties.CommonResource.SetLocalParams;
        }

        private void InitSettingsDataGrid()
        {
            // Runs first because the header lines below look the columns up by name.
            this.settingsDataGrid.InitColumns();

            pAdditional.ValuesPrimary.Heading = ARM.Properties.CommonResource.SetLocalParams;

            this.settingsDataGrid.editMessage = ARM.Properties.CommonResource.EditMessage;

            settingsDataGrid.Columns["ColumnName"].HeaderText = ARM.Properties.CommonResource.ColumnName;
            settingsDataGrid.Columns["ColumnNote"].HeaderText = ARM.Properties.CommonResource.ColumnNote;
            settingsDataGrid.Columns["ColumnValue"].HeaderText = ARM.Properties.CommonResource.ColumnValue;

            // Each row gets the property name that MemberInfoGetting extracts from the lambda, the
            // property's value at load time, and its resource description.
            this.settingsDataGrid.AddSettingsField(
            MemberInfoGetting.GetMemberName(() => Config.Instance.UseSpeedTree),
                Config.Instance.UseSpeedTree, ARM.Properties.CommonResource.UseSpeedTree);
            this.settingsDataGrid.AddSettingsField(
            MemberInfoGetting.GetMemberName(() => Config.Instance.UseFilterTree),
                Config.Instance.UseFilterTree, ARM.Properties.CommonResource.UseFilterTree);
            this.settingsDataGrid.AddSettingsField(
            MemberInfoGetting.GetMemberName(() => Config.Instance.UseOldTreeFinder),
                Config.Instance.UseOldTreeFinder, ARM.Properties.CommonResource.UseOldTreeFinder);

            this.settingsDataGrid.AddSettingsField(
            MemberInfoGetting.GetMemberName(() => Config.Instance.UseImportByOriginalNum),
                Config.Instance.UseImportByOriginalNum, ARM.Properties.CommonResource.UseImportByOriginalNum);
        }

        /// <summary>
        /// The grid is built here rather than in the constructor, once for each Load.
        /// </summary>
        private void localParams_Load(System.Object sender, EventArgs e)
        {
            this.InitSettingsDataGrid();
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
        /// Builds a bottom panel for the two buttons and a header group that fills the rest of the
        /// form with the settings grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(localParams));
            this.BtCancel = new KryptonButton();
            this.BtOK = new KryptonButton();
            this.kryptonPanel1 = new KryptonPanel();
            this.settingsDataGrid = new SettingsDataGrid();
            this.pAdditional = new KryptonHeaderGroup();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional.Panel)).BeginInit();
            this.pAdditional.Panel.SuspendLayout();
            this.pAdditional.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtCancel
            // 
            this.BtCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BtCancel.DialogResult = DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(678, 6);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(109, 24);
            this.BtCancel.TabIndex = 16;
            this.BtCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtCancel.Values.Image")));
            this.BtCancel.Values.Text = "Отмена";
            // 
            // BtOK
            // 
            this.BtOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BtOK.Location = new System.Drawing.Point(534, 6);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(109, 24);
            this.BtOK.TabIndex = 15;
            this.BtOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtOK.Values.Image")));
            this.BtOK.Values.Text = "Сохранить";
            this.BtOK.Visible = false;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.BtCancel);
            this.kryptonPanel1.Controls.Add(this.BtOK);
            this.kryptonPanel1.Dock = DockStyle.Bottom;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 213);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(798, 41);
            this.kryptonPanel1.TabIndex = 16;
            // 
            // settingsDataGrid
            // 
            this.settingsDataGrid.AllowUserToAddRows = false;
            this.settingsDataGrid.AllowUserToDeleteRows = false;
            this.settingsDataGrid.AllowUserToOrderColumns = true;
            this.settingsDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.settingsDataGrid.columnNameIndex = 0;
            this.settingsDataGrid.columnNoteIndex = 0;
            this.settingsDataGrid.columnValueIndex = 0;
            this.settingsDataGrid.Dock = DockStyle.Fill;
            this.settingsDataGrid.Location = new System.Drawing.Point(0, 0);
            this.settingsDataGrid.Name = "settingsDataGrid";
            this.settingsDataGrid.Size = new System.Drawing.Size(796, 189);
            this.settingsDataGrid.TabIndex = 0;
            // 
            // pAdditional
            // 
            this.pAdditional.Dock = DockStyle.Fill;
            this.pAdditional.HeaderStylePrimary = HeaderStyle.DockInactive;
            this.pAdditional.HeaderVisibleSecondary = false;
            this.pAdditional.Location = new System.Drawing.Point(0, 0);
            this.pAdditional.Name = "pAdditional";
            this.pAdditional.Panel.Controls.Add(this.settingsDataGrid);
            this.pAdditional.Size = new System.Drawing.Size(798, 213);
            this.pAdditional.TabIndex = 17;
            this.pAdditional.ValuesPrimary.Heading = "Расширенные настройки";
            this.pAdditional.ValuesPrimary.Image = null;
            // 
            // localParams
            // 
            this.AcceptButton = this.BtOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 254);
            this.Controls.Add(this.pAdditional);
            this.Controls.Add(this.kryptonPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "localParams";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Локальні налаштування";
            this.Load += new System.EventHandler(this.localParams_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional.Panel)).EndInit();
            this.pAdditional.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional)).EndInit();
            this.pAdditional.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
