/*
 * Lets the user edit a filter and a sort order in two grids and returns both as text and as lists.
 * The constructor takes column dictionaries (key stored, value shown) and any existing conditions.
 * Load builds the lookup tables and, if input was given, FillGrids parses it into rows. Every row
 * added to either grid gets combo cells bound to those tables through the RowsAdded handlers, so
 * the tables must be filled before any row is added. On OK the grids are read back into strF,
 * strS, lstF and lstS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
	public partial class FilterGridSet : Form
	{

		/// <summary>
		/// strF and strS hold conditions as comma-separated text, e.g. "Age&gt;=18, City=Kyiv" and
		/// "Age 1, Name -1"; OK replaces them with text rebuilt from the grids.
		/// </summary>
		public string strF = "";
		public string strS = "";
		/// <summary>
		/// Entries are semicolon-separated: "column;operator;value" for the filter and
		/// "column;direction" for the sort. The constructor may set them to null, which FillGrids
		/// checks for.
		/// </summary>
		public List<string> lstF = new List<string>();
		public List<string> lstS = new List<string>();
        /// <summary>
        /// Two-character operators come first so that parsing "Age&gt;=18" matches "&gt;=" before
        /// "&gt;" or "=" can, which would leave "=18" as the value.
        /// </summary>
        private List<string> lstCond = new List<string> { ">=", "<=", "!=", ">", "<", "=" };
        /// <summary>
        /// Order in which the operators appear in the condition drop-down.
        /// </summary>
        private List<string> lstCondR = new List<string> { ">", "<", "=", ">=", "<=", "!=" };
		private System.Data.DataTable tblZnak = new System.Data.DataTable();
		private System.Data.DataTable tblSort = new System.Data.DataTable();
		private System.Data.DataTable tblFieldsF = new System.Data.DataTable();
		private System.Data.DataTable tblFieldsS = new System.Data.DataTable();
		/// <summary>
		/// Key is the value stored in a row; value is the text shown in the drop-down.
		/// </summary>
		private Dictionary<string, string> dicColumnsF;
		private Dictionary<string, string> dicColumnsS;
		/// <summary>
		/// SetLang must follow InitializeComponent because it writes to the grid columns and
		/// buttons created there.
		/// </summary>
		public FilterGridSet(Dictionary<string, string> _dicColumnsF, Dictionary<string, string> _dicColumnsS, List<string> _lstF, List<string> _lstS, string _strF = "", string _strS = "") {
			InitializeComponent();
			SetLang();
			dicColumnsF = _dicColumnsF;
			dicColumnsS = _dicColumnsS;
			lstF = _lstF;
			lstS = _lstS;
			strF = _strF;
			strS = _strS;
		}

		public void SetLang() {
			Text = Properties.CommonResource.cFilter + "/" + Properties.CommonResource.cSort;
			btOK.Text = Properties.CommonResource.btApply;
			btCancel.Text = Properties.CommonResource.btCancel;
			grdF.Columns[0].HeaderText = Properties.CommonResource.cName;
			// Only the first character of txtIF is upper-cased for the header.
			grdF.Columns[1].HeaderText=Properties.CommonResource.txtIF[0].ToString().ToUpper()+Properties.CommonResource.txtIF.Substring(1);
			grdF.Columns[2].HeaderText = Properties.CommonResource.cValue;

			grdS.Columns[0].HeaderText = Properties.CommonResource.cName;
			grdS.Columns[1].HeaderText = Properties.CommonResource.cSort;

			tsbAddF.ToolTipText = Properties.CommonResource.cAddCondition;
			tsbDelF.ToolTipText= Properties.CommonResource.cDelCondition;
			tsbDelAllF.ToolTipText = Properties.CommonResource.btnClean;
			tsbAddS.ToolTipText = Properties.CommonResource.cAddCondition;
			tsbDelS.ToolTipText = Properties.CommonResource.cDelCondition;
			tsbDelAllS.ToolTipText = Properties.CommonResource.btnClean;
		}

		private void FilterGridSet_Load(object sender, EventArgs e) {

			// Sort directions are stored as "1" and "-1" with ascending and descending labels;
			// doSortStr writes these codes after the column name.
			tblSort.Columns.Add("val", typeof(string));
			tblSort.Columns.Add("txt", typeof(string));
			tblSort.Rows.Add("1", "За зростанням");
			tblSort.Rows.Add("-1", "За спаданням");

			tblZnak.Columns.Add("val", typeof(string));
			tblZnak.Columns.Add("txt", typeof(string));
			foreach (var el in lstCondR) {
				tblZnak.Rows.Add(el, el);
			}

			tblFieldsF.Columns.Add("val", typeof(string));
			tblFieldsF.Columns.Add("txt", typeof(string));
			foreach (var el in dicColumnsF) {
				tblFieldsF.Rows.Add(el.Key, el.Value);
			}

			tblFieldsS.Columns.Add("val", typeof(string));
			tblFieldsS.Columns.Add("txt", typeof(string));
			foreach (var el in dicColumnsS) {
				tblFieldsS.Rows.Add(el.Key, el.Value);
			}

			// FillGrids runs only when some input is present; null lists are allowed here.
			if (strS != "" || strF != "" || (lstS != null && lstS.Count>0) || (lstF != null && lstF.Count>0)) {
				FillGrids();
			}
		}


		private void FillGrids() {

			// Parses "column direction" pairs: "Age 1, Name -1" gives rows Age/1 and Name/-1, each
			// piece trimmed and split at single spaces.
			if (strS != "") {
				List<string> lst = strS.Split(',').ToList<string>();
				int i = 0;
				foreach (var el in lst) {
					// Rows.Add raises grdS_RowsAdded, which swaps in combo cells, so the values
					// set next land in those combo cells and should match a "val" entry in their
					// tables.
					i = grdS.Rows.Add();
					string[] strSort = el.Trim().Split(' ');
					grdS.Rows[i].Cells[0].Value = strSort[0];
					grdS.Rows[i].Cells[1].Value = strSort[1];
				}
			}

			if (strF != "") {
				List<string> lst = strF.Split(',').ToList<string>();
				string[] strSort = new string[3];
				int i = 0;
				int newIndex = 0;
				foreach (var el in lst) {
					// The first operator in lstCond order that the text contains decides the
					// split; the value keeps any spaces after the operator.
					foreach (var con in lstCond) {
						if (el.Contains(con)) {
							newIndex = el.IndexOf(con);
							// Trims spaces around the column name: "Age>=18" and "Age >=18"
							// give column "Age" and value "18".
							strSort[0]= el.Substring(0, newIndex).Trim();
							strSort[1]= con;
							strSort[2] = el.Substring(newIndex + con.Length);
							break;
						}
					}

					i = grdF.Rows.Add();
					grdF.Rows[i].Cells[0].Value = strSort[0];
					grdF.Rows[i].Cells[1].Value = strSort[1];
					grdF.Rows[i].Cells[2].Value = strSort[2];
				}
			}

			// List entries are added after any rows from strS, not instead of them.
			if (lstS != null && lstS.Count>0) {
				int i = 0;
				foreach (var el in lstS) {
					i = grdS.Rows.Add();
					string[] strSort = el.Split(';');
					grdS.Rows[i].Cells[0].Value = strSort[0];
					grdS.Rows[i].Cells[1].Value = strSort[1];
				}
			}

			if (lstF != null && lstF.Count>0) {
				int i = 0;
				foreach (var el in lstF) {
					i = grdF.Rows.Add();
					string[] strFilter = el.Split(';');
					grdF.Rows[i].Cells[0].Value = strFilter[0];
					grdF.Rows[i].Cells[1].Value = strFilter[1];
					grdF.Rows[i].Cells[2].Value = strFilter[2];
				}
			}


		}

		/// <summary>
		/// Replaces the first two cells of the new row with fresh combo cells bound to the field
		/// and direction tables; only the row at e.RowIndex is handled, and every Rows.Add() call
		/// here adds one row.
		/// </summary>
		private void grdS_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
			var comS1 = new DataGridViewComboBoxCell();
            comS1.ValueMember = tblFieldsS.Columns[0].ToString();
            comS1.DisplayMember = tblFieldsS.Columns[1].ToString();
			comS1.DataSource = tblFieldsS;

            var comS2 = new DataGridViewComboBoxCell();
            comS2.ValueMember = tblSort.Columns[0].ToString();
            comS2.DisplayMember = tblSort.Columns[1].ToString();
            comS2.DataSource = tblSort;

			grdS.Rows[e.RowIndex].Cells[0] = comS1;
            grdS.Rows[e.RowIndex].Cells[1] = comS2;
		}

        private void grdF_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
			// The value column and the hidden field column stay plain text cells.
			var comF2 = new DataGridViewComboBoxCell();
            comF2.ValueMember = tblZnak.Columns[0].ToString();
            comF2.DisplayMember = tblZnak.Columns[1].ToString();
			comF2.DataSource = tblZnak;

			var comF1 = new DataGridViewComboBoxCell();
            comF1.ValueMember = tblFieldsF.Columns[0].ToString();
            comF1.DisplayMember = tblFieldsF.Columns[1].ToString();
			comF1.DataSource = tblFieldsF;

			grdF.Rows[e.RowIndex].Cells[0] = comF1;
			grdF.Rows[e.RowIndex].Cells[1] = comF2;
        }

		private void tsbDelAllS_Click(object sender, EventArgs e) {
			grdS.Rows.Clear();
		}

		private void tsbDelAllF_Click(object sender, EventArgs e) {
			grdF.Rows.Clear();
		}

		private void tsbAddS_Click(object sender, EventArgs e) {
			// Commits the cell being edited first so a pending choice is stored in its Value
			// before the grid changes.
			grdS.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grdS.EndEdit();
			grdS.Rows.Add();
		}

		private void tsbAddF_Click(object sender, EventArgs e) {
			grdF.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grdF.EndEdit();
			grdF.Rows.Add();
		}

		private void tsbDelF_Click(object sender, EventArgs e) {
			grdF.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grdF.EndEdit();
			// CurrentRow is null on an empty grid, so nothing is removed then.
			if (grdF.CurrentRow != null)
				grdF.Rows.RemoveAt(grdF.CurrentRow.Index);
		}

		private void tsbDelS_Click(object sender, EventArgs e) {
			grdS.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grdS.EndEdit();
			if (grdS.CurrentRow != null)
				grdS.Rows.RemoveAt(grdS.CurrentRow.Index);
		}

		private void btnOK_Click(object sender, EventArgs e) {

			grdF.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grdF.EndEdit();
			grdS.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grdS.EndEdit();
			// DialogResult is set to OK only if all four results were built; otherwise the error
			// details are shown.
			try {

				strF = doFilterStr();
				strS = doSortStr();
				lstF = doFilterLst();
				lstS = doSortLst();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex) {
				Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mChangeEntryErr, ex.ToString());
			}
		}

		/// <summary>
		/// Rows missing a column or a direction are skipped; rows Age/1 and Name/-1 yield "Age 1,
		/// Name -1".
		/// </summary>
		private string doSortStr() {
			string srt = "";
			foreach (DataGridViewRow row in grdS.Rows) {
				if (row.Cells[0].Value != null && row.Cells[1].Value != null)
					srt = srt == "" ? row.Cells[0].Value + " " + row.Cells[1].Value :
							srt + ", " + row.Cells[0].Value + " " + row.Cells[1].Value;
			}
			return srt;
		}

		/// <summary>
		/// Parts are joined without spaces, so Age, "&gt;=" and 18 give "Age&gt;=18", the form
		/// FillGrids parses back. Rows with any empty cell are skipped.
		/// </summary>
		private string doFilterStr() {
			string flt = "";
			foreach (DataGridViewRow row in grdF.Rows) {
				if (row.Cells[0].Value != null && row.Cells[1].Value != null && row.Cells[2].Value != null)
					flt = flt == "" ? row.Cells[0].Value.ToString() + row.Cells[1].Value + row.Cells[2].Value :
							flt + ", " + row.Cells[0].Value + row.Cells[1].Value + row.Cells[2].Value;
			}
			return flt;
		}

		/// <summary>
		/// Same rows as doSortStr but as entries like "Age;1", which FillGrids splits on ';'.
		/// </summary>
		private List<string> doSortLst() {
			List<string> lst = new List<string>();
			foreach (DataGridViewRow row in grdS.Rows) {
				if (row.Cells[0].Value != null && row.Cells[1].Value != null) {
					lst.Add(row.Cells[0].Value + ";" + row.Cells[1].Value);
				}
			}
			return lst;
		}

		/// <summary>
		/// Produces an entry like "Age;&gt;=;18" for each complete row.
		/// </summary>
		private List<string> doFilterLst() {
			List<string> lst = new List<string>();
			foreach (DataGridViewRow row in grdF.Rows) {
				if (row.Cells[0].Value != null && row.Cells[1].Value != null && row.Cells[2].Value != null) {
					lst.Add(row.Cells[0].Value + ";" + row.Cells[1].Value + ";" + row.Cells[2].Value);
				}
			}
			return lst;
		}

	}
}
