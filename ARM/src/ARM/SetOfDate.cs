/*
 * Lets the user edit a list of dates in a modal dialog. The caller's list is copied into a working
 * list, and the list box is kept in step with it: the calendar's Add button appends the selected
 * day, Clear empties the list and double-clicking an entry removes it. Only the OK button writes
 * the working list back into the caller's list and sets DialogResult.OK. Cancel, or closing the
 * window, leaves the caller's list as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
	public class SetOfDate : KryptonForm
	{
		/// <summary>
		/// The caller's own list instance, changed in place only when OK is pressed.
		/// </summary>
		private List<DateTime> dateList;
		private List<DateTime> tmpDateList;

		private IContainer components;
		private KryptonMonthCalendar calendar;
		private KryptonPanel kryptonPanel1;
		private KryptonPanel kryptonPanel2;
		private KryptonButton btOk;
		private KryptonButton btCancel;
		private ButtonSpecAny btClear;
		private ButtonSpecAny btAdd;
		private ListBox dtList;

		public SetOfDate(List<DateTime> list)
		{
			InitializeComponent();
			SetLang();
			dateList = list;
			// A separate copy is edited, so discarding the dialog discards every change.
			tmpDateList = new List<DateTime>(list);
			calendar.TodayDate = DateTime.Today;
			// Replaces the selection from InitializeComponent, so Add picks today until the user
			// clicks another day.
			calendar.SelectionRange = new SelectionRange(DateTime.Today, DateTime.Today);
			dtList.Items.AddRange(tmpDateList.Cast<object>().ToArray());
		}

		public void SetLang()
		{
			Text = Properties.CommonResource.cSetOfDate;

			btAdd.Text = Properties.CommonResource.lblAdd;
			btClear.Text = Properties.CommonResource.btnClean;
            
            btOk.Text = Properties.CommonResource.btApply;
			btCancel.Text = Properties.CommonResource.btCancel;
		}

		private void btAdd_Click(object sender, EventArgs e)
		{
			// Uses exact DateTime equality, so adding the same day twice does nothing.
			if (tmpDateList.Contains(calendar.SelectionStart))
			{
				return;
			}
			tmpDateList.Add(calendar.SelectionStart);
			// Rebuilds the items from the working list, so the display follows insertion order.
			dtList.Items.Clear();
			dtList.Items.AddRange(tmpDateList.Cast<object>().ToArray());
		}

		private void btClear_Click(object sender, EventArgs e)
		{
			calendar.BoldedDates = null;
			dtList.Items.Clear();
			tmpDateList.Clear();
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btOk_Click(object sender, EventArgs e)
		{
			// Clear plus AddRange keeps the instance the caller holds, so the caller sees the
			// result without a return value.
			dateList.Clear();
			dateList.AddRange(tmpDateList);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void dtList_DoubleClick(object sender, EventArgs e)
		{
			if(dtList.SelectedItem != null)
			{
				tmpDateList.Remove((DateTime)dtList.SelectedItem);
				dtList.Items.Remove(dtList.SelectedItem);
			}
			
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.calendar = new KryptonMonthCalendar();
			this.btAdd = new ButtonSpecAny();
			this.btClear = new ButtonSpecAny();
			this.kryptonPanel1 = new KryptonPanel();
			this.btCancel = new KryptonButton();
			this.btOk = new KryptonButton();
			this.kryptonPanel2 = new KryptonPanel();
			this.dtList = new ListBox();
			((ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			((ISupportInitialize)(this.kryptonPanel2)).BeginInit();
			this.kryptonPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// calendar
			// 
			this.calendar.ButtonSpecs.AddRange(new ButtonSpecAny[] {
				this.btAdd,
				this.btClear});
			this.calendar.Dock = DockStyle.Left;
			this.calendar.Location = new Point(0, 0);
			this.calendar.Name = "calendar";
			this.calendar.SelectionEnd = new DateTime(2014, 12, 19, 0, 0, 0, 0);
			this.calendar.SelectionStart = new DateTime(2014, 12, 19, 0, 0, 0, 0);
			this.calendar.ShowToday = false;
			this.calendar.Size = new Size(230, 184);
			this.calendar.TabIndex = 0;
			this.calendar.TodayDate = new DateTime(2014, 12, 19, 0, 0, 0, 0);
			// 
			// btAdd
			// 
			this.btAdd.Image = global::ARM.Properties.Resources.plus16;
			this.btAdd.Text = "Добавить";
			this.btAdd.UniqueName = "D552E672488A47DDD552E672488A47DD";
			this.btAdd.Click += new EventHandler(this.btAdd_Click);
			// 
			// btClear
			// 
			this.btClear.Image = global::ARM.Properties.Resources.delete16_2;
			this.btClear.Text = "Очистить";
			this.btClear.UniqueName = "1097E587E0C944E11097E587E0C944E1";
			this.btClear.Click += new EventHandler(this.btClear_Click);
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.Controls.Add(this.btCancel);
			this.kryptonPanel1.Controls.Add(this.btOk);
			this.kryptonPanel1.Dock = DockStyle.Bottom;
			this.kryptonPanel1.Location = new Point(0, 185);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new Size(456, 42);
			this.kryptonPanel1.TabIndex = 1;
			// 
			// btCancel
			// 
			this.btCancel.Location = new Point(288, 8);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(108, 25);
			this.btCancel.TabIndex = 68;
			this.btCancel.Values.Image = global::ARM.Properties.Resources.cancel16_2;
			this.btCancel.Values.Text = "Отмена";
			this.btCancel.Click += new EventHandler(this.btCancel_Click);
			// 
			// btOk
			// 
			this.btOk.Location = new Point(57, 8);
			this.btOk.Name = "btOk";
			this.btOk.Size = new Size(108, 25);
			this.btOk.TabIndex = 66;
			this.btOk.Values.Image = global::ARM.Properties.Resources.ok16;
			this.btOk.Values.Text = "Применить";
			this.btOk.Click += new EventHandler(this.btOk_Click);
			// 
			// kryptonPanel2
			// 
			this.kryptonPanel2.Controls.Add(this.dtList);
			this.kryptonPanel2.Controls.Add(this.calendar);
			this.kryptonPanel2.Dock = DockStyle.Fill;
			this.kryptonPanel2.Location = new Point(0, 0);
			this.kryptonPanel2.Name = "kryptonPanel2";
			this.kryptonPanel2.Size = new Size(456, 185);
			this.kryptonPanel2.TabIndex = 2;
			// 
			// dtList
			// 
			this.dtList.Dock = DockStyle.Fill;
			this.dtList.FormattingEnabled = true;
			this.dtList.Location = new Point(230, 0);
			this.dtList.Name = "dtList";
			this.dtList.Size = new Size(226, 185);
			this.dtList.TabIndex = 1;
			this.dtList.DoubleClick += new EventHandler(this.dtList_DoubleClick);
			// 
			// SetOfDate
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(456, 227);
			this.Controls.Add(this.kryptonPanel2);
			this.Controls.Add(this.kryptonPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetOfDate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Набор дат";
			((ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			((ISupportInitialize)(this.kryptonPanel2)).EndInit();
			this.kryptonPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
