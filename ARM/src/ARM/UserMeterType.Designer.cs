using System;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
    public class UserMeterType : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMeterType));
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panData = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grMeterTypes = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbVendor = new System.Windows.Forms.ComboBox();
            this.lblVendor = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cPanel = new System.Windows.Forms.ToolStrip();
            this.btAdd = new System.Windows.Forms.ToolStripButton();
            this.btEdit = new System.Windows.Forms.ToolStripButton();
            this.btDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btUp = new System.Windows.Forms.ToolStripButton();
            this.btDown = new System.Windows.Forms.ToolStripButton();
            this.fVendor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtBeg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fBaseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fSubTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fSortId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isManual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panData)).BeginInit();
            this.panData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grMeterTypes)).BeginInit();
            this.cPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panData);
            this.panMain.Controls.Add(this.cPanel);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.TabMediumProfessional;
            this.panMain.Size = new System.Drawing.Size(407, 274);
            this.panMain.TabIndex = 0;
            // 
            // panData
            // 
            this.panData.Controls.Add(this.grMeterTypes);
            this.panData.Controls.Add(this.btOK);
            this.panData.Controls.Add(this.cbVendor);
            this.panData.Controls.Add(this.lblVendor);
            this.panData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panData.Location = new System.Drawing.Point(0, 0);
            this.panData.Name = "panData";
            this.panData.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panData.Size = new System.Drawing.Size(317, 274);
            this.panData.TabIndex = 0;
            // 
            // grMeterTypes
            // 
            this.grMeterTypes.AllowUserToAddRows = false;
            this.grMeterTypes.AllowUserToDeleteRows = false;
            this.grMeterTypes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grMeterTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fVendor,
            this.dtBeg,
            this.fTypeId,
            this.fBaseType,
            this.fSubTypeId,
            this.fSortId,
            this.isManual});
            this.grMeterTypes.Location = new System.Drawing.Point(12, 41);
            this.grMeterTypes.Name = "grMeterTypes";
            this.grMeterTypes.ReadOnly = true;
            this.grMeterTypes.RowHeadersWidth = 20;
            this.grMeterTypes.Size = new System.Drawing.Size(294, 193);
            this.grMeterTypes.TabIndex = 103;
            this.grMeterTypes.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grMeterTypes_RowEnter);
            this.grMeterTypes.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grMeterTypes_RowPrePaint);
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(206, 240);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(100, 25);
            this.btOK.TabIndex = 2;
            this.btOK.Values.Image = global::ARM.Properties.Resources.apply16;
            this.btOK.Values.Text = "Закрыть";
            // 
            // cbVendor
            // 
            this.cbVendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVendor.FormattingEnabled = true;
            this.cbVendor.Location = new System.Drawing.Point(117, 14);
            this.cbVendor.Name = "cbVendor";
            this.cbVendor.Size = new System.Drawing.Size(189, 21);
            this.cbVendor.TabIndex = 102;
            this.cbVendor.SelectedIndexChanged += new System.EventHandler(this.cbVendor_SelectedIndexChanged);
            // 
            // lblVendor
            // 
            this.lblVendor.Location = new System.Drawing.Point(12, 14);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new System.Drawing.Size(99, 20);
            this.lblVendor.TabIndex = 101;
            this.lblVendor.Values.Text = "Производитель";
            // 
            // cPanel
            // 
            this.cPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.cPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cPanel.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btAdd,
            this.btEdit,
            this.btDelete,
            this.toolStripSeparator1,
            this.btUp,
            this.btDown});
            this.cPanel.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.cPanel.Location = new System.Drawing.Point(317, 0);
            this.cPanel.Name = "cPanel";
            this.cPanel.Size = new System.Drawing.Size(90, 274);
            this.cPanel.TabIndex = 105;
            // 
            // btAdd
            // 
            this.btAdd.Image = global::ARM.Properties.Resources.New24;
            this.btAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAdd.Margin = new System.Windows.Forms.Padding(0, 40, 0, 2);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(87, 28);
            this.btAdd.Text = "Добавить";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btEdit
            // 
            this.btEdit.Image = global::ARM.Properties.Resources.Prop;
            this.btEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(87, 28);
            this.btEdit.Text = "Изменить";
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btDelete
            // 
            this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
            this.btDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(87, 28);
            this.btDelete.Text = "Удалить";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(87, 6);
            // 
            // btUp
            // 
            this.btUp.Image = global::ARM.Properties.Resources.up;
            this.btUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(87, 28);
            this.btUp.Text = "Вверх";
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // btDown
            // 
            this.btDown.Image = global::ARM.Properties.Resources.down;
            this.btDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(87, 28);
            this.btDown.Text = "Вниз";
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // fVendor
            // 
            this.fVendor.HeaderText = "Производитель";
            this.fVendor.Name = "fVendor";
            this.fVendor.ReadOnly = true;
            this.fVendor.Visible = false;
            // 
            // dtBeg
            // 
            this.dtBeg.DataPropertyName = "TypeName";
            this.dtBeg.FillWeight = 80F;
            this.dtBeg.HeaderText = "Тип счетчика";
            this.dtBeg.MaxInputLength = 50;
            this.dtBeg.Name = "dtBeg";
            this.dtBeg.ReadOnly = true;
            // 
            // fTypeId
            // 
            this.fTypeId.HeaderText = "typeId";
            this.fTypeId.Name = "fTypeId";
            this.fTypeId.ReadOnly = true;
            this.fTypeId.Visible = false;
            // 
            // fBaseType
            // 
            this.fBaseType.HeaderText = "BaseType";
            this.fBaseType.Name = "fBaseType";
            this.fBaseType.ReadOnly = true;
            this.fBaseType.Visible = false;
            // 
            // fSubTypeId
            // 
            this.fSubTypeId.HeaderText = "SubTypeId";
            this.fSubTypeId.Name = "fSubTypeId";
            this.fSubTypeId.ReadOnly = true;
            this.fSubTypeId.Visible = false;
            // 
            // fSortId
            // 
            this.fSortId.HeaderText = "SortId";
            this.fSortId.Name = "fSortId";
            this.fSortId.ReadOnly = true;
            this.fSortId.Visible = false;
            // 
            // isManual
            // 
            this.isManual.HeaderText = "Manual";
            this.isManual.Name = "isManual";
            this.isManual.ReadOnly = true;
            this.isManual.Visible = false;
            // 
            // UserMeterType
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 274);
            this.Controls.Add(this.panMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserMeterType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Редактирование типов счетчиков";
            this.Load += new System.EventHandler(this.Firma_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panData)).EndInit();
            this.panData.ResumeLayout(false);
            this.panData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grMeterTypes)).EndInit();
            this.cPanel.ResumeLayout(false);
            this.cPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panData;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;
        private System.Windows.Forms.ComboBox cbVendor;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblVendor;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grMeterTypes;
        private System.Windows.Forms.ToolStrip cPanel;
        public System.Windows.Forms.ToolStripButton btAdd;
        public System.Windows.Forms.ToolStripButton btEdit;
        public System.Windows.Forms.ToolStripButton btDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripButton btUp;
        public System.Windows.Forms.ToolStripButton btDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn fVendor;
        private System.Windows.Forms.DataGridViewTextBoxColumn dtBeg;
        private System.Windows.Forms.DataGridViewTextBoxColumn fTypeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn fBaseType;
        private System.Windows.Forms.DataGridViewTextBoxColumn fSubTypeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn fSortId;
        private System.Windows.Forms.DataGridViewTextBoxColumn isManual;

        private System.Data.DataSet ds = new System.Data.DataSet();
        private DM dm;
        private int meterTypeId = -1;
        private string vendor = "";
        private int eType;
        private const int manualCell = 6;

        public UserMeterType(DM dm, string pVendor, int pMeterTypeId, int peType)
        {
            InitializeComponent();
            SetLang();
            this.dm = dm;
            meterTypeId = pMeterTypeId;
            vendor = pVendor;
            eType = peType;
        }

        public void SetLang()
        {
            Text = Properties.CommonResource.fUserMeterType;
            lblVendor.Text = Properties.CommonResource.lblManufact;
            btOK.Text = Properties.CommonResource.btnClose;
            grMeterTypes.Columns[0].HeaderText = Properties.CommonResource.lblManufact;
            grMeterTypes.Columns[1].HeaderText = Properties.CommonResource.lblMeterType;
            btAdd.Text = Properties.CommonResource.lblAdd;
            btDelete.Text = Properties.CommonResource.btDelete;
            btEdit.Text = Properties.CommonResource.btOk;
            btUp.Text = Properties.CommonResource.btUp;
            btDown.Text = Properties.CommonResource.btDown;

            btAdd.ToolTipText = Properties.CommonResource.hAddNewMeterType;
            btDelete.ToolTipText = Properties.CommonResource.hDelMeterType;
            btEdit.ToolTipText = Properties.CommonResource.hRenameMeterType;
            btUp.ToolTipText = Properties.CommonResource.hShiftUp;
            btDown.ToolTipText = Properties.CommonResource.hShiftDown;
        }

        private void cbVendorFilling()
        {
            DataSet ds = new DataSet();
            string s = string.Format(
                @"select txt from ( select '{0}' as Txt, '' as order_string  union all (select Vendor as Txt, Vendor as order_string from sp_TypeSchet where eType={2} group by vendor ) ) t order by order_string",
                Properties.CommonResource.cAll, MainVar.OraDual, eType);
            dm.ExecQry(ds, "sp_Vendor", s);
            cbVendor.DataSource = ds.Tables["sp_Vendor"];
            cbVendor.ValueMember = "Txt";
            cbVendor.DisplayMember = "Txt";
            if (vendor != "") cbVendor.SelectedValue = vendor;
        }

        private void cbMeterGridFilling(string vendor, bool isAll)
        {
            try
            {
                grMeterTypes.Rows.Clear();
                grMeterTypes.Columns[0].Visible = isAll;
                string qry;
                if (isAll)
                {
                    qry =
                        String.Format("select b.idTypeSchet, u.NameType as Txt, b.vendor as vendor,u.idBasicType,u.idSubType,u.sort_id,u.ismanual " +
                                           "from sp_UserTypeSchet u, sp_TypeSchet b " +
                                           "where u.idBasicType=b.idtypeschet and b.EType={0} " +
                                           "order by b.vendor, u.sort_id, u.idsubtype", eType);
                }
                else
                {
                    string safeVendor = vendor == null ? null : vendor.Replace("'", "''");
                    qry =
                        String.Format("select b.idTypeSchet, u.NameType as Txt, '{0}' as vendor,u.idBasicType,u.idSubType,u.sort_id,u.ismanual " +
                                           "from sp_UserTypeSchet u, sp_TypeSchet b " +
                                           "where u.idBasicType=b.idtypeschet and b.vendor='{0}' and b.eType={1} " +
                                           "order by u.sort_id, u.idsubtype", safeVendor, eType);
                }
                IDataReader rdr = dm.Select(qry, false);

                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        grMeterTypes.Rows.Add(new object[]
                            {
                                rdr[2], rdr[1], rdr[0],rdr[3],rdr[4],rdr[5],rdr[6]
                            });
                    }
                    rdr.Close();
                }
            }
            catch
            {
                // ignored
            }
        }

        private void Firma_Load(object sender, EventArgs e)
        {
            try
            {
                RefreshButtons(-1);
                cbVendorFilling(); }
            catch
            {
                // ignored
            }
        }

        private void cbVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbMeterGridFilling(cbVendor.Text, cbVendor.SelectedIndex == 0);
            if (sender != null) vendor = cbVendor.Text;
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            int idBasicType = -1;
            if (grMeterTypes.CurrentRow != null && !int.TryParse(grMeterTypes.CurrentRow.Cells[3].Value.ToString(), out idBasicType)) idBasicType = -1;
            int subType = -1;
            if (grMeterTypes.CurrentRow != null && !int.TryParse(grMeterTypes.CurrentRow.Cells[4].Value.ToString(), out subType)) subType = -1;

            using (addUserMeterType frmEdit = new addUserMeterType(dm,
                                                          cbVendor.SelectedIndex == 0
                                                              ? grMeterTypes.CurrentRow == null
                                                                    ? cbVendor.Text
                                                                    : grMeterTypes.CurrentRow.Cells[0].Value.ToString()
                                                              : cbVendor.Text, idBasicType, eType, "", subType))
            {
                if (frmEdit.ShowDialog() == DialogResult.OK)
                {
                    cbMeterGridFilling(cbVendor.Text, cbVendor.SelectedIndex == 0);
                }
            }

        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            if (grMeterTypes.CurrentRow != null)
            {
                int idBasicType;
                if (!int.TryParse(grMeterTypes.CurrentRow.Cells[3].Value.ToString(), out idBasicType)) idBasicType = -1;
                int subType = -1;
                if (grMeterTypes.CurrentRow != null && !int.TryParse(grMeterTypes.CurrentRow.Cells[4].Value.ToString(), out subType)) subType = -1;

                using (addUserMeterType frmEdit =
                    new addUserMeterType(dm, cbVendor.SelectedIndex == 0 ? grMeterTypes.CurrentRow.Cells[0].Value.ToString() : cbVendor.Text, idBasicType, eType,
                                         grMeterTypes.CurrentRow.Cells[1].Value.ToString(), subType))
                {
                    if (frmEdit.ShowDialog() == DialogResult.OK)
                    {
                        cbMeterGridFilling(cbVendor.Text, cbVendor.SelectedIndex == 0);
                    }
                }
            }
        }

        private void btUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (grMeterTypes.CurrentRow != null && grMeterTypes.CurrentRow.Index > 0)
                {
                    int rowN = grMeterTypes.CurrentRow.Index;
                    if (dm.ExecCommand("update sp_UserTypeSchet set sort_id={0} where idsubtype={1}",
                              grMeterTypes.Rows[rowN - 1].Cells[5].Value, grMeterTypes.Rows[rowN].Cells[4].Value)
                    && dm.ExecCommand("update sp_UserTypeSchet set sort_id={0} where idsubtype={1}",
                              grMeterTypes.Rows[rowN].Cells[5].Value, grMeterTypes.Rows[rowN - 1].Cells[4].Value))
                    {
                        cbMeterGridFilling(cbVendor.Text, cbVendor.SelectedIndex == 0);
                        grMeterTypes.CurrentCell = grMeterTypes.Rows[rowN - 1].Cells[1];
                    }
                }
            }
            catch
            {                
            }
        }

        private void btDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (grMeterTypes.CurrentRow != null && grMeterTypes.CurrentRow.Index < grMeterTypes.Rows.Count - 1)
                {
                    int rowN = grMeterTypes.CurrentRow.Index;
                    if (dm.ExecCommand("update sp_UserTypeSchet set sort_id={0} where idsubtype={1}",
                              grMeterTypes.Rows[rowN + 1].Cells[5].Value, grMeterTypes.Rows[rowN].Cells[4].Value)
                    && dm.ExecCommand("update sp_UserTypeSchet set sort_id={0} where idsubtype={1}",
                              grMeterTypes.Rows[rowN].Cells[5].Value, grMeterTypes.Rows[rowN + 1].Cells[4].Value))
                    {
                        cbMeterGridFilling(cbVendor.Text, cbVendor.SelectedIndex == 0);
                        grMeterTypes.CurrentCell = grMeterTypes.Rows[rowN + 1].Cells[1];
                    }
                }
            }
            catch
            {
            }
        }

        private void RefreshButtons(int idx)
        {
            if (grMeterTypes.CurrentRow == null || idx <= -1)
            {
                btEdit.Enabled = false;
                btDelete.Enabled = false;
                btDown.Enabled = false;
                btUp.Enabled = false;
            }
            else
            {
                btEdit.Enabled = true;
                btDelete.Enabled = grMeterTypes.Rows[idx].Cells[manualCell].Value != null && grMeterTypes.Rows[idx].Cells[manualCell].Value.ToString() != "0";
                btDown.Enabled = (idx < grMeterTypes.Rows.Count - 1);
                btUp.Enabled = (idx > 0);
            }
        }

        private void grMeterTypes_RowEnter(object sender, DataGridViewCellEventArgs e)
            {
            RefreshButtons(e.RowIndex);
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (grMeterTypes.CurrentRow != null && MessageBox.Show(this, string.Format(Properties.CommonResource.qWantToDeleteMT,grMeterTypes.CurrentRow.Cells[1].Value),
                                                                       Properties.CommonResource.qDelMeterType,
                                                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                       MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    int subType=-1;
                    if (grMeterTypes.CurrentRow != null && !int.TryParse(grMeterTypes.CurrentRow.Cells[4].Value.ToString(), out subType)) subType = -1;
                    if (dm.GetNumber("select count(*) from t_Schet where idSubTypeSchet={0}", subType) > 0)
                    {
                        MessageBox.Show(this, string.Format(Properties.CommonResource.qDelMTWasCancel, grMeterTypes.CurrentRow.Cells[1].Value),
                            Properties.CommonResource.qDelMeterType,
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    object eTypeType = grMeterTypes.CurrentRow.Cells[1].Value;
                    dm.ExecCommand("delete from sp_UserTypeSchet where idsubtype={0}", subType);
                    MainVar.ToDbLog(MainVar.DbLogMessageType.DeleteUserMeterType, subType, string.Format(Properties.CommonResource.lodDelUserMeterType, eTypeType));
                    cbVendor_SelectedIndexChanged(null, null);
                }
            }
            catch
            {
                
            }
        }

        private void grMeterTypes_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewRow row = grMeterTypes.Rows[e.RowIndex];
                if (row.Cells[manualCell].Value != null && row.Cells[manualCell].Value.ToString() != "0")
                {
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                }
            }
        }
    }
}
