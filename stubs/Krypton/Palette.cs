// Stands in for ComponentFactory.Krypton.Toolkit (Krypton Toolkit 4.6): the palette and state objects
// (StateCommon, StateNormal, GridStyles, ...). They hold the values the code sets; font, text colour,
// back colour and padding are applied to the owning WinForms control, the rest only styles.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Common part: the control the values apply to (may be null).</summary>
    public abstract class PaletteStateBase
    {
        internal Control Owner;
        protected PaletteStateBase(Control owner) { Owner = owner; }
    }

    public class PaletteBack : PaletteStateBase
    {
        private Color _color1 = Color.Empty;
        public PaletteBack() : this(null) { }
        public PaletteBack(Control owner) : base(owner) { }
        /// <summary>
        /// Only Color1 reaches the control, as a flat back colour; Color2, ColorAngle, ColorStyle
        /// and Image are stored only, so none of Krypton's gradients or background images appear.
        /// </summary>
        public Color Color1
        {
            get { return _color1; }
            set
            {
                _color1 = value;
                // Color.Empty is Krypton's inherit value, but here it only skips the update, so
                // the control keeps the last colour it was given instead of returning to the
                // inherited one.
                if (value.IsEmpty) return;
                if (Apply != null) Apply(value);
                else if (Owner != null && Draw != InheritBool.False) Owner.BackColor = value;
            }
        }
        internal Action<Color> Apply;
        public Color Color2 { get; set; } = Color.Empty;
        public float ColorAngle { get; set; } = -1;
        public PaletteColorStyle ColorStyle { get; set; }
        public InheritBool Draw { get; set; }
        public Image Image { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
    }

    /// <summary>
    /// No border is ever drawn from these values, which are stored only; Krypton draws the border
    /// from its colours, width, rounding and DrawBorders.
    /// </summary>
    public class PaletteBorder : PaletteStateBase
    {
        public PaletteBorder() : this(null) { }
        public PaletteBorder(Control owner) : base(owner) { }
        public Color Color1 { get; set; } = Color.Empty;
        public Color Color2 { get; set; } = Color.Empty;
        public float ColorAngle { get; set; } = -1;
        public PaletteColorStyle ColorStyle { get; set; }
        public InheritBool Draw { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; } = PaletteDrawBorders.Inherit;
        public int Width { get; set; } = -1;
        public int Rounding { get; set; } = -1;
        public Image Image { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
    }

    public class PaletteContentText : PaletteStateBase
    {
        private Font _font;
        private Color _color1 = Color.Empty;
        public PaletteContentText() : this(null) { }
        public PaletteContentText(Control owner) : base(owner) { }
        /// <summary>
        /// Font and Color1 are written straight into the owner control, and null or Empty leaves
        /// the last value in place rather than going back to the inherited one; the alignment and
        /// trim settings are stored only.
        /// </summary>
        public Font Font
        {
            get { return _font; }
            set { _font = value; if (Owner != null && value != null) Owner.Font = value; }
        }
        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; if (Owner != null && !value.IsEmpty) Owner.ForeColor = value; }
        }
        public Color Color2 { get; set; } = Color.Empty;
        public PaletteColorStyle ColorStyle { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
        public PaletteRelativeAlign MultiLineH { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
        public PaletteTextTrim Trim { get; set; }
    }

    public class PaletteContentImage : PaletteStateBase
    {
        public PaletteContentImage() : this(null) { }
        public PaletteContentImage(Control owner) : base(owner) { }
        public PaletteRelativeAlign ImageH { get; set; }
    }

    public class PaletteContent : PaletteStateBase
    {
        private Padding _padding = new Padding(-1);
        public PaletteContent() : this(null) { }
        public PaletteContent(Control owner) : base(owner)
        {
            ShortText = new PaletteContentText(owner);
            Image = new PaletteContentImage(owner);
        }
        public PaletteContentText ShortText { get; private set; }
        public PaletteContentImage Image { get; private set; }
        public Padding Padding
        {
            get { return _padding; }
            set { _padding = value; if (Owner != null && value.All != -1) Owner.Padding = value; }
        }
    }

    public class PaletteTriple : PaletteStateBase
    {
        public PaletteTriple() : this(null) { }
        public PaletteTriple(Control owner) : base(owner)
        {
            Back = new PaletteBack(owner);
            Border = new PaletteBorder(owner);
            Content = new PaletteContent(owner);
        }
        public PaletteBack Back { get; private set; }
        public PaletteBorder Border { get; private set; }
        public PaletteContent Content { get; private set; }
    }

    public class PaletteTripleRedirect : PaletteTriple
    {
        public PaletteTripleRedirect() : this(null) { }
        public PaletteTripleRedirect(Control owner) : base(owner) { }
    }

    public class PaletteTripleMetric : PaletteTriple
    {
        public PaletteTripleMetric() : this(null) { }
        public PaletteTripleMetric(Control owner) : base(owner) { }
    }

    public class PaletteHeaderGroup : PaletteStateBase
    {
        public PaletteHeaderGroup() : this(null, null) { }
        public PaletteHeaderGroup(Control owner, Control primary) : base(owner)
        {
            Back = new PaletteBack(owner);
            Border = new PaletteBorder(owner);
            // HeaderPrimary is tied to the header's caption label, so its back colour fills the
            // label and not the button strip beside it, whereas Krypton paints the whole header.
            HeaderPrimary = new PaletteTripleMetric(primary);
        }
        public PaletteBack Back { get; private set; }
        public PaletteBorder Border { get; private set; }
        public PaletteTripleMetric HeaderPrimary { get; private set; }
    }

    public class PaletteWrapLabel : PaletteStateBase
    {
        private Font _font;
        public PaletteWrapLabel() : this(null) { }
        public PaletteWrapLabel(Control owner) : base(owner) { }
        public Font Font
        {
            get { return _font; }
            set { _font = value; if (Owner != null && value != null) Owner.Font = value; }
        }
    }

    public class PaletteInputControlContentStates : PaletteStateBase
    {
        private Font _font;
        private Color _color1 = Color.Empty;
        public PaletteInputControlContentStates() : this(null) { }
        public PaletteInputControlContentStates(Control owner) : base(owner) { }
        public Font Font
        {
            get { return _font; }
            set { _font = value; if (Owner != null && value != null) Owner.Font = value; }
        }
        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; if (Owner != null && !value.IsEmpty) Owner.ForeColor = value; }
        }
        public Padding Padding { get; set; } = new Padding(-1);
        public PaletteRelativeAlign TextH { get; set; }
    }

    public class PaletteInputControlTripleRedirect : PaletteStateBase
    {
        public PaletteInputControlTripleRedirect() : this(null) { }
        public PaletteInputControlTripleRedirect(Control owner) : base(owner)
        {
            Back = new PaletteBack(owner);
            Border = new PaletteBorder(owner);
            Content = new PaletteInputControlContentStates(owner);
        }
        public PaletteBack Back { get; private set; }
        public PaletteBorder Border { get; private set; }
        public PaletteInputControlContentStates Content { get; private set; }
    }

    /// <summary>Cell content of a grid; font and colour go to a DataGridViewCellStyle.</summary>
    public class PaletteDataGridViewContentCommon
    {
        internal Func<DataGridViewCellStyle> Style;
        private Font _font;
        private Color _color1 = Color.Empty;
        public PaletteDataGridViewContentCommon() { }
        internal PaletteDataGridViewContentCommon(Func<DataGridViewCellStyle> style) { Style = style; }
        public Font Font
        {
            get { return _font; }
            set { _font = value; var s = Style?.Invoke(); if (s != null && value != null) s.Font = value; }
        }
        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; var s = Style?.Invoke(); if (s != null && !value.IsEmpty) s.ForeColor = value; }
        }
        /// <summary>
        /// MultiLine, alignment, trimming and padding are stored only and never reach the cell
        /// style.
        /// </summary>
        public InheritBool MultiLine { get; set; }
        public PaletteRelativeAlign MultiLineH { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
        public PaletteTextTrim Trim { get; set; }
        public Padding Padding { get; set; } = new Padding(-1);
    }

    public class PaletteDataGridViewContentStates : PaletteDataGridViewContentCommon
    {
        public PaletteDataGridViewContentStates() { }
        internal PaletteDataGridViewContentStates(Func<DataGridViewCellStyle> style) : base(style) { }
    }

    internal static class GridBack
    {
        internal static PaletteBack For(Func<DataGridViewCellStyle> style, bool selection)
        {
            var b = new PaletteBack();
            if (style != null)
                b.Apply = c => { if (selection) style().SelectionBackColor = c; else style().BackColor = c; };
            return b;
        }
        internal static PaletteBack For(DataGridView grid)
        {
            var b = new PaletteBack();
            if (grid != null) b.Apply = c => grid.BackgroundColor = c;
            return b;
        }
    }

    public class PaletteDataGridViewTripleStates
    {
        public PaletteDataGridViewTripleStates() : this(null, false) { }
        internal PaletteDataGridViewTripleStates(Func<DataGridViewCellStyle> style, bool selection)
        {
            Back = GridBack.For(style, selection);
            Border = new PaletteBorder();
            Content = new PaletteDataGridViewContentStates(style);
        }
        public PaletteBack Back { get; private set; }
        public PaletteBorder Border { get; private set; }
        public PaletteDataGridViewContentStates Content { get; private set; }
    }

    public class PaletteDataGridViewTripleRedirect
    {
        public PaletteDataGridViewTripleRedirect() : this(null) { }
        internal PaletteDataGridViewTripleRedirect(Func<DataGridViewCellStyle> style)
        {
            Back = GridBack.For(style, false);
            Border = new PaletteBorder();
            Content = new PaletteDataGridViewContentCommon(style);
        }
        public PaletteBack Back { get; private set; }
        public PaletteBorder Border { get; private set; }
        public PaletteDataGridViewContentCommon Content { get; private set; }
    }

    public class PaletteDataGridViewCells
    {
        public PaletteDataGridViewCells() : this(null, false) { }
        internal PaletteDataGridViewCells(DataGridView grid, bool selection)
        {
            DataCell = new PaletteDataGridViewTripleStates(grid == null ? null : (Func<DataGridViewCellStyle>)(() => grid.DefaultCellStyle), selection);
            HeaderColumn = new PaletteDataGridViewTripleStates(grid == null ? null : (Func<DataGridViewCellStyle>)(() => grid.ColumnHeadersDefaultCellStyle), selection);
        }
        public PaletteDataGridViewTripleStates DataCell { get; private set; }
        public PaletteDataGridViewTripleStates HeaderColumn { get; private set; }
    }

    public class PaletteDataGridViewAll : PaletteDataGridViewCells
    {
        public PaletteDataGridViewAll() : this(null) { }
        internal PaletteDataGridViewAll(DataGridView grid) : base(grid, false) { Background = GridBack.For(grid); }
        public PaletteBack Background { get; private set; }
    }

    public class PaletteDataGridViewRedirect
    {
        public PaletteDataGridViewRedirect() : this(null) { }
        internal PaletteDataGridViewRedirect(DataGridView grid)
        {
            Background = GridBack.For(grid);
            DataCell = new PaletteDataGridViewTripleRedirect(grid == null ? null : (Func<DataGridViewCellStyle>)(() => grid.DefaultCellStyle));
            HeaderColumn = new PaletteDataGridViewTripleRedirect(grid == null ? null : (Func<DataGridViewCellStyle>)(() => grid.ColumnHeadersDefaultCellStyle));
        }
        public PaletteBack Background { get; private set; }
        public PaletteBackStyle BackStyle { get; set; }
        public PaletteDataGridViewTripleRedirect DataCell { get; private set; }
        public PaletteDataGridViewTripleRedirect HeaderColumn { get; private set; }
    }

    public class DataGridViewStyles
    {
        /// <summary>
        /// Grid style choices are stored only and change nothing on the grid, whereas Krypton
        /// switches the grid's whole look with them.
        /// </summary>
        public DataGridViewStyle Style { get; set; }
        public PaletteBackStyle StyleBackground { get; set; }
        public GridStyle StyleColumn { get; set; }
        public GridStyle StyleDataCells { get; set; }
        public GridStyle StyleRow { get; set; }
    }

    /// <summary>Strings Krypton shows itself (the calendar's "Today" button and the dialog buttons).</summary>
    public class GlobalStrings
    {
        public string OK { get; set; } = "OK";
        public string Cancel { get; set; } = "Cancel";
        public string Yes { get; set; } = "Yes";
        public string No { get; set; } = "No";
        public string Abort { get; set; } = "Abort";
        public string Retry { get; set; } = "Retry";
        public string Ignore { get; set; } = "Ignore";
        public string Close { get; set; } = "Close";
        public string Today { get; set; } = "Today";
    }
}
