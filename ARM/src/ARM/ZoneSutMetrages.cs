/*
 * Shows a modal dialog that collects twelve numeric readings, A+, A-, R+ and R- for each of three
 * zones T1, T2 and T3, and exposes them as read-only properties. The constructor builds the
 * designer controls and then replaces captions with localized resource strings. btnOK_Click parses
 * the boxes one by one. On the first bad value it shows an error, focuses that box and leaves the
 * dialog open. When all twelve parse, it sets DialogResult.OK and closes. The Cancel button is
 * wired in the designer and closes with DialogResult.Cancel without parsing anything.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ARM.Properties;

namespace ARM
{
    public partial class ZoneSutMetrages : KryptonForm
    {
        public ZoneSutMetrages(object[] args)
        {
            // This must run before SetLang, because SetLang writes to label and button fields that
            // only exist once InitializeComponent has created them.
            InitializeComponent();
            SetLang();
        }

        /// <summary>
        /// Replaces only the form title, the three zone headings and the two button captions. The
        /// A+/A-/R+/R- row labels keep their designer text.
        /// </summary>
        public void SetLang()
        {
            this.Text = CommonResource.cZoneSutMetrages;

            this.lblZoneT1.Text = CommonResource.lblZoneT1;
            this.lblZoneT2.Text = CommonResource.lblZoneT2;
            this.lblZoneT3.Text = CommonResource.lblZoneT3;

            this.btnOK.Text = CommonResource.btChoose;
            this.btnCancel.Text = CommonResource.btCancel;
        }

        /// <summary>
        /// The setters are private and only btnOK_Click assigns them, so each value stays 0 until
        /// that field has parsed successfully at least once.
        /// </summary>
        public double ApT1 { get; private set; }
        public double AmT1 { get; private set; }
        public double RpT1 { get; private set; }
        public double RmT1 { get; private set; }

        public double ApT2 { get; private set; }
        public double AmT2 { get; private set; }
        public double RpT2 { get; private set; }
        public double RmT2 { get; private set; }

        public double ApT3 { get; private set; }
        public double AmT3 { get; private set; }
        public double RpT3 { get; private set; }
        public double RmT3 { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both ',' and '.' are rewritten to the current culture's decimal separator, so either
            // character works as a decimal point. For example, with a ',' culture both "12.5" and
            // "12,5" become "12,5" and parse as 12.5. Input that contains both characters ends up
            // with two separators.
            string delimiter = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            double result;

            // A failure returns at once with DialogResult still unset, so the form stays open.
            // Properties assigned for fields before the bad one keep their new values even if the
            // user then cancels.
            if (!double.TryParse(txtApT1.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtApT1.Focus();
                return;
            }
            else
            {
                ApT1 = result;
            }

            if (!double.TryParse(txtAmT1.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtAmT1.Focus();
                return;
            }
            else
            {
                AmT1 = result;
            }

            if (!double.TryParse(txtRpT1.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtRpT1.Focus();
                return;
            }
            else
            {
                RpT1 = result;
            }

            if (!double.TryParse(txtRmT1.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtRmT1.Focus();
                return;
            }
            else
            {
                RmT1 = result;
            }

            // Тариф 2
            if (!double.TryParse(txtApT2.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                // The checks run in the designer tab order (TabIndex 112 to 125): A+, A-, R+, R-
                // for T1, then for T2, then for T3. So the error always points at the first bad
                // box in that order.
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtApT2.Focus();
                return;
            }
            else
            {
                ApT2 = result;
            }

            if (!double.TryParse(txtAmT2.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtAmT2.Focus();
                return;
            }
            else
            {
                AmT2 = result;
            }

            if (!double.TryParse(txtRpT2.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtRpT2.Focus();
                return;
            }
            else
            {
                RpT2 = result;
            }

            if (!double.TryParse(txtRmT2.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtRmT2.Focus();
                return;
            }
            else
            {
                RmT2 = result;
            }

            // Тариф 3
            if (!double.TryParse(txtApT3.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtApT3.Focus();
                return;
            }
            else
            {
                ApT3 = result;
            }

            if (!double.TryParse(txtAmT3.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtAmT3.Focus();
                return;
            }
            else
            {
                AmT3 = result;
            }

            if (!double.TryParse(txtRpT3.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtRpT3.Focus();
                return;
            }
            else
            {
                RpT3 = result;
            }

            if (!double.TryParse(txtRmT3.Text.Replace(",", delimiter).Replace(".", delimiter), out result))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongNumberFormat);
                txtRmT3.Focus();
                return;
            }
            else
            {
                RmT3 = result;
            }

            // This is reached only after all twelve values have parsed. It gives the caller's
            // ShowDialog an OK result, which tells the caller the properties are fully filled in.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
