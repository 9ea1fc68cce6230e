// Stands in for ComponentFactory.Krypton.Toolkit (Krypton Toolkit 4.6): ButtonSpec, ButtonSpecAny,
// ButtonSpecHeaderGroup, their collections and TypedCollection<T>. Each ButtonSpec is shown by its
// owner as a small WinForms button (arrow, close cross, or its text/image) that raises Click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public abstract class ButtonSpec : Component
    {
        private PaletteButtonSpecStyle _type = PaletteButtonSpecStyle.Generic;
        private string _text = string.Empty, _extraText = string.Empty, _toolTipTitle = string.Empty, _toolTipBody = string.Empty;
        private Image _image;
        private ButtonEnabled _enabled = ButtonEnabled.True;
        private ButtonCheckState _checked = ButtonCheckState.NotCheckButton;
        private bool _visible = true;
        internal ButtonSpecView View;

        public event EventHandler Click;

        public PaletteButtonSpecStyle Type { get { return _type; } set { _type = value; Refresh(); } }
        public string Text { get { return _text; } set { _text = value ?? string.Empty; Refresh(); } }
        public string ExtraText { get { return _extraText; } set { _extraText = value ?? string.Empty; Refresh(); } }
        public Image Image { get { return _image; } set { _image = value; Refresh(); } }
        /// <summary>
        /// ImageTransparentColor is only stored here and the view shows the image as given, while
        /// Krypton makes pixels of this color transparent when it draws the image.
        /// </summary>
        public Color ImageTransparentColor { get; set; } = Color.Empty;
        public PaletteButtonStyle Style { get; set; }
        public string ToolTipTitle { get { return _toolTipTitle; } set { _toolTipTitle = value ?? string.Empty; Refresh(); } }
        public string ToolTipBody { get { return _toolTipBody; } set { _toolTipBody = value ?? string.Empty; Refresh(); } }
        public LabelStyle ToolTipStyle { get; set; } = LabelStyle.ToolTip;
        public string UniqueName { get; set; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        public object Owner { get; set; }
        public object Tag { get; set; }
        public ButtonEnabled Enabled { get { return _enabled; } set { _enabled = value; Refresh(); } }
        public ButtonCheckState Checked { get { return _checked; } set { _checked = value; Refresh(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Refresh(); } }

        public void PerformClick() { OnClick(EventArgs.Empty); }

        protected virtual void OnClick(EventArgs e)
        {
            if (_checked != ButtonCheckState.NotCheckButton)
                Checked = _checked == ButtonCheckState.Checked ? ButtonCheckState.Unchecked : ButtonCheckState.Checked;
            Click?.Invoke(this, e);
        }

        internal void RaiseClick() { OnClick(EventArgs.Empty); }

        internal Action Changed;
        internal void Refresh() { View?.UpdateFromSpec(); Changed?.Invoke(); }

        public override string ToString() { return string.IsNullOrEmpty(_text) ? _type.ToString() : _text; }
    }

    public class ButtonSpecAny : ButtonSpec { }

    public class ButtonSpecHeaderGroup : ButtonSpecAny { }

    /// <summary>The button that shows one ButtonSpec.</summary>
    internal class ButtonSpecView : Button
    {
        internal readonly ButtonSpec Spec;
        private readonly ToolTip _tip = new ToolTip();

        internal ButtonSpecView(ButtonSpec spec)
        {
            Spec = spec;
            spec.View = this;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            TabStop = false;
            Size = new Size(22, 20);
            Margin = new Padding(1);
            UpdateFromSpec();
        }

        internal void UpdateFromSpec()
        {
            Visible = Spec.Visible;
            // Any value but False enables the button, so ButtonEnabled.Container does not follow
            // the owning control's enabled state as it does in Krypton.
            Enabled = Spec.Enabled != ButtonEnabled.False;
            base.Text = Spec.Type == PaletteButtonSpecStyle.Generic ? Spec.Text : string.Empty;
            Image = Spec.Image;
            if (Spec.Type == PaletteButtonSpecStyle.Generic && !string.IsNullOrEmpty(Spec.Text))
                Width = Math.Max(22, TextRenderer.MeasureText(Spec.Text, Font).Width + (Spec.Image != null ? Spec.Image.Width + 8 : 8));
            BackColor = Spec.Checked == ButtonCheckState.Checked ? SystemColors.ControlDark : Color.Transparent;
            // A plain WinForms ToolTip gets only one string, the body if there is one and
            // otherwise the title, whereas Krypton shows the title as a heading above the body.
            string tip = string.IsNullOrEmpty(Spec.ToolTipBody) ? Spec.ToolTipTitle : Spec.ToolTipBody;
            _tip.SetToolTip(this, tip ?? string.Empty);
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Spec.RaiseClick();
        }

        /// <summary>
        /// Types other than Generic without an Image get a hand-drawn triangle or cross, unlike
        /// Krypton, which takes these glyphs from its palette.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Spec.Type == PaletteButtonSpecStyle.Generic || Spec.Image != null) return;
            var g = e.Graphics;
            int cx = Width / 2, cy = Height / 2;
            using (var b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            using (var p = new Pen(b, 2))
            {
                switch (Spec.Type)
                {
                    case PaletteButtonSpecStyle.ArrowUp:
                        g.FillPolygon(b, new[] { new Point(cx - 5, cy + 3), new Point(cx + 5, cy + 3), new Point(cx, cy - 3) });
                        break;
                    case PaletteButtonSpecStyle.ArrowDown:
                    case PaletteButtonSpecStyle.DropDown:
                    case PaletteButtonSpecStyle.Context:
                        g.FillPolygon(b, new[] { new Point(cx - 5, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 4) });
                        break;
                    case PaletteButtonSpecStyle.ArrowLeft:
                    case PaletteButtonSpecStyle.Previous:
                        g.FillPolygon(b, new[] { new Point(cx + 3, cy - 5), new Point(cx + 3, cy + 5), new Point(cx - 3, cy) });
                        break;
                    case PaletteButtonSpecStyle.ArrowRight:
                    case PaletteButtonSpecStyle.Next:
                        g.FillPolygon(b, new[] { new Point(cx - 3, cy - 5), new Point(cx - 3, cy + 5), new Point(cx + 3, cy) });
                        break;
                    default:
                        g.DrawLine(p, cx - 4, cy - 4, cx + 4, cy + 4);
                        g.DrawLine(p, cx - 4, cy + 4, cx + 4, cy - 4);
                        break;
                }
            }
        }
    }

    /// <summary>A list that tells its owner when items come and go.</summary>
    public class TypedCollection<T> : IList<T>, IList where T : class
    {
        private readonly List<T> _items = new List<T>();

        protected virtual void OnInserted(int index, T item) { }
        protected virtual void OnRemoved(int index, T item) { }
        protected virtual void OnClearing() { }

        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public T this[int index]
        {
            get { return _items[index]; }
            set { RemoveAt(index); Insert(index, value); }
        }

        public void Add(T item) { Insert(_items.Count, item); }
        public int Add(object item) { Add((T)item); return _items.Count - 1; }
        public void AddRange(T[] items) { if (items != null) foreach (var i in items) Add(i); }
        public void Insert(int index, T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            _items.Insert(index, item);
            OnInserted(index, item);
        }
        public bool Remove(T item)
        {
            int i = _items.IndexOf(item);
            if (i < 0) return false;
            RemoveAt(i);
            return true;
        }
        public void Remove(object item) { if (item is T t) Remove(t); }
        public void RemoveAt(int index)
        {
            T item = _items[index];
            _items.RemoveAt(index);
            OnRemoved(index, item);
        }
        public void Clear()
        {
            OnClearing();
            while (_items.Count > 0) RemoveAt(_items.Count - 1);
        }
        public bool Contains(T item) { return _items.Contains(item); }
        public bool Contains(object item) { return item is T t && _items.Contains(t); }
        public int IndexOf(T item) { return _items.IndexOf(item); }
        public void CopyTo(T[] array, int arrayIndex) { _items.CopyTo(array, arrayIndex); }
        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

        object IList.this[int index] { get { return this[index]; } set { this[index] = (T)value; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.IndexOf(object value) { return value is T t ? IndexOf(t) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (T)value); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
    }

    /// <summary>ButtonSpecs of a control; the owner gets told so it can show them.</summary>
    public class ButtonSpecCollection<T> : TypedCollection<T> where T : ButtonSpec
    {
        internal Action<T> Inserted;
        internal Action<T> Removed;
        internal object OwnerControl;
        protected override void OnInserted(int index, T item) { item.Owner = OwnerControl; Inserted?.Invoke(item); }
        protected override void OnRemoved(int index, T item) { Removed?.Invoke(item); }
    }

    /// <summary>Shows ButtonSpecs as buttons in a FlowLayoutPanel (right to left).</summary>
    internal static class ButtonSpecHost
    {
        internal static void Attach<T>(ButtonSpecCollection<T> specs, Control host, object owner) where T : ButtonSpec
        {
            specs.OwnerControl = owner;
            specs.Inserted = s => { var v = new ButtonSpecView(s); host.Controls.Add(v); host.Visible = true; };
            specs.Removed = s => { if (s.View != null) { host.Controls.Remove(s.View); s.View.Dispose(); s.View = null; } };
        }
    }
}
