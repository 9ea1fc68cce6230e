// Stands in for ComponentFactory.Krypton.Toolkit (Krypton Toolkit 4.6): the controls. Each is a thin
// subclass of the matching WinForms control, which does the drawing and input; the Krypton-only
// properties (styles, palettes, Values, ButtonSpecs) are kept and, where they carry content, applied.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonForm : Form
    {
        /// <summary>
        /// PaletteMode is only stored here. The form keeps the standard Windows border and caption,
        /// unlike Krypton, which draws its own chrome from the palette.
        /// </summary>
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
    }

    public class KryptonManager : Component
    {
        private static readonly GlobalStrings _strings = new GlobalStrings();
        public KryptonManager() { }
        public KryptonManager(IContainer container) : this() { container?.Add(this); }
        /// <summary>
        /// Setting GlobalPaletteMode changes nothing in this stub. In Krypton it switches the
        /// palette used by every control whose PaletteMode is left at Global.
        /// </summary>
        public PaletteModeManager GlobalPaletteMode { get; set; } = PaletteModeManager.Office2007Blue;
        /// <summary>Shared by all managers, as in Krypton.</summary>
        public GlobalStrings GlobalStrings { get { return _strings; } }
    }

    /// <summary>Only constructed by the code; holds no items.</summary>
    public class KryptonContextMenuItems : Component { }

    internal static class LabelFonts
    {
        internal static Font For(LabelStyle style, Font current)
        {
            switch (style)
            {
                case LabelStyle.BoldControl:
                case LabelStyle.BoldPanel:
                case LabelStyle.GroupBoxCaption:
                    return new Font(current, FontStyle.Bold);
                case LabelStyle.TitleControl:
                case LabelStyle.TitlePanel:
                    return new Font(current.FontFamily, 12F, FontStyle.Bold);
                case LabelStyle.ItalicControl:
                case LabelStyle.ItalicPanel:
                    return new Font(current, FontStyle.Italic);
                default:
                    return current;
            }
        }
    }

    /// <summary>Base look of Krypton panels: VisualPanel.</summary>
    public class KryptonPanel : Panel, ISupportInitialize
    {
        private PaletteBackStyle _backStyle = PaletteBackStyle.PanelClient;
        public KryptonPanel()
        {
            StateNormal = new PaletteBack(this);
        }
        /// <summary>
        /// PanelBackStyle and StateNormal are stored but never used to paint, so the panel shows
        /// the plain WinForms background. Krypton paints its background from the palette.
        /// </summary>
        public PaletteBackStyle PanelBackStyle { get { return _backStyle; } set { _backStyle = value; } }
        public PaletteBack StateNormal { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    public class KryptonGroupPanel : KryptonPanel
    {
        public KryptonGroupPanel() { Dock = DockStyle.Fill; }
    }

    public class KryptonSplitterPanel : KryptonPanel
    {
        public KryptonSplitterPanel() { Dock = DockStyle.Fill; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            StateCommon = new PaletteContent(this);
            StateNormal = new PaletteContent(this);
            Values = new LabelValues(() => Text, v => Text = v, () => Image, v => { Image = v; if (v != null) ImageAlign = ContentAlignment.MiddleLeft; });
            Values.Changed = () => { if (AutoSize) Size = GetPreferredSize(Size.Empty); Invalidate(); };
            AutoSize = true;
        }
        private LabelStyle _labelStyle = LabelStyle.NormalControl;
        /// <summary>Bold and title styles show a bold font unless a font was set through the palette.</summary>
        public LabelStyle LabelStyle
        {
            get { return _labelStyle; }
            set { _labelStyle = value; if (StateCommon.ShortText.Font == null && StateNormal.ShortText.Font == null) Font = LabelFonts.For(value, Font); }
        }
        public PaletteContent StateCommon { get; private set; }
        public PaletteContent StateNormal { get; private set; }
        public LabelValues Values { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;

        private bool HasExtra { get { return Values != null && !string.IsNullOrWhiteSpace(Values.ExtraText); } }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size s = base.GetPreferredSize(proposedSize);
            if (HasExtra)
            {
                Size e = TextRenderer.MeasureText(Values.ExtraText, Font);
                s = new Size(s.Width + e.Width, Math.Max(s.Height, e.Height + Padding.Vertical));
            }
            return s;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!HasExtra) return;
            int x = Padding.Left + TextRenderer.MeasureText(e.Graphics, Text, Font).Width;
            if (Image != null) x += Image.Width;
            TextRenderer.DrawText(e.Graphics, Values.ExtraText, Font, new Point(x, Padding.Top), ForeColor);
        }
    }

    public class KryptonWrapLabel : Label
    {
        public KryptonWrapLabel()
        {
            AutoSize = true;
            StateCommon = new PaletteWrapLabel(this);
        }
        /// <summary>The designer code sets the wrap label's Font itself.</summary>
        public LabelStyle LabelStyle { get; set; } = LabelStyle.NormalControl;
        public PaletteWrapLabel StateCommon { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;

        public override Size GetPreferredSize(Size proposedSize)
        {
            // A wrap label keeps its width and grows in height.
            if (Parent != null && Dock == DockStyle.None && MaximumSize.Width == 0 && Width > 0)
                proposedSize = new Size(Width, 0);
            return base.GetPreferredSize(proposedSize);
        }
    }

    public class KryptonButton : Button
    {
        private readonly ToolTip _tip = new ToolTip();
        public KryptonButton()
        {
            StateCommon = new PaletteTripleRedirect(this);
            StateNormal = new PaletteTriple(this);
            Values = new ButtonValues(() => Text, v => Text = v, () => ValuesImage, v => { ValuesImage = v; ShowImage(); });
            Values.Changed = () => _tip.SetToolTip(this, Values.ExtraText ?? string.Empty);
            Values.ImageStates.Changed = ShowImage;
        }
        private Image ValuesImage;
        /// <summary>
        /// ButtonStyle and Orientation are ignored here. In Krypton the style picks the palette
        /// look of the button, and Orientation rotates its content.
        /// </summary>
        public ButtonStyle ButtonStyle { get; set; } = ButtonStyle.Standalone;
        public VisualOrientation Orientation { get; set; } = VisualOrientation.Top;
        public PaletteTripleRedirect StateCommon { get; private set; }
        public PaletteTriple StateNormal { get; private set; }
        public ButtonValues Values { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;

        /// <summary>Image for the current state (checked buttons may have their own).</summary>
        protected virtual Image CurrentImage()
        {
            if (!Enabled && Values.ImageStates.ImageDisabled != null) return Values.ImageStates.ImageDisabled;
            return Values.ImageStates.ImageNormal ?? ValuesImage;
        }

        internal void ShowImage()
        {
            Image = CurrentImage();
            if (Image != null && !string.IsNullOrEmpty(Text))
            {
                ImageAlign = ContentAlignment.MiddleLeft;
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); ShowImage(); }
    }

    public class KryptonCheckButton : KryptonButton
    {
        private bool _checked;
        public event EventHandler CheckedChanged;

        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                ShowChecked();
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(this, e); }

        protected override Image CurrentImage()
        {
            if (_checked && Values.ImageStates.ImageCheckedNormal != null) return Values.ImageStates.ImageCheckedNormal;
            return base.CurrentImage();
        }

        private void ShowChecked()
        {
            // The checked look is a fixed flat fill with a fixed colour here. Krypton takes the
            // checked colours from the palette's checked states.
            if (_checked) { FlatStyle = FlatStyle.Flat; BackColor = Color.FromArgb(255, 216, 130); }
            else { FlatStyle = FlatStyle.Standard; BackColor = SystemColors.Control; UseVisualStyleBackColor = true; }
            ShowImage();
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        private VisualOrientation _checkPosition = VisualOrientation.Left;
        public KryptonCheckBox()
        {
            AutoSize = true;
            StateCommon = new PaletteContent(this);
            StateNormal = new PaletteContent(this);
            Values = new LabelValues(() => Text, v => Text = v, () => Image, v => Image = v);
        }
        private LabelStyle _labelStyle = LabelStyle.NormalControl;
        /// <summary>Bold and title styles show a bold font unless a font was set through the palette.</summary>
        public LabelStyle LabelStyle
        {
            get { return _labelStyle; }
            set { _labelStyle = value; if (StateCommon.ShortText.Font == null && StateNormal.ShortText.Font == null) Font = LabelFonts.For(value, Font); }
        }
        public PaletteContent StateCommon { get; private set; }
        public PaletteContent StateNormal { get; private set; }
        public LabelValues Values { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
        public VisualOrientation CheckPosition
        {
            get { return _checkPosition; }
            set
            {
                _checkPosition = value;
                bool right = value == VisualOrientation.Right;
                CheckAlign = right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                TextAlign = right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton()
        {
            AutoSize = true;
            Values = new LabelValues(() => Text, v => Text = v, () => Image, v => Image = v);
        }
        private LabelStyle _labelStyle = LabelStyle.NormalControl;
        /// <summary>Bold and title styles show a bold font unless a font was set through the palette.</summary>
        public LabelStyle LabelStyle
        {
            get { return _labelStyle; }
            set { _labelStyle = value; Font = LabelFonts.For(value, Font); }
        }
        public LabelValues Values { get; private set; }
        public VisualOrientation CheckPosition
        {
            get { return CheckAlign == ContentAlignment.MiddleRight ? VisualOrientation.Right : VisualOrientation.Left; }
            set { CheckAlign = value == VisualOrientation.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
    }

    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox() { StateCommon = new PaletteInputControlTripleRedirect(this); }
        /// <summary>
        /// InputControlStyle, here and on the other input controls, is only stored. Krypton uses it
        /// to pick the palette look of the control's border and background.
        /// </summary>
        public InputControlStyle InputControlStyle { get; set; }
        public PaletteInputControlTripleRedirect StateCommon { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
    }

    public class KryptonMaskedTextBox : MaskedTextBox
    {
        public InputControlStyle InputControlStyle { get; set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
        public Control ContainedControl { get { return this; } }
    }

    public class KryptonRichTextBox : RichTextBox
    {
        public KryptonRichTextBox() { StateCommon = new PaletteInputControlTripleRedirect(this); }
        public InputControlStyle InputControlStyle { get; set; }
        public PaletteInputControlTripleRedirect StateCommon { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
    }

    public class KryptonNumericUpDown : NumericUpDown
    {
        public InputControlStyle InputControlStyle { get; set; }
        public bool AllowButtonSpecToolTips { get; set; }
        public ButtonStyle UpDownButtonStyle { get; set; } = ButtonStyle.InputControl;
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonComboBox()
        {
            ButtonSpecs = new ComboBoxButtonSpecCollection();
            ButtonSpecHost.Attach(ButtonSpecs, this, this);
        }
        public ComboBox ComboBox { get { return this; } }
        public ComboBoxButtonSpecCollection ButtonSpecs { get; private set; }
        public bool AllowButtonSpecToolTips { get; set; }
        public PaletteBackStyle DropBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public ButtonStyle DropButtonStyle { get; set; } = ButtonStyle.InputControl;
        public ButtonStyle ItemStyle { get; set; } = ButtonStyle.ListItem;
        public InputControlStyle InputControlStyle { get; set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            PlaceSpecs(this, 18);
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); PlaceSpecs(this, 18); }

        /// <summary>Puts ButtonSpec buttons inside the right edge, left of the drop-down button.</summary>
        internal static void PlaceSpecs(Control c, int rightGap)
        {
            int x = c.ClientSize.Width - rightGap;
            foreach (Control v in c.Controls)
            {
                if (!(v is ButtonSpecView)) continue;
                int h = Math.Max(8, c.ClientSize.Height - 2);
                v.Size = new Size(Math.Max(18, v.Width), h);
                x -= v.Width;
                v.Location = new Point(x, 1);
                v.BringToFront();
            }
        }

        public class ComboBoxButtonSpecCollection : ButtonSpecCollection<ButtonSpecAny> { }
    }

    public class KryptonDateTimePicker : DateTimePicker
    {
        private bool _isNull;
        private bool _switching;
        private DateTimePickerFormat _format = DateTimePickerFormat.Long;
        private string _customFormat;
        private string _customNullText = string.Empty;

        public KryptonDateTimePicker()
        {
            ButtonSpecs = new DateTimePickerButtonSpecCollection();
            ButtonSpecHost.Attach(ButtonSpecs, this, this);
        }

        public DateTimePickerButtonSpecCollection ButtonSpecs { get; private set; }
        /// <summary>
        /// The Calendar* settings are stored but unused, because the drop-down here is the WinForms
        /// calendar. In Krypton they shape the picker's own drop-down calendar.
        /// </summary>
        public DateTime CalendarTodayDate { get; set; } = DateTime.Now.Date;
        public string CalendarTodayText { get; set; } = string.Empty;
        public string CalendarTodayFormat { get; set; } = "d";
        public DateTime[] CalendarAnnuallyBoldedDates { get; set; } = new DateTime[0];
        public ButtonStyle CalendarDayOfWeekStyle { get; set; } = ButtonStyle.CalendarDay;
        public ButtonStyle CalendarDayStyle { get; set; } = ButtonStyle.CalendarDay;
        public HeaderStyle CalendarHeaderStyle { get; set; } = HeaderStyle.Calendar;
        public ButtonStyle DropButtonStyle { get; set; } = ButtonStyle.InputControl;
        public ButtonStyle UpDownButtonStyle { get; set; } = ButtonStyle.InputControl;
        public InputControlStyle InputControlStyle { get; set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;

        /// <summary>Text shown while the value is null.</summary>
        public string CustomNullText
        {
            get { return _customNullText; }
            set { _customNullText = value ?? string.Empty; ShowFormat(); }
        }

        public new DateTimePickerFormat Format
        {
            get { return _format; }
            set { _format = value; ShowFormat(); }
        }

        public new string CustomFormat
        {
            get { return _customFormat; }
            set { _customFormat = value; ShowFormat(); }
        }

        /// <summary>The value, or DBNull.Value when the picker holds no date.</summary>
        public object ValueNullable
        {
            get { return _isNull || (ShowCheckBox && !Checked) ? (object)DBNull.Value : Value; }
            set
            {
                if (value == null || value is DBNull)
                {
                    _isNull = true;
                    ShowFormat();
                    OnValueNullableChanged(EventArgs.Empty);
                }
                else
                {
                    DateTime d = Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                    // A date outside the allowed range shows the nearest allowed one.
                    if (d < MinDate) d = MinDate; else if (d > MaxDate) d = MaxDate;
                    bool same = d == Value;
                    _isNull = false;
                    if (ShowCheckBox) Checked = true;
                    Value = d;
                    ShowFormat();
                    if (same) OnValueNullableChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler ValueNullableChanged;
        protected virtual void OnValueNullableChanged(EventArgs e) { ValueNullableChanged?.Invoke(this, e); }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (!_switching && _isNull)
            {
                _isNull = false;
                ShowFormat();
            }
            base.OnValueChanged(eventargs);
            OnValueNullableChanged(eventargs);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            // Picking a date in the drop-down ends a null value even when the date is unchanged.
            if (_isNull) { _isNull = false; ShowFormat(); base.OnValueChanged(eventargs); }
            base.OnCloseUp(eventargs);
        }

        private void ShowFormat()
        {
            _switching = true;
            try
            {
                if (_isNull)
                {
                    base.CustomFormat = "'" + (_customNullText.Length == 0 ? " " : _customNullText.Replace("'", "")) + "'";
                    base.Format = DateTimePickerFormat.Custom;
                }
                else
                {
                    base.CustomFormat = _customFormat;
                    base.Format = _format;
                }
            }
            finally { _switching = false; }
        }

        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); KryptonComboBox.PlaceSpecs(this, 20); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); KryptonComboBox.PlaceSpecs(this, 20); }

        public class DateTimePickerButtonSpecCollection : ButtonSpecCollection<ButtonSpecAny> { }
    }

    public class KryptonMonthCalendar : MonthCalendar
    {
        public KryptonMonthCalendar()
        {
            // The WinForms calendar draws over child controls, so its ButtonSpecs are offered in its context menu.
            ButtonSpecs = new MonthCalendarButtonSpecCollection();
            ButtonSpecs.OwnerControl = this;
            ButtonSpecs.Inserted = spec =>
            {
                if (ContextMenuStrip == null) ContextMenuStrip = new ContextMenuStrip();
                var item = new ToolStripMenuItem(spec.Text, spec.Image, (s, e) => spec.PerformClick()) { Tag = spec };
                spec.Changed = () =>
                {
                    item.Text = spec.Text;
                    item.Image = spec.Image;
                    item.Visible = spec.Visible;
                    item.Enabled = spec.Enabled != ButtonEnabled.False;
                };
                ContextMenuStrip.Items.Add(item);
            };
            ButtonSpecs.Removed = spec =>
            {
                if (ContextMenuStrip == null) return;
                for (int i = ContextMenuStrip.Items.Count - 1; i >= 0; i--)
                    if (ContextMenuStrip.Items[i].Tag == spec) ContextMenuStrip.Items.RemoveAt(i);
            };
        }
        public MonthCalendarButtonSpecCollection ButtonSpecs { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
    }

    public class MonthCalendarButtonSpecCollection : ButtonSpecCollection<ButtonSpecAny> { }

    public class KryptonListBox : ListBox
    {
        public PaletteBackStyle BackStyle { get; set; } = PaletteBackStyle.InputControlStandalone;
        /// <summary>Krypton's border style is a palette style; the WinForms border stays as it is.</summary>
        public new PaletteBorderStyle BorderStyle { get; set; } = PaletteBorderStyle.InputControlStandalone;
        public ButtonStyle ItemStyle { get; set; } = ButtonStyle.ListItem;
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
    }

    public class KryptonCheckedListBox : CheckedListBox { }

    public class KryptonTreeView : TreeView { }

    /// <summary>A one-pixel separating line.</summary>
    public class KryptonBorderEdge : Control
    {
        private Orientation _orientation = Orientation.Horizontal;
        public KryptonBorderEdge()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(50, 1);
        }
        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; Invalidate(); }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The edge is drawn in SystemColors.ControlDark. Krypton takes the edge colour from
            // the palette.
            using (var p = new Pen(SystemColors.ControlDark))
            {
                if (_orientation == Orientation.Horizontal) e.Graphics.DrawLine(p, 0, Height / 2, Width, Height / 2);
                else e.Graphics.DrawLine(p, Width / 2, 0, Width / 2, Height);
            }
        }
    }

    /// <summary>SplitContainer already implements ISupportInitialize (it holds back SplitterDistance checks while initializing).</summary>
    public class KryptonSplitContainer : SplitContainer
    {
        private readonly KryptonSplitterPanel _panel1 = new KryptonSplitterPanel();
        private readonly KryptonSplitterPanel _panel2 = new KryptonSplitterPanel();
        public KryptonSplitContainer()
        {
            base.Panel1.Controls.Add(_panel1);
            base.Panel2.Controls.Add(_panel2);
        }
        public new KryptonSplitterPanel Panel1 { get { return _panel1; } }
        public new KryptonSplitterPanel Panel2 { get { return _panel2; } }
        /// <summary>
        /// SeparatorStyle is only stored. Krypton uses it to draw the splitter bar.
        /// </summary>
        public SeparatorStyle SeparatorStyle { get; set; } = SeparatorStyle.LowProfile;
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
    }

    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        private readonly KryptonGroupPanel _panel = new KryptonGroupPanel();
        public KryptonGroupBox()
        {
            Controls.Add(_panel);
            Values = new CaptionValues(() => Text, v => Text = v, null, null);
        }
        public KryptonGroupPanel Panel { get { return _panel; } }
        public CaptionValues Values { get; private set; }
        /// <summary>
        /// CaptionEdge and GroupBackStyle are ignored, so the caption stays at the top as WinForms
        /// draws it. Krypton can place the caption on any edge.
        /// </summary>
        public VisualOrientation CaptionEdge { get; set; } = VisualOrientation.Top;
        public PaletteBackStyle GroupBackStyle { get; set; } = PaletteBackStyle.ControlGroupBox;
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
