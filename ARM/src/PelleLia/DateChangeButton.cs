/*
 * A Krypton button that moves a linked date picker one day, month or year forward or back on each
 * click, with the step set by DateOperation. The constructor hooks the click handler and applies a
 * small font and tight padding, so the designer only needs to set DateOperation and point
 * DateControl at a picker. Until DateControl is assigned, clicks do nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace PelleLia
{
    public class DateChangeButton : ComponentFactory.Krypton.Toolkit.KryptonButton
    {
        public DateChangeButton()
        {
            InitializeComponent();
            // Each click runs one step of the operation chosen in DateOperation.
            this.Click += new EventHandler(DateChangeBooton_OnClick);

            FontConverter fc = new FontConverter();
            // FontConverter parses the "name; size" string into a Font, giving 6-point text.
            this.StateCommon.Content.ShortText.Font = (Font)fc.ConvertFromString("Microsoft Sans Serif; 6pt");
            // Negative padding shrinks the space around the text, taking the most from the bottom.
            this.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
        }

        /// <summary>
        /// Starts as AddDay, which matches the DefaultValue attribute below, so the designer does
        /// not write the default out.
        /// </summary>
        private DateOper _DateOperation = DateOper.AddDay;

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Decides the date operation for DateControl.")]
        [DefaultValue(DateOper.AddDay)]
        public DateOper DateOperation
        {
            get { return _DateOperation; }
            set { _DateOperation = value; }
        }


        /// <summary>
        /// Null by default, and the click handler returns early while it is null.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker _DateControl;

        [Browsable(true)]
        [Category("Behavior")]
        [Description("DateControl for control")]
        [DefaultValue(null)]
        public ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker DateControl
        {
            get { return _DateControl; }
            set { _DateControl = value; }
        }

        #region NeedForm-Generated Member-Variables and Constants
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is normally set by the time
            // Dispose runs.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose( disposing );
        }

        // NOTE: The following procedure is required by the VS Windows Form Designer
        // It can be modified using the VS Windows Form Designer
        // DO NOT modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Reads the picker's value, drops the time part with .Date, shifts it, and writes it back,
        /// so the result is always midnight: 14:30 plus one day becomes midnight of the next day.
        /// AddMonths and AddYears clamp to the month's last day, so day 31 plus one month lands on
        /// the 30th or earlier.
        /// </summary>
        private void DateChangeBooton_OnClick(object sender, System.EventArgs e)
        {
            if(_DateControl == null)
                return;
            // There is no default branch, so a DateOperation value not listed here leaves the
            // picker unchanged.
            switch(_DateOperation) 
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
