namespace ARM
{
    using ComponentFactory.Krypton.Toolkit;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ColumnOptions_veldavo
    {
        private IContainer components = null;
        private KryptonPanel kryptonPanel1;
        private GroupBox groupBoxForParams;
        private KryptonButton BtCancel;
        private KryptonButton BtOK;
        private KryptonButton GetButton;
        private KryptonButton ExcButton;
        private KryptonTreeView GetTreeDenom;
        private KryptonDataGridView SetColumnView;
        private KryptonLabel TextRight;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private KryptonLabel TextLeft;
        private KryptonButton UpButton;
        private KryptonButton DownButton;
        private GroupBox groupBoxForChecks;
        private KryptonCheckBox DataAnalysisRcodesAu;
        private KryptonCheckBox DataAnalysisRcodes;
        private KryptonCheckBox DataAnalysisRecalcScripts;
        private KryptonCheckBox DataAnalysisMonthly;
        private KryptonCheckBox DataAnalysisCbGridChecked;
        private KryptonCheckBox ShowEmptyColumn;
        private DataGridViewTextBoxColumn typedenomtext;
        private DataGridViewTextBoxColumn typedenom;
        private DataGridViewTextBoxColumn nameparam;
        private DataGridViewTextBoxColumn paramdenom;
        private DataGridViewCheckBoxColumn withhistory;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnOptions_veldavo));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.groupBoxForChecks = new System.Windows.Forms.GroupBox();
            this.DataAnalysisRcodesAu = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.DataAnalysisRcodes = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.DataAnalysisRecalcScripts = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.DataAnalysisMonthly = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.DataAnalysisCbGridChecked = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.ShowEmptyColumn = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.BtCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.BtOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.groupBoxForParams = new System.Windows.Forms.GroupBox();
            this.UpButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.DownButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.TextLeft = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.TextRight = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.SetColumnView = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.GetTreeDenom = new ComponentFactory.Krypton.Toolkit.KryptonTreeView();
            this.ExcButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.GetButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typedenomtext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typedenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameparam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paramdenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.withhistory = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.groupBoxForChecks.SuspendLayout();
            this.groupBoxForParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SetColumnView)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.groupBoxForChecks);
            this.kryptonPanel1.Controls.Add(this.BtCancel);
            this.kryptonPanel1.Controls.Add(this.BtOK);
            this.kryptonPanel1.Controls.Add(this.groupBoxForParams);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.kryptonPanel1.Size = new System.Drawing.Size(830, 608);
            this.kryptonPanel1.TabIndex = 2;
            // 
            // groupBoxForChecks
            // 
            this.groupBoxForChecks.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxForChecks.Controls.Add(this.DataAnalysisRcodesAu);
            this.groupBoxForChecks.Controls.Add(this.DataAnalysisRcodes);
            this.groupBoxForChecks.Controls.Add(this.DataAnalysisRecalcScripts);
            this.groupBoxForChecks.Controls.Add(this.DataAnalysisMonthly);
            this.groupBoxForChecks.Controls.Add(this.DataAnalysisCbGridChecked);
            this.groupBoxForChecks.Controls.Add(this.ShowEmptyColumn);
            this.groupBoxForChecks.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBoxForChecks.Location = new System.Drawing.Point(3, 463);
            this.groupBoxForChecks.Name = "groupBoxForChecks";
            this.groupBoxForChecks.Size = new System.Drawing.Size(824, 100);
            this.groupBoxForChecks.TabIndex = 8;
            this.groupBoxForChecks.TabStop = false;
            // 
            // DataAnalysisRcodesAu
            // 
            this.DataAnalysisRcodesAu.CheckPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.DataAnalysisRcodesAu.Location = new System.Drawing.Point(426, 71);
            this.DataAnalysisRcodesAu.Name = "DataAnalysisRcodesAu";
            this.DataAnalysisRcodesAu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.DataAnalysisRcodesAu.Size = new System.Drawing.Size(147, 20);
            this.DataAnalysisRcodesAu.TabIndex = 13;
            this.DataAnalysisRcodesAu.Tag = "1";
            this.DataAnalysisRcodesAu.Values.Text = "DataAnalysisRcodesAu";
            // 
            // DataAnalysisRcodes
            // 
            this.DataAnalysisRcodes.CheckPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.DataAnalysisRcodes.Location = new System.Drawing.Point(426, 45);
            this.DataAnalysisRcodes.Name = "DataAnalysisRcodes";
            this.DataAnalysisRcodes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.DataAnalysisRcodes.Size = new System.Drawing.Size(132, 20);
            this.DataAnalysisRcodes.TabIndex = 12;
            this.DataAnalysisRcodes.Tag = "1";
            this.DataAnalysisRcodes.Values.Text = "DataAnalysisRcodes";
            // 
            // DataAnalysisRecalcScripts
            // 
            this.DataAnalysisRecalcScripts.CheckPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.DataAnalysisRecalcScripts.Location = new System.Drawing.Point(426, 19);
            this.DataAnalysisRecalcScripts.Name = "DataAnalysisRecalcScripts";
            this.DataAnalysisRecalcScripts.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.DataAnalysisRecalcScripts.Size = new System.Drawing.Size(163, 20);
            this.DataAnalysisRecalcScripts.TabIndex = 11;
            this.DataAnalysisRecalcScripts.Tag = "1";
            this.DataAnalysisRecalcScripts.Values.Text = "DataAnalysisRecalcScripts";
            // 
            // DataAnalysisMonthly
            // 
            this.DataAnalysisMonthly.CheckPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.DataAnalysisMonthly.Location = new System.Drawing.Point(12, 71);
            this.DataAnalysisMonthly.Name = "DataAnalysisMonthly";
            this.DataAnalysisMonthly.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.DataAnalysisMonthly.Size = new System.Drawing.Size(138, 20);
            this.DataAnalysisMonthly.TabIndex = 10;
            this.DataAnalysisMonthly.Tag = "1";
            this.DataAnalysisMonthly.Values.Text = "DataAnalysisMonthly";
            // 
            // DataAnalysisCbGridChecked
            // 
            this.DataAnalysisCbGridChecked.CheckPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.DataAnalysisCbGridChecked.Location = new System.Drawing.Point(12, 45);
            this.DataAnalysisCbGridChecked.Name = "DataAnalysisCbGridChecked";
            this.DataAnalysisCbGridChecked.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.DataAnalysisCbGridChecked.Size = new System.Drawing.Size(177, 20);
            this.DataAnalysisCbGridChecked.TabIndex = 9;
            this.DataAnalysisCbGridChecked.Tag = "1";
            this.DataAnalysisCbGridChecked.Values.Text = "DataAnalysisCbGridChecked";
            // 
            // ShowEmptyColumn
            // 
            this.ShowEmptyColumn.CheckPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.ShowEmptyColumn.Location = new System.Drawing.Point(12, 19);
            this.ShowEmptyColumn.Name = "ShowEmptyColumn";
            this.ShowEmptyColumn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowEmptyColumn.Size = new System.Drawing.Size(317, 20);
            this.ShowEmptyColumn.TabIndex = 8;
            this.ShowEmptyColumn.Tag = "1";
            this.ShowEmptyColumn.Values.Text = " Не показывать колонку если данных в колонке нет";
            // 
            // BtCancel
            // 
            this.BtCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(720, 573);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(109, 24);
            this.BtCancel.TabIndex = 2;
            this.BtCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtCancel.Values.Image")));
            this.BtCancel.Values.Text = "Закрити";
            // 
            // BtOK
            // 
            this.BtOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtOK.Location = new System.Drawing.Point(605, 573);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(109, 24);
            this.BtOK.TabIndex = 1;
            this.BtOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtOK.Values.Image")));
            this.BtOK.Values.Text = "Застосувати";
            this.BtOK.Click += new System.EventHandler(this.BtOK_Click);
            // 
            // groupBoxForParams
            // 
            this.groupBoxForParams.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxForParams.Controls.Add(this.UpButton);
            this.groupBoxForParams.Controls.Add(this.DownButton);
            this.groupBoxForParams.Controls.Add(this.TextLeft);
            this.groupBoxForParams.Controls.Add(this.TextRight);
            this.groupBoxForParams.Controls.Add(this.SetColumnView);
            this.groupBoxForParams.Controls.Add(this.GetTreeDenom);
            this.groupBoxForParams.Controls.Add(this.ExcButton);
            this.groupBoxForParams.Controls.Add(this.GetButton);
            this.groupBoxForParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxForParams.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBoxForParams.Location = new System.Drawing.Point(3, 3);
            this.groupBoxForParams.Name = "groupBoxForParams";
            this.groupBoxForParams.Size = new System.Drawing.Size(824, 465);
            this.groupBoxForParams.TabIndex = 1;
            this.groupBoxForParams.TabStop = false;
            // 
            // UpButton
            // 
            this.UpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.UpButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.UpButton.Location = new System.Drawing.Point(254, 19);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(38, 38);
            this.UpButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.UpButton.TabIndex = 85;
            this.UpButton.Values.ExtraText = "Переместить строку вверх";
            this.UpButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("UpButton.Values.Image")));
            this.UpButton.Values.Text = "";
            this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
            // 
            // DownButton
            // 
            this.DownButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.DownButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.DownButton.Location = new System.Drawing.Point(217, 19);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(38, 38);
            this.DownButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.DownButton.TabIndex = 84;
            this.DownButton.Values.ExtraText = "Переместить строку вниз";
            this.DownButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("DownButton.Values.Image")));
            this.DownButton.Values.Text = "";
            this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
            // 
            // TextLeft
            // 
            this.TextLeft.AutoSize = false;
            this.TextLeft.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.TextLeft.Location = new System.Drawing.Point(3, 36);
            this.TextLeft.MaximumSize = new System.Drawing.Size(200, 100);
            this.TextLeft.Name = "TextLeft";
            this.TextLeft.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.TextLeft.Size = new System.Drawing.Size(187, 21);
            this.TextLeft.TabIndex = 83;
            this.TextLeft.Values.Text = "Список обраних колонок";
            // 
            // TextRight
            // 
            this.TextRight.AutoSize = false;
            this.TextRight.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.TextRight.Location = new System.Drawing.Point(637, 36);
            this.TextRight.MaximumSize = new System.Drawing.Size(200, 100);
            this.TextRight.Name = "TextRight";
            this.TextRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.TextRight.Size = new System.Drawing.Size(187, 21);
            this.TextRight.TabIndex = 82;
            this.TextRight.Values.Text = "Список можливих колонок";
            // 
            // SetColumnView
            // 
            this.SetColumnView.AllowUserToAddRows = false;
            this.SetColumnView.AllowUserToDeleteRows = false;
            this.SetColumnView.AllowUserToResizeRows = false;
            this.SetColumnView.ColumnHeadersHeight = 29;
            this.SetColumnView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.SetColumnView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.typedenomtext,
            this.typedenom,
            this.nameparam,
            this.paramdenom,
            this.withhistory});
            this.SetColumnView.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Mixed;
            this.SetColumnView.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            this.SetColumnView.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.SetColumnView.Location = new System.Drawing.Point(9, 63);
            this.SetColumnView.Name = "SetColumnView";
            this.SetColumnView.RowHeadersVisible = false;
            this.SetColumnView.RowHeadersWidth = 51;
            this.SetColumnView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SetColumnView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SetColumnView.Size = new System.Drawing.Size(411, 391);
            this.SetColumnView.TabIndex = 2;
            this.SetColumnView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.SetColumnView_CellPainting);
            this.SetColumnView.SelectionChanged += new System.EventHandler(this.SetColumnView_SelectionChanged);
            this.SetColumnView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SetColumnView_MouseClick);
            // 
            // GetTreeDenom
            // 
            this.GetTreeDenom.CheckBoxes = true;
            this.GetTreeDenom.Location = new System.Drawing.Point(426, 63);
            this.GetTreeDenom.Name = "GetTreeDenom";
            this.GetTreeDenom.Size = new System.Drawing.Size(389, 391);
            this.GetTreeDenom.TabIndex = 3;
            this.GetTreeDenom.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.GetTreeDenom_AfterCheck);
            this.GetTreeDenom.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.GetTreeDenom_BeforeCheck);
            // 
            // ExcButton
            // 
            this.ExcButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ExcButton.Location = new System.Drawing.Point(307, 19);
            this.ExcButton.Name = "ExcButton";
            this.ExcButton.Size = new System.Drawing.Size(113, 38);
            this.ExcButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.ExcButton.TabIndex = 1;
            this.ExcButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("ExcButton.Values.Image")));
            this.ExcButton.Values.Text = "Виключити";
            this.ExcButton.Click += new System.EventHandler(this.ExcButton_Click);
            // 
            // GetButton
            // 
            this.GetButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.GetButton.Location = new System.Drawing.Point(426, 19);
            this.GetButton.Name = "GetButton";
            this.GetButton.Size = new System.Drawing.Size(110, 38);
            this.GetButton.TabIndex = 1;
            this.GetButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("GetButton.Values.Image")));
            this.GetButton.Values.Text = "Відобразити";
            this.GetButton.Click += new System.EventHandler(this.GetButton_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 80F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Тип узла";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Name";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            this.dataGridViewTextBoxColumn2.Width = 125;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Описание колонки";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 300;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Параметр";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            this.dataGridViewTextBoxColumn4.Width = 125;
            // 
            // typedenomtext
            // 
            this.typedenomtext.FillWeight = 80F;
            this.typedenomtext.HeaderText = "Тип вузла";
            this.typedenomtext.MinimumWidth = 6;
            this.typedenomtext.Name = "typedenomtext";
            this.typedenomtext.ReadOnly = true;
            this.typedenomtext.Width = 125;
            // 
            // typedenom
            // 
            this.typedenom.HeaderText = "Name";
            this.typedenom.MinimumWidth = 6;
            this.typedenom.Name = "typedenom";
            this.typedenom.ReadOnly = true;
            this.typedenom.Visible = false;
            this.typedenom.Width = 125;
            // 
            // nameparam
            // 
            this.nameparam.HeaderText = "Опис колонки";
            this.nameparam.MinimumWidth = 6;
            this.nameparam.Name = "nameparam";
            this.nameparam.ReadOnly = true;
            this.nameparam.Width = 215;
            // 
            // paramdenom
            // 
            this.paramdenom.HeaderText = "Параметр";
            this.paramdenom.MinimumWidth = 6;
            this.paramdenom.Name = "paramdenom";
            this.paramdenom.ReadOnly = true;
            this.paramdenom.Visible = false;
            this.paramdenom.Width = 125;
            // 
            // withhistory
            // 
            this.withhistory.HeaderText = "Мітка часу";
            this.withhistory.Name = "withhistory";
            this.withhistory.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.withhistory.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.withhistory.Width = 70;
            // 
            // ColumnOptions_veldavo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 608);
            this.Controls.Add(this.kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ColumnOptions_veldavo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Налаштування відображення колонок";
            this.Load += new System.EventHandler(this.ColumnOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.groupBoxForChecks.ResumeLayout(false);
            this.groupBoxForChecks.PerformLayout();
            this.groupBoxForParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SetColumnView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
