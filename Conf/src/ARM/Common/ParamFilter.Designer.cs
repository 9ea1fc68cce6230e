namespace ARM.Common
{
    partial class ParamFilter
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamFilter));
            this.hgrFilter = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnSort = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnCollapse = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panItems = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbFilter = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.pButton = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btEditF = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btAddF = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btDelF = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btSaveF = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.pLabel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lSelFilter = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panBottom = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btClearFilter = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btDelItem = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btAddItem = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btSearch = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btSet = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panFind = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btFind = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.edFind = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.imList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFilter.Panel)).BeginInit();
            this.hgrFilter.Panel.SuspendLayout();
            this.hgrFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pButton)).BeginInit();
            this.pButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pLabel)).BeginInit();
            this.pLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFind)).BeginInit();
            this.panFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // hgrFilter
            // 
            this.hgrFilter.AllowButtonSpecToolTips = true;
            this.hgrFilter.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnSort,
            this.btnCollapse});
            this.hgrFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hgrFilter.HeaderVisibleSecondary = false;
            this.hgrFilter.Location = new System.Drawing.Point(0, 0);
            this.hgrFilter.Name = "hgrFilter";
            // 
            // hgrFilter.Panel
            // 
            this.hgrFilter.Panel.Controls.Add(this.panItems);
            this.hgrFilter.Panel.Controls.Add(this.panMain);
            this.hgrFilter.Panel.Controls.Add(this.panBottom);
            this.hgrFilter.Panel.Controls.Add(this.panFind);
            this.hgrFilter.Size = new System.Drawing.Size(615, 138);
            this.hgrFilter.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrFilter.TabIndex = 7;
            this.hgrFilter.ValuesPrimary.Heading = "Фільтр";
            this.hgrFilter.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrFilter.ValuesPrimary.Image")));
            // 
            // btnSort
            // 
            this.btnSort.Checked = ComponentFactory.Krypton.Toolkit.ButtonCheckState.Checked;
            this.btnSort.Image = ((System.Drawing.Image)(resources.GetObject("btnSort.Image")));
            this.btnSort.ToolTipStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.GroupBoxCaption;
            this.btnSort.UniqueName = "1186346C72A347E0ADA96A26E08D8EB7";
            this.btnSort.Click += new System.EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // btnCollapse
            // 
            this.btnCollapse.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnCollapse.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // panItems
            // 
            this.panItems.AutoScroll = true;
            this.panItems.AutoSize = true;
            this.panItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panItems.Location = new System.Drawing.Point(0, 26);
            this.panItems.Name = "panItems";
            this.panItems.Size = new System.Drawing.Size(613, 33);
            this.panItems.TabIndex = 80;
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbFilter);
            this.panMain.Controls.Add(this.pButton);
            this.panMain.Controls.Add(this.pLabel);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(613, 26);
            this.panMain.TabIndex = 0;
            // 
            // cbFilter
            // 
            this.cbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbFilter.DropDownWidth = 351;
            this.cbFilter.Location = new System.Drawing.Point(98, 3);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(411, 21);
            this.cbFilter.TabIndex = 79;
            this.cbFilter.SelectedIndexChanged += new System.EventHandler(this.cbFilter_SelectedIndexChanged);
            this.cbFilter.SelectedValueChanged += new System.EventHandler(this.cbFilter_SelectedValueChanged);
            this.cbFilter.TextUpdate += new System.EventHandler(this.cbFilter_TextUpdate);
            this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
            this.cbFilter.Resize += new System.EventHandler(this.cbFilter_Resize);
            // 
            // pButton
            // 
            this.pButton.Controls.Add(this.btEditF);
            this.pButton.Controls.Add(this.btAddF);
            this.pButton.Controls.Add(this.btDelF);
            this.pButton.Controls.Add(this.btSaveF);
            this.pButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pButton.Location = new System.Drawing.Point(509, 3);
            this.pButton.Name = "pButton";
            this.pButton.Size = new System.Drawing.Size(101, 20);
            this.pButton.TabIndex = 78;
            // 
            // btEditF
            // 
            this.btEditF.Location = new System.Drawing.Point(28, -2);
            this.btEditF.Name = "btEditF";
            this.btEditF.Size = new System.Drawing.Size(23, 23);
            this.btEditF.TabIndex = 85;
            this.btEditF.Values.Image = ARM.Properties.Resources.filter_edit;
            this.btEditF.Values.Text = "";
            this.btEditF.Click += new System.EventHandler(this.btEditF_Click);
            // 
            // btAddF
            // 
            this.btAddF.Location = new System.Drawing.Point(3, -2);
            this.btAddF.Name = "btAddF";
            this.btAddF.Size = new System.Drawing.Size(23, 23);
            this.btAddF.TabIndex = 84;
            this.btAddF.Values.Image = ARM.Properties.Resources.filter_add;
            this.btAddF.Values.Text = "";
            this.btAddF.Click += new System.EventHandler(this.btAddF_Click);
            // 
            // btDelF
            // 
            this.btDelF.Location = new System.Drawing.Point(78, -2);
            this.btDelF.Name = "btDelF";
            this.btDelF.Size = new System.Drawing.Size(23, 23);
            this.btDelF.TabIndex = 83;
            this.btDelF.Values.ExtraText = "S";
            this.btDelF.Values.Image = ARM.Properties.Resources.filter_del;
            this.btDelF.Values.Text = "S";
            this.btDelF.Click += new System.EventHandler(this.btDel_Click);
            // 
            // btSaveF
            // 
            this.btSaveF.Location = new System.Drawing.Point(53, -2);
            this.btSaveF.Name = "btSaveF";
            this.btSaveF.Size = new System.Drawing.Size(23, 23);
            this.btSaveF.TabIndex = 82;
            this.btSaveF.Values.ExtraText = "S";
            this.btSaveF.Values.Image = ARM.Properties.Resources.ok16;
            this.btSaveF.Values.Text = "S";
            this.btSaveF.Click += new System.EventHandler(this.btSave_Click);
            // 
            // pLabel
            // 
            this.pLabel.Controls.Add(this.lSelFilter);
            this.pLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLabel.Location = new System.Drawing.Point(3, 3);
            this.pLabel.Name = "pLabel";
            this.pLabel.Size = new System.Drawing.Size(95, 20);
            this.pLabel.TabIndex = 77;
            // 
            // lSelFilter
            // 
            this.lSelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lSelFilter.Location = new System.Drawing.Point(0, 0);
            this.lSelFilter.Margin = new System.Windows.Forms.Padding(0);
            this.lSelFilter.Name = "lSelFilter";
            this.lSelFilter.Size = new System.Drawing.Size(95, 20);
            this.lSelFilter.TabIndex = 76;
            this.lSelFilter.Values.Text = "Обрати фільтр";
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btClearFilter);
            this.panBottom.Controls.Add(this.btDelItem);
            this.panBottom.Controls.Add(this.btAddItem);
            this.panBottom.Controls.Add(this.btSearch);
            this.panBottom.Controls.Add(this.btSet);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 59);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(613, 26);
            this.panBottom.TabIndex = 81;
            // 
            // btClearFilter
            // 
            this.btClearFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btClearFilter.Location = new System.Drawing.Point(62, 1);
            this.btClearFilter.Name = "btClearFilter";
            this.btClearFilter.Size = new System.Drawing.Size(26, 23);
            this.btClearFilter.TabIndex = 80;
            this.btClearFilter.Values.Image = ((System.Drawing.Image)(resources.GetObject("btClearFilter.Values.Image")));
            this.btClearFilter.Values.Text = "";
            this.btClearFilter.Click += new System.EventHandler(this.btClearFilter_Click);
            // 
            // btDelItem
            // 
            this.btDelItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDelItem.Enabled = false;
            this.btDelItem.Location = new System.Drawing.Point(33, 1);
            this.btDelItem.Name = "btDelItem";
            this.btDelItem.Size = new System.Drawing.Size(26, 23);
            this.btDelItem.TabIndex = 79;
            this.btDelItem.Values.Image = ((System.Drawing.Image)(resources.GetObject("btDelItem.Values.Image")));
            this.btDelItem.Values.Text = "";
            this.btDelItem.Click += new System.EventHandler(this.btDelItem_Click);
            // 
            // btAddItem
            // 
            this.btAddItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddItem.Location = new System.Drawing.Point(4, 1);
            this.btAddItem.Name = "btAddItem";
            this.btAddItem.Size = new System.Drawing.Size(26, 23);
            this.btAddItem.TabIndex = 78;
            this.btAddItem.Values.Image = ((System.Drawing.Image)(resources.GetObject("btAddItem.Values.Image")));
            this.btAddItem.Values.Text = "";
            this.btAddItem.Click += new System.EventHandler(this.btAddItem_Click);
            // 
            // btSearch
            // 
            this.btSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSearch.Enabled = false;
            this.btSearch.Location = new System.Drawing.Point(536, 0);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(73, 25);
            this.btSearch.TabIndex = 77;
            this.btSearch.Values.Image = ((System.Drawing.Image)(resources.GetObject("btSearch.Values.Image")));
            this.btSearch.Values.Text = "Фільтр";
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // btSet
            // 
            this.btSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSet.Enabled = false;
            this.btSet.Location = new System.Drawing.Point(114, 1);
            this.btSet.Name = "btSet";
            this.btSet.Size = new System.Drawing.Size(26, 23);
            this.btSet.TabIndex = 81;
            this.btSet.Values.Image = ((System.Drawing.Image)(resources.GetObject("btSet.Values.Image")));
            this.btSet.Values.Text = "";
            this.btSet.Click += new System.EventHandler(this.btSet_Click);
            // 
            // panFind
            // 
            this.panFind.Controls.Add(this.btFind);
            this.panFind.Controls.Add(this.edFind);
            this.panFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panFind.Location = new System.Drawing.Point(0, 85);
            this.panFind.Name = "panFind";
            this.panFind.Size = new System.Drawing.Size(613, 26);
            this.panFind.TabIndex = 82;
            this.panFind.Visible = false;
            // 
            // btFind
            // 
            this.btFind.Enabled = false;
            this.btFind.Location = new System.Drawing.Point(4, 0);
            this.btFind.Name = "btFind";
            this.btFind.Size = new System.Drawing.Size(84, 25);
            this.btFind.TabIndex = 77;
            this.btFind.Values.Image = ((System.Drawing.Image)(resources.GetObject("btFind.Values.Image")));
            this.btFind.Values.Text = "Пошук";
            this.btFind.Click += new System.EventHandler(this.btFind_Click);
            // 
            // edFind
            // 
            this.edFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edFind.Location = new System.Drawing.Point(91, 2);
            this.edFind.Name = "edFind";
            this.edFind.Size = new System.Drawing.Size(518, 23);
            this.edFind.TabIndex = 78;
            this.edFind.TextChanged += new System.EventHandler(this.edFind_TextChanged);
            this.edFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edFind_KeyPress);
            // 
            // imList
            // 
            this.imList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imList.ImageStream")));
            this.imList.TransparentColor = System.Drawing.Color.Transparent;
            this.imList.Images.SetKeyName(0, "Alphabet");
            this.imList.Images.SetKeyName(1, "Number");
            // 
            // ParamFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.hgrFilter);
            this.Name = "ParamFilter";
            this.Size = new System.Drawing.Size(615, 138);
            this.Load += new System.EventHandler(this.ParamFilter_Load);
            this.SizeChanged += new System.EventHandler(this.ParamFilter_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFilter.Panel)).EndInit();
            this.hgrFilter.Panel.ResumeLayout(false);
            this.hgrFilter.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFilter)).EndInit();
            this.hgrFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pButton)).EndInit();
            this.pButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pLabel)).EndInit();
            this.pLabel.ResumeLayout(false);
            this.pLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panFind)).EndInit();
            this.panFind.ResumeLayout(false);
            this.panFind.PerformLayout();
            this.ResumeLayout(false);

        }

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrFilter;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnCollapse;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lSelFilter;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSearch;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panItems;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panBottom;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btDelItem;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btAddItem;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btClearFilter;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnSort;
        private System.Windows.Forms.ImageList imList;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSet;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFind;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFind;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edFind;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSaveF;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btDelF;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btAddF;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btEditF;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbFilter;
    }
}
