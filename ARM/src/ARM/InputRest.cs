/*
 * Shows a dialog for editing a date and four decimal values. The constructor loads the initial
 * values into the controls and keeps copies of them. Control_ValueChanged sets a per-control flag
 * whenever a value changes. Cancel puts the copies back before closing, and the caller then reads
 * the properties and flags.
 */
using System;
using System.Windows.Forms;

using ARM.Properties;

namespace ARM
{
	public partial class InputRest : Form
	{
		private DateTime date;
		private decimal dr1, dr2, dr3, dr4;
		public bool DateChanged, Dr1Changed, Dr2Changed, Dr3Changed, Dr4Changed;

		#region Public Properties

		public DateTime Date { get { return dtpTailDate.Value; } }

		public decimal Dr1 { get { return nudTailVal1.Value; } }

		public decimal Dr2 { get { return nudTailVal2.Value; } }

		public decimal Dr3 { get { return nudTailVal3.Value; } }

		public decimal Dr4 { get { return nudTailVal4.Value; } }

		#endregion

		public InputRest(DateTime dt, double dr1, double dr2, double dr3, double dr4, bool readOnly)
		{
			InitializeComponent();
			// DateTime.MinValue is swapped for the picker's MinDate of 1970-01-01.
			dtpTailDate.Value = date = dt == DateTime.MinValue ? dtpTailDate.MinDate : dt;
			nudTailVal1.Value = this.dr1 = (decimal)dr1;
			nudTailVal2.Value = this.dr2 = (decimal)dr2;
			nudTailVal3.Value = this.dr3 = (decimal)dr3;
			nudTailVal4.Value = this.dr4 = (decimal)dr4;
			// Assigning the controls above raises ValueChanged, so the flags are cleared only
			// afterwards.
			DateChanged = Dr1Changed = Dr2Changed = Dr3Changed = Dr4Changed = false;
			SetLang();
			// In read-only mode only OK is disabled, so Cancel can still close the dialog.
			btnOK.Enabled = !readOnly;
		}

		public void SetLang()
		{
			Text = CommonResource.cInptRest;
			lblDate.Text = string.Format("{0}:", CommonResource.cDate);
			lblInputRestDir.Text = CommonResource.lblInptRestDir;
			btnOK.Text = CommonResource.btOk;
			btnCancel.Text = CommonResource.btCancel;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Puts back the values the dialog opened with, so the properties return them after
			// Cancel.
			dtpTailDate.Value = date;
			nudTailVal1.Value = dr1;
			nudTailVal2.Value = dr2;
			nudTailVal3.Value = dr3;
			nudTailVal4.Value = dr4;
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Control_ValueChanged(object sender, EventArgs e)
		{
			if (sender == dtpTailDate) DateChanged = true;
			else if (sender == nudTailVal1) Dr1Changed = true;
			else if (sender == nudTailVal2) Dr2Changed = true;
			else if (sender == nudTailVal3) Dr3Changed = true;
			else if (sender == nudTailVal4) Dr4Changed = true;
		}
		private void dtpTailDate_Enter(object sender, EventArgs e)
		{
			// The designer sets the highlighted today date to DateTime(0), so it is refreshed to
			// the current time on focus.
			dtpTailDate.CalendarTodayDate = DateTime.Now;
		}
	}
}
