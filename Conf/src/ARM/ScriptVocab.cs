/*
 * Manages the script vocabulary grid over t_script. The constructor sets the grid's query, key and
 * captions. NewRow and EditRow open ScriptWizardForm and read its string array. They write the
 * t_script row, then rebuild that script's t_script_nodes rows from two comma lists. DeletelRow
 * removes rows in the s_ref tables before the script itself, and each completed write ends with
 * RefreshQry to reload the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public class ScriptVocab : Vocab
    {
        public ScriptVocab(Boolean ReadOnly)
            : base(ReadOnly, false)
        {
            Text = ARM.Properties.CommonResource.mScriptVocab;

            TblName = "t_script";

            KeyField = "s_id";

            // The type column shows the description from t_sysparam rows whose paramname is
            // SCRIPT_TYPE and whose val matches s_type.
            SelectStr =

                "select s_Id,s_Name,s_Descr,s_Text, p.paramdescr,s_Denom,s_Active,s_Type\r\nfrom t_script s left join t_sysparam p on s_type=p.val where paramname='SCRIPT_TYPE' order by s_id";

            // Left empty; the overridden row methods below compose their own statements.
            InsStr=string.Empty;

            UpdStr = string.Empty;

            DelStr=string.Empty;

            Fields = new string[6];

            Fields[0] = ARM.Properties.CommonResource.fName;

            Fields[1] = ARM.Properties.CommonResource.fDescr;

            Fields[2] = ARM.Properties.CommonResource.fScript;
            Fields[3] = ARM.Properties.CommonResource.fType;
            Fields[4] = ARM.Properties.CommonResource.fDenom;
            Fields[5] = ARM.Properties.CommonResource.fActive;

            VocGrd.ReadOnly = ReadOnly;
            // Users cannot type into cells; changes go through the wizard dialogs.
            VocGrd.EditMode = DataGridViewEditMode.EditProgrammatically;

            Width = 880;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, e.g. it's becomes
        /// it''s; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }


        public override void NewRow()
        {

            // An id of -1 opens the wizard for a new script.
            ScriptWizardForm wizardform = new ScriptWizardForm(VocDM, -1);

            // A failed save shows the error and reopens the same form instance; break ends the
            // loop after a save or a cancel.
            while (true)
            {
                try
                {
                    if (wizardform.ShowDialog(this) == DialogResult.OK)
                    {
                        // By the insert below, the positions are 0 name, 1 denom, 2 descr, 3 type,
                        // 4 active, 5 node ids, 6 node active flags, 7 sector and 8 subtype.
                        string[] extparams = wizardform.GetExtParams();
                        string ScriptText = wizardform.getFormula(false);

                        // Next id is the current maximum plus one, or 1 when t_script is empty.
                        Int32 nScriptID = VocDM.GetNumber("SELECT coalesce (max(s_id) + 1, 1) FROM t_script");

                        bool IsScriptAndRPSector = MainVar.UseScriptAndRPSector;
                        bool IsScriptSubtype = MainVar.UseScriptSubtype;
                        // Placeholders {7}/{8} add the idsector column and value only when the
                        // sector option is on, and {9}/{10} do the same for subtype; with both
                        // off, the column list ends at s_Text.
                        VocDM.ExecCommand(false,
                            "insert into t_script (s_Id,s_Name,s_Denom,s_Descr, s_Type,s_Active,s_Text{7}{9}) values ({0},'{1}','{2}','{3}',{4},'{5}','{6}'{8}{10})",
                            nScriptID, EscapeSql(extparams[0]), EscapeSql(extparams[1]), 
                            extparams[2] == string.Empty ? "" : EscapeSql(extparams[2]),
                            extparams[3], extparams[4], MainVar.FormatValueV3(ScriptText),
                            IsScriptAndRPSector ? ",idsector" : "",
                            IsScriptAndRPSector ? "," + extparams[7] : "",
                            IsScriptSubtype ? ",subtype" : "",
                            IsScriptSubtype ? ("," + extparams[8]) : "");
                        
                        // The two lists are parallel: entry i of the ids pairs with entry i of the
                        // flags, so "3,5" and "1,0" give rows (3,1) and (5,0).
                        var nodeids = extparams[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        var nodeactive = extparams[6].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < nodeids.Length; i++)
                        {
                            VocDM.ExecCommand(false,
                                @"INSERT INTO t_script_nodes (s_ref, idnode, isactive) VALUES ({0}, {1}, {2})", nScriptID, nodeids[i], nodeactive[i]);
                        }

                        RefreshQry();
                    }                
                }
                catch (Exception ex)
                {
                    // The exception message is shown and continue reopens the wizard.
                    Err.ShowError(
                        ARM.Properties.CommonResource.mSavingError,
                        ARM.Properties.CommonResource.mSaveScriptError,
                        ex.Message);
                    continue;
                }
                break;
            }
            
        }

        public override void EditRow()
        {
            // Nothing selected means nothing to edit.
            if (VocGrd.CurrentRow == null) return;

            // Cell 0 holds the script id used as the key for the wizard and every statement.
            Int32 retID = int.Parse(VocGrd.CurrentRow.Cells[0].Value.ToString());

            ScriptWizardForm wizardform = new ScriptWizardForm(VocDM, retID);
            if (wizardform.ShowDialog(this) == DialogResult.OK)
            {

                string[] extparams = wizardform.GetExtParams();
                string ScriptText = wizardform.getFormula(false);

                // This update leaves idsector and subtype unchanged.
                VocDM.ExecCommand(
                      @"update t_script set s_name='{1}',s_denom='{2}', s_descr='{3}',s_type={4},s_active={5},s_text='{6}' where s_id={0}",
                      retID, EscapeSql(extparams[0]), EscapeSql(extparams[1]), extparams[2].Replace("'", "''"), extparams[3], extparams[4], MainVar.FormatValueV3(ScriptText));

                // Node links are replaced wholesale: all are deleted, then the wizard's current
                // list is inserted.
                VocDM.ExecCommand(false, @"DELETE FROM t_script_nodes WHERE s_ref = {0}", retID);

                var nodeids = extparams[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var nodeactive = extparams[6].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < nodeids.Length; i++)
                {
                    VocDM.ExecCommand(false,
                        @"INSERT INTO t_script_nodes (s_ref, idnode, isactive) VALUES ({0}, {1}, {2})", retID, nodeids[i], nodeactive[i]);
                }

                RefreshQry();
            }
        }


        public override void DeletelRow()
        {

            if (VocGrd.CurrentRow == null) return;

            string retID = VocGrd.CurrentRow.Cells[0].Value.ToString();

            // The third grid cell's text is shown in the confirmation prompt.
            string retName = VocGrd.CurrentRow.Cells[2].Value.ToString();

          

            if (MessageBox.Show(
                String.Format(ARM.Properties.CommonResource.mDelScriptQuestion, retName),
                ARM.Properties.CommonResource.mDelScript,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Rows in the tables keyed by s_ref are deleted first; the t_script row goes last.
                VocDM.ExecCommand("DELETE FROM t_script_email WHERE s_ref = {0}", retID);
                VocDM.ExecCommand("DELETE FROM t_script_errdescr WHERE s_ref = {0}", retID);
                VocDM.ExecCommand("DELETE FROM t_script_nodes WHERE s_ref = {0}", retID);
                VocDM.ExecCommand("DELETE FROM t_script_result WHERE s_ref = {0}", retID);
                VocDM.ExecCommand(@"delete from t_script where s_id={0}", retID);

                RefreshQry();
            }
        }
        
    }
}
