/*
 * A Krypton button that, when clicked, moves the date of a linked KryptonDateTimePicker one day,
 * month or year forward or back according to DateOperation. Both properties are plain fields, and
 * the click handler reads them at click time, so changing either takes effect on the next click.
 * The constructor also applies a small 6-point font and tight padding to the button text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PelleLia {
    /// <summary>
    /// Represents DateChangeBoot functions
    /// </summary>

    public class DateChangeButton : KryptonButton {
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region AccessProperty with Setting / Getting the values

        /// <summary>
        /// Defaults to moving forward one day, matching the DefaultValue attribute.
        /// </summary>
        private DateOper _DateOperation = DateOper.AddDay;

        /// <summary>
        /// Decides the date operation for DateControl
        /// </summary>
        [
            Browsable(true),
            Category("Behavior"),
            DefaultValueAttribute(DateOper.AddDay),
            Description("Decides the date operation for DateControl.")
        ]
        public DateOper DateOperation {
            get { return _DateOperation; }
            set { _DateOperation = value; }
        }

        /// <summary>
        /// Null until assigned; while it is null, clicks do nothing.
        /// </summary>
        private KryptonDateTimePicker _DateControl = null;

        /// <summary>
        /// DateControl for control
        /// </summary>
        [
            Browsable(true),
            Category("Behavior"),
            DefaultValue(null),
            Description("DateControl for control")
        ]
        public KryptonDateTimePicker DateControl {
            get { return _DateControl; }
            set { _DateControl = value; }
        }
        #endregion

        #region Constructor with Init
        /// <summary>
        /// Initializes a new instance of the DateChangeBooton class.
        /// </summary>
        public DateChangeButton() {
            InitializeComponent();
            // The handler is attached once per instance, so each click performs exactly one shift.
            this.Click += new EventHandler(DateChangeBooton_OnClick);
            var font = new FontConverter();
            // FontConverter parses the family and size from the string, giving a 6-point font for
            // the short text.
            StateCommon.Content.ShortText.Font = (Font)font.ConvertFromString("Microsoft Sans Serif; 6pt");
            // Negative padding reduces the space around the content, most at the bottom, so the
            // small text fits the button.
            StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
        }
        #endregion

        #region The Button Event Handler

        /// <summary>
        /// A method to DateChangeBooton_OnClick event handler
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void DateChangeBooton_OnClick(object sender, EventArgs e) {
            if (_DateControl == null)
                return;

            // Each case works from .Date, so the time of day is reset to midnight before shifting.
            // Month and year shifts clamp to the last valid day, so day 31 moved one month into a
            // 30-day month becomes day 30. A DateOper value not listed here leaves the picker
            // unchanged.
            switch (_DateOperation) {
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
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">Whether the method was called by user</param>
        protected override void Dispose(bool disposing) {
            // The container is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        
        #region Init components
        /// <summary>
        /// Required method
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
