namespace ARM
{
    partial class FormulaEditor
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormulaEditor));
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonSplitContainer1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.kryptonSplitContainer3 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.tbEditor = new System.Windows.Forms.RichTextBox();
            this.kryptonSplitContainer4 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.treeUsedObjects = new System.Windows.Forms.TreeView();
            this.kryptonComboBox1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.btnChangeMission = new System.Windows.Forms.ToolStripButton();
            this.imgFormula = new System.Windows.Forms.PictureBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.lblFormulaImage = new System.Windows.Forms.ToolStripLabel();
            this.btnLoadImage = new System.Windows.Forms.ToolStripButton();
            this.btnDelImage = new System.Windows.Forms.ToolStripButton();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnTmEndDown = new System.Windows.Forms.Button();
            this.btnTmEndUp = new System.Windows.Forms.Button();
            this.txtTmEndTest = new System.Windows.Forms.MaskedTextBox();
            this.btnTmBeginDown = new System.Windows.Forms.Button();
            this.btnTmBeginUp = new System.Windows.Forms.Button();
            this.txtTmBeginTest = new System.Windows.Forms.MaskedTextBox();
            this.labelSum = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnTest = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.dtpEndTest = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dtpBeginTest = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel4 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonWrapLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.kryptonSplitContainer2 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.tbcFormulaElements = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabPagePoints = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.split = new System.Windows.Forms.Splitter();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbValueType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lDr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbDirect = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.tabPageConst = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.treeViewConst = new System.Windows.Forms.TreeView();
            this.tabPageKoef = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.treeViewKoef = new System.Windows.Forms.TreeView();
            this.tabPageConfig = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPanel5 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblDescription = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cbFMode = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lFMode = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbRoundKoef = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lRoundKoef = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lRoundMode = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbRoundMode = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lPeriod = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbbPeriod = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.tsTariff = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.treeViewTariff = new System.Windows.Forms.TreeView();
            this.tarPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbClassU = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lTypeTar = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lClassU = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbTypeTariff = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.treeViewObjects = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btSave = new System.Windows.Forms.ToolStripButton();
            this.btCancel = new System.Windows.Forms.ToolStripButton();
            this.ofdImage = new System.Windows.Forms.OpenFileDialog();
            this.mnNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.treeViewFiders = new ARM.TreeControl();
            this.paramFilter = new ARM.Common.ParamFilter();
            this.trfFinder = new ARM.Common.TreeFinder();
            this.resSelect = new ARM.Common.ResSelect();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel1)).BeginInit();
            this.kryptonSplitContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel2)).BeginInit();
            this.kryptonSplitContainer1.Panel2.SuspendLayout();
            this.kryptonSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer3.Panel1)).BeginInit();
            this.kryptonSplitContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer3.Panel2)).BeginInit();
            this.kryptonSplitContainer3.Panel2.SuspendLayout();
            this.kryptonSplitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel1)).BeginInit();
            this.kryptonSplitContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel2)).BeginInit();
            this.kryptonSplitContainer4.Panel2.SuspendLayout();
            this.kryptonSplitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFormula)).BeginInit();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).BeginInit();
            this.kryptonPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer2.Panel1)).BeginInit();
            this.kryptonSplitContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer2.Panel2)).BeginInit();
            this.kryptonSplitContainer2.Panel2.SuspendLayout();
            this.kryptonSplitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbcFormulaElements)).BeginInit();
            this.tbcFormulaElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPagePoints)).BeginInit();
            this.tabPagePoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbValueType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDirect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPageConst)).BeginInit();
            this.tabPageConst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPageKoef)).BeginInit();
            this.tabPageKoef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPageConfig)).BeginInit();
            this.tabPageConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).BeginInit();
            this.kryptonPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRoundMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsTariff)).BeginInit();
            this.tsTariff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tarPanel)).BeginInit();
            this.tarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbClassU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeTariff)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.mnNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.kryptonSplitContainer1);
            this.kryptonPanel2.Controls.Add(this.toolStrip1);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new System.Drawing.Size(1295, 586);
            this.kryptonPanel2.TabIndex = 4;
            // 
            // kryptonSplitContainer1
            // 
            this.kryptonSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer1.Location = new System.Drawing.Point(0, 25);
            this.kryptonSplitContainer1.Name = "kryptonSplitContainer1";
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonSplitContainer3);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonLabel2);
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonPanel4);
            this.kryptonSplitContainer1.Panel2.Controls.Add(this.kryptonSplitContainer2);
            this.kryptonSplitContainer1.Panel2MinSize = 325;
            this.kryptonSplitContainer1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.kryptonSplitContainer1.Size = new System.Drawing.Size(1295, 561);
            this.kryptonSplitContainer1.SplitterDistance = 834;
            this.kryptonSplitContainer1.TabIndex = 33;
            // 
            // kryptonSplitContainer3
            // 
            this.kryptonSplitContainer3.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer3.Location = new System.Drawing.Point(0, 53);
            this.kryptonSplitContainer3.Name = "kryptonSplitContainer3";
            this.kryptonSplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.kryptonSplitContainer3.Panel1.Controls.Add(this.tbEditor);
            this.kryptonSplitContainer3.Panel2.Controls.Add(this.kryptonSplitContainer4);
            this.kryptonSplitContainer3.Panel2.Controls.Add(this.kryptonPanel3);
            this.kryptonSplitContainer3.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.kryptonSplitContainer3.Size = new System.Drawing.Size(834, 508);
            this.kryptonSplitContainer3.SplitterDistance = 175;
            this.kryptonSplitContainer3.TabIndex = 38;
            // 
            // tbEditor
            // 
            this.tbEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbEditor.Location = new System.Drawing.Point(0, 0);
            this.tbEditor.Name = "tbEditor";
            this.tbEditor.Size = new System.Drawing.Size(834, 175);
            this.tbEditor.TabIndex = 31;
            this.tbEditor.Text = "";
            this.tbEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbEditor_DragDrop);
            this.tbEditor.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbEditor_DragEnter);
            this.tbEditor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbEditor_MouseClick);
            this.tbEditor.TextChanged += new System.EventHandler(this.tbEditor_TextChanged);
            this.tbEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEditor_KeyDown);
            this.tbEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEditor_KeyPress);
            this.tbEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbEditor_KeyUp);
            // 
            // kryptonSplitContainer4
            // 
            this.kryptonSplitContainer4.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonSplitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer4.Location = new System.Drawing.Point(0, 0);
            this.kryptonSplitContainer4.Name = "kryptonSplitContainer4";
            this.kryptonSplitContainer4.Panel1.Controls.Add(this.treeUsedObjects);
            this.kryptonSplitContainer4.Panel1.Controls.Add(this.kryptonComboBox1);
            this.kryptonSplitContainer4.Panel1.Controls.Add(this.toolStrip3);
            this.kryptonSplitContainer4.Panel2.Controls.Add(this.imgFormula);
            this.kryptonSplitContainer4.Panel2.Controls.Add(this.toolStrip2);
            this.kryptonSplitContainer4.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.kryptonSplitContainer4.Size = new System.Drawing.Size(834, 294);
            this.kryptonSplitContainer4.SplitterDistance = 417;
            this.kryptonSplitContainer4.TabIndex = 42;
            // 
            // treeUsedObjects
            // 
            this.treeUsedObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeUsedObjects.HideSelection = false;
            this.treeUsedObjects.Location = new System.Drawing.Point(0, 25);
            this.treeUsedObjects.Name = "treeUsedObjects";
            this.treeUsedObjects.Size = new System.Drawing.Size(417, 269);
            this.treeUsedObjects.TabIndex = 42;
            this.treeUsedObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeUsedObjects_AfterSelect);
            this.treeUsedObjects.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeUsedObjects_MouseDoubleClick);
            // 
            // kryptonComboBox1
            // 
            this.kryptonComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kryptonComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonComboBox1.DropDownWidth = 57;
            this.kryptonComboBox1.Items.AddRange(new object[] {
            "30 мин.",
            "60 мин.",
            "сутки",
            "месяц"});
            this.kryptonComboBox1.Location = new System.Drawing.Point(61, -193);
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            this.kryptonComboBox1.Size = new System.Drawing.Size(130, 21);
            this.kryptonComboBox1.TabIndex = 40;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.btnChangeMission});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(417, 25);
            this.toolStrip3.TabIndex = 45;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(113, 22);
            this.toolStripLabel2.Text = "Объекты формулы";
            // 
            // btnChangeMission
            // 
            this.btnChangeMission.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnChangeMission.Image = global::ARM.Properties.Resources.apply16;
            this.btnChangeMission.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangeMission.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.btnChangeMission.Name = "btnChangeMission";
            this.btnChangeMission.Size = new System.Drawing.Size(23, 22);
            this.btnChangeMission.Text = "Изменить режим";
            this.btnChangeMission.Click += new System.EventHandler(this.btnChangeMission_Click);
            // 
            // imgFormula
            // 
            this.imgFormula.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.imgFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgFormula.Location = new System.Drawing.Point(0, 25);
            this.imgFormula.Name = "imgFormula";
            this.imgFormula.Size = new System.Drawing.Size(412, 269);
            this.imgFormula.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgFormula.TabIndex = 45;
            this.imgFormula.TabStop = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFormulaImage,
            this.btnLoadImage,
            this.btnDelImage});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(412, 25);
            this.toolStrip2.TabIndex = 44;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // lblFormulaImage
            // 
            this.lblFormulaImage.Name = "lblFormulaImage";
            this.lblFormulaImage.Size = new System.Drawing.Size(214, 22);
            this.lblFormulaImage.Text = "Графическое изображение формулы";
            // 
            // btnLoadImage
            // 
            this.btnLoadImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadImage.Image = global::ARM.Properties.Resources.edit_add;
            this.btnLoadImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadImage.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.btnLoadImage.Name = "btnLoadImage";
            this.btnLoadImage.Size = new System.Drawing.Size(23, 22);
            this.btnLoadImage.Text = "Сохранить";
            this.btnLoadImage.Click += new System.EventHandler(this.btnLoadImage_Click);
            // 
            // btnDelImage
            // 
            this.btnDelImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelImage.Image = global::ARM.Properties.Resources.Delete24;
            this.btnDelImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelImage.Name = "btnDelImage";
            this.btnDelImage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnDelImage.Size = new System.Drawing.Size(23, 22);
            this.btnDelImage.Text = "Удалить формулу";
            this.btnDelImage.Click += new System.EventHandler(this.btnDelImage_Click);
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.btnTmEndDown);
            this.kryptonPanel3.Controls.Add(this.btnTmEndUp);
            this.kryptonPanel3.Controls.Add(this.txtTmEndTest);
            this.kryptonPanel3.Controls.Add(this.btnTmBeginDown);
            this.kryptonPanel3.Controls.Add(this.btnTmBeginUp);
            this.kryptonPanel3.Controls.Add(this.txtTmBeginTest);
            this.kryptonPanel3.Controls.Add(this.labelSum);
            this.kryptonPanel3.Controls.Add(this.btnTest);
            this.kryptonPanel3.Controls.Add(this.dtpEndTest);
            this.kryptonPanel3.Controls.Add(this.dtpBeginTest);
            this.kryptonPanel3.Controls.Add(this.kryptonLabel6);
            this.kryptonPanel3.Controls.Add(this.kryptonLabel5);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 294);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Size = new System.Drawing.Size(834, 34);
            this.kryptonPanel3.TabIndex = 41;
            // 
            // btnTmEndDown
            // 
            this.btnTmEndDown.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnTmEndDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTmEndDown.Image = global::ARM.Properties.Resources.down33;
            this.btnTmEndDown.Location = new System.Drawing.Point(461, 17);
            this.btnTmEndDown.Name = "btnTmEndDown";
            this.btnTmEndDown.Size = new System.Drawing.Size(18, 10);
            this.btnTmEndDown.TabIndex = 79;
            this.btnTmEndDown.UseVisualStyleBackColor = false;
            this.btnTmEndDown.Click += new System.EventHandler(this.btnTmEndDown_Click);
            // 
            // btnTmEndUp
            // 
            this.btnTmEndUp.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnTmEndUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTmEndUp.Image = global::ARM.Properties.Resources.up3;
            this.btnTmEndUp.Location = new System.Drawing.Point(461, 7);
            this.btnTmEndUp.Name = "btnTmEndUp";
            this.btnTmEndUp.Size = new System.Drawing.Size(18, 10);
            this.btnTmEndUp.TabIndex = 78;
            this.btnTmEndUp.UseVisualStyleBackColor = false;
            this.btnTmEndUp.Click += new System.EventHandler(this.btnTmEndUp_Click);
            // 
            // txtTmEndTest
            // 
            this.txtTmEndTest.Location = new System.Drawing.Point(412, 7);
            this.txtTmEndTest.Mask = "00:00";
            this.txtTmEndTest.Name = "txtTmEndTest";
            this.txtTmEndTest.Size = new System.Drawing.Size(50, 20);
            this.txtTmEndTest.TabIndex = 77;
            this.txtTmEndTest.Text = "0000";
            this.txtTmEndTest.ValidatingType = typeof(System.DateTime);
            this.txtTmEndTest.TextChanged += new System.EventHandler(this.txtTm_TextChanged);
            // 
            // btnTmBeginDown
            // 
            this.btnTmBeginDown.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnTmBeginDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTmBeginDown.Image = global::ARM.Properties.Resources.down33;
            this.btnTmBeginDown.Location = new System.Drawing.Point(238, 17);
            this.btnTmBeginDown.Name = "btnTmBeginDown";
            this.btnTmBeginDown.Size = new System.Drawing.Size(18, 10);
            this.btnTmBeginDown.TabIndex = 76;
            this.btnTmBeginDown.UseVisualStyleBackColor = false;
            this.btnTmBeginDown.Click += new System.EventHandler(this.btnTmBeginDown_Click);
            // 
            // btnTmBeginUp
            // 
            this.btnTmBeginUp.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnTmBeginUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTmBeginUp.Image = global::ARM.Properties.Resources.up3;
            this.btnTmBeginUp.Location = new System.Drawing.Point(238, 7);
            this.btnTmBeginUp.Name = "btnTmBeginUp";
            this.btnTmBeginUp.Size = new System.Drawing.Size(18, 10);
            this.btnTmBeginUp.TabIndex = 75;
            this.btnTmBeginUp.UseVisualStyleBackColor = false;
            this.btnTmBeginUp.Click += new System.EventHandler(this.btnTmBeginUp_Click);
            // 
            // txtTmBeginTest
            // 
            this.txtTmBeginTest.Location = new System.Drawing.Point(189, 7);
            this.txtTmBeginTest.Mask = "00:00";
            this.txtTmBeginTest.Name = "txtTmBeginTest";
            this.txtTmBeginTest.Size = new System.Drawing.Size(50, 20);
            this.txtTmBeginTest.TabIndex = 74;
            this.txtTmBeginTest.Text = "0000";
            this.txtTmBeginTest.ValidatingType = typeof(System.DateTime);
            this.txtTmBeginTest.TextChanged += new System.EventHandler(this.txtTm_TextChanged);
            // 
            // labelSum
            // 
            this.labelSum.Location = new System.Drawing.Point(567, 7);
            this.labelSum.Name = "labelSum";
            this.labelSum.Size = new System.Drawing.Size(50, 20);
            this.labelSum.TabIndex = 45;
            this.labelSum.Values.Text = "Cумма:";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(485, 6);
            this.btnTest.Name = "btnTest";
            this.btnTest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnTest.Size = new System.Drawing.Size(80, 24);
            this.btnTest.TabIndex = 44;
            this.btnTest.Values.Text = "Проверить";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // dtpEndTest
            // 
            this.dtpEndTest.CalendarTodayDate = new System.DateTime(2013, 7, 17, 0, 0, 0, 0);
            this.dtpEndTest.Location = new System.Drawing.Point(291, 7);
            this.dtpEndTest.Name = "dtpEndTest";
            this.dtpEndTest.Size = new System.Drawing.Size(115, 21);
            this.dtpEndTest.TabIndex = 42;
            // 
            // dtpBeginTest
            // 
            this.dtpBeginTest.CalendarTodayDate = new System.DateTime(2013, 7, 17, 0, 0, 0, 0);
            this.dtpBeginTest.Location = new System.Drawing.Point(68, 7);
            this.dtpBeginTest.Name = "dtpBeginTest";
            this.dtpBeginTest.Size = new System.Drawing.Size(115, 21);
            this.dtpBeginTest.TabIndex = 40;
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.Location = new System.Drawing.Point(262, 8);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(25, 20);
            this.kryptonLabel6.TabIndex = 43;
            this.kryptonLabel6.Values.Text = "по";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(3, 7);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(63, 20);
            this.kryptonLabel5.TabIndex = 41;
            this.kryptonLabel5.Values.Text = "Период с";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonLabel2.Location = new System.Drawing.Point(0, 33);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(834, 20);
            this.kryptonLabel2.TabIndex = 34;
            this.kryptonLabel2.Values.Text = "Формула";
            // 
            // kryptonPanel4
            // 
            this.kryptonPanel4.Controls.Add(this.kryptonWrapLabel2);
            this.kryptonPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel4.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel4.Name = "kryptonPanel4";
            this.kryptonPanel4.Size = new System.Drawing.Size(834, 33);
            this.kryptonPanel4.TabIndex = 32;
            // 
            // kryptonWrapLabel2
            // 
            this.kryptonWrapLabel2.AutoSize = false;
            this.kryptonWrapLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonWrapLabel2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kryptonWrapLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.kryptonWrapLabel2.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.kryptonWrapLabel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonWrapLabel2.Name = "kryptonWrapLabel2";
            this.kryptonWrapLabel2.Size = new System.Drawing.Size(834, 34);
            this.kryptonWrapLabel2.Text = resources.GetString("kryptonWrapLabel2.Text");
            // 
            // kryptonSplitContainer2
            // 
            this.kryptonSplitContainer2.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.kryptonSplitContainer2.Name = "kryptonSplitContainer2";
            this.kryptonSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.kryptonSplitContainer2.Panel1.Controls.Add(this.tbcFormulaElements);
            this.kryptonSplitContainer2.Panel1.Controls.Add(this.kryptonWrapLabel1);
            this.kryptonSplitContainer2.Panel1.Controls.Add(this.kryptonLabel1);
            this.kryptonSplitContainer2.Panel2.Controls.Add(this.treeViewObjects);
            this.kryptonSplitContainer2.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.kryptonSplitContainer2.Size = new System.Drawing.Size(456, 561);
            this.kryptonSplitContainer2.SplitterDistance = 376;
            this.kryptonSplitContainer2.TabIndex = 37;
            // 
            // tbcFormulaElements
            // 
            this.tbcFormulaElements.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tbcFormulaElements.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tbcFormulaElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFormulaElements.Location = new System.Drawing.Point(0, 53);
            this.tbcFormulaElements.Name = "tbcFormulaElements";
            this.tbcFormulaElements.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabPagePoints,
            this.tabPageConst,
            this.tabPageKoef,
            this.tabPageConfig,
            this.tsTariff});
            this.tbcFormulaElements.SelectedIndex = 0;
            this.tbcFormulaElements.Size = new System.Drawing.Size(456, 323);
            this.tbcFormulaElements.TabIndex = 39;
            this.tbcFormulaElements.SelectedPageChanged += new System.EventHandler(this.tbcFormulaElements_SelectedIndexChanged);
            // 
            // tabPagePoints
            // 
            this.tabPagePoints.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPagePoints.Controls.Add(this.split);
            this.tabPagePoints.Controls.Add(this.treeViewFiders);
            this.tabPagePoints.Controls.Add(this.paramFilter);
            this.tabPagePoints.Controls.Add(this.trfFinder);
            this.tabPagePoints.Controls.Add(this.kryptonPanel1);
            this.tabPagePoints.Controls.Add(this.resSelect);
            this.tabPagePoints.Flags = 65534;
            this.tabPagePoints.LastVisibleSet = true;
            this.tabPagePoints.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPagePoints.Name = "tabPagePoints";
            this.tabPagePoints.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePoints.Size = new System.Drawing.Size(454, 296);
            this.tabPagePoints.Text = "Точки учета";
            this.tabPagePoints.ToolTipTitle = "Page ToolTip";
            this.tabPagePoints.UniqueName = "A57930694FC14D27B197D0494F569CDA";
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.split.Location = new System.Drawing.Point(3, 242);
            this.split.MinSize = 70;
            this.split.Name = "split";
            this.split.Size = new System.Drawing.Size(448, 2);
            this.split.TabIndex = 46;
            this.split.TabStop = false;
            this.split.Visible = false;
            this.split.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.split_SplitterMoved);
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonLabel9);
            this.kryptonPanel1.Controls.Add(this.cbValueType);
            this.kryptonPanel1.Controls.Add(this.lDr);
            this.kryptonPanel1.Controls.Add(this.cbDirect);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel1.Location = new System.Drawing.Point(3, 244);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(448, 49);
            this.kryptonPanel1.TabIndex = 37;
            // 
            // kryptonLabel9
            // 
            this.kryptonLabel9.Location = new System.Drawing.Point(3, 26);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new System.Drawing.Size(65, 20);
            this.kryptonLabel9.TabIndex = 37;
            this.kryptonLabel9.Values.Text = "Значение";
            // 
            // cbValueType
            // 
            this.cbValueType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbValueType.DropDownWidth = 180;
            this.cbValueType.Location = new System.Drawing.Point(89, 25);
            this.cbValueType.Name = "cbValueType";
            this.cbValueType.Size = new System.Drawing.Size(354, 21);
            this.cbValueType.TabIndex = 38;
            // 
            // lDr
            // 
            this.lDr.Location = new System.Drawing.Point(3, 4);
            this.lDr.Name = "lDr";
            this.lDr.Size = new System.Drawing.Size(87, 20);
            this.lDr.TabIndex = 35;
            this.lDr.Values.Text = "Направление";
            // 
            // cbDirect
            // 
            this.cbDirect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirect.DropDownWidth = 57;
            this.cbDirect.Location = new System.Drawing.Point(89, 3);
            this.cbDirect.Name = "cbDirect";
            this.cbDirect.Size = new System.Drawing.Size(354, 21);
            this.cbDirect.TabIndex = 36;
            // 
            // tabPageConst
            // 
            this.tabPageConst.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPageConst.Controls.Add(this.treeViewConst);
            this.tabPageConst.Flags = 65534;
            this.tabPageConst.LastVisibleSet = true;
            this.tabPageConst.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPageConst.Name = "tabPageConst";
            this.tabPageConst.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConst.Size = new System.Drawing.Size(454, 296);
            this.tabPageConst.Text = "Константы";
            this.tabPageConst.ToolTipTitle = "Page ToolTip";
            this.tabPageConst.UniqueName = "4B0C127ADE114D8BCEAA5F88A9BB990D";
            // 
            // treeViewConst
            // 
            this.treeViewConst.AllowDrop = true;
            this.treeViewConst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewConst.Location = new System.Drawing.Point(3, 3);
            this.treeViewConst.Name = "treeViewConst";
            this.treeViewConst.Size = new System.Drawing.Size(448, 290);
            this.treeViewConst.TabIndex = 33;
            this.treeViewConst.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFiders_ItemDrag);
            this.treeViewConst.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // tabPageKoef
            // 
            this.tabPageKoef.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPageKoef.Controls.Add(this.treeViewKoef);
            this.tabPageKoef.Flags = 65534;
            this.tabPageKoef.LastVisibleSet = true;
            this.tabPageKoef.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPageKoef.Name = "tabPageKoef";
            this.tabPageKoef.Size = new System.Drawing.Size(448, 297);
            this.tabPageKoef.Text = "Коэффициенты";
            this.tabPageKoef.ToolTipTitle = "Page ToolTip";
            this.tabPageKoef.UniqueName = "3D8EE85846C24BDABC8C84E13D1DAFF7";
            // 
            // treeViewKoef
            // 
            this.treeViewKoef.AllowDrop = true;
            this.treeViewKoef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewKoef.Location = new System.Drawing.Point(0, 0);
            this.treeViewKoef.Name = "treeViewKoef";
            this.treeViewKoef.Size = new System.Drawing.Size(448, 297);
            this.treeViewKoef.TabIndex = 34;
            this.treeViewKoef.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFiders_ItemDrag);
            this.treeViewKoef.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // tabPageConfig
            // 
            this.tabPageConfig.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPageConfig.Controls.Add(this.kryptonPanel5);
            this.tabPageConfig.Flags = 65534;
            this.tabPageConfig.LastVisibleSet = true;
            this.tabPageConfig.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPageConfig.Name = "tabPageConfig";
            this.tabPageConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConfig.Size = new System.Drawing.Size(454, 296);
            this.tabPageConfig.Text = "Настройки";
            this.tabPageConfig.ToolTipTitle = "Page ToolTip";
            this.tabPageConfig.UniqueName = "468768D60F964ED2A8969F2F69795498";
            // 
            // kryptonPanel5
            // 
            this.kryptonPanel5.Controls.Add(this.lblDescription);
            this.kryptonPanel5.Controls.Add(this.cbFMode);
            this.kryptonPanel5.Controls.Add(this.lFMode);
            this.kryptonPanel5.Controls.Add(this.tbRoundKoef);
            this.kryptonPanel5.Controls.Add(this.lRoundKoef);
            this.kryptonPanel5.Controls.Add(this.lRoundMode);
            this.kryptonPanel5.Controls.Add(this.cbRoundMode);
            this.kryptonPanel5.Controls.Add(this.lPeriod);
            this.kryptonPanel5.Controls.Add(this.cbbPeriod);
            this.kryptonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel5.Location = new System.Drawing.Point(3, 3);
            this.kryptonPanel5.Name = "kryptonPanel5";
            this.kryptonPanel5.Size = new System.Drawing.Size(448, 290);
            this.kryptonPanel5.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = false;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDescription.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.lblDescription.Location = new System.Drawing.Point(0, 233);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(448, 57);
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cbFMode
            // 
            this.cbFMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFMode.DropDownWidth = 57;
            this.cbFMode.Items.AddRange(new object[] {
            "0 авт",
            "1 ручн",
            "2 до текущих суток"});
            this.cbFMode.Location = new System.Drawing.Point(190, 86);
            this.cbFMode.Name = "cbFMode";
            this.cbFMode.Size = new System.Drawing.Size(184, 21);
            this.cbFMode.TabIndex = 50;
            // 
            // lFMode
            // 
            this.lFMode.Location = new System.Drawing.Point(6, 86);
            this.lFMode.Name = "lFMode";
            this.lFMode.Size = new System.Drawing.Size(104, 20);
            this.lFMode.TabIndex = 49;
            this.lFMode.Values.Text = "Режим расчетов";
            // 
            // tbRoundKoef
            // 
            this.tbRoundKoef.Location = new System.Drawing.Point(191, 60);
            this.tbRoundKoef.Name = "tbRoundKoef";
            this.tbRoundKoef.Size = new System.Drawing.Size(183, 23);
            this.tbRoundKoef.TabIndex = 48;
            this.tbRoundKoef.Text = "1";
            this.tbRoundKoef.Enter += new System.EventHandler(this.tbRoundKoef_Enter);
            this.tbRoundKoef.Leave += new System.EventHandler(this.tbRoundKoef_Leave);
            // 
            // lRoundKoef
            // 
            this.lRoundKoef.Location = new System.Drawing.Point(6, 60);
            this.lRoundKoef.Name = "lRoundKoef";
            this.lRoundKoef.Size = new System.Drawing.Size(156, 20);
            this.lRoundKoef.TabIndex = 47;
            this.lRoundKoef.Values.Text = "Коэффициент округления";
            // 
            // lRoundMode
            // 
            this.lRoundMode.Location = new System.Drawing.Point(6, 33);
            this.lRoundMode.Name = "lRoundMode";
            this.lRoundMode.Size = new System.Drawing.Size(78, 20);
            this.lRoundMode.TabIndex = 46;
            this.lRoundMode.Values.Text = "Округление";
            // 
            // cbRoundMode
            // 
            this.cbRoundMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoundMode.DropDownWidth = 250;
            this.cbRoundMode.Items.AddRange(new object[] {
            "Без округления",
            "Округление с переносом",
            "Перенос в рамках дня",
            "Округление с переносом (только день)",
            "Перенос в рамках дня (не превышающий)",
            "Перенос в рамках дня (банковский)",
            "Перенос в рамках дня с отрицательными (не превышающий)"});
            this.cbRoundMode.Location = new System.Drawing.Point(90, 33);
            this.cbRoundMode.Name = "cbRoundMode";
            this.cbRoundMode.Size = new System.Drawing.Size(284, 21);
            this.cbRoundMode.TabIndex = 45;
            this.cbRoundMode.SelectedIndexChanged += new System.EventHandler(this.cbRoundMode_SelectedIndexChanged);
            // 
            // lPeriod
            // 
            this.lPeriod.Location = new System.Drawing.Point(6, 6);
            this.lPeriod.Name = "lPeriod";
            this.lPeriod.Size = new System.Drawing.Size(180, 20);
            this.lPeriod.TabIndex = 44;
            this.lPeriod.Values.Text = "Период интеграции формулы";
            // 
            // cbbPeriod
            // 
            this.cbbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPeriod.DropDownWidth = 57;
            this.cbbPeriod.Location = new System.Drawing.Point(190, 6);
            this.cbbPeriod.Name = "cbbPeriod";
            this.cbbPeriod.Size = new System.Drawing.Size(184, 21);
            this.cbbPeriod.TabIndex = 43;
            // 
            // tsTariff
            // 
            this.tsTariff.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsTariff.Controls.Add(this.treeViewTariff);
            this.tsTariff.Controls.Add(this.tarPanel);
            this.tsTariff.Flags = 65534;
            this.tsTariff.LastVisibleSet = true;
            this.tsTariff.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsTariff.Name = "tsTariff";
            this.tsTariff.Padding = new System.Windows.Forms.Padding(3);
            this.tsTariff.Size = new System.Drawing.Size(448, 297);
            this.tsTariff.Text = "Тариф";
            this.tsTariff.ToolTipTitle = "Page ToolTip";
            this.tsTariff.UniqueName = "0BFEADA7BFA34DAE109321425CE20ABB";
            // 
            // treeViewTariff
            // 
            this.treeViewTariff.AllowDrop = true;
            this.treeViewTariff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTariff.Location = new System.Drawing.Point(3, 3);
            this.treeViewTariff.Name = "treeViewTariff";
            this.treeViewTariff.Size = new System.Drawing.Size(442, 242);
            this.treeViewTariff.TabIndex = 45;
            this.treeViewTariff.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFiders_ItemDrag);
            this.treeViewTariff.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeUsedObjects_MouseDoubleClick);
            // 
            // tarPanel
            // 
            this.tarPanel.Controls.Add(this.cbClassU);
            this.tarPanel.Controls.Add(this.lTypeTar);
            this.tarPanel.Controls.Add(this.lClassU);
            this.tarPanel.Controls.Add(this.cbTypeTariff);
            this.tarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tarPanel.Location = new System.Drawing.Point(3, 245);
            this.tarPanel.Name = "tarPanel";
            this.tarPanel.Size = new System.Drawing.Size(442, 49);
            this.tarPanel.TabIndex = 46;
            // 
            // cbClassU
            // 
            this.cbClassU.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClassU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClassU.DropDownWidth = 57;
            this.cbClassU.Location = new System.Drawing.Point(123, 25);
            this.cbClassU.Name = "cbClassU";
            this.cbClassU.Size = new System.Drawing.Size(314, 21);
            this.cbClassU.TabIndex = 38;
            // 
            // lTypeTar
            // 
            this.lTypeTar.Location = new System.Drawing.Point(3, 6);
            this.lTypeTar.Name = "lTypeTar";
            this.lTypeTar.Size = new System.Drawing.Size(75, 20);
            this.lTypeTar.TabIndex = 37;
            this.lTypeTar.Values.Text = "Тип тарифа";
            // 
            // lClassU
            // 
            this.lClassU.Location = new System.Drawing.Point(3, 25);
            this.lClassU.Name = "lClassU";
            this.lClassU.Size = new System.Drawing.Size(116, 20);
            this.lClassU.TabIndex = 35;
            this.lClassU.Values.Text = "Класс напряжения";
            // 
            // cbTypeTariff
            // 
            this.cbTypeTariff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTypeTariff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeTariff.DropDownWidth = 57;
            this.cbTypeTariff.Items.AddRange(new object[] {
            "Фактический",
            "Прогнозный",
            "Ставка акцизного налога",
            "доп.1",
            "доп.2",
            "доп.3"});
            this.cbTypeTariff.Location = new System.Drawing.Point(123, 3);
            this.cbTypeTariff.Name = "cbTypeTariff";
            this.cbTypeTariff.Size = new System.Drawing.Size(314, 21);
            this.cbTypeTariff.TabIndex = 36;
            // 
            // kryptonWrapLabel1
            // 
            this.kryptonWrapLabel1.AutoSize = false;
            this.kryptonWrapLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonWrapLabel1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kryptonWrapLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.kryptonWrapLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.kryptonWrapLabel1.Location = new System.Drawing.Point(0, 20);
            this.kryptonWrapLabel1.Name = "kryptonWrapLabel1";
            this.kryptonWrapLabel1.Size = new System.Drawing.Size(456, 33);
            this.kryptonWrapLabel1.Text = "Для добавление элемента в формулу используйте двойное нажатие кнопки мыши, либо перетаскивание";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonLabel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(456, 20);
            this.kryptonLabel1.TabIndex = 33;
            this.kryptonLabel1.Values.Text = "Доступные элементы формулы";
            // 
            // treeViewObjects
            // 
            this.treeViewObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewObjects.Location = new System.Drawing.Point(0, 0);
            this.treeViewObjects.Name = "treeViewObjects";
            this.treeViewObjects.Size = new System.Drawing.Size(456, 180);
            this.treeViewObjects.TabIndex = 36;
            this.treeViewObjects.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFiders_ItemDrag);
            this.treeViewObjects.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btSave,
            this.btCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1295, 25);
            this.toolStrip1.TabIndex = 30;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btSave
            // 
            this.btSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSave.Image = global::ARM.Properties.Resources.Save24;
            this.btSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(23, 22);
            this.btSave.Text = "Сохранить";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btCancel
            // 
            this.btCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btCancel.Image = global::ARM.Properties.Resources.cancel;
            this.btCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(23, 22);
            this.btCancel.Text = "Отмена";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // ofdImage
            // 
            this.ofdImage.Filter = "Изображения (*.bmp;*.jpg;*.jpeg;*.png;*.gif)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;";
            // 
            // mnNode
            // 
            this.mnNode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.mnNode.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnRefresh});
            this.mnNode.Name = "firmMenu";
            this.mnNode.Size = new System.Drawing.Size(127, 30);
            // 
            // mnRefresh
            // 
            this.mnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnRefresh.Image")));
            this.mnRefresh.Name = "mnRefresh";
            this.mnRefresh.Size = new System.Drawing.Size(126, 26);
            this.mnRefresh.Text = "Оновити";
            this.mnRefresh.Click += new System.EventHandler(this.mnRefresh_Click);
            // 
            // treeViewFiders
            // 
            this.treeViewFiders.AllowNodeDragDrop = false;
            this.treeViewFiders.BackColor = System.Drawing.Color.Transparent;
            this.treeViewFiders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFiders.FilterNodes = null;
            this.treeViewFiders.Location = new System.Drawing.Point(3, 104);
            this.treeViewFiders.Name = "treeViewFiders";
            this.treeViewFiders.NodeHintText = "";
            this.treeViewFiders.OnFilterMode = false;
            this.treeViewFiders.SelectedNode = null;
            this.treeViewFiders.SelectType = ARM.TreeControl.eSelectType.Uzels;
            this.treeViewFiders.ShowFilter = false;
            this.treeViewFiders.Size = new System.Drawing.Size(448, 140);
            this.treeViewFiders.sortBtn = null;
            this.treeViewFiders.TabIndex = 44;
            this.treeViewFiders.TreeDM = null;
            this.treeViewFiders.Type = ARM.TreeControl.eTreeType.ConfTree;
            this.treeViewFiders.UseMultiSelect = false;
            // 
            // paramFilter
            // 
            this.paramFilter.BackColor = System.Drawing.Color.Transparent;
            this.paramFilter.Collapsed = true;
            this.paramFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramFilter.Location = new System.Drawing.Point(3, 78);
            this.paramFilter.Name = "paramFilter";
            this.paramFilter.ShowSortButton = true;
            this.paramFilter.Size = new System.Drawing.Size(448, 26);
            this.paramFilter.TabIndex = 45;
            this.paramFilter.SizeChanged += new System.EventHandler(this.paramFilter_SizeChanged);
            // 
            // trfFinder
            // 
            this.trfFinder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfFinder.Collapsed = true;
            this.trfFinder.Dock = System.Windows.Forms.DockStyle.Top;
            this.trfFinder.Location = new System.Drawing.Point(3, 55);
            this.trfFinder.Name = "trfFinder";
            this.trfFinder.Size = new System.Drawing.Size(448, 23);
            this.trfFinder.TabIndex = 43;
            this.trfFinder.Tree = null;
            // 
            // resSelect
            // 
            this.resSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resSelect.Collapsed = false;
            this.resSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.resSelect.Location = new System.Drawing.Point(3, 3);
            this.resSelect.Name = "resSelect";
            this.resSelect.SelectedValue = 0;
            this.resSelect.Size = new System.Drawing.Size(448, 52);
            this.resSelect.TabIndex = 41;
            this.resSelect.Visible = false;
            this.resSelect.CbbChangeIndexEvent += new System.EventHandler(this.resSelect_CbbChangeIndexEvent);
            // 
            // FormulaEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1295, 586);
            this.Controls.Add(this.kryptonPanel2);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormulaEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Формула расчета значения ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormulaEditor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormulaEditor_FormClosed);
            this.Load += new System.EventHandler(this.FormulaEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            this.kryptonPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel1)).EndInit();
            this.kryptonSplitContainer1.Panel1.ResumeLayout(false);
            this.kryptonSplitContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel2)).EndInit();
            this.kryptonSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).EndInit();
            this.kryptonSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer3.Panel1)).EndInit();
            this.kryptonSplitContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer3.Panel2)).EndInit();
            this.kryptonSplitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer3)).EndInit();
            this.kryptonSplitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel1)).EndInit();
            this.kryptonSplitContainer4.Panel1.ResumeLayout(false);
            this.kryptonSplitContainer4.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel2)).EndInit();
            this.kryptonSplitContainer4.Panel2.ResumeLayout(false);
            this.kryptonSplitContainer4.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4)).EndInit();
            this.kryptonSplitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFormula)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            this.kryptonPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).EndInit();
            this.kryptonPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer2.Panel1)).EndInit();
            this.kryptonSplitContainer2.Panel1.ResumeLayout(false);
            this.kryptonSplitContainer2.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer2.Panel2)).EndInit();
            this.kryptonSplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer2)).EndInit();
            this.kryptonSplitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbcFormulaElements)).EndInit();
            this.tbcFormulaElements.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPagePoints)).EndInit();
            this.tabPagePoints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbValueType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDirect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPageConst)).EndInit();
            this.tabPageConst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPageKoef)).EndInit();
            this.tabPageKoef.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPageConfig)).EndInit();
            this.tabPageConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).EndInit();
            this.kryptonPanel5.ResumeLayout(false);
            this.kryptonPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRoundMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsTariff)).EndInit();
            this.tsTariff.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tarPanel)).EndInit();
            this.tarPanel.ResumeLayout(false);
            this.tarPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbClassU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeTariff)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.mnNode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btSave;
        private System.Windows.Forms.ToolStripButton btCancel;
        private System.Windows.Forms.RichTextBox tbEditor;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel1;
        private System.Windows.Forms.TreeView treeViewObjects;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer2;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbDirect;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer3;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel2;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tbcFormulaElements;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPagePoints;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPageConst;
        private System.Windows.Forms.TreeView treeViewConst;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelSum;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnTest;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtpEndTest;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtpBeginTest;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer4;
        private System.Windows.Forms.TreeView treeUsedObjects;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lPeriod;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbPeriod;
        private System.Windows.Forms.OpenFileDialog ofdImage;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnLoadImage;
        private System.Windows.Forms.ToolStripButton btnDelImage;
        private System.Windows.Forms.ToolStripLabel lblFormulaImage;
        private System.Windows.Forms.PictureBox imgFormula;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton btnChangeMission;
        private System.Windows.Forms.Button btnTmEndDown;
        private System.Windows.Forms.Button btnTmEndUp;
        private System.Windows.Forms.MaskedTextBox txtTmEndTest;
        private System.Windows.Forms.Button btnTmBeginDown;
        private System.Windows.Forms.Button btnTmBeginUp;
        private System.Windows.Forms.MaskedTextBox txtTmBeginTest;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPageKoef;
        private System.Windows.Forms.TreeView treeViewKoef;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel4;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPageConfig;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lRoundMode;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbRoundMode;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbRoundKoef;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lRoundKoef;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel9;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbValueType;
        private ARM.Common.ResSelect resSelect;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lFMode;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbFMode;
        private ARM.Common.TreeFinder trfFinder;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lblDescription;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsTariff;
        private System.Windows.Forms.TreeView treeViewTariff;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel tarPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTypeTar;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lClassU;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbTypeTariff;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbClassU;
        private ARM.TreeControl treeViewFiders;
        private ARM.Common.ParamFilter paramFilter;
        private System.Windows.Forms.Splitter split;
        private System.Windows.Forms.ContextMenuStrip mnNode;
        private System.Windows.Forms.ToolStripMenuItem mnRefresh;
    }
}
