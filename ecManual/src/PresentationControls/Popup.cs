using System;
using System.Drawing;
using System.Windows.Forms;

namespace PresentationControls
{
    /// <summary>
    /// Выпадающее окно с одним элементом управления (content) внутри.
    /// Resizable: размер окна можно менять, потянув за любую его сторону.
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        private const int WM_NCHITTEST = 0x0084;
        private const int HTTRANSPARENT = -1;
        private const int HTLEFT = 10, HTRIGHT = 11, HTTOP = 12, HTTOPLEFT = 13, HTTOPRIGHT = 14,
            HTBOTTOM = 15, HTBOTTOMLEFT = 16, HTBOTTOMRIGHT = 17;
        private const int GripSize = 4;

        private readonly Control content;
        private readonly ToolStripControlHost host;
        private readonly EventHandler applicationExit;

        public Popup(Control content)
        {
            this.content = content;
            AutoSize = false;
            ResizeRedraw = true;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            Items.Add(host);
            Size = content.Size;
            // Окно, которое никто не освободил (под Mono ToolStripControlHost не освобождает свой элемент),
            // освобождается при выходе: иначе Mono падает, финализируя его буфер после закрытия дисплея
            applicationExit = delegate { Dispose(); };
            Application.ApplicationExit += applicationExit;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Application.ApplicationExit -= applicationExit;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Размер можно менять мышью
        /// </summary>
        public bool Resizable { get; set; }

        public Control Content
        {
            get { return content; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (host != null)
                host.Size = new Size(Width - Padding.Horizontal, Height - Padding.Vertical);
            base.OnSizeChanged(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (ProcessResizing(ref m))
                return;
            base.WndProc(ref m);
        }

        /// <summary>
        /// Обрабатывает WM_NCHITTEST у краев окна: само окно отвечает кодом стороны (размер меняет система),
        /// вложенные элементы пропускают сообщение к окну. true - сообщение обработано.
        /// </summary>
        public bool ProcessResizing(ref Message m)
        {
            if (!Resizable || m.Msg != WM_NCHITTEST || !IsHandleCreated)
                return false;
            int lp = unchecked((int)m.LParam.ToInt64());
            Point p = PointToClient(new Point((short)(lp & 0xFFFF), (short)((lp >> 16) & 0xFFFF)));
            bool left = p.X < GripSize, right = p.X >= ClientSize.Width - GripSize;
            bool top = p.Y < GripSize, bottom = p.Y >= ClientSize.Height - GripSize;
            if (!left && !right && !top && !bottom)
                return false;
            if (m.HWnd != Handle)
            {
                m.Result = (IntPtr)HTTRANSPARENT;
                return true;
            }
            int code = top ? (left ? HTTOPLEFT : right ? HTTOPRIGHT : HTTOP)
                : bottom ? (left ? HTBOTTOMLEFT : right ? HTBOTTOMRIGHT : HTBOTTOM)
                : left ? HTLEFT : HTRIGHT;
            m.Result = (IntPtr)code;
            return true;
        }
    }
}
