/*
 * Keeps PortForm's time, graph, reserve-point and event-rule controls in step with user input.
 * Time-box, picker and radio-button handlers mostly end in RefreshGraph, and the hour/minute
 * handlers first shift timeB or timeE. Reserve points are loaded into clbReservPoints, then
 * checked from a comma-separated id list kept in cbUseReserv.Tag. Event rules are read from the
 * database into an unbound grid, and the add, edit and remove buttons change only those grid rows,
 * through the AddEvent dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using Npgsql;

namespace ARM {
	public partial class PortForm : Form {
		#region Events

		private void EdTimeB_TextChanged(object sender, EventArgs e) {
			if (!isRefresh || !int.TryParse(EdTimeBH.Text, out int hour) || !int.TryParse(EdTimeBM.Text, out int minute)) return;
			// Only acts while isRefresh is true. Shifting by the difference changes just the hour
			// and minute and keeps the date, so 08:30 with boxes 10 and 15 becomes 10:15 on the
			// same day. Text that is not a number, such as a box cleared for typing, is skipped.
			timeB = timeB.AddHours((hour - timeB.Hour));
			timeB = timeB.AddMinutes((minute - timeB.Minute));
			RefreshGraph();
		}
		/// <summary>
		/// Works like the begin-time handler, but on timeE and the end hour and minute boxes.
		/// </summary>
		private void EdTimeE_TextChanged(object sender, EventArgs e) {
			if (!isRefresh || !int.TryParse(EdTimeEH.Text, out int hour) || !int.TryParse(EdTimeEM.Text, out int minute)) return;
			timeE = timeE.AddHours((hour - timeE.Hour));
			timeE = timeE.AddMinutes((minute - timeE.Minute));
			RefreshGraph();
		}
		private void EdLastConn_ValueChanged(object sender, EventArgs e) {
			RefreshGraph();
		}
		private void EdTimeOffset__ValueChanged(object sender, EventArgs e) {
			RefreshGraph();
		}
		private void rbGraphTypeLine_CheckedChanged(object sender, EventArgs e) {
			RefreshGraph();
		}
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {

		}
		#endregion
		#region Reserv Point
		/// <summary>
		/// Replaces every item, so existing checks are lost; cbUseReserv_CheckedChanged puts them
		/// back from the Tag list.
		/// </summary>
		void RefreshReservPoint() {
			clbReservPoints.Items.Clear();
			clbReservPoints.Items.AddRange(ReservPort.AvailablePorts(id, dm, idNode).ToArray());					
		}
		#endregion
		#region Events
		void RefreshEvents() {
			// Takes the port's idtype 1 parameters with their event name from t_sysparam, then
			// left-joins the ACTIONS entries on val read as an integer, so actionname is null when
			// no action matches.
			string qry = string.Format(@"select * from  ( select t_portparam.*, t_sysparam.val as eventName, t_sysparam.paramdescr as eventDescr  from t_portparam, t_sysparam where idport = {0} and idtype = 1 and t_portparam.idparam = t_sysparam.idparam ) event  left join ( select val as actionName, paramdescr as actionDescr, idparam as actionId   from t_sysparam where paramName = 'ACTIONS') actions  on cast(event.val as integer) = actions.actionId " ,
				id);
			DataSet ds = new DataSet();
			dm.ExecQry(ds, "events", qry);
			// Columns are rebuilt on every call, so refreshing again does not stack duplicate
			// columns.
			gridEvents.Columns.Clear();
			// Checked maps to 1 and unchecked to 0, the same values btnAddEvent and btnEdit write.
			var gridColActive = new DataGridViewCheckBoxColumn {
				FalseValue = 0, TrueValue = 1, Name = "active",
				HeaderText = CommonResource.cActive2,
				DataPropertyName = "Active"
			};
			gridEvents.Columns.Add(gridColActive);
			var gridColEvent = new DataGridViewTextBoxColumn {Name = "eventname", HeaderText = CommonResource.cEvent, DataPropertyName = "eventname"};
			gridEvents.Columns.Add(gridColEvent);
			gridColEvent = new DataGridViewTextBoxColumn { Name = "actionname", HeaderText = CommonResource.cAct, DataPropertyName = "actionname" };
			gridEvents.Columns.Add(gridColEvent);
			gridColEvent = new DataGridViewTextBoxColumn { Name = "eventparam", HeaderText = CommonResource.cParam, DataPropertyName = "val2" };
			gridEvents.Columns.Add(gridColEvent);
			// The hidden idparam and val columns keep the ids that btnEdit uses to preselect the
			// dialog's combo boxes.
			gridColEvent = new DataGridViewTextBoxColumn { Name = "idparam", HeaderText = "ID " + CommonResource.cEvent2, DataPropertyName = "idparam", Visible = false };
			gridEvents.Columns.Add(gridColEvent);
			gridColEvent = new DataGridViewTextBoxColumn { Name = "val", HeaderText = "ID " + CommonResource.cAct2, DataPropertyName = "val", Visible = false };
			gridEvents.Columns.Add(gridColEvent);						
			// The grid is filled by value in column order, so these arguments must follow the
			// columns added above.
			foreach (DataRow row in ds.Tables["events"].Rows) {
				gridEvents.Rows.Add(row["Active"], row["eventname"], row["actionname"], row["val2"],
					row["idparam"], row["val"]);
			}
		}
		#endregion
		private void PortForm_Shown(object sender, EventArgs e)
		{
			EdName.Focus();
		}
		/// <summary>
		/// Example with period 15: 10:47:33 gives quant 3 and becomes 10:45:00. Period 0 returns
		/// the date unchanged. Periods of 60 or more, or negative ones, cut it to midnight. A date
		/// whose text is empty yields DateTime(0).
		/// </summary>
		public static DateTime GetLastConnection(object date, int period) {
			DateTime thisDate = new DateTime(0);
			if (date.ToString() != "")
				thisDate = (DateTime)date;
			if (period < 60 && period > 0) {
				int quant = thisDate.Minute / period;
				thisDate = thisDate.AddMinutes(-thisDate.Minute + quant * period);
				thisDate = thisDate.AddSeconds(-thisDate.Second);
				thisDate = thisDate.AddMilliseconds(-thisDate.Millisecond);
			} else if (period != 0) {
				thisDate = thisDate.Date;					
			}
			return thisDate;
		}
		#region Buttons
		/// <summary>
		/// With Tag "3,7", only the items whose Id is 3 or 7 get checked. Unchecking the box clears
		/// every check and disables the list.
		/// </summary>
		private void cbUseReserv_CheckedChanged(object sender, EventArgs e) {
			clbReservPoints.Enabled = cbUseReserv.Checked;
			var idList = cbUseReserv.Tag != null ? cbUseReserv.Tag.ToString() : string.Empty;
			List<string> selectedIds = new List<string>();
			selectedIds.AddRange(idList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			var count = clbReservPoints.Items.Count;
			for (int i = 0; i < count; i++) {
				ReservPort rp = clbReservPoints.Items[i] as ReservPort;
				clbReservPoints.SetItemChecked(i, cbUseReserv.Checked && selectedIds.Contains(rp.Id.ToString()));
			}
		}

		private void btnSelectNoneReserv_Click(object sender, EventArgs e) {
			var count = clbReservPoints.Items.Count;
			for (int i = 0; i < count; i++) {
				clbReservPoints.SetItemChecked(i, false);
			}
		}
		private void btnSelectAllReserv_Click(object sender, EventArgs e) {
			var count = clbReservPoints.Items.Count;
			for (int i = 0; i < count; i++) {
				clbReservPoints.SetItemChecked(i, true);
			}
		}
		/// <summary>
		/// Only the grid rows are removed here.
		/// </summary>
		private void btnRemoveEvent_Click(object sender, EventArgs e) {
			foreach (DataGridViewRow row in gridEvents.SelectedRows) {
				gridEvents.Rows.Remove(row);
			}
		}
		/// <summary>
		/// Cells are set by index, so the order must match the columns built in RefreshEvents:
		/// active, eventname, actionname, eventparam, idparam, val.
		/// </summary>
		private void btnAddEvent_Click(object sender, EventArgs e) {
			var addEvent = new AddEvent(dm);
			if (addEvent.ShowDialog(this) == DialogResult.OK) {
				var row = new DataGridViewRow();
				row.CreateCells(gridEvents);
				row.Cells[0].Value = addEvent.cbActive.Checked ? 1 : 0;
				row.Cells[1].Value = addEvent.cbEvent.Text;
				row.Cells[2].Value = addEvent.cbAction.Text;
				row.Cells[3].Value = addEvent.cbParam.Text;
				row.Cells[4].Value = addEvent.cbEvent.SelectedValue;
				row.Cells[5].Value = addEvent.cbAction.SelectedValue;
				gridEvents.Rows.Add(row);
			}
		}
		/// <summary>
		/// Only the first selected row is edited.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e) {
			if (gridEvents.SelectedRows.Count == 0) return;
			var row = gridEvents.SelectedRows[0];
			var addEvent = new AddEvent(dm);
			addEvent.cbAction.SelectedValue = row.Cells["val"].Value;
			addEvent.cbEvent.SelectedValue = row.Cells["idparam"].Value;
			// Comparing the text handles an active value stored either as the number 1 or as the
			// text "1".
			addEvent.cbActive.Checked = row.Cells["active"].Value.ToString() == "1";
			// The current parameter text is added as a new item and selected, so the dialog opens
			// showing it.
			addEvent.cbParam.SelectedIndex = addEvent.cbParam.Items.Add(row.Cells["eventparam"].Value);
			if (addEvent.ShowDialog(this) == DialogResult.OK) {				
				row.Cells["val"].Value = addEvent.cbAction.SelectedValue;
				row.Cells["actionname"].Value = addEvent.cbAction.Text;
				row.Cells["idparam"].Value = addEvent.cbEvent.SelectedValue;
				row.Cells["eventname"].Value = addEvent.cbEvent.Text;
				row.Cells["eventparam"].Value = addEvent.cbParam.Text;
				row.Cells["active"].Value = addEvent.cbActive.Checked ? 1 : 0;
			}
		}
		#endregion
		private void cbUseEvents_CheckedChanged(object sender, EventArgs e) {
			panelList.Enabled = cbUseEvents.Checked;
		}
		/// <summary>
		/// Resets the calendar's today mark to the current time each time focus enters, so it stays
		/// right while the form is open for a long time.
		/// </summary>
		private void EdLastConn_Enter(object sender, EventArgs e) {
			((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
		}
		private void EdLastConn__Enter(object sender, EventArgs e) {
			((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
		}

		/// <summary>
		/// The help tip sits just below the box while it has focus and is hidden on Leave.
		/// </summary>
		private void EdRSPort_Enter(object sender, EventArgs e) {
			var text = CommonResource.cStrHelp2;
			tt.Show(text, EdRSPort, 0, EdRSPort.Height);			
		}

		private void EdRSPort_Leave(object sender, EventArgs e) {
			tt.Hide(EdRSPort);
		}

		private void EdModemStr_TextChanged(object sender, EventArgs e) {
			var conString = EdModemStr.Text.ToLower();
			// The lowercased dial string is matched against each operator's prefixes after "atd"
			// or "atd38". The first operator that matches supplies the key, and when none matches,
			// the default pair has a null key, so the icon is hidden.
			var op = MainVar.Operators.FirstOrDefault(x => x.Value.FirstOrDefault(s => conString.Contains("atd" + s) || conString.Contains("atd38" + s)) != null);
			pbOperator.Visible = op.Key != null;
			pbOperator.Image = imListOperators.Images[op.Key];
			_operatorToolTip.SetToolTip(pbOperator, op.Key);
		}

		/// <summary>
		/// Disposes the designer's components container before the base form disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
