namespace ARM
{
    partial class TreeFilter
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeFilter));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.BtCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.BtOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.groupBoxForParams = new System.Windows.Forms.GroupBox();
            this.edFilter = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lFilter = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbVal = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
            this.lVal = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbParam = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lParam = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.groupBoxForParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbType)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.BtCancel);
            this.kryptonPanel1.Controls.Add(this.BtOK);
            this.kryptonPanel1.Controls.Add(this.groupBoxForParams);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.kryptonPanel1.Size = new System.Drawing.Size(596, 280);
            this.kryptonPanel1.TabIndex = 2;
            // 
            // BtCancel
            // 
            this.BtCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(317, 243);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(109, 24);
            this.BtCancel.TabIndex = 1;
            this.BtCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtCancel.Values.Image")));
            this.BtCancel.Values.Text = "Отмена";
            this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // BtOK
            // 
            this.BtOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtOK.Location = new System.Drawing.Point(169, 243);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(109, 24);
            this.BtOK.TabIndex = 0;
            this.BtOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtOK.Values.Image")));
            this.BtOK.Values.Text = "Ок";
            this.BtOK.Click += new System.EventHandler(this.BtOK_Click);
            // 
            // groupBoxForParams
            // 
            this.groupBoxForParams.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxForParams.Controls.Add(this.edFilter);
            this.groupBoxForParams.Controls.Add(this.lFilter);
            this.groupBoxForParams.Controls.Add(this.lbVal);
            this.groupBoxForParams.Controls.Add(this.lVal);
            this.groupBoxForParams.Controls.Add(this.cbParam);
            this.groupBoxForParams.Controls.Add(this.lParam);
            this.groupBoxForParams.Controls.Add(this.cbType);
            this.groupBoxForParams.Controls.Add(this.lType);
            this.groupBoxForParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxForParams.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBoxForParams.Location = new System.Drawing.Point(3, 3);
            this.groupBoxForParams.Name = "groupBoxForParams";
            this.groupBoxForParams.Size = new System.Drawing.Size(590, 227);
            this.groupBoxForParams.TabIndex = 1;
            this.groupBoxForParams.TabStop = false;
            this.groupBoxForParams.Text = "Условия фильтрации";
            // 
            // edFilter
            // 
            this.edFilter.Location = new System.Drawing.Point(77, 61);
            this.edFilter.Name = "edFilter";
            this.edFilter.Size = new System.Drawing.Size(507, 23);
            this.edFilter.TabIndex = 7;
            this.edFilter.TextChanged += new System.EventHandler(this.edFilter_TextChanged);
            this.edFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeFilter_KeyUp);
            // 
            // lFilter
            // 
            this.lFilter.Location = new System.Drawing.Point(6, 61);
            this.lFilter.Name = "lFilter";
            this.lFilter.Size = new System.Drawing.Size(52, 20);
            this.lFilter.TabIndex = 6;
            this.lFilter.Values.Text = "Фильтр";
            // 
            // lbVal
            // 
            this.lbVal.Location = new System.Drawing.Point(77, 87);
            this.lbVal.Name = "lbVal";
            this.lbVal.Size = new System.Drawing.Size(507, 135);
            this.lbVal.TabIndex = 5;
            this.lbVal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeFilter_KeyUp);
            // 
            // lVal
            // 
            this.lVal.Location = new System.Drawing.Point(6, 87);
            this.lVal.Name = "lVal";
            this.lVal.Size = new System.Drawing.Size(65, 20);
            this.lVal.TabIndex = 4;
            this.lVal.Values.Text = "Значения";
            // 
            // cbParam
            // 
            this.cbParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParam.DropDownWidth = 121;
            this.cbParam.Location = new System.Drawing.Point(133, 34);
            this.cbParam.Name = "cbParam";
            this.cbParam.Size = new System.Drawing.Size(451, 21);
            this.cbParam.TabIndex = 3;
            this.cbParam.SelectedValueChanged += new System.EventHandler(this.cbParam_SelectedValueChanged);
            this.cbParam.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeFilter_KeyUp);
            // 
            // lParam
            // 
            this.lParam.Location = new System.Drawing.Point(133, 12);
            this.lParam.Name = "lParam";
            this.lParam.Size = new System.Drawing.Size(67, 20);
            this.lParam.TabIndex = 2;
            this.lParam.Values.Text = "Параметр";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.DropDownWidth = 121;
            this.cbType.Location = new System.Drawing.Point(6, 34);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(121, 21);
            this.cbType.TabIndex = 1;
            this.cbType.SelectedValueChanged += new System.EventHandler(this.cbType_SelectedValueChanged);
            this.cbType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeFilter_KeyUp);
            // 
            // lType
            // 
            this.lType.Location = new System.Drawing.Point(6, 12);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(59, 20);
            this.lType.TabIndex = 0;
            this.lType.Values.Text = "Тип узла";
            // 
            // TreeFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 280);
            this.Controls.Add(this.kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TreeFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки фильтра";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeFilter_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.groupBoxForParams.ResumeLayout(false);
            this.groupBoxForParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbType)).EndInit();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private System.Windows.Forms.GroupBox groupBoxForParams;
        private ComponentFactory.Krypton.Toolkit.KryptonButton BtCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton BtOK;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbParam;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lParam;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lType;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox lbVal;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lVal;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lFilter;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edFilter;
    }
}
