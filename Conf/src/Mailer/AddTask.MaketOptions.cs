/*
 * Event handlers for the task-editing form. They enable or show groups of controls as checkboxes
 * and combos change, open modal pickers (mask editor, template editor, e-signature list,
 * slave-maket selector) and copy the results into controls, and keep the slave-maket grid up to
 * date. The node-parameter editor works as a loop over shared fields: choosing a parameter loads
 * its type into sTypePar and sVocPar, which decides whether a text box or a combo is shown. That
 * control is seeded from chValDopParam, and edits in either control write back to it.
 */
using ARM;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace Mailer
{
	public partial class AddTask : KryptonForm
	{
		/// <summary>
		/// Reads eight numeric fields, counting each only when its checkbox is checked, drops zeros
		/// and groups the rest by value. Returns true when no non-zero value appears twice. For
		/// example, checked values 1, 2, 1 give a group of 1 with count 2, so the result is false.
		/// With nothing checked the lookup is empty and All returns true.
		/// </summary>
		private bool DirectionsQuadrantsCheck()
		{
			var source = new[]
			{
				chbDirAPlus.Checked ? Convert.ToInt32(nudDirAPlus.Value) : 0,
				chbDirAMinus.Checked ? Convert.ToInt32(nudDirAMinus.Value) : 0,
				chbDirRPlus.Checked ? Convert.ToInt32(nudDirRPlus.Value) : 0,
				chbDirRMinus.Checked ? Convert.ToInt32(nudDirRMinus.Value) : 0,
				chbROne.Checked ? Convert.ToInt32(nudROne.Value) : 0,
				chbRTwo.Checked ? Convert.ToInt32(nudRTwo.Value) : 0,
				chbRThree.Checked ? Convert.ToInt32(nudRThree.Value) : 0,
				chbRFour.Checked ? Convert.ToInt32(nudRFour.Value) : 0
			}.Where(v => v != 0).ToLookup(v => v, v => v);

			return source.All(gr => gr.Count() < 2);
		}

		private void cbbMaketTypes_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ShowHideControls();
			SetBtnOkEnable();
		}

		private void cbbMaketClass_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Without a selected class there is nothing to reload the type list for.
			if (cbbMaketClass.SelectedValue == null)
			{
				return;
			}
			RefreshMaketTypes(int.MinValue);
		}

		private void txtObjectID_KeyUp(object sender, KeyEventArgs e)
		{
			SetBtnOkEnable();
		}

		private void btnSubjectMask_Click(object sender, EventArgs e)
		{
			using ARM.MaskEditF maskEditF = new ARM.MaskEditF(string.Empty, string.Empty, txtEmailSubject.Text, false);
			if (maskEditF.ShowDialog(this) == DialogResult.OK)
			{
				txtEmailSubject.Text = maskEditF.Mask;
			}
		}

		private void btnTextInbody_Click(object sender, EventArgs e)
		{
			using (Common.EditMaketTemplate editMaketTemplate = new Common.EditMaketTemplate(textEmailInbody.Text, true, false, CommonResource.btEdit)
			{
				Icon = base.Icon
			})
			{
				if (editMaketTemplate.ShowDialog(this) == DialogResult.OK)
				{
					textEmailInbody.Text = editMaketTemplate.Template;
				}
			}
		}

		private void btnCompMaketAdd_Click(object sender, EventArgs e)
		{
			IEnumerable<DataGridViewRow> source = grdSlaveList.Rows.Cast<DataGridViewRow>();
			// The highest cNumInList in the grid, or 0 when the grid is empty. New rows continue
			// from it: existing numbers 1, 2, 5 make the next two rows 6 and 7.
			int maxNumb = (source.Count() > 0) ? source.Max((DataGridViewRow r) => Convert.ToInt32(r.Cells["cNumInList"].Value)) : 0;
			// The ids already in the grid go to the dialog as a comma-separated string.
			IEnumerable<int> idSlaveMakets = from r in source
			select Convert.ToInt32(r.Cells["cId"].Value);
			using AddSlaveMaket addSlaveMaket = new AddSlaveMaket(dm, string.Join(", ", idSlaveMakets), lComplicatedMaket.IgnoreList);
			if (addSlaveMaket.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The dialog returns its choice as a comma-separated string. Each trimmed entry must
			// parse as an int, or Convert.ToInt32 throws.
			IEnumerable<int> source2 = from id in addSlaveMaket.checkList.SplitRemoveEmpty(",")
			select Convert.ToInt32(id.Trim());
			// Only ids not already in the grid are looked up, so nothing is added twice.
			IEnumerable<int> toIdent = (from r in source2.Except(idSlaveMakets).Distinct()
			select r);
			DataTable dataTable = dm.ExecQryNE("SELECT idtask, taskname FROM ms_tasks WHERE idtask in ({0})", string.Join(", ", toIdent));
			// A null result from ExecQryNE leaves the dictionary null, and no rows are added.
			Dictionary<int, string> dictionary = ((dataTable != null) ? (from DataRow r in dataTable.Rows
			select r).ToDictionary((DataRow r) => Convert.ToInt32(r["idtask"]), (DataRow r) => r["taskname"].ToString()) : null);
			if (dictionary != null)
			{
				dictionary.ToList().ForEach(delegate(KeyValuePair<int, string> m)
				{
					// Each new row starts unmarked, with the next running number and the task name
					// from the query.
					grdSlaveList.Rows.Add(false, m.Key, ++maxNumb, m.Value);
				});
			}
		}

		private void btnCompMaketDel_Click(object sender, EventArgs e)
		{
			// The marked rows are copied to a list first, because removing rows while enumerating
			// grdSlaveList.Rows would change the collection under the enumerator.
			List<DataGridViewRow> list = (from r in grdSlaveList.Rows.Cast<DataGridViewRow>()
			where Convert.ToBoolean(r.Cells["cMark"].Value)
			select r).ToList();
			list.ForEach(delegate(DataGridViewRow r)
			{
				grdSlaveList.Rows.Remove(r);
			});
		}

		private void chbComplicatedMaketLeader_CheckedChanged(object sender, EventArgs e)
		{
			grbComplicatedMakets.Enabled = chbComplicatedMaketLeader.Checked;
		}

		private void txtNumberMask_MouseHover(object sender, EventArgs e)
		{
			// The tip is anchored just below the text box and stays up to 30000 ms, or until the
			// mouse leaves.
			toolTipNumberMask.Show(CommonResource.msgNumberMask, txtNumberMask, 0, txtNumberMask.Height, 30000);
		}

		private void txtNumberMask_MouseLeave(object sender, EventArgs e)
		{
			toolTipNumberMask.Hide(txtNumberMask);
		}

		private void cbbRoundType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 turns rounding off, so the place count is editable only for the other modes.
			nudRoundPlace.Enabled = (cbbRoundType.SelectedIndex > 0);
		}

		private void cbbMaketTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The template is reloaded on every type change, before ShowAdditionalTab runs.
			currTemplate = ARM.Program.dbManager.GetMaketTemplate(CurrMaket);

			ShowAdditionalTab();
			// A file mask is generated only for a new task whose mask the user has not edited by
			// hand.
			if (mode == ARM.addMode.addNew && !hasBeenChangedManually && cbbMaketTypes.SelectedValue != null)
			{
				txtFileMask.Text = FileNameGenerate(CurrMaket);
			}
		}

		private void cbUseESign_CheckedChanged(object sender, EventArgs e)
		{
			grbESign.Enabled = cbUseESign.Checked;
		}

		private void btSelESign_Click(object sender, EventArgs e)
		{
			using ARM.VocESign vocESign = new ARM.VocESign(ARM.MainVar.localDM, false, true);
			// Tag holds the selected id and Text its name. Cancelling or making no selection keeps
			// the previous values.
			if (vocESign.ShowDialog() == System.Windows.Forms.DialogResult.OK && vocESign.SelectedId.HasValue)
			{
				edESign.Tag = vocESign.SelectedId;
				edESign.Text = vocESign.SelectedName;
			}
		}

		private void ShowEmailParamDenom()
		{
			bool flag = cbbSendingNodeDenom.IsTag() && !string.IsNullOrEmpty(cbbSendingNodeDenom.SelectedValue?.ToString());
			// The visibility flag is also stored in the text box's Tag. The group height then
			// shrinks or grows to the last visible control, plus the parent's offset and a 5-pixel
			// margin.
			txtEmailParamDenom.Tag = lblEmailParamDenom.Visible = txtEmailParamDenom.Visible = flag;
			grbNodes.Height = (flag ? txtEmailParamDenom.Bottom : cbbSendingNodeDenom.Bottom) + txtEmailParamDenom.Parent.Top + 5;
		}

		private void cbbSendingNodeDenom_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowEmailParamDenom();
		}

		private void chbUseTemplateParser_CheckedChanged(object sender, EventArgs e)
		{
			ShowAdditionalTab();
		}

		private void chbAddFileFidersFromRP_CheckedChanged(object sender, EventArgs e)
		{
			ShowAdditionalTab();
		}

		private void chbAddFileUseESign_CheckedChanged(object sender, EventArgs e)
		{
			// The e-signature controls are usable only when the group is tagged and the checkbox
			// is checked.
			lblAddFileESign.Enabled = (txtAddFileESign.Enabled = btnAddFileSelectESign.Enabled = (grbAddFileParams.IsTag() && chbAddFileUseESign.Checked));
		}

		private void btnAddFileSelectESign_Click(object sender, EventArgs e)
		{
			using ARM.VocESign vocESign = new ARM.VocESign(ARM.MainVar.localDM, false, true);
			if (vocESign.ShowDialog() == System.Windows.Forms.DialogResult.OK && vocESign.SelectedId.HasValue)
			{
				txtAddFileESign.Tag = vocESign.SelectedId;
				txtAddFileESign.Text = vocESign.SelectedName;
			}
		}

		private void kryptonButton2_Click(object sender, EventArgs e)
		{
			// A buffer that is empty or only whitespace is ignored.
			if (!string.IsNullOrEmpty(ARM.Config.Instance.MaketsAddressesBuffer.Trim()))
			{
				StrToEmailList(ARM.Config.Instance.MaketsAddressesBuffer);
			}
		}

		private void chkbListMaket_CheckedChanged(object sender, EventArgs e)
		{
			if (chkbListMaket.Checked)
			{
				grbTypeFill.Enabled = true;
			}
			else
			{
				grbTypeFill.Enabled = false;
			}
			// Re-running the rule handler makes the visible panel's Enabled state follow the new
			// checkbox state.
			cmbChooseRule_SelectedIndexChanged(sender, e);
		}

		private void cmbChooseRule_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 shows pnSvo and index 1 shows pnUzel. Any other index leaves both panels as
			// they were.
			if (cmbChooseRule.SelectedIndex == 0)
			{
				pnSvo.Visible = true;
				pnUzel.Visible = false;
				pnSvo.Enabled = chkbListMaket.Checked;
			}
			if (cmbChooseRule.SelectedIndex == 1)
			{
				pnSvo.Visible = false;
				pnUzel.Visible = true;
				pnUzel.Enabled = chkbListMaket.Checked;
			}
		}

		private void cmbUzelTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbUzelTypes.SelectedIndex > -1)
			{
				RefreshUzelTypes();
			}
		}

		private void pnUzel_Paint(object sender, PaintEventArgs e)
		{
		}

		private void cmbUzelSpravka_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skipped while isStart is set, so loading the form does not query parameters.
			if (cmbUzelSpravka.SelectedIndex > -1 && !isStart)
			{
				// Single quotes in the parameter name are doubled to keep the SQL string literal
				// intact.
				string qryCmd = $"select paramtype, vocsql, withhistory from sp_typenodeparam where paramdenom = '{Convert.ToString(cmbUzelSpravka.SelectedValue).Replace("'", "''")}' ";
				try
				{
					dm.ExecQry(ds, "tblP", qryCmd);
					// If several rows come back, the last one wins. If the query fails, sTypePar
					// and sVocPar silently keep their previous values.
					foreach (DataRow row in ds.Tables["tblP"].Rows)
					{
						sTypePar = row["paramtype"].ToString();
						sVocPar = row["vocsql"].ToString();
					}
				}
				catch (Exception)
				{
				}
				SelectedValue.Visible = false;
				cbVal.Visible = false;
				// STR, NUM and INT are edited as text, and VOC and YESNO through the combo. Any
				// other type leaves both controls hidden.
				if (sTypePar == "STR" || sTypePar == "NUM" || sTypePar == "INT")
				{
					SelectedValue.Visible = true;
					SelectedValue.Text = chValDopParam;
				}
				if ((sTypePar == "VOC" || sTypePar == "YESNO"))
				{
					cbVal.Visible = true;
					DataTable dataTable = null;
					// The value is captured before DataSource is set, because rebinding can raise
					// cbVal_SelectedIndexChanged, which overwrites chValDopParam.
					string valText = chValDopParam;
					if (sTypePar == "YESNO")
					{
						// YESNO uses a fixed two-row list: 0 for No and 1 for Yes.
						dataTable = new DataTable();
						dataTable.Columns.Add("val", typeof(int));
						dataTable.Columns.Add("txt", typeof(string));
						dataTable.Rows.Add(0, CommonResource.cNo);
						dataTable.Rows.Add(1, CommonResource.cYes);
						cbVal.ValueMember = "val";
						cbVal.DisplayMember = "txt";
						cbVal.DataSource = dataTable;
					}
					if (sTypePar == "VOC" && sVocPar != "")
					{
						string qryCmd2 = sVocPar;
						try
						{
							// The columns are cleared so the vocabulary query's schema replaces
							// the previous one. The exception when the table does not exist yet is
							// ignored.
							dsCombo2.Tables["tblVOC"].Columns.Clear();
						}
						catch (Exception)
						{
						}
						// The vocabulary SQL must return the columns val and name_param, which are
						// bound below.
						dm.ExecQry(dsCombo2, "tblVOC", qryCmd2);
						cbVal.ValueMember = "val";
						cbVal.DisplayMember = "name_param";
						cbVal.DataSource = dsCombo2.Tables["tblVOC"];
					}
					try
					{
						// Restores the saved value. If it does not match any item, the first item
						// is selected instead, when there is one.
						cbVal.SelectedValue = valText;
					}
					catch
					{
						cbVal.SelectedIndex = -1;
					}
					if (cbVal.SelectedIndex == -1 && cbVal.Items.Count > 0)
					{
						cbVal.SelectedIndex = 0;
					}
				}
			}
		}

		private void cbVal_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbVal.SelectedIndex > -1)
			{
				chValDopParam = Convert.ToString(cbVal.SelectedValue);
			}
		}

		private void SelectedValue_TextChanged(object sender, EventArgs e)
		{
			chValDopParam = SelectedValue.Text;
		}

		public void getStringSource()
		{
			selSource = string.Empty;
			// When no data source is selected, "0" is stored instead of an empty string.
			selSource = cbListS.DataSourcesListStr;
			if (selSource == string.Empty)
			{
				selSource = "0";
			}
		}

		private void chbFormMaketsPrevios_CheckedChanged(object sender, EventArgs e)
		{
			numDays.Enabled = chbFormMaketsPrevios.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			// The designer-created components are released only on an explicit dispose, not from a
			// finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
