/*
 * A Krypton button that, when clicked, moves the date in a linked KryptonDateTimePicker one day,
 * month or year forward or back, as chosen by DateOperation. Both settings are designer-visible
 * properties, and clicks do nothing until DateControl is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace PelleLia
{
    public class DateChangeButton : ComponentFactory.Krypton.Toolkit.KryptonButton
    {
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker _DateControl;
        /// <summary>
        /// This default matches the DefaultValue attribute on DateOperation, so the designer treats
        /// AddDay as unchanged and does not serialize it.
        /// </summary>
        private DateOper _DateOperation = DateOper.AddDay;

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Decides the date operation for DateControl.")]
        [DefaultValue(DateOper.AddDay)]
        public DateOper DateOperation
        { 
            get 
            { 
                return _DateOperation; 
            }
            set
            {
                _DateOperation = value;
            }        
        }

      [Browsable(true)]
        [Category("Behavior")]
        [Description("DateControl for control")]
        [DefaultValue(null)]
        public ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker DateControl
        {
            get
            {
                return _DateControl;
            }
            set
            {
                _DateControl = value;
            }        
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called through Dispose(), not from a
            // finalizer, then lets the Krypton base release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public DateChangeButton()
        {
            InitializeComponent();
            this.Click += new System.EventHandler(this.DateChangeBooton_OnClick);

            // The font is parsed from a string through FontConverter. The padding is negative on
            // every side, pulling the text past the content edges by one pixel, and by three at
            // the bottom.
            var x = new System.Drawing.FontConverter();
            StateCommon.Content.ShortText.Font = (Font)x.ConvertFromString("Microsoft Sans Serif; 6pt");
            StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
        }

        /// <summary>
        /// Each operation starts from Value.Date, so any time of day is dropped before shifting.
        /// E.g. a value on day 31 at 14:30 with AddMonth lands at midnight on the last day of a
        /// shorter next month, because AddMonths clamps the day. An operation outside the six cases
        /// leaves the value untouched.
        /// </summary>
        private void DateChangeBooton_OnClick(object sender, System.EventArgs e)
        {
            if (_DateControl == null)
                return;

            switch (_DateOperation)
            {
                case DateOper.AddDay:
                    _DateControl.Value = _DateControl.Value.Date.AddDays(1);
                    break;
                case DateOper.AddMonth:
                    _DateControl.Value = _DateControl.Value.Date.AddMonths(1);
                    break;
                case DateOper.AddYear:
                    _DateControl.Value = _DateControl.Value.Date.AddYears(1);
                    break;
                case DateOper.DelDay:
                    _DateControl.Value = _DateControl.Value.Date.AddDays(-1);
                    break;
                case DateOper.DelMonths:
                    _DateControl.Value = _DateControl.Value.Date.AddMonths(-1);
                    break;
                case DateOper.DelYear:
                    _DateControl.Value = _DateControl.Value.Date.AddYears(-1);
                    break;
            }
        }

    }
}
