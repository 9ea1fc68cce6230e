using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Log window of a long job (update, import, transfer). The job's ecLogger gets this form's
    /// Handle as WinPtr and sends its lines and progress as the WM_ecLOGGER messages. The window
    /// can be closed only after ShowClose (or when the progress reaches its maximum).
    /// </summary>
    public class ProgressForm : Form
    {
        private TextBox edLog;
        private ProgressBar pbProgress;
        private Label lbProgressChar;
        private Button btClose;
        private bool canClose;

        public ProgressForm(string title)
        {
            InitializeComponent();
            Text = title;
        }

        private void InitializeComponent()
        {
            edLog = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, BackColor = SystemColors.Window };
            pbProgress = new ProgressBar { Dock = DockStyle.Fill, Minimum = 0, Maximum = 100, Step = 1 };
            lbProgressChar = new Label { Dock = DockStyle.Right, Width = 20, TextAlign = ContentAlignment.MiddleCenter };
            btClose = new Button { Text = CommonResource.btnClose, Dock = DockStyle.Right, Width = 90, Visible = false, DialogResult = DialogResult.OK };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(4) };
            bottom.Controls.Add(pbProgress);
            bottom.Controls.Add(lbProgressChar);
            bottom.Controls.Add(btClose);
            Controls.Add(edLog);
            Controls.Add(bottom);
            btClose.Click += (s, e) => Close();
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Ends the job's display: the window may now be closed by the user.
        /// </summary>
        public void ShowClose()
        {
            canClose = true;
            btClose.Visible = true;
            AcceptButton = btClose;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!canClose && e.CloseReason == CloseReason.UserClosing) e.Cancel = true;
            base.OnFormClosing(e);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case ecLogger.WM_ecLOGGER:
                    if (m.WParam != IntPtr.Zero)
                    {
                        // After 10000 lines the box is emptied, so it does not grow without limit.
                        if (edLog.Lines.Length > 10000) edLog.Clear();
                        edLog.AppendText(Marshal.PtrToStringBSTR(m.WParam));
                        Marshal.FreeBSTR(m.WParam);
                    }
                    return;
                case ecLogger.WM_ecLOGGER_Progress:
                    pbProgress.Value = Math.Max(pbProgress.Minimum, Math.Min(pbProgress.Maximum, m.WParam.ToInt32()));
                    if (pbProgress.Value >= pbProgress.Maximum) ShowClose();
                    return;
                case ecLogger.WM_ecLOGGER_Progress_char:
                    if (m.WParam != IntPtr.Zero)
                    {
                        lbProgressChar.Text = Marshal.PtrToStringBSTR(m.WParam);
                        Marshal.FreeBSTR(m.WParam);
                    }
                    return;
                case ecLogger.WM_ecLOGGER_MaxProgress:
                    pbProgress.Maximum = Math.Max(1, m.WParam.ToInt32());
                    pbProgress.Value = pbProgress.Minimum;
                    return;
                case ecLogger.WM_ecLOGGER_StepProgress:
                    pbProgress.PerformStep();
                    return;
            }
            base.WndProc(ref m);
        }
    }
}
