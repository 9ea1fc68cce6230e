namespace ARM.Conf
{
    partial class ScriptErrorF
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptErrorF));
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.edError = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.edName = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbbPriority = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblErrorCode = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblPriority = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblDescr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblScriptName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edRes = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.tabEmail = new System.Windows.Forms.TabPage();
            this.panEmail = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbTelegram = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbMail = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbMail = new System.Windows.Forms.GroupBox();
            this.cbRepeatMail = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.edTmMail = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lTmMail = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtEmail = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtBody = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblBody = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtSubject = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblSubject = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnDelEmail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnAddEmail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lstEmails = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.tabSMS = new System.Windows.Forms.TabPage();
            this.panSMS = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbSMS = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbSMS = new System.Windows.Forms.GroupBox();
            this.cbRepeatSms = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.edTmSms = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lTmSms = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbSmsPoint = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblSmsMessage = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbSmsMessage = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.labelSmsRs = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbAutoTags = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lTags = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btAddTag = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.tabCtrl.SuspendLayout();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPriority)).BeginInit();
            this.tabEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panEmail)).BeginInit();
            this.panEmail.SuspendLayout();
            this.grbMail.SuspendLayout();
            this.tabSMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSMS)).BeginInit();
            this.panSMS.SuspendLayout();
            this.grbSMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmsPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoTags)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.tabCtrl);
            this.kryptonPanel.Controls.Add(this.btOK);
            this.kryptonPanel.Controls.Add(this.btCancel);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(541, 431);
            this.kryptonPanel.TabIndex = 0;
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabMain);
            this.tabCtrl.Controls.Add(this.tabEmail);
            this.tabCtrl.Controls.Add(this.tabSMS);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(541, 388);
            this.tabCtrl.TabIndex = 95;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.kryptonPanel3);
            this.tabMain.Location = new System.Drawing.Point(4, 22);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new System.Drawing.Size(533, 355);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Основные";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.edError);
            this.kryptonPanel3.Controls.Add(this.edName);
            this.kryptonPanel3.Controls.Add(this.cbbPriority);
            this.kryptonPanel3.Controls.Add(this.lblErrorCode);
            this.kryptonPanel3.Controls.Add(this.lblPriority);
            this.kryptonPanel3.Controls.Add(this.lblDescr);
            this.kryptonPanel3.Controls.Add(this.lblScriptName);
            this.kryptonPanel3.Controls.Add(this.edRes);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)50;
            this.kryptonPanel3.Size = new System.Drawing.Size(533, 355);
            this.kryptonPanel3.TabIndex = 1;
            // 
            // edError
            // 
            this.edError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edError.Location = new System.Drawing.Point(128, 70);
            this.edError.Name = "edError";
            this.edError.Size = new System.Drawing.Size(386, 23);
            this.edError.TabIndex = 2;
            this.edError.TextChanged += new System.EventHandler(this.edError_TextChanged);
            // 
            // edName
            // 
            this.edName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edName.DropDownWidth = 297;
            this.edName.Location = new System.Drawing.Point(128, 15);
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(386, 21);
            this.edName.TabIndex = 0;
            this.edName.SelectedIndexChanged += new System.EventHandler(this.edName_SelectedIndexChanged);
            // 
            // cbbPriority
            // 
            this.cbbPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPriority.DropDownWidth = 297;
            this.cbbPriority.Location = new System.Drawing.Point(128, 96);
            this.cbbPriority.Name = "cbbPriority";
            this.cbbPriority.Size = new System.Drawing.Size(386, 21);
            this.cbbPriority.TabIndex = 3;
            this.cbbPriority.SelectedIndexChanged += new System.EventHandler(this.cbbPriority_SelectedIndexChanged);
            // 
            // lblErrorCode
            // 
            this.lblErrorCode.Location = new System.Drawing.Point(7, 44);
            this.lblErrorCode.Name = "lblErrorCode";
            this.lblErrorCode.Size = new System.Drawing.Size(80, 20);
            this.lblErrorCode.TabIndex = 90;
            this.lblErrorCode.Values.Text = "Код ошибки";
            // 
            // lblPriority
            // 
            this.lblPriority.Location = new System.Drawing.Point(7, 97);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(72, 20);
            this.lblPriority.TabIndex = 94;
            this.lblPriority.Values.Text = "Приоритет";
            // 
            // lblDescr
            // 
            this.lblDescr.Location = new System.Drawing.Point(7, 70);
            this.lblDescr.Name = "lblDescr";
            this.lblDescr.Size = new System.Drawing.Size(115, 20);
            this.lblDescr.TabIndex = 91;
            this.lblDescr.Values.Text = "Описание ошибки";
            // 
            // lblScriptName
            // 
            this.lblScriptName.Location = new System.Drawing.Point(7, 16);
            this.lblScriptName.Name = "lblScriptName";
            this.lblScriptName.Size = new System.Drawing.Size(113, 20);
            this.lblScriptName.TabIndex = 92;
            this.lblScriptName.Values.Text = "Название скрипта";
            // 
            // edRes
            // 
            this.edRes.Location = new System.Drawing.Point(128, 42);
            this.edRes.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.edRes.Name = "edRes";
            this.edRes.Size = new System.Drawing.Size(67, 22);
            this.edRes.TabIndex = 1;
            this.edRes.ValueChanged += new System.EventHandler(this.edRes_ValueChanged);
            // 
            // tabEmail
            // 
            this.tabEmail.Controls.Add(this.panEmail);
            this.tabEmail.Location = new System.Drawing.Point(4, 22);
            this.tabEmail.Name = "tabEmail";
            this.tabEmail.Size = new System.Drawing.Size(533, 362);
            this.tabEmail.TabIndex = 1;
            this.tabEmail.Text = "E-mail";
            this.tabEmail.UseVisualStyleBackColor = true;
            // 
            // panEmail
            // 
            this.panEmail.Controls.Add(this.chbTelegram);
            this.panEmail.Controls.Add(this.chbMail);
            this.panEmail.Controls.Add(this.grbMail);
            this.panEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panEmail.Location = new System.Drawing.Point(0, 0);
            this.panEmail.Name = "panEmail";
            this.panEmail.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)50;
            this.panEmail.Size = new System.Drawing.Size(533, 362);
            this.panEmail.TabIndex = 1;
            // 
            // chbTelegram
            // 
            this.chbTelegram.Location = new System.Drawing.Point(170, 3);
            this.chbTelegram.Name = "chbTelegram";
            this.chbTelegram.Size = new System.Drawing.Size(74, 20);
            this.chbTelegram.TabIndex = 57;
            this.chbTelegram.Values.Text = "Telegram";
            this.chbTelegram.CheckedChanged += new System.EventHandler(this.chbTelegram_CheckedChanged);
            // 
            // chbMail
            // 
            this.chbMail.Location = new System.Drawing.Point(15, 3);
            this.chbMail.Name = "chbMail";
            this.chbMail.Size = new System.Drawing.Size(153, 20);
            this.chbMail.TabIndex = 0;
            this.chbMail.Values.Text = "Уведомление на почту";
            this.chbMail.CheckedChanged += new System.EventHandler(this.chbMail_CheckedChanged);
            // 
            // grbMail
            // 
            this.grbMail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbMail.Controls.Add(this.lTags);
            this.grbMail.Controls.Add(this.cbAutoTags);
            this.grbMail.Controls.Add(this.cbRepeatMail);
            this.grbMail.Controls.Add(this.edTmMail);
            this.grbMail.Controls.Add(this.lTmMail);
            this.grbMail.Controls.Add(this.txtEmail);
            this.grbMail.Controls.Add(this.txtBody);
            this.grbMail.Controls.Add(this.lblBody);
            this.grbMail.Controls.Add(this.txtSubject);
            this.grbMail.Controls.Add(this.lblSubject);
            this.grbMail.Controls.Add(this.btnDelEmail);
            this.grbMail.Controls.Add(this.btnAddEmail);
            this.grbMail.Controls.Add(this.lstEmails);
            this.grbMail.Location = new System.Drawing.Point(15, 26);
            this.grbMail.Margin = new System.Windows.Forms.Padding(0);
            this.grbMail.Name = "grbMail";
            this.grbMail.Padding = new System.Windows.Forms.Padding(0);
            this.grbMail.Size = new System.Drawing.Size(498, 325);
            this.grbMail.TabIndex = 56;
            this.grbMail.TabStop = false;
            this.grbMail.Text = "Настройки почты";
            // 
            // cbRepeatMail
            // 
            this.cbRepeatMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbRepeatMail.Location = new System.Drawing.Point(12, 294);
            this.cbRepeatMail.Name = "cbRepeatMail";
            this.cbRepeatMail.Size = new System.Drawing.Size(264, 20);
            this.cbRepeatMail.TabIndex = 10;
            this.cbRepeatMail.Values.Text = "Отправлять повторно в режиме \"тишины\"";
            // 
            // edTmMail
            // 
            this.edTmMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edTmMail.Location = new System.Drawing.Point(160, 268);
            this.edTmMail.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.edTmMail.Name = "edTmMail";
            this.edTmMail.Size = new System.Drawing.Size(67, 22);
            this.edTmMail.TabIndex = 9;
            this.edTmMail.ValueChanged += new System.EventHandler(this.edTmMail_ValueChanged);
            // 
            // lTmMail
            // 
            this.lTmMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lTmMail.Location = new System.Drawing.Point(12, 270);
            this.lTmMail.Name = "lTmMail";
            this.lTmMail.Size = new System.Drawing.Size(138, 20);
            this.lTmMail.TabIndex = 8;
            this.lTmMail.Values.Text = "Время \"тишины\" (мин)";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(112, 16);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(368, 23);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail_KeyPress);
            // 
            // txtBody
            // 
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBody.Location = new System.Drawing.Point(112, 162);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.Size = new System.Drawing.Size(368, 101);
            this.txtBody.TabIndex = 7;
            this.txtBody.TextChanged += new System.EventHandler(this.txtBody_TextChanged);
            // 
            // lblBody
            // 
            this.lblBody.Location = new System.Drawing.Point(12, 162);
            this.lblBody.Name = "lblBody";
            this.lblBody.Size = new System.Drawing.Size(80, 20);
            this.lblBody.TabIndex = 6;
            this.lblBody.Values.Text = "Сообщение:";
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(112, 135);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(368, 23);
            this.txtSubject.TabIndex = 5;
            this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(12, 136);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(41, 20);
            this.lblSubject.TabIndex = 4;
            this.lblSubject.Values.Text = "Тема:";
            // 
            // btnDelEmail
            // 
            this.btnDelEmail.Location = new System.Drawing.Point(12, 45);
            this.btnDelEmail.Name = "btnDelEmail";
            this.btnDelEmail.Size = new System.Drawing.Size(89, 25);
            this.btnDelEmail.TabIndex = 2;
            this.btnDelEmail.Values.Text = "Удалить";
            this.btnDelEmail.Click += new System.EventHandler(this.btnDelEmail_Click);
            // 
            // btnAddEmail
            // 
            this.btnAddEmail.Location = new System.Drawing.Point(12, 16);
            this.btnAddEmail.Name = "btnAddEmail";
            this.btnAddEmail.Size = new System.Drawing.Size(89, 25);
            this.btnAddEmail.TabIndex = 0;
            this.btnAddEmail.Values.Text = "Добавить";
            this.btnAddEmail.Click += new System.EventHandler(this.btnAddEmail_Click);
            // 
            // lstEmails
            // 
            this.lstEmails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEmails.Location = new System.Drawing.Point(112, 44);
            this.lstEmails.Name = "lstEmails";
            this.lstEmails.Size = new System.Drawing.Size(368, 86);
            this.lstEmails.TabIndex = 3;
            this.lstEmails.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstEmails_KeyPress);
            // 
            // tabSMS
            // 
            this.tabSMS.Controls.Add(this.panSMS);
            this.tabSMS.Location = new System.Drawing.Point(4, 22);
            this.tabSMS.Name = "tabSMS";
            this.tabSMS.Size = new System.Drawing.Size(533, 355);
            this.tabSMS.TabIndex = 2;
            this.tabSMS.Text = "SMS";
            this.tabSMS.UseVisualStyleBackColor = true;
            // 
            // panSMS
            // 
            this.panSMS.Controls.Add(this.chbSMS);
            this.panSMS.Controls.Add(this.grbSMS);
            this.panSMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSMS.Location = new System.Drawing.Point(0, 0);
            this.panSMS.Name = "panSMS";
            this.panSMS.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)50;
            this.panSMS.Size = new System.Drawing.Size(533, 355);
            this.panSMS.TabIndex = 2;
            // 
            // chbSMS
            // 
            this.chbSMS.Location = new System.Drawing.Point(15, 3);
            this.chbSMS.Name = "chbSMS";
            this.chbSMS.Size = new System.Drawing.Size(145, 20);
            this.chbSMS.TabIndex = 0;
            this.chbSMS.Values.Text = "Уведомление по SMS";
            this.chbSMS.CheckedChanged += new System.EventHandler(this.chbSMS_CheckedChanged);
            // 
            // grbSMS
            // 
            this.grbSMS.Controls.Add(this.cbRepeatSms);
            this.grbSMS.Controls.Add(this.edTmSms);
            this.grbSMS.Controls.Add(this.lTmSms);
            this.grbSMS.Controls.Add(this.cbSmsPoint);
            this.grbSMS.Controls.Add(this.lblSmsMessage);
            this.grbSMS.Controls.Add(this.tbSmsMessage);
            this.grbSMS.Controls.Add(this.labelSmsRs);
            this.grbSMS.Enabled = false;
            this.grbSMS.Location = new System.Drawing.Point(15, 26);
            this.grbSMS.Margin = new System.Windows.Forms.Padding(0);
            this.grbSMS.Name = "grbSMS";
            this.grbSMS.Padding = new System.Windows.Forms.Padding(0);
            this.grbSMS.Size = new System.Drawing.Size(496, 313);
            this.grbSMS.TabIndex = 56;
            this.grbSMS.TabStop = false;
            this.grbSMS.Text = "Настройки SMS";
            // 
            // cbRepeatSms
            // 
            this.cbRepeatSms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbRepeatSms.Location = new System.Drawing.Point(3, 182);
            this.cbRepeatSms.Name = "cbRepeatSms";
            this.cbRepeatSms.Size = new System.Drawing.Size(264, 20);
            this.cbRepeatSms.TabIndex = 72;
            this.cbRepeatSms.Values.Text = "Отправлять повторно в режиме \"тишины\"";
            // 
            // edTmSms
            // 
            this.edTmSms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edTmSms.Location = new System.Drawing.Point(151, 154);
            this.edTmSms.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.edTmSms.Name = "edTmSms";
            this.edTmSms.Size = new System.Drawing.Size(67, 22);
            this.edTmSms.TabIndex = 2;
            this.edTmSms.ValueChanged += new System.EventHandler(this.edTmSms_ValueChanged);
            // 
            // lTmSms
            // 
            this.lTmSms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lTmSms.Location = new System.Drawing.Point(3, 156);
            this.lTmSms.Name = "lTmSms";
            this.lTmSms.Size = new System.Drawing.Size(138, 20);
            this.lTmSms.TabIndex = 71;
            this.lTmSms.Values.Text = "Время \"тишины\" (мин)";
            // 
            // cbSmsPoint
            // 
            this.cbSmsPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSmsPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSmsPoint.DropDownWidth = 297;
            this.cbSmsPoint.Location = new System.Drawing.Point(151, 28);
            this.cbSmsPoint.Name = "cbSmsPoint";
            this.cbSmsPoint.Size = new System.Drawing.Size(323, 21);
            this.cbSmsPoint.TabIndex = 0;
            // 
            // lblSmsMessage
            // 
            this.lblSmsMessage.Location = new System.Drawing.Point(3, 55);
            this.lblSmsMessage.Name = "lblSmsMessage";
            this.lblSmsMessage.Size = new System.Drawing.Size(77, 20);
            this.lblSmsMessage.TabIndex = 69;
            this.lblSmsMessage.Values.Text = "Сообщение";
            // 
            // tbSmsMessage
            // 
            this.tbSmsMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSmsMessage.BackColor = System.Drawing.SystemColors.Window;
            this.tbSmsMessage.Location = new System.Drawing.Point(151, 55);
            this.tbSmsMessage.Multiline = true;
            this.tbSmsMessage.Name = "tbSmsMessage";
            this.tbSmsMessage.Size = new System.Drawing.Size(323, 93);
            this.tbSmsMessage.TabIndex = 1;
            this.tbSmsMessage.TextChanged += new System.EventHandler(this.edError_TextChanged);
            // 
            // labelSmsRs
            // 
            this.labelSmsRs.Location = new System.Drawing.Point(3, 29);
            this.labelSmsRs.Name = "labelSmsRs";
            this.labelSmsRs.Size = new System.Drawing.Size(127, 20);
            this.labelSmsRs.TabIndex = 65;
            this.labelSmsRs.Values.Text = "Используемая точка";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(139, 396);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(115, 25);
            this.btOK.TabIndex = 3;
            this.btOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btOK.Values.Image")));
            this.btOK.Values.Text = "Применить";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(271, 396);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(115, 25);
            this.btCancel.TabIndex = 4;
            this.btCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Values.Image")));
            this.btCancel.Values.Text = "Отмена";
            // 
            // cbAutoTags
            // 
            this.cbAutoTags.AllowButtonSpecToolTips = true;
            this.cbAutoTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAutoTags.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.btAddTag});
            this.cbAutoTags.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAutoTags.DropDownWidth = 297;
            this.cbAutoTags.Location = new System.Drawing.Point(324, 268);
            this.cbAutoTags.Name = "cbAutoTags";
            this.cbAutoTags.Size = new System.Drawing.Size(156, 24);
            this.cbAutoTags.TabIndex = 12;
            this.cbAutoTags.SelectedIndexChanged += new System.EventHandler(this.cbAutoTags_SelectedIndexChanged);
            // 
            // lTags
            // 
            this.lTags.Location = new System.Drawing.Point(254, 270);
            this.lTags.Name = "lTags";
            this.lTags.Size = new System.Drawing.Size(64, 20);
            this.lTags.TabIndex = 93;
            this.lTags.Values.Text = "Авто теги";
            // 
            // btAddTag
            // 
            this.btAddTag.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.False;
            this.btAddTag.Image = global::ARM.Properties.Resources.apply16;
            this.btAddTag.UniqueName = "67592106C80040F7A0B25BDEAACA80F5";
            // 
            // ScriptErrorF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 431);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScriptErrorF";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ошибка скрипта";
            this.Load += new System.EventHandler(this.ScriptErrorF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.tabCtrl.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            this.kryptonPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPriority)).EndInit();
            this.tabEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panEmail)).EndInit();
            this.panEmail.ResumeLayout(false);
            this.panEmail.PerformLayout();
            this.grbMail.ResumeLayout(false);
            this.grbMail.PerformLayout();
            this.tabSMS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panSMS)).EndInit();
            this.panSMS.ResumeLayout(false);
            this.panSMS.PerformLayout();
            this.grbSMS.ResumeLayout(false);
            this.grbSMS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmsPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoTags)).EndInit();
            this.ResumeLayout(false);

        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDescr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblErrorCode;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblScriptName;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edRes;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox edName;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbPriority;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblPriority;
        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.TabPage tabMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private System.Windows.Forms.TabPage tabEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panEmail;
        private System.Windows.Forms.GroupBox grbMail;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbMail;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstEmails;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDelEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblSubject;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtSubject;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtBody;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblBody;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtEmail;
        private System.Windows.Forms.TabPage tabSMS;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSMS;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbSMS;
        private System.Windows.Forms.GroupBox grbSMS;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelSmsRs;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblSmsMessage;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbSmsMessage;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSmsPoint;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edError;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edTmSms;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTmSms;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edTmMail;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTmMail;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbRepeatMail;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbRepeatSms;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbTelegram;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbAutoTags;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTags;
    }
}
