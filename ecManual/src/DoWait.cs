/*
 * Shows a borderless wait window with a message and either an animated picture or a marquee bar.
 * With a BackgroundWorker, showing the form starts the worker, the worker's completion closes the
 * form, and Escape requests cancellation. Without one, the form is TopMost and Busy shows it
 * modally on its own thread, while NotBusy closes it from that thread.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class DoWait : KryptonForm
    {
        private readonly System.ComponentModel.BackgroundWorker bw;
        private readonly object argument;
        private System.Threading.Thread thread;
        public static bool LoadMode;
        public Form owner;

        public enum Style
        {
            Circle,
            Marquee
        }
        /// <summary>
        /// Read only when the form is shown, so set it before showing; the constructor defaults it
        /// to Circle.
        /// </summary>
        public Style FormStyle { get; set; }

        public DoWait(System.ComponentModel.BackgroundWorker bw_,
            object arg, string mes, Form _owner = null)
        {
            InitializeComponent();
            FormStyle = Style.Circle;
            lMes.Text = mes;
            bw = bw_;
            argument = arg;
            if (bw == null)
                TopMost = true;
            owner = _owner;
        }

        private void DoWait_Shown(object sender, EventArgs e)
        {
            switch (FormStyle)
            {
                case Style.Circle:
                    progressBar1.Visible = false;
                    aniPic.Visible = true;
                    break;
                case Style.Marquee:
                    aniPic.Visible = false;
                    progressBar1.Visible = true;
                    break;
                default:
                    break;
            }
            if (bw!=null)
            {
                bw.RunWorkerAsync(argument);
                bw.RunWorkerCompleted += (s, a) =>
                { Close(); };
            }
        }

        private void DoWait_KeyUp(object sender, KeyEventArgs e)
        {
            // CancelAsync only sets a request that DoWork must check through CancellationPending;
            // it throws if WorkerSupportsCancellation is false.
            if (e.KeyCode == Keys.Escape && bw != null)
                bw.CancelAsync();
        }

        public void Busy(string caption)
        {
            Busy();
            try
            {
                System.Threading.Thread.Sleep(10);
                // Invoke runs the update on the form's thread; if its handle is not created yet,
                // the exception is swallowed and the old message remains.
                lMes.Invoke(new Action(() =>
                {
                    lMes.Text = caption;
                }));
            }
            catch { }

        }

        public void Busy()
        {
            if (thread == null)
            {
                thread = new System.Threading.Thread(Busy_InThread);
                thread.Start(this);
            }
        }

        private void Busy_InThread(object o)
        {
            try
            {
                var child = o as Form;
                if (child!=null)
                {
                    if(owner!=null)
                    {
                        child.StartPosition = FormStartPosition.Manual;
                        // Centred horizontally on the owner and placed one form height below its
                        // middle: owner Y 100, height 600 and child height 92 give 100 + 254 + 92
                        // = 446.
                        child.Location = new System.Drawing.Point(owner.Location.X+(owner.Width-child.Width)/2,
                            owner.Location.Y + (owner.Height - child.Height) / 2+child.Height);
                    }
                    child.ShowDialog();
                }
            }
            catch { }
        }

        public void NotBusy()
        {
            if (thread != null)
            {
                try
                {
                    // Polls every 10 ms until the handle exists or the thread has ended; if the
                    // thread ended first, nothing is invoked.
                    while (!IsHandleCreated && thread.IsAlive)
                        System.Threading.Thread.Sleep(10);
                    if (IsHandleCreated)
                        Invoke(new MethodInvoker(Close));
                    System.Threading.Thread.Sleep(300);
                }
                catch (Exception Err)
                {
                    Console.Write(Err);
                }
                thread = null;
            }
        }
    }
}
