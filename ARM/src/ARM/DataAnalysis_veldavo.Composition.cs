/*
 * Event handlers of the analysis form: drilling from selected feeders into the feeders that make
 * up their formulas, stepping back, opening a remote request or statistics window for the current
 * tab's grid, sorting columns and reacting to tree selection. Drill-down and Back share
 * listFiders, listFidersHistory, listFiderDR, showBt and the visibility of btBack and btRemoteReq.
 * Drill-down pushes the current list from GetFiders() onto the history before replacing it, and
 * Back pops that list. Both then call RefreshData to reload with the new list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ARM.Common;
using MWControls;
using ComponentFactory.Krypton.Toolkit;

namespace ARM {
	/// <summary>
	/// Класс анализа данных df
	/// </summary>
	public partial class DataAnalysis_veldavo : Form {
		/// <summary>
		/// Состав фидров
		/// </summary>
		private void pmnGr30ShowSostav_Click(object sender, EventArgs e) {
			NumQuery = 0;
			// Row indices of the selected cells are made distinct, so a row with several selected
			// cells counts once.
			var pp = GrdGr30.SelectedCells.Cast<DataGridViewCell>().Select(sc => sc.RowIndex).Distinct().ToArray();

			var idFiders = "";
			foreach (var rr in pp) {
				// Rows whose idFiders cell is empty or not a long are skipped; selecting rows with
				// ids 5 and 7 gives "5,7".
				if (!long.TryParse(GrdGr30.Rows[rr].Cells["idFiders"].Value?.ToString(), out var idFider)) {
					continue;
				}
				if (idFiders != "") {
					idFiders += ",";
				}
				idFiders += idFider.ToString();
			}

			// With no valid id the handler leaves all state untouched.
			if (idFiders == "") {
				return;
			}

			listFiderDR.Clear();

			var ids = idFiders;
			// Finds the formula members of the selected feeders' formulas, leaving out the
			// selected feeders themselves. A member is kept only if its period overlaps the range
			// from start up to end plus one day. A null bound is replaced by 2000-01-01 or
			// 2100-01-01, so an open-ended period always reaches that side; {0} is used twice.
			var tableFiders = dm.ExecQry(@"select distinct fm.idfiders, fm.dr from t_formula_member fm 
join t_fiders f on f.idformula = fm.idformula 
left join t_formula_member_period fmp on fmp.idformula = fm.idformula and fmp.idfiders = fm.idfiders
where f.idFiders in ({0}) and not fm.idfiders in ({0})
and(case when fmp.dateto is null then  {4} else fmp.dateto end > {1} 
and  case when fmp.datefrom is null then {3} else fmp.datefrom end<{2})",
				ids,
				MainVar.DateToDateFormat(EdDtStart.Value),
				MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)),
				MainVar.DateToDateFormat(new DateTime(2000, 1, 1)),
				MainVar.DateToDateFormat(new DateTime(2100, 1, 1)));
			// теперь вычленим ид фидров
			var fstr = tableFiders.Rows.Cast<DataRow>().Select(r => r["idfiders"].ToString()).ToArray();
			var lstFiders = string.Join(",", fstr.Distinct());

			// An empty result returns here, after listFiderDR has already been cleared.
			if (lstFiders == "") {
				return;
			}

			// Builds a map from member feeder id to its distinct dr values; duplicate pairs are
			// added once.
			foreach (DataRow dr in tableFiders.Rows) {
				var lstdr = new List<string>();
				if (!listFiderDR.ContainsKey(dr["idfiders"].ToString())) {
					lstdr.Add(dr["dr"].ToString());
					listFiderDR.Add(dr["idfiders"].ToString(), lstdr);
				} else {
					lstdr = listFiderDR[dr["idfiders"].ToString()];
					if (!lstdr.Contains(dr["dr"].ToString())) {
						lstdr.Add(dr["dr"].ToString());
					}
				}
			}

			// The list shown before the drill-down is saved so that Back can restore it.
			listFidersHistory.Add(GetFiders());
			btBack.Visible = true;
			btRemoteReq.Visible = true;
			showBt = true;
			listFiders = lstFiders;

			RefreshData();
		}

		/// <summary>
		/// Назад
		/// </summary>
		private void btBack_Click(object sender, EventArgs e) {
			if (listFidersHistory.Count == 0) {
				return;
			}

			// Takes the latest saved list and removes it from the stack.
			listFiders = listFidersHistory[listFidersHistory.Count - 1];
			listFidersHistory.RemoveAt(listFidersHistory.Count - 1);
			// Back and remote request stay visible only while more history remains.
			btBack.Visible = listFidersHistory.Count > 0;
			btRemoteReq.Visible = btBack.Visible;

			showBt = false;
			RefreshData();
		}

		private void cbScript_CheckedChanged(object sender, EventArgs e) {
			// Filter rows are shown again only when needFilterRefresh is set.
			if (needFilterRefresh) {
				ShowEventDetRows();
				
			}
		}
		/// <summary>
		/// Удаленный запрос к выделенным объектам
		/// </summary>
		private void btRemoteReq_Click(object sender, EventArgs e) {
			try {
				// Without the main form there is no MDI parent for the requester window, so the
				// handler does nothing.
				if (MainVar.mainForm == null) {
					return;
				}
				var lstPorts = new List<int>();
				var lstFiders = new List<int>();
				// The lstPort and lstFider fields are refilled, and the local lists then refer to
				// these same list objects.
				lstPort.Clear();
				lstFider.Clear();

				KryptonDataGridView handleGrid = null;
				// For any other tab handleGrid stays null, and the column lookup throws into the
				// catch below.
				switch (GetTabIndex) {
					case TabType.Gr:
						handleGrid = GrdGr;
						break;
					case TabType.Gr30:
						handleGrid = GrdGr30;
						break;
					case TabType.Autoread:
						handleGrid = GrdAutoread;
						break;
					case TabType.LastAutoread:
						handleGrid = GrdLastAutoread;
						break;
				}

				var bufPorts = handleGrid.Columns["idports"].Index;
				var bufFiders = handleGrid.Columns["idfiders"].Index;
				for (var i = 0; i < handleGrid.RowCount; i++) {
					// Only visible rows are collected, so rows hidden by a filter are left out. A
					// cell that int.Parse cannot read throws and is reported by the catch.
					if (handleGrid.Rows[i].Visible) {
						if (!lstPort.Contains(int.Parse(handleGrid.Rows[i].Cells[bufPorts].Value.ToString()))) {
							lstPort.Add(int.Parse(handleGrid.Rows[i].Cells[bufPorts].Value.ToString()));
						}
						if (!lstFider.Contains(int.Parse(handleGrid.Rows[i].Cells[bufFiders].Value.ToString()))) {
							lstFider.Add(int.Parse(handleGrid.Rows[i].Cells[bufFiders].Value.ToString()));
						}

					}
				}

				lstPorts = lstPort;
				lstFiders = lstFider;

				var fRe = new RemoteRequester(lstPorts, lstFiders) {
					MdiParent = MainVar.mainForm,
					Tag = "RR"
				};

				fRe.Show();

			} catch (Exception ex) {
				// Any failure during setup is shown as an error instead of propagating.
				Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mErrRemoteReqInit , ex.ToString());
			}
		}

		/// <summary>
		/// Скрытие кнопки удаленного запроса при выборе порта
		/// </summary>
		private void TreePorts_AfterSelect(object sender, TreeViewEventArgs e) {
			

			btRemoteReq.Visible=false;
		}
		/// <summary>
		/// Сортировка
		/// </summary>
		private void SortingColumns(object sender, DataGridViewCellMouseEventArgs e) {
			// Sorting is handled only on the Gr30 and Autoread tabs, and only for the five listed
			// columns.
			if (GetTabIndex == TabType.Gr30 || GetTabIndex == TabType.Autoread) {
				var grid = (KryptonDataGridView) sender;
				bool flag = false;
				switch (grid.Columns[e.ColumnIndex].Name) {
					case "Res":

						flag = true;
						break;
					case "objectGroup"://тип
						flag = true;
						break;
					case "object":

						flag = true;
						break;
					case "shina":

						flag = true;
						break;
					case "nameobject":
						flag = true;
						break;

					default:
						break;
				}
				if (flag == true) {
					grid.Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
					// Clicking the same column again flips the direction, while a new column keeps
					// the last direction. Ascending on column 3, clicked again, gives descending;
					// clicking column 5 next sorts it descending.
					if (e.ColumnIndex == newSortColumn) {
						// меняем направление сортировки
						if (newColumnDirection == ListSortDirection.Ascending) {
							newColumnDirection = ListSortDirection.Descending;
						} else {
							newColumnDirection = ListSortDirection.Ascending;
						}
					}

					newSortColumn = e.ColumnIndex;

					switch (newColumnDirection) {
						case ListSortDirection.Ascending:
							grid.Sort(grid.Columns[newSortColumn], ListSortDirection.Ascending);
							break;
						case ListSortDirection.Descending:
							grid.Sort(grid.Columns[newSortColumn], ListSortDirection.Descending);
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Просмотр статистики
		/// </summary>
		private void btnStat_Click(object sender, EventArgs e) {
			KryptonDataGridView cur_grid=null;
			// For a tab not listed, cur_grid is passed to the dialog as null.
			switch (GetTabIndex) {
				case TabType.Gr:
					cur_grid = GrdGr;
					break;
				case TabType.Gr30:
					cur_grid = GrdGr30;
					break;
				case TabType.Autoread:
					cur_grid = GrdAutoread;
					break;
				case TabType.LastAutoread:
					cur_grid = GrdLastAutoread;
					break;
			}

			// The statistics dialog is modal and gets the tab index and the filter dates.
			Form fs = new Statistic_veldavo(cur_grid,(int)GetTabIndex, dtStartfilt, dtEndfilt) {
				Owner = this
			};
			fs.ShowDialog();
		}

		/// <summary>
		/// Уточнение объекта
		/// </summary>
		private void TreeFiders_AfterSelect(object sender, EventArgs e) {
			ViewTreeNode curr = (ViewTreeNode)TreeFiders.SelectedNode;
			if (curr != null) {
				listFiders = "";
				listFidersHistory.Clear();
				btBack.Visible = false;
				btRemoteReq.Visible = false;
				// Calculated-data nodes and their directories turn showBt off.
				showBt = curr.TypeDenom == "CALCDATA" || curr.TypeDenom == "CDDIR"?false:true;
				// Nodes other than feeders, calculated data and buses clear the multi-selection
				// and select the current node again, and the handler stops there.
				if (curr.TypeDenom != "FIDER" && curr.TypeDenom != "CALCDATA" && curr.TypeDenom != "SHINA")
                {
					this.TreeFiders.ClearSelNodes();
					this.TreeFiders.SelectNode(this.TreeFiders.SelectedNode, false);
					return;
				}

				if (this.TreeFiders.SelNodes != null)
				{
					var count = TreeFiders.SelNodes.Count;
					for (var i = 0; i < count; i++){
						foreach (MWTreeNodeWrapper boundItem in TreeFiders.SelNodes.Values) {
							if (curr.TypeDenom != "FIDER" && curr.TypeDenom != "CALCDATA" && curr.TypeDenom != "SHINA")
							{
								MWTreeNodeWrapper.Deselect(boundItem);
								this.TreeFiders.LowlightNode(boundItem.Node);
								TreeFiders.SelNodes.Remove(boundItem.Node.GetHashCode());
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Like the overload above, choosing a port hides the remote request button.
		/// </summary>
		private void TreePorts_AfterSelect(object sender, EventArgs e)
		{
			btRemoteReq.Visible = false;
		}

		private void panL1_Paint(object sender, PaintEventArgs e)
		{

		}

		private void cbListS_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Stores the new width in the column's ColumnSetDataAnalysis tag, so the layout setting
		/// follows the user's resize.
		/// </summary>
		private void GrdGr30_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
			var column = e.Column;
			if (column.Tag != null) {
				((ColumnSetDataAnalysis)column.Tag).Width = column.Width;
			}
		}

		/// <summary>
		/// Очистка всех используемых ресурсов.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing) {
			// Designer components are released only on an explicit dispose, not during
			// finalization.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
