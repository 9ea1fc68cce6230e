namespace ARM
{
    partial class SendReceiveF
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendReceiveF));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.hGr = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.tvMaketsTree = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.dt = new System.Windows.Forms.DateTimePicker();
            this.l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.BtCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.BtOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hGr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hGr.Panel)).BeginInit();
            this.hGr.Panel.SuspendLayout();
            this.hGr.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.hGr);
            this.kryptonPanel1.Controls.Add(this.BtCancel);
            this.kryptonPanel1.Controls.Add(this.BtOK);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.kryptonPanel1.Size = new System.Drawing.Size(382, 382);
            this.kryptonPanel1.TabIndex = 1;
            // 
            // hGr
            // 
            this.hGr.CollapseTarget = ComponentFactory.Krypton.Toolkit.HeaderGroupCollapsedTarget.CollapsedToPrimary;
            this.hGr.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.hGr.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.hGr.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.hGr.HeaderStyleSecondary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.hGr.HeaderVisibleSecondary = false;
            this.hGr.Location = new System.Drawing.Point(3, 3);
            this.hGr.Name = "hGr";
            this.hGr.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            // 
            // hGr.Panel
            // 
            this.hGr.Panel.Controls.Add(this.tvMaketsTree);
            this.hGr.Panel.Controls.Add(this.dt);
            this.hGr.Panel.Controls.Add(this.l1);
            this.hGr.Size = new System.Drawing.Size(379, 337);
            this.hGr.TabIndex = 31;
            this.hGr.Text = "Выбор макета и даты";
            this.hGr.ValuesPrimary.Description = "";
            this.hGr.ValuesPrimary.Heading = "Выбор макета и даты";
            this.hGr.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hGr.ValuesPrimary.Image")));
            this.hGr.ValuesSecondary.Description = "";
            this.hGr.ValuesSecondary.Heading = "Description";
            this.hGr.ValuesSecondary.Image = ((System.Drawing.Image)(resources.GetObject("hGr.ValuesSecondary.Image")));
            // 
            // tvMaketsTree
            // 
            this.tvMaketsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvMaketsTree.BackColor = System.Drawing.SystemColors.Info;
            this.tvMaketsTree.FullRowSelect = true;
            this.tvMaketsTree.HideSelection = false;
            this.tvMaketsTree.ImageIndex = 0;
            this.tvMaketsTree.ImageList = this.imageList2;
            this.tvMaketsTree.Location = new System.Drawing.Point(-1, 41);
            this.tvMaketsTree.Name = "tvMaketsTree";
            this.tvMaketsTree.SelectedImageIndex = 0;
            this.tvMaketsTree.Size = new System.Drawing.Size(379, 269);
            this.tvMaketsTree.TabIndex = 6;
            this.tvMaketsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMaketsTree_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "package.png");
            this.imageList2.Images.SetKeyName(1, "agt_uninstall_product.png");
            this.imageList2.Images.SetKeyName(2, "agt_upgrade_misc.png");
            this.imageList2.Images.SetKeyName(3, "Object16.png");
            this.imageList2.Images.SetKeyName(4, "Fider16.png");
            this.imageList2.Images.SetKeyName(5, "Задачи.png");
            this.imageList2.Images.SetKeyName(6, "Лог.png");
            this.imageList2.Images.SetKeyName(7, "Настройка.png");
            this.imageList2.Images.SetKeyName(8, "process_accept.png");
            // 
            // dt
            // 
            this.dt.CustomFormat = "dd.MM.yyyy";
            this.dt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt.Location = new System.Drawing.Point(150, 15);
            this.dt.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dt.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dt.Name = "dt";
            this.dt.Size = new System.Drawing.Size(90, 20);
            this.dt.TabIndex = 5;
            // 
            // l1
            // 
            this.l1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.l1.Location = new System.Drawing.Point(42, 15);
            this.l1.Name = "l1";
            this.l1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.l1.Size = new System.Drawing.Size(87, 19);
            this.l1.TabIndex = 4;
            this.l1.Text = "Отправлять за:";
            this.l1.Values.Image = null;
            this.l1.Values.Text = "Отправлять за:";
            // 
            // BtCancel
            // 
            this.BtCancel.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(208, 347);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.BtCancel.Size = new System.Drawing.Size(109, 24);
            this.BtCancel.TabIndex = 30;
            this.BtCancel.Text = "Отмена";
            this.BtCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtCancel.Values.Image")));
            this.BtCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.BtCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.BtCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.BtCancel.Values.Text = "Отмена";
            this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // BtOK
            // 
            this.BtOK.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.BtOK.Enabled = false;
            this.BtOK.Location = new System.Drawing.Point(46, 347);
            this.BtOK.Name = "BtOK";
            this.BtOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.BtOK.Size = new System.Drawing.Size(109, 24);
            this.BtOK.TabIndex = 29;
            this.BtOK.Text = "Отправить";
            this.BtOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtOK.Values.Image")));
            this.BtOK.Values.ImageStates.ImageCheckedNormal = null;
            this.BtOK.Values.ImageStates.ImageCheckedPressed = null;
            this.BtOK.Values.ImageStates.ImageCheckedTracking = null;
            this.BtOK.Values.Text = "Отправить";
            this.BtOK.Click += new System.EventHandler(this.BtOK_Click);
            // 
            // SendReceiveF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtCancel;
            this.ClientSize = new System.Drawing.Size(382, 382);
            this.Controls.Add(this.kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendReceiveF";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отправка макета";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hGr.Panel)).EndInit();
            this.hGr.Panel.ResumeLayout(false);
            this.hGr.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hGr)).EndInit();
            this.hGr.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton BtCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton BtOK;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hGr;
        private System.Windows.Forms.DateTimePicker dt;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l1;
        private System.Windows.Forms.TreeView tvMaketsTree;
        private System.Windows.Forms.ImageList imageList2;
    }
}
