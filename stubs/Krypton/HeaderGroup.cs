// Stands in for ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup (Krypton Toolkit 4.6): a panel with a
// primary header (image, heading, description and ButtonSpec buttons) on top, an optional secondary
// header at the bottom and a KryptonGroupPanel filling the rest. Collapsed hides the panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>One header bar: a label for image and text, and a strip of ButtonSpec buttons.</summary>
    internal class HeaderBar : Panel
    {
        internal readonly Label Caption = new Label();
        internal readonly FlowLayoutPanel Buttons = new FlowLayoutPanel();
        internal string Heading = string.Empty;
        internal string Description = string.Empty;

        internal HeaderBar(bool primary)
        {
            Dock = primary ? DockStyle.Top : DockStyle.Bottom;
            // Heights and colours are fixed here whatever HeaderStylePrimary,
            // HeaderStyleSecondary, PaletteMode or the palette states say; Krypton sizes and
            // paints each header from its palette and header style.
            Height = primary ? 21 : 20;
            BackColor = primary ? Color.FromArgb(191, 219, 255) : Color.FromArgb(221, 234, 252);
            Caption.Dock = DockStyle.Fill;
            Caption.TextAlign = ContentAlignment.MiddleLeft;
            Caption.ImageAlign = ContentAlignment.MiddleLeft;
            Caption.AutoEllipsis = true;
            Caption.BackColor = Color.Transparent;
            if (primary) Caption.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
            Buttons.Dock = DockStyle.Right;
            Buttons.AutoSize = true;
            Buttons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Buttons.FlowDirection = FlowDirection.RightToLeft;
            Buttons.WrapContents = false;
            Buttons.Padding = new Padding(0);
            Buttons.Margin = new Padding(0);
            Buttons.BackColor = Color.Transparent;
            Controls.Add(Caption);
            Controls.Add(Buttons);
        }

        /// <summary>
        /// Heading and description become one label string joined by two spaces, and six leading
        /// spaces move the text clear of an image. For example, Files, 3 items and an image give "
        /// Files  3 items". Krypton lays out image, heading and description as separate parts of
        /// the header.
        /// </summary>
        internal void ShowText()
        {
            string t = Heading ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(Description)) t += "  " + Description;
            Caption.Text = t;
            if (Caption.Image != null) Caption.Text = "      " + t;
        }
    }

    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        private readonly HeaderBar _primary = new HeaderBar(true);
        private readonly HeaderBar _secondary = new HeaderBar(false);
        private readonly KryptonGroupPanel _panel = new KryptonGroupPanel();
        private bool _collapsed;
        private int _expandedHeight;

        public KryptonHeaderGroup()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(_panel);
            Controls.Add(_primary);
            Controls.Add(_secondary);
            _primary.Heading = "Heading";
            _secondary.Heading = "Description";
            ValuesPrimary = new HeaderGroupValuesPrimary(() => _primary.Heading, v => { _primary.Heading = v ?? string.Empty; _primary.ShowText(); },
                () => _primary.Caption.Image, v => { _primary.Caption.Image = v; _primary.ShowText(); });
            ValuesPrimary.Changed = () => { _primary.Description = ValuesPrimary.Description; _primary.ShowText(); };
            ValuesSecondary = new HeaderGroupValuesSecondary(() => _secondary.Heading, v => { _secondary.Heading = v ?? string.Empty; _secondary.ShowText(); },
                () => _secondary.Caption.Image, v => { _secondary.Caption.Image = v; _secondary.ShowText(); });
            ValuesSecondary.Changed = () => { _secondary.Description = ValuesSecondary.Description; _secondary.ShowText(); };
            _primary.ShowText();
            _secondary.ShowText();
            ButtonSpecs = new HeaderGroupButtonSpecCollection();
            ButtonSpecs.OwnerControl = this;
            ButtonSpecs.Inserted = s =>
            {
                // Every spec lands on the primary header; Krypton puts a ButtonSpecHeaderGroup on
                // whichever header its HeaderLocation names.
                _primary.Buttons.Controls.Add(new ButtonSpecView(s) { Height = _primary.Height - 2 });
            };
            ButtonSpecs.Removed = s => { if (s.View != null) { s.View.Parent?.Controls.Remove(s.View); s.View.Dispose(); s.View = null; } };
            StateNormal = new PaletteHeaderGroup(_panel, _primary.Caption);
            StateDisabled = new PaletteHeaderGroup(null, null);
        }

        public KryptonGroupPanel Panel { get { return _panel; } }
        public HeaderGroupButtonSpecCollection ButtonSpecs { get; private set; }
        public HeaderGroupValuesPrimary ValuesPrimary { get; private set; }
        public HeaderGroupValuesSecondary ValuesSecondary { get; private set; }
        public PaletteHeaderGroup StateNormal { get; private set; }
        public PaletteHeaderGroup StateDisabled { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
        public bool AllowButtonSpecToolTips { get; set; }
        public HeaderGroupCollapsedTarget CollapseTarget { get; set; } = HeaderGroupCollapsedTarget.CollapsedToPrimary;
        public PaletteBackStyle GroupBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public PaletteBorderStyle GroupBorderStyle { get; set; } = PaletteBorderStyle.ControlClient;
        public HeaderStyle HeaderStylePrimary { get; set; } = HeaderStyle.Primary;
        public HeaderStyle HeaderStyleSecondary { get; set; } = HeaderStyle.Secondary;

        public bool HeaderVisiblePrimary
        {
            get { return _primary.Visible; }
            set { _primary.Visible = value; }
        }

        private bool _secondaryVisible = true;
        public bool HeaderVisibleSecondary
        {
            get { return _secondaryVisible; }
            set { _secondaryVisible = value; _secondary.Visible = value && !(_collapsed && CollapseTarget == HeaderGroupCollapsedTarget.CollapsedToPrimary); }
        }

        /// <summary>The primary heading.</summary>
        public override string Text
        {
            get { return ValuesPrimary.Heading; }
            set { ValuesPrimary.Heading = value; }
        }

        public event EventHandler CollapsedChanged;

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                if (_collapsed == value) return;
                _collapsed = value;
                bool resize = Dock == DockStyle.None || Dock == DockStyle.Top || Dock == DockStyle.Bottom;
                if (value)
                {
                    _expandedHeight = Height;
                    _panel.Visible = false;
                    // When collapsed with CollapsedToSecondary, Krypton shows only the secondary
                    // header. This stub hides no header for that target, so both stay visible.
                    if (CollapseTarget == HeaderGroupCollapsedTarget.CollapsedToPrimary) _secondary.Visible = false;
                    if (resize)
                    {
                        int h = Padding.Vertical + (Height - ClientSize.Height);
                        if (_primary.Visible) h += _primary.Height;
                        if (_secondary.Visible) h += _secondary.Height;
                        Height = h;
                    }
                }
                else
                {
                    _panel.Visible = true;
                    _secondary.Visible = _secondaryVisible;
                    if (resize && _expandedHeight > 0) Height = _expandedHeight;
                }
                CollapsedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        public class HeaderGroupButtonSpecCollection : ButtonSpecCollection<ButtonSpecHeaderGroup> { }
    }
}
