/*
 * A dialog that edits a feeder and, when one is linked, its meter. It embeds two existing editor
 * forms as borderless child forms, each docked inside a page of a Krypton navigator. The
 * constructor builds the feeder editor and, only if the database lookup finds a meter, the meter
 * editor; otherwise it removes the meter page. Load shows the embedded editors and restricts Save
 * by access level. The OK and Cancel buttons relay to both editors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public class FiderMeterNode : Form
    {
        private readonly addFider addFider;
        /// <summary>
        /// Stays null when the feeder has no meter, so every use checks for null first.
        /// </summary>
        private readonly addRegister addMeter;

        private IContainer components;
        private KryptonNavigator TCFiderMeter;
        private KryptonPage tpFider;
        private KryptonPage tpMeter;
        private KryptonPanel kryptonPanel1;
        private KryptonPanel kryptonPanel2;
        private KryptonButton btnCanc;
        private KryptonButton btnSave;
        private KryptonPanel kpFider;
        private KryptonPanel kpMeter;

        public FiderMeterNode(int idFiderNode, DM dm, int idFider, int eType )
        {
            InitializeComponent();
            SetLang();
            addFider = new addFider( dm, idFiderNode, idFider, eType )
                           {
                               TopLevel = false,
                               Parent = kpFider,
                               WindowState = FormWindowState.Normal,
                               FormBorderStyle = FormBorderStyle.None,
                               Dock = DockStyle.Fill
                           };

            // The number returned here is used as the meter's object reference; zero or less means
            // there is no meter page.
            int numMeter = dm.GetNumberNE("select {0}fgetidschet(idfiders, null) from t_fiders WHERE idfiders = {1}", new object[] { MainVar.FuncPrefix, idFider });
            if (numMeter>0)
            {
                // Finds the configuration tree node of type METER whose object reference is this
                // meter.
                int idmetNode = dm.GetNumberNE("select idnode from t_conftree where typedenom='METER' and objref={0}", new object[] { numMeter});
                AppAccess isAccess = MainVar.UserInfo.getAppAccess(AppList.CONF);

                // Read-only is passed when the access level compares at or below READ_ONLY in the
                // enum order.
                addMeter = new addRegister(dm, numMeter, idmetNode, eType, isAccess <= AppAccess.READ_ONLY)
                               {
                                   TopLevel = false,
                                   Parent = kpMeter,
                                   WindowState = FormWindowState.Normal,
                                   FormBorderStyle = FormBorderStyle.None,
                                   Dock = DockStyle.Fill
                               };

            }
            else
            {
                // With no meter, only the feeder page remains in the navigator.
                if (TCFiderMeter.Pages.Contains(tpMeter))
                {
                    TCFiderMeter.Pages.Remove(tpMeter);
                }
            }
        }

        private void FiderMeterNode_Load(object sender, EventArgs e)
        {
            // The embedded forms are shown here, after being created as non-top-level children in
            // the constructor.
            addFider.Show();
            if (addMeter!=null)
            {
                addMeter.Show();
            }
            AppAccess isAccess = MainVar.UserInfo.getAppAccess(AppList.CONF);
            
            // Save stays enabled only for FULL_ACCESS and FULL_ACCESS_NOUSER.
            if ((isAccess != AppAccess.FULL_ACCESS) && (isAccess != AppAccess.FULL_ACCESS_NOUSER))
            {
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Must run after InitializeComponent, because the pages and buttons are created there.
        /// </summary>
        private void SetLang()
        {
            Text = CommonResource.cFiderMeterNode;
            tpFider.Text = CommonResource.cPoint;
            tpMeter.Text = CommonResource.cCounter;
            btnSave.Text = CommonResource.btOk;
            btnCanc.Text = CommonResource.btCancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (addMeter!=null)
            {
                // The meter is confirmed before the feeder, and then the dialog closes.
                addMeter.ExternalOKClick();
            }
            addFider.ExternalOKClick();
            Close();
        }

        /// <summary>
        /// When the dialog is shown modally, the button's DialogResult.Cancel closes it after this
        /// handler runs.
        /// </summary>
        private void btnCanc_Click(object sender, EventArgs e)
        {
            if (addMeter != null)
            {
                addMeter.ExternalCancelClick();
            }
            addFider.ExternalCancelClick();
        }

        private void FiderMeterNode_ResizeEnd(object sender, EventArgs e)
        {
            // Repaints the form and its embedded editors once the user finishes resizing.
            Refresh();
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FiderMeterNode));
            TCFiderMeter = new KryptonNavigator();
            tpFider = new KryptonPage();
            kpFider = new KryptonPanel();
            tpMeter = new KryptonPage();
            kpMeter = new KryptonPanel();
            kryptonPanel1 = new KryptonPanel();
            kryptonPanel2 = new KryptonPanel();
            btnCanc = new KryptonButton();
            btnSave = new KryptonButton();
            ((ISupportInitialize)TCFiderMeter).BeginInit();
            TCFiderMeter.SuspendLayout();
            ((ISupportInitialize)tpFider).BeginInit();
            tpFider.SuspendLayout();
            ((ISupportInitialize)kpFider).BeginInit();
            ((ISupportInitialize)tpMeter).BeginInit();
            tpMeter.SuspendLayout();
            ((ISupportInitialize)kpMeter).BeginInit();
            ((ISupportInitialize)kryptonPanel1).BeginInit();
            kryptonPanel1.SuspendLayout();
            ((ISupportInitialize)kryptonPanel2).BeginInit();
            kryptonPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // TCFiderMeter
            // 
            TCFiderMeter.AllowPageReorder = false;
            TCFiderMeter.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            TCFiderMeter.Button.ContextButtonDisplay = ButtonDisplay.Hide;
            TCFiderMeter.Dock = DockStyle.Fill;
            TCFiderMeter.Location = new Point(0, 0);
            TCFiderMeter.Name = "TCFiderMeter";
            TCFiderMeter.Pages.AddRange(new KryptonPage[] { tpFider, tpMeter });
            TCFiderMeter.SelectedIndex = 0;
            TCFiderMeter.Size = new Size(537, 460);
            TCFiderMeter.TabIndex = 0;
            // 
            // tpFider
            // 
            tpFider.AutoHiddenSlideSize = new Size(200, 200);
            tpFider.Controls.Add(kpFider);
            tpFider.Flags = 65534;
            tpFider.LastVisibleSet = true;
            tpFider.MinimumSize = new Size(50, 50);
            tpFider.Name = "tpFider";
            tpFider.Padding = new Padding(3);
            tpFider.Size = new Size(535, 433);
            tpFider.Text = "Фидер";
            tpFider.ToolTipTitle = "Page ToolTip";
            tpFider.UniqueName = "39295FCF27A54639A1979F4F87DE52BA";
            // 
            // kpFider
            // 
            kpFider.Dock = DockStyle.Fill;
            kpFider.Location = new Point(3, 3);
            kpFider.Name = "kpFider";
            kpFider.Size = new Size(529, 427);
            kpFider.TabIndex = 0;
            // 
            // tpMeter
            // 
            tpMeter.AutoHiddenSlideSize = new Size(200, 200);
            tpMeter.Controls.Add(kpMeter);
            tpMeter.Flags = 65534;
            tpMeter.LastVisibleSet = true;
            tpMeter.MinimumSize = new Size(50, 50);
            tpMeter.Name = "tpMeter";
            tpMeter.Padding = new Padding(3);
            tpMeter.Size = new Size(535, 425);
            tpMeter.Text = "Счетчик";
            tpMeter.ToolTipTitle = "Page ToolTip";
            tpMeter.UniqueName = "56FBB00C8BD046367DBE5C1F741B4CF3";
            // 
            // kpMeter
            // 
            kpMeter.Dock = DockStyle.Fill;
            kpMeter.Location = new Point(3, 3);
            kpMeter.Name = "kpMeter";
            kpMeter.Size = new Size(529, 419);
            kpMeter.TabIndex = 0;
            // 
            // kryptonPanel1
            // 
            kryptonPanel1.Controls.Add(TCFiderMeter);
            kryptonPanel1.Controls.Add(kryptonPanel2);
            kryptonPanel1.Dock = DockStyle.Fill;
            kryptonPanel1.Location = new Point(0, 0);
            kryptonPanel1.Name = "kryptonPanel1";
            kryptonPanel1.Size = new Size(537, 511);
            kryptonPanel1.TabIndex = 1;
            // 
            // kryptonPanel2
            // 
            kryptonPanel2.Controls.Add(btnCanc);
            kryptonPanel2.Controls.Add(btnSave);
            kryptonPanel2.Dock = DockStyle.Bottom;
            kryptonPanel2.Location = new Point(0, 460);
            kryptonPanel2.Name = "kryptonPanel2";
            kryptonPanel2.Size = new Size(537, 51);
            kryptonPanel2.TabIndex = 1;
            // 
            // btnCanc
            // 
            btnCanc.Anchor = AnchorStyles.Bottom;
            btnCanc.DialogResult = DialogResult.Cancel;
            btnCanc.Location = new Point(332, 13);
            btnCanc.Name = "btnCanc";
            btnCanc.Size = new Size(109, 24);
            btnCanc.TabIndex = 13;
            btnCanc.Values.Image = (Image)resources.GetObject("btnCanc.Values.Image");
            btnCanc.Values.Text = "Отмена";
            btnCanc.Click += new EventHandler(btnCanc_Click);
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom;
            btnSave.Location = new Point(114, 13);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(109, 24);
            btnSave.TabIndex = 12;
            btnSave.Values.Image = (Image)resources.GetObject("btnSave.Values.Image");
            btnSave.Values.Text = "Изменить";
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // FiderMeterNode
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(537, 511);
            Controls.Add(kryptonPanel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FiderMeterNode";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Изменение фидера/счётчика";
            Load += new EventHandler(FiderMeterNode_Load);
            ResizeEnd += new EventHandler(FiderMeterNode_ResizeEnd);
            ((ISupportInitialize)TCFiderMeter).EndInit();
            TCFiderMeter.ResumeLayout(false);
            ((ISupportInitialize)tpFider).EndInit();
            tpFider.ResumeLayout(false);
            ((ISupportInitialize)kpFider).EndInit();
            ((ISupportInitialize)tpMeter).EndInit();
            tpMeter.ResumeLayout(false);
            ((ISupportInitialize)kpMeter).EndInit();
            ((ISupportInitialize)kryptonPanel1).EndInit();
            kryptonPanel1.ResumeLayout(false);
            ((ISupportInitialize)kryptonPanel2).EndInit();
            kryptonPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
