/*
 * Shows an error dialog with an icon and wrapped message on top, a strip holding a details toggle
 * and an OK button, and a read-only details box below. The text constructors call Init, which
 * builds the title from AboutW.LangTitle or the process friendly name plus the given title. Init
 * also appends a not-enough-rights note when the details mention permission denied, and prefixes
 * the details with application and database versions and optionally the current stack trace. It
 * then hides the box and shrinks the form. The toggle grows or shrinks the form by the box height
 * and re-fits the panels through the resize handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Форма отображения ошибок
    /// </summary>
    public class ErrForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel ErrPan;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btDetail;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btOk;
        /// <summary>
        /// Read-only box holding the full report; its Height is the amount the form grows or
        /// shrinks by when details are toggled.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonRichTextBox detailMsg;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panBtn;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panel1;
        private PictureBox ErrImg;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel errMsg;

        /// <summary>
        /// конструктор
        /// </summary>
        public ErrForm()
        {
            // Without Init, the details box stays visible at its designer size, the title stays
            // "ErrForm" and the message shows only the designer placeholder.
            InitializeComponent();

            SetLang();
        }

        /// <summary>
        /// конструктор с текстом
        /// </summary>
        public ErrForm(string title, string errmsg, string detailmsg, bool showFullStack, string btOkText = "")
        {
            Init(title, errmsg, detailmsg, showFullStack, btOkText);
        }
        public ErrForm(string title, string errmsg, string detailmsg)
        {
            // This overload always appends the current stack trace and keeps the resource text on
            // the OK button.
            Init(title, errmsg, detailmsg, true, "");
        }

        void Init(string title, string errmsg, string detailmsg, bool showFullStack, string btOkText)
        {
            InitializeComponent();

            SetLang();

            // Runs after SetLang, so a caller's button text replaces the resource text; a null or
            // empty value leaves the resource text in place.
            if (!string.IsNullOrEmpty(btOkText)) this.btOk.Text = btOkText;

            Text = (string.IsNullOrEmpty(AboutW.LangTitle) ? AppDomain.CurrentDomain.FriendlyName : AboutW.LangTitle) + " : " + title;

            errMsg.Text = errmsg;
            // ToLower makes the match case-insensitive; a null detail skips this check but still
            // gets the version header built below.
            if (detailmsg != null && detailmsg.ToLower().Contains("permission denied"))
                errMsg.Text = errMsg.Text + " " + CommonResource.mNotEnoughRight;

            //расширенная информация об ошибке
            detailmsg = $@"{(string.IsNullOrEmpty(AboutW.LangTitle) ? AppDomain.CurrentDomain.FriendlyName : AboutW.LangTitle)} v.{Application.ProductVersion} (DB v.{MainVar.DB_VERS})

{detailmsg}
{(showFullStack ? @"Full stack: " + Environment.NewLine + Environment.StackTrace : string.Empty)}";

            detailMsg.Text = detailmsg;
            // The box starts hidden and the following line removes its height from the form, so
            // the collapsed dialog shows only the message and the buttons.
            detailMsg.Visible = false;
            //
            Height = Height - detailMsg.Height;
            // The rebuilt detail text always starts with the version header, so it is non-empty
            // here and the button is shown.
            this.btDetail.Visible = !string.IsNullOrEmpty(detailmsg);
        }

        /// <summary>
        /// установка языка
        /// </summary>
        void SetLang()
        {
            btOk.Text = CommonResource.btApply2;
        }

        /// <summary>
        /// Подробней
        /// </summary>
        private void btDetail_Click(object sender, EventArgs e)
        {
            // Hiding happens before shrinking and growing before showing, so each toggle changes
            // the form height by exactly the box height.
            if (detailMsg.Visible)
            {
                detailMsg.Visible = false;
                Height = Height - detailMsg.Height;
            }
            else
            {
                Height = Height + detailMsg.Height;
                detailMsg.Visible = true;
            }
            // The handler ignores its arguments, so nulls are passed just to re-fit the panels
            // after the height change.
            ErrForm_Resize(null, null);
        }

        /// <summary>
        /// Принят
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Resize
        /// </summary>
        private void ErrForm_Resize(object sender, EventArgs e)
        {
            ErrPan.Height = panBtn.Top;
            // Centres OK in the strip: a 400-pixel strip and a 116-pixel button give Left = 200 -
            // 58 = 142.
            btOk.Left = (panBtn.Width / 2) - (btOk.Width / 2);
        }

        /// <summary>
        /// привязка формы
        /// </summary>
        private void ErrForm_Load(object sender, EventArgs e)
        {
            // Takes the first entry of AllScreens; for example, a 1920x1080 screen and a 400x300
            // form put the corner at (760, 390).
            var screen1 = Screen.AllScreens[0];
            Point loc = new Point();
            loc.X = (screen1.Bounds.Width / 2) - (Width / 2);
            loc.Y = (screen1.Bounds.Height / 2) - (Height / 2);
            this.Location = loc;
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrForm));
            this.ErrPan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.errMsg = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.ErrImg = new System.Windows.Forms.PictureBox();
            this.btDetail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.detailMsg = new ComponentFactory.Krypton.Toolkit.KryptonRichTextBox();
            this.panBtn = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ErrPan)).BeginInit();
            this.ErrPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBtn)).BeginInit();
            this.panBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrPan
            // 
            this.ErrPan.Controls.Add(this.panel1);
            this.ErrPan.Controls.Add(this.ErrImg);
            this.ErrPan.Dock = System.Windows.Forms.DockStyle.Top;
            this.ErrPan.Location = new System.Drawing.Point(0, 0);
            this.ErrPan.Name = "ErrPan";
            this.ErrPan.Size = new System.Drawing.Size(400, 165);
            this.ErrPan.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.errMsg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(66, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(334, 165);
            this.panel1.TabIndex = 11;
            // 
            // errMsg
            // 
            this.errMsg.AutoSize = false;
            this.errMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.errMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.errMsg.Location = new System.Drawing.Point(8, 8);
            this.errMsg.Name = "errMsg";
            this.errMsg.Size = new System.Drawing.Size(318, 149);
            this.errMsg.StateCommon.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.errMsg.Text = "-";
            this.errMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ErrImg
            // 
            this.ErrImg.BackColor = System.Drawing.Color.Transparent;
            this.ErrImg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ErrImg.BackgroundImage")));
            this.ErrImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ErrImg.Dock = System.Windows.Forms.DockStyle.Left;
            this.ErrImg.Location = new System.Drawing.Point(0, 0);
            this.ErrImg.Name = "ErrImg";
            this.ErrImg.Size = new System.Drawing.Size(66, 165);
            this.ErrImg.TabIndex = 9;
            this.ErrImg.TabStop = false;
            // 
            // btDetail
            // 
            this.btDetail.Location = new System.Drawing.Point(21, 8);
            this.btDetail.Name = "btDetail";
            this.btDetail.Size = new System.Drawing.Size(31, 23);
            this.btDetail.TabIndex = 2;
            this.btDetail.Values.Image = ((System.Drawing.Image)(resources.GetObject("btDetail.Values.Image")));
            this.btDetail.Values.Text = "";
            this.btDetail.Click += new System.EventHandler(this.btDetail_Click);
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btOk.Location = new System.Drawing.Point(143, 7);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(116, 24);
            this.btOk.TabIndex = 3;
            this.btOk.Values.Image = ((System.Drawing.Image)(resources.GetObject("btOk.Values.Image")));
            this.btOk.Values.Text = "Принимаю";
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // detailMsg
            // 
            this.detailMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailMsg.Location = new System.Drawing.Point(0, 203);
            this.detailMsg.Name = "detailMsg";
            this.detailMsg.ReadOnly = true;
            this.detailMsg.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.detailMsg.Size = new System.Drawing.Size(400, 203);
            this.detailMsg.TabIndex = 4;
            this.detailMsg.Text = "";
            // 
            // panBtn
            // 
            this.panBtn.Controls.Add(this.btDetail);
            this.panBtn.Controls.Add(this.btOk);
            this.panBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBtn.Location = new System.Drawing.Point(0, 165);
            this.panBtn.Name = "panBtn";
            this.panBtn.Size = new System.Drawing.Size(400, 38);
            this.panBtn.TabIndex = 5;
            // 
            // ErrForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btOk;
            this.ClientSize = new System.Drawing.Size(400, 406);
            this.Controls.Add(this.detailMsg);
            this.Controls.Add(this.panBtn);
            this.Controls.Add(this.ErrPan);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ErrForm";
            this.ShowInTaskbar = false;
            this.Text = "ErrForm";
            this.Load += new System.EventHandler(this.ErrForm_Load);
            this.Resize += new System.EventHandler(this.ErrForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ErrPan)).EndInit();
            this.ErrPan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBtn)).EndInit();
            this.panBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
