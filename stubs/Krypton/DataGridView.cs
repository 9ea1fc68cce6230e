// Stands in for ComponentFactory.Krypton.Toolkit (Krypton Toolkit 4.6): KryptonDataGridView and the
// Krypton grid columns/cells the code uses, on top of the WinForms DataGridView and its columns.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonDataGridView : DataGridView
    {
        public KryptonDataGridView()
        {
            GridStyles = new DataGridViewStyles();
            StateCommon = new PaletteDataGridViewRedirect(this);
            StateNormal = new PaletteDataGridViewAll(this);
            StateSelected = new PaletteDataGridViewCells(this, true);
            BackgroundColor = SystemColors.Window;
        }
        /// <summary>
        /// GridStyles, HideOuterBorders and the State palettes are stored but do not affect drawing
        /// here. In Krypton they set the grid's look.
        /// </summary>
        public DataGridViewStyles GridStyles { get; private set; }
        public bool HideOuterBorders { get; set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;
        public PaletteDataGridViewRedirect StateCommon { get; private set; }
        public PaletteDataGridViewAll StateNormal { get; private set; }
        public PaletteDataGridViewCells StateSelected { get; private set; }
        public void BeginInit() { ((ISupportInitialize)this).BeginInit(); }
        public void EndInit() { ((ISupportInitialize)this).EndInit(); }
    }

    /// <summary>
    /// These columns add nothing to the WinForms columns, so their cells paint as plain WinForms
    /// cells. Krypton's cells paint with the palette.
    /// </summary>
    public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn { }

    public class KryptonDataGridViewButtonColumn : DataGridViewButtonColumn { }

    /// <summary>A grid cell edited with a KryptonDateTimePicker, shown as text in the cell's date format.</summary>
    public class KryptonDataGridViewDateTimePickerCell : DataGridViewTextBoxCell
    {
        private DateTimePickerFormat _format = DateTimePickerFormat.Long;
        private string _customFormat = string.Empty;

        public DateTimePickerFormat Format
        {
            get { return _format; }
            set { _format = value; DataGridView?.InvalidateCell(this); }
        }

        public string CustomFormat
        {
            get { return _customFormat; }
            set { _customFormat = value ?? string.Empty; DataGridView?.InvalidateCell(this); }
        }


        public override Type EditType { get { return typeof(KryptonDataGridViewDateTimePickerEditingControl); } }
        public override Type ValueType { get { return typeof(DateTime); } }
        public override object DefaultNewRowValue { get { return DateTime.Now; } }

        internal string FormatString()
        {
            switch (_format)
            {
                case DateTimePickerFormat.Short: return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                case DateTimePickerFormat.Time: return CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                case DateTimePickerFormat.Custom: return string.IsNullOrEmpty(_customFormat) ? "G" : _customFormat;
                default: return CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value is DateTime d) return d.ToString(FormatString(), CultureInfo.CurrentCulture);
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue is string s)
            {
                if (string.IsNullOrWhiteSpace(s)) return DBNull.Value;
                DateTime d;
                if (DateTime.TryParseExact(s, FormatString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
                if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var c = DataGridView.EditingControl as KryptonDataGridViewDateTimePickerEditingControl;
            if (c == null) return;
            c.Format = _format;
            c.CustomFormat = _customFormat;
            object v = GetValue(rowIndex);
            c.Value = v is DateTime d && d >= c.MinDate && d <= c.MaxDate ? d : DateTime.Now;
        }

        public override object Clone()
        {
            var c = (KryptonDataGridViewDateTimePickerCell)base.Clone();
            c._format = _format;
            c._customFormat = _customFormat;
            return c;
        }
    }

    /// <summary>The picker a KryptonDataGridViewDateTimePickerCell edits with.</summary>
    public class KryptonDataGridViewDateTimePickerEditingControl : KryptonDateTimePicker, IDataGridViewEditingControl
    {
        private bool _changed;

        public DataGridView EditingControlDataGridView { get; set; }
        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            set
            {
                if (value is string s && DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d)) Value = d;
                else if (value is DateTime dt) Value = dt;
            }
        }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get { return _changed; } set { _changed = value; } }
        public Cursor EditingPanelCursor { get { return base.Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            var cell = EditingControlDataGridView?.CurrentCell as KryptonDataGridViewDateTimePickerCell;
            string f = cell != null ? cell.FormatString() : "G";
            return Value.ToString(f, CultureInfo.CurrentCulture);
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right:
                case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll) { }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            _changed = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
