/*
 * Event handlers for the addFider form: deleting switch-journal periods and recalculating
 * half-hour data, reloading node parameters when the resource or calculation type changes, keeping
 * paired In/Out radio buttons opposite, checking the EIC code as it is typed, and setting
 * LOSS_FORMULA from the chosen transformer. The handlers share the form's dm data access, idFider,
 * addNodeParams and btnOK.Enabled, which several of them switch. Radio-button handlers detach the
 * opposite handler before changing its buttons, so that the two handlers do not fire each other.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class addFider : KryptonForm
    {
        private void grJournal_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 of the journal grid holds the delete button.
            if (e.ColumnIndex == 2) //delete
            {
                if (MessageBox.Show(this, CommonResource.mDelSwitchPeriod, CommonResource.cQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // An empty dtEnd means the period has no end yet, so tomorrow is used as
                        // its end and the recalculation covers today.
                        DateTime dtb = (DateTime)grJournal.Rows[e.RowIndex].Cells["dtBeg"].Value,
                            dtE = grJournal.Rows[e.RowIndex].Cells["dtEnd"].Value.ToString() == "" ? DateTime.Today.AddDays(1) : (DateTime)grJournal.Rows[e.RowIndex].Cells["dtEnd"].Value;
                        dm.ExecCommand("delete from t_bypassJournal where idFider={0} and dt={1}", idFider, MainVar.DateToDateTimeFormat(dtb));
                        dm.ExecCommand("delete from t_bypassJournal where idFider={0} and dt={1}", idFider, MainVar.DateToDateTimeFormat(dtE));
                        // The range is widened to whole 30-minute steps, e.g. 10:10–11:40 becomes
                        // 10:00–12:00, so every half-hour touched by the period is recalculated.
                        dm.CopyGrToGr30(idFider, dtb.RoundDown(new TimeSpan(0, 30, 0)), dtE.RoundUp(new TimeSpan(0, 30, 0)), true);
                        LoadSwitchJournal();
                    }
                    catch (Exception ex)
                    {
                        // Any failure, such as a dtBeg cell that is not a DateTime, lands here;
                        // journal rows already deleted stay deleted.
                        Err.ShowError(CommonResource.cError, CommonResource.mDelPeriodErr, ex.Message);
                    }
                }
            }
        }

        private void cbRes_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Throws if SelectedValue is null or not numeric.
            eType = int.Parse(cbRes.SelectedValue.ToString());
            addNodeParams.Dm = dm;
            addNodeParams.NodeId = idNode;
            addNodeParams.TypeDenom = "FIDER";
            addNodeParams.EtypeParam = eType.ToString();
            // Clearing before loading keeps parameters of the previous type from remaining in the
            // list.
            addNodeParams.ClearParams();
            addNodeParams.LoadParams();
            setEType();
        }

        private void btKoef_Click(object sender, System.EventArgs e)
        {
            var fkl = new FidersKoefList(false, idFider);
            fkl.ShowDialog(this);
            // Recalculation runs only when the dialog reports a change and supplies the changed
            // periods.
            if (fkl.isChange && fkl.ChPeriodArr != null)
            {
                MainVar.ToDbLog(MainVar.DbLogMessageType.KTChange, idFider, string.Format(CommonResource.logKTCh, dm.GetFiderName(idFider)));


                string periodsStr = "";
                string separator = "";
                foreach (PeriodKT pkt in fkl.ChPeriodArr)
                {
                    // The separator is empty before the first period, so two periods give "first,
                    // second" with no leading comma.
                    periodsStr = periodsStr + separator + string.Format(CommonResource.cPeriodFromTo, pkt.start, pkt.end);
                    separator = ", ";
                }

                MessageBox.Show(this, CommonResource.mKTchanged + periodsStr, CommonResource.cWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                foreach (PeriodKT pkt in fkl.ChPeriodArr)
                {
                    // The first d_gr timestamp at or after the period start; an empty result means
                    // there is no data and the period is skipped.
                    var strZero = dm.GetStringNE("select min(dt) from d_gr where idFiders={0} and dt>={1}", idFider, MainVar.DateToDateTimeFormat(pkt.start));
                    if (strZero != "")
                    {
                        DateTime dtB = DateTime.Parse(strZero);
                        strZero = dm.GetStringNE("select max(dt) from d_gr where idFiders={0} and dt<>{1}", idFider, MainVar.DateToDateTimeFormat(pkt.end));
                        if (strZero != "")
                        {
                            DateTime finaldt = DateTime.Parse(strZero);
                            // Recalculates in one-year chunks: data running from S to S plus 18
                            // months becomes S..S+1y and then S+1y..S+18m, the last chunk clipped
                            // to finaldt.
                            for (; dtB <= finaldt; dtB = dtB.AddYears(1))
                            {
                                dm.CopyGrToGr30(idFider, dtB, dtB.AddYears(1) > finaldt ? finaldt : dtB.AddYears(1), true);
                            }
                        }
                    }
                }

                MessageBox.Show(this, CommonResource.mRecalcComplete, CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Coefficients are reloaded even when the dialog changed nothing.
            LoadFiderKoef();

        }

        private void edDTStart_Enter(object sender, System.EventArgs e)
        {
            ((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        private void rb_BpSum_CheckedChanged(object sender, EventArgs e)
        {
            // Only records that the bypass choice changed; the flag is read elsewhere.
            chBypass = true;
        }

        private void btnReplaceHistory_Click(object sender, EventArgs e)
        {
            ReplaceHistory rh = new ReplaceHistory(dm, idFider, readOnly);
            rh.ShowDialog(this);
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen type is saved as the default only while a new record is being added.
            if (mode == addMode.addNew)
            {
                Config.Instance.AddFiderTypeFider = Convert.ToInt32(cbType.SelectedValue);
            }
        }

        private void cbbTypeCalc_SelectedValueChanged(object sender, EventArgs e)
        {
            setEType();
            // Calculation type 40 ties each In button to the opposite of its Out button.
            if (cbbTypeCalc.SelectedValue.ToString() == "40")
            {
                // Detaching stops the Checked assignment from running rbtApIn_CheckedChanged,
                // which would rewrite the Out buttons again.
                rbtApIn.CheckedChanged -= new System.EventHandler(rbtApIn_CheckedChanged);
                rbtApIn.Checked = !rbtApOut.Checked;
                rbtAmIn.Checked = !rbtAmOut.Checked;
                rbtApIn.CheckedChanged += new System.EventHandler(rbtApIn_CheckedChanged);
            }
            if (mode == addMode.addNew)
            {
                Config.Instance.AddFiderTypeCalc = Convert.ToInt32(cbbTypeCalc.SelectedValue);
            }
        }

        private void rbtApOut_CheckedChanged(object sender, EventArgs e)
        {
            rbtApIn.CheckedChanged -= new System.EventHandler(rbtApIn_CheckedChanged);
            // The unboxing cast throws if SelectedValue holds anything but a boxed int.
            if (cbbTypeCalc.SelectedValue != null && (int)cbbTypeCalc.SelectedValue == 40)
            {
                rbtApIn.Checked = !rbtApOut.Checked;
                rbtAmIn.Checked = !rbtAmOut.Checked;
            }
            rbtApIn.CheckedChanged += new System.EventHandler(rbtApIn_CheckedChanged);
        }

        private void rbtApIn_CheckedChanged(object sender, EventArgs e)
        {
            rbtApOut.CheckedChanged -= new System.EventHandler(rbtApOut_CheckedChanged);
            if (cbbTypeCalc.SelectedValue != null && (int)cbbTypeCalc.SelectedValue == 40)
            {
                rbtApOut.Checked = !rbtApIn.Checked;
                rbtAmOut.Checked = !rbtAmIn.Checked;
            }
            rbtApOut.CheckedChanged += new System.EventHandler(rbtApOut_CheckedChanged);
        }

        private void btnInputRest_Click(object sender, EventArgs e)
        {
            if (inputRest.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // OK is enabled only when some field in the dialog changed; this handler never
                // disables it.
                if (inputRest.DateChanged || inputRest.Dr1Changed || inputRest.Dr2Changed || inputRest.Dr3Changed || inputRest.Dr4Changed)
                {
                    btnOK.Enabled = true;
                }
            }
        }

        private void cbIsFixed_CheckedChanged(object sender, EventArgs e)
        {
            // The fixed-day label and box are shown only while the box is checked.
            lblFixedDay.Visible = txtFixedDay.Visible = cbIsFixed.Checked;
        }

        private void ShowEICCodeErrorHint()
        {
            tt.Show(CommonResource.mEICCodeError, edEICCode, 0, edEICCode.Height);
        }

        private void edEICCode_TextChanged(object sender, EventArgs e)
        {
            // An empty code passes, and so does any code when the configuration turns the check
            // off.
            bool isOK = string.IsNullOrEmpty(edEICCode.Text) || MainVar.IsEICCodeOK(edEICCode.Text) || !Config.Instance.CheckEICCode;

            // Color2 serves as the neutral border colour; red marks an invalid code.
            edEICCode.StateCommon.Border.Color1 = isOK ? edEICCode.StateCommon.Border.Color2 : System.Drawing.Color.Red;

            // A valid code of 16 characters gets a green border.
            if (isOK && edEICCode.Text.Length == 16)
            {
                edEICCode.StateCommon.Border.Color1 = System.Drawing.Color.Green;
            }

            // This re-enables OK for any valid code, overriding whatever other handlers set.
            btnOK.Enabled = isOK;

            if (isOK)
            {
                tt.Hide(edEICCode);
            }
            else
            {
                ShowEICCodeErrorHint();
            }
        }

        private void edEICCode_Leave(object sender, EventArgs e)
        {
            tt.Hide(edEICCode);
        }

        private void edEICCode_Enter(object sender, EventArgs e)
        {
            // The same test as in edEICCode_TextChanged, so the hint reappears when the box gets
            // focus again.
            if (!string.IsNullOrEmpty(edEICCode.Text) && !MainVar.IsEICCodeOK(edEICCode.Text) && Config.Instance.CheckEICCode)
            {
                ShowEICCodeErrorHint();
            }
        }

        private void rbtNEKApIn_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the Ap pair, the NEK buttons are always kept opposite, whatever the
            // calculation type.
            rbtNEKApOut.CheckedChanged -= new System.EventHandler(rbtNEKApOut_CheckedChanged);
            rbtNEKApOut.Checked = !rbtNEKApIn.Checked;
            rbtNEKAmOut.Checked = !rbtNEKAmIn.Checked;
            rbtNEKApOut.CheckedChanged += new System.EventHandler(rbtNEKApOut_CheckedChanged);
        }

        private void rbtNEKApOut_CheckedChanged(object sender, EventArgs e)
        {
            rbtNEKApIn.CheckedChanged -= new System.EventHandler(rbtNEKApIn_CheckedChanged);
            rbtNEKApIn.Checked = !rbtNEKApOut.Checked;
            rbtNEKAmIn.Checked = !rbtNEKAmOut.Checked;
            rbtNEKApIn.CheckedChanged += new System.EventHandler(rbtNEKApIn_CheckedChanged);
        }

        private void cbTransPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selected value of "0" resets the formula to 0 without querying the database.
            if (cbTransPower.SelectedValue.ToString() == "0")
            {
                addNodeParams.SetVal("LOSS_FORMULA", "0");
                return;
            }
            var val = dm.GetNumberNE("select paramval from sp_transparam where paramdenom='LOSS_FORMULA' and idtrans={0}", cbTransPower.SelectedValue.ToString());
            // int.MinValue is treated as no stored formula and falls back to 0.
            if (val == int.MinValue)
            {
                addNodeParams.SetVal("LOSS_FORMULA", "0");
                return;
            }
            addNodeParams.SetVal("LOSS_FORMULA", val.ToString());
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null when the form has no designer components to release.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
