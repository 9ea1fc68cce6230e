/*
 * Defines the lookup forms by setting up the properties inherited from Vocab and VocabDetail:
 * window title, select query, table, key field and column captions, plus, for master-detail forms,
 * a detail query with a placeholder for the master key. Most classes only set this configuration
 * in their constructors. VocChooseObjects turns the grid into a checkbox picker that returns the
 * chosen ids as a comma list. DetailVocList writes sp_list rows itself through formatted SQL with
 * quotes doubled, and locks rows and buttons by each row's isro flag. DetailVocLossParams binds
 * parameters to a loss type through a separate link table.
 */
namespace ARM
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public class VocObjects:Vocab
    {        
        /// <summary>
        /// ReadOnly and Choose go straight to Vocab; every other setting here is fixed.
        /// </summary>
        public VocObjects(bool ReadOnly, bool Choose):base(ReadOnly, Choose)
        {
            Text = Properties.CommonResource.cStationJournal;
            SelectStr = "select * from t_Objects";
            TblName = "t_Objects";
            KeyField = "idObjects";
            Fields = new string[2];
            Fields[0] = ARM.Properties.CommonResource.lblStationName;
            Fields[1] = ARM.Properties.CommonResource.lblStationDescr;
            this.InsNum = 119;
            this.UpdNum = 120;
            this.DelNum = 121;
        }
    };

    /// <summary>
    /// Reuses the VocObjects master settings and adds a t_Fiders detail grid; the third base
    /// argument, true, fills the slot the other subclasses call DetReadOnly.
    /// </summary>
    public class DetailVocObjects : VocabDetail
    {
        public DetailVocObjects(bool ReadOnly, bool Choose)
            : base(ReadOnly, Choose, true)
        {
            Text = Properties.CommonResource.cExtStatJrn;
            SelectStr = "select * from t_Objects";
            TblName = "t_Objects";
            KeyField = "idObjects";
            Fields = new string[2];
            Fields[0] = ARM.Properties.CommonResource.lblStationName;
            Fields[1] = ARM.Properties.CommonResource.lblStationDescr;
            this.InsNum = 119;
            this.UpdNum = 120;
            this.DelNum = 121;

            // {0:G} stands for the current master key, so the detail rows are limited to the
            // feeders of that one object.
            DetSelectStr = "select idFiders, idobjects, NameFider from t_Fiders where idObjects={0:G}";
            DetInsNum = 0;
            DetUpdNum = 0;
            DetDelNum = 0;
            DetTblName = "t_Fiders";
            DetKeyField = "idFiders";
            // The link column has the same name in both tables, so MasterField and DetailField are
            // equal.
            MasterField = "idObjects";
            DetailField = "idObjects";
            DetFields = new string[1];
            DetFields[0] = ARM.Properties.CommonResource.lblFiderName;
        }
    };

    public class VocShina : Vocab
    {
        /// <summary>
        /// The single-argument constructor always forces ReadOnly to true, and the parameterless
        /// one is editable and not a chooser; all three then call Init, so the rest of the setup is
        /// the same.
        /// </summary>
        public VocShina(bool Choose):base(true, Choose)
        {
            Init();
        }
        public VocShina()
            : base(false, false)
        {
            Init();
        }

        public VocShina(bool ReadOnly, bool Choose):base(ReadOnly, Choose)
        {
            Init();
        }

        private void Init()
        {
            this.InsNum = 213;
            this.UpdNum = 214;
            this.DelNum = 245;
            this.Text = Properties.CommonResource.cBusJournal2;
            this.SelectStr = "select idSH, descr from t_Shina";
            this.TblName = "t_Shina";
            this.KeyField = "idSH";
            this.Fields = new string[1];
            this.Fields[0] = Properties.CommonResource.lblBusName;
        }
    }

    public class VocFider:Vocab
    {
        /// <summary>
        /// eType is formatted into the query text when the form is built, so one instance lists a
        /// single type; eType 2 gives "... where EType=2". This list is always read-only.
        /// </summary>
        public VocFider(bool Choose, int eType):base(true, Choose)
        {
            Text = Properties.CommonResource.cFiderJournal;
            SelectStr = string.Format("select idFiders, NameFider from t_Fiders where EType={0:G}", eType);
            TblName = "t_Fiders";
            KeyField = "idFiders";
            Fields = new string[1];
            Fields[0] = Properties.CommonResource.lblFiderName;
        }
    };

    public class VocPorts : Vocab
    {
        public VocPorts(bool Choose)
            : base(true, Choose)
        {
            Text = Properties.CommonResource.cPointJournal;
            SelectStr = "select idPorts, NamePorts from t_Ports";
            TblName = "t_Ports";
            KeyField = "idPorts";
            Fields = new string[1];
            Fields[0] = Properties.CommonResource.lblPointName;
        }
    }

    public class VocEType:Vocab
    {
        public VocEType():base(true,true)
        {
            Text = Properties.CommonResource.cResourceJournal;
            // The aliases rename val and ParamDescr so that KeyField idType matches a real result
            // column; val>0 leaves out rows with zero or negative values.
            SelectStr = "select val as idType, ParamDescr as NameType from t_SysParam where ParamName='ETYPE' and val>0";
            TblName = "t_SysParam";
            KeyField = "idType";
            Fields = new string[1];
            Fields[0] = Properties.CommonResource.lblResource;
        }
    }

    public class VocChooseObjects:Vocab
    {
        /// <summary>
        /// After ChooseRow this holds the idObjects of the checked rows joined by commas, for
        /// example "3,7,12"; it stays null if the user never confirms a choice.
        /// </summary>
        public string ObjSel;
        /// <summary>
        /// The standard buttons are given new jobs: New checks every row, Cancel clears every flag,
        /// and Choose confirms the selection using the image passed in.
        /// </summary>
        public VocChooseObjects(System.Drawing.Image chooseImage)
            : base(false, true)
        {
            Text = ARM.Properties.CommonResource.cChooseStations;
            Width = 600;
            // The constant "0 as ch" gives every row an unchecked flag column; only objects with
            // EType=1 are offered.
            SelectStr = "select idObjects as id, 0 as ch, idObjects, NameObjects, Descr from t_Objects where EType=1";
            TblName = "t_Objects";
            KeyField = "idObjects";
            Fields = new string[4];
            Fields[0] = "ch";
            Fields[1] = ARM.Properties.CommonResource.lblStationId;
            Fields[2] = ARM.Properties.CommonResource.lblStationName;
            Fields[3] = ARM.Properties.CommonResource.lblStationDescr;

            btNew.Text = ARM.Properties.CommonResource.lblChooseAll;
            // btNew copies btChoose's current image before that image is replaced with chooseImage
            // a few lines below, so these steps must stay in this order.
            btNew.Image = this.btChoose.Image;

            btEdit.Visible = false;
            btPost.Visible = false;
            btCancel.Text = ARM.Properties.CommonResource.mCancelChoice;
            btDelete.Visible = false;

            btClose.Text = ARM.Properties.CommonResource.btCancel;  
            btChoose.Text = ARM.Properties.CommonResource.mnExport;
            btChoose.Image = chooseImage;
        }

        /// <summary>
        /// After the base sets up the columns, the bound "ch" column is swapped for a checkbox
        /// column that maps 0 and 1 and is placed at index 1. The data columns are then made
        /// read-only, so the checkbox is the only cell the user can edit.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            DataGridViewCheckBoxColumn chroCol = new DataGridViewCheckBoxColumn();
            chroCol.FalseValue = 0;
            chroCol.TrueValue = 1;
            chroCol.Name = "ch";
            chroCol.HeaderText = ARM.Properties.CommonResource.btChoose;
            chroCol.DataPropertyName = "ch";
            // The "ch" column must already exist from base.SetFields, because it is looked up by
            // name and removed.
            VocGrd.Columns.Remove(VocGrd.Columns["ch"]);
            VocGrd.Columns.Insert(1, chroCol); //вставка колонки с нужным видом
            VocGrd.Columns["idObjects"].ReadOnly = true;
            VocGrd.Columns["NameObjects"].ReadOnly = true;
            VocGrd.Columns["Descr"].ReadOnly = true;
        }

        /// <summary>
        /// An empty override means the base menu refresh never runs for this picker.
        /// </summary>
        public override void MenuRefresh()
        {

        }

        public override void ChooseRow()
        {
            for (int i = 0; i < VocDS.Tables["t_Objects"].Rows.Count; i++)
            {
                // The flag is compared through ToString because it can hold the integer 1 from the
                // checkbox column or the string "1" written by NewRow and DblClick.
                if (VocDS.Tables["t_Objects"].Rows[i]["ch"].ToString() == "1")
                {
                    // Every match adds a comma before the id, so the text begins with a comma, for
                    // example ",3,7".
                    ObjSel = ObjSel + "," + VocDS.Tables["t_Objects"].Rows[i]["idObjects"];
                }
            }

            if (!String.IsNullOrEmpty(ObjSel))
            {
                // Substring(1) removes the leading comma: ",3,7" becomes "3,7".
                ObjSel = ObjSel.Substring(1);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // When no row is checked the form closes without setting DialogResult to OK.
                Close();
            }
        }

        /// <summary>
        /// Here the New button checks every row instead of adding a new one.
        /// </summary>
        public override void NewRow()
        {
            for (int i = 0; i < VocDS.Tables["t_Objects"].Rows.Count; i++)
            {
                VocDS.Tables["t_Objects"].Rows[i]["ch"] = "1";
            }
        }

        /// <summary>
        /// Here Cancel clears every check flag instead of cancelling an edit.
        /// </summary>
        public override void CancelEdit()
        {
            for (int i = 0; i < VocDS.Tables["t_Objects"].Rows.Count; i++)
            {
                VocDS.Tables["t_Objects"].Rows[i]["ch"] = "0";
            }
        }

        /// <summary>
        /// Double-clicking toggles the flag of the current row; any value other than "0" becomes
        /// "0".
        /// </summary>
        public override void DblClick()
        {
            {
                System.Data.DataRow CurRow;

                CurRow = ((System.Data.DataRowView)VocGrd.CurrentRow.DataBoundItem).Row;

                if (CurRow["ch"].ToString() == "0")
                {
                    CurRow["ch"] = "1";
                }
                else
                {
                    CurRow["ch"] = "0";
                }
            }
        }

        /// <summary>
        /// Returning true without writing anything means the check flags are never stored in
        /// t_Objects.
        /// </summary>
        public override bool PostData()
        {
            return true;
        }
    }

    /// <summary>
    /// Master list of sp_TypeSchet rows with their t_schet serial numbers as detail; DetReadOnly
    /// controls the detail grid.
    /// </summary>
    public class DetailVocSchet: VocabDetail
    {
        public DetailVocSchet(bool ReadOnly, bool Choose, bool DetReadOnly)
            : base(ReadOnly, Choose, DetReadOnly)
        {
            Text = Properties.CommonResource.cTestJournal;
            SelectStr = "select * from sp_TypeSchet";
            TblName = "sp_TypeSchet";
            KeyField = "idtypeschet";
            Fields = new string[1];
            Fields[0] = ARM.Properties.CommonResource.lblName;
            this.InsNum = 107;
            this.UpdNum = 108;
            this.DelNum = 109;

            DetSelectStr = "select idschet, idtypeschet, serial from t_schet where idtypeschet={0:G}";
            DetInsNum = 500;
            DetUpdNum = 501;
            DetDelNum = 502;
            DetTblName = "t_schet"; 
            DetKeyField = "idschet";
            MasterField = "idtypeschet";
            DetailField = "idtypeschet";
            DetFields = new string[1];
            DetFields[0] = ARM.Properties.CommonResource.LSer;
        }
    }

    /// <summary>
    /// Edits sp_list in two levels. Master rows have denom 'VOCLIST' and name a vocabulary in val.
    /// Detail rows are that vocabulary's entries, whose denom equals the master val. The isro
    /// column decides what the user may change.
    /// </summary>
    public class DetailVocList : VocabDetail
    {
        /// <summary>
        /// SQL templates for detail rows; the insert and update texts are also assigned to the
        /// master's InsStr and UpdStr.
        /// </summary>
        private readonly string DetInsSts;
        private readonly string DetUpdStr;
        private readonly string DetDelStr;

        public DetailVocList(bool ReadOnly, bool Choose, bool DetReadOnly)
            : base(ReadOnly, Choose, DetReadOnly)
        {
            Text = Properties.CommonResource.titleVocabList;
            // The grid columns come out as denom, val, name_param, a second val and isro, so index
            // 4 is isro, which DetInsertRecord reads by position. The first val stays hidden and
            // keeps the original key, and the second is the one the user edits.
            SelectStr = " SELECT denom, val, name_param, val, isro FROM sp_list WHERE denom = 'VOCLIST' AND isvisible=1";
            TblName = "sp_list";
            KeyField = "val";
            Fields = new string[2];
            Fields[0] = Properties.CommonResource.spName;
            Fields[1] = Properties.CommonResource.spSymbolic;

            // The placeholders are out of order: {0} is denom, {1} is name_param, {2} is val and
            // {3} is isro, which matches the way InsertRecord and DetInsertRecord fill sParam.
            this.DetInsSts=this.InsStr="insert into sp_list (denom, val, name_param, isvisible, isro) values('{0}', '{2}', '{1}', 1, {3});";
            // {0} is denom and {1} is the old val from the hidden column, while {2} and {3} are
            // the new name and the new val. The statement also forces isvisible to 1 and isro to
            // 0.
            this.DetUpdStr=this.UpdStr= "update sp_list set name_param='{2}', val='{3}', isvisible='1', isro='0' where denom='{0}' and val='{1}'";
            // Deleting a vocabulary removes its VOCLIST row and also every entry whose denom
            // equals that val.
            DelStr = "delete from sp_list where (denom='VOCLIST' and val='{0}') or (denom='{0}')";
            DetDelStr = "delete from sp_list where denom='{0}' and val='{1}'";
            // {0} is the master row's val, so the detail shows only that vocabulary's visible
            // entries.
            this.DetSelectStr = "select denom, val, name_param, val, isro FROM sp_list WHERE denom='{0}' AND isvisible=1";
            DetTblName = "sp_list";
            DetKeyField = "denom";
            MasterField = "val";
            DetailField = "val";
            DetFields = new string[2];
            DetFields[0] = Properties.CommonResource.cParamName;
            DetFields[1] = Properties.CommonResource.cParam;


            this.toolStripSeparator1.Visible = false;
            this.btChoose.Visible = false;
            this.btDetPost.Visible = true;
            this.btDetEdit.Visible = true;
            this.btDetCancel.Visible = true;
            this.DetVocGrd.ReadOnly = false;
            this.VocGrd.MultiSelect = false;
            this.btDetDelete.ToolTipText = Properties.CommonResource.mUnParam;
            this.btDetNew.ToolTipText = Properties.CommonResource.mBindParam;
            this.btDetEdit.ToolTipText = Properties.CommonResource.btDetEdit;
            this.btDetPost.ToolTipText = Properties.CommonResource.btSave;
            this.btDetCancel.ToolTipText = Properties.CommonResource.btCancel2;

            this.DetVocGrd.RowLeave += new DataGridViewCellEventHandler(this.DetVocGrd_RowLeave);
            this.VocGrd.RowEnter += new DataGridViewCellEventHandler(this.VocListGrd_RowEnter);
            this.DetVocGrd.RowEnter += new DataGridViewCellEventHandler(this.DetVocListGrd_RowEnter);
        }

        /// <summary>
        /// Doubles each single quote so the value can be placed inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null values stay null.
        /// </summary>
        private static object[] EscapeValues(string[] values)
        {
            object[] result = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                result[i] = values[i] == null ? null : values[i].Replace("'", "''");
            }
            return result;
        }
        
        /// <summary>
        /// If isro is 0, editing is allowed and State moves from VIEW to EDIT. Any other number
        /// cancels the edit, and an empty value changes nothing. int.Parse throws on text that is
        /// not a number.
        /// </summary>
        private void VocListGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string sTemp = VocGrd.Rows[VocGrd.CurrentCell.RowIndex].Cells["isro"].Value.ToString();

            if (!sTemp.Equals(string.Empty))
            {
                if (int.Parse(sTemp) == 0)
                { //если не запрещено менять
                    if (State == "VIEW")
                    {
                        State = "EDIT";
                    }

                    return;
                }
                else
                {
                    VocGrd.CancelEdit();
                    return;
                }
            }

        }

        private void VocListGrd_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Mono enters the next row while it removes a deleted one, before that row has its bound item, and enters
            // the row then current again once the delete is done.
            if (Environment.OSVersion.Platform == PlatformID.Unix && VocGrd.Rows[e.RowIndex].DataBoundItem == null) return;

            // An empty isro counts as 0, which means fully editable.
            int iTmp = 0;

            string sTemp = VocGrd.Rows[e.RowIndex].Cells["isro"].Value.ToString();

            if (!sTemp.Equals(string.Empty))
            {
                iTmp = int.Parse(sTemp);
            }

            // 0 unlocks both the row and its entries, 1 locks both, and 2 locks only the
            // vocabulary row while its entries stay editable. Any other value leaves the buttons
            // as they were.
            switch (iTmp)
            {
                case 0:
                    this.VocGrd.Rows[e.RowIndex].ReadOnly = false;
                    this.btDelete.Enabled = true;
                    this.btEdit.Enabled = true;

                    this.btDetNew.Visible = true;
                    this.btDetDelete.Visible = true;
                    this.btDetPost.Visible = true;
                    this.btDetEdit.Visible = true;
                    this.btDetCancel.Visible = true;
                    this.DetVocGrd.ReadOnly = false;
                    break;
                case 1:
                    this.VocGrd.Rows[e.RowIndex].ReadOnly = true;
                    this.btDelete.Enabled = false;
                    this.btEdit.Enabled = false;

                    this.btDetNew.Visible = false;
                    this.btDetDelete.Visible = false;
                    this.btDetPost.Visible = false;
                    this.btDetEdit.Visible = false;
                    this.btDetCancel.Visible = false;
                    this.DetVocGrd.ReadOnly = true;
                    break;
                case 2:
                    this.VocGrd.Rows[e.RowIndex].ReadOnly = true;
                    this.btDelete.Enabled = false;
                    this.btEdit.Enabled = false;

                    this.btDetNew.Visible = true;
                    this.btDetDelete.Visible = true;
                    this.btDetPost.Visible = true;
                    this.btDetEdit.Visible = true;
                    this.btDetCancel.Visible = true;
                    this.DetVocGrd.ReadOnly = false;
                    break;
            }

            // The entries of the entered row are reloaded before the check below, so the detail
            // row count belongs to this vocabulary.
            if (DetSelectStr != "")
            {
                DetRefreshQry(e.RowIndex);
            }

            // Delete stays enabled only while the vocabulary has no entries, even when isro would
            // allow it.
            this.btDelete.Enabled = this.btDelete.Enabled && this.DetVocGrd.Rows.Count == 0;   
        }

        private void DetVocListGrd_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
             int iTmp = 0;
             // If TryParse fails iTmp stays 0, so an isro value that cannot be parsed leaves the
             // entry editable.
             int.TryParse(DetVocGrd.Rows[e.RowIndex].Cells["isro"].Value.ToString(), out iTmp);

             DetVocGrd.Rows[e.RowIndex].ReadOnly = (iTmp != 0);

             DetMenuRefresh(e.RowIndex);


        }

        /// <summary>
        /// The base menu state is applied first; then edit and delete are disabled for a locked
        /// entry. A negative index, meaning no row, keeps the base state.
        /// </summary>
        public void DetMenuRefresh(int rIdx)
        {
            base.DetMenuRefresh();

            if (rIdx < 0) return;

            int iTmp = 0;
            int.TryParse(DetVocGrd.Rows[rIdx].Cells["isro"].Value.ToString(), out iTmp);

            btDetEdit.Enabled = iTmp == 0;
            btDetDelete.Enabled = iTmp == 0;
        }

        /// <summary>
        /// This replaces the base layout. The first two columns are hidden, the next ones take
        /// their captions from Fields in order, and any others are hidden: with five columns, 2 and
        /// 3 get captions and 4 (isro) is hidden.
        /// </summary>
        public override void SetFields()
        {
            this.VocGrd.Columns[0].Visible = false;
            this.VocGrd.Columns[1].Visible = false;
            for (int i = 2; i < this.VocGrd.ColumnCount; i++)
            {
                if ((i - 2) < this.Fields.Length)
                {
                    this.VocGrd.Columns[i].HeaderText = this.Fields[i - 2];
                }
                else
                {
                    this.VocGrd.Columns[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// The visible column at index i is stored in sParam[i-1], so columns 2 and 3 fill
        /// sParam[1] (name) and sParam[2] (val). sParam[0] is the fixed 'VOCLIST' denom.
        /// </summary>
        public override bool InsertRecord(System.Data.DataRow Row)
        {
            string[] sParam = new string[this.VocGrd.ColumnCount];
            sParam[0] = "VOCLIST";
            for (int i = 0; i < this.VocGrd.ColumnCount; i++)
            {
                if (this.VocGrd.Columns[i].Visible)
                {
                    sParam[i - 1] = Row[this.VocGrd.Columns[i].Name].ToString();
                }					
            }
            // The new row's key becomes the val the user typed, and isro is set to 0 both in the
            // DataRow and in the statement.
            Row[KeyField] = sParam[2];
            Row["isro"] = 0;
            sParam[3] = "0";

            // A zero InsNum sends the formatted InsStr through ExecCommand; otherwise the
            // procedure number is executed, and success means it returned exactly "OK".
            if (this.InsNum == 0)
            {
                if (this.VocDM.ExecCommand(this.InsStr, EscapeValues(sParam)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (this.VocDM.ExecProc(this.InsNum, sParam) == "OK")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public override bool UpdateRecord(System.Data.DataRow Row)
        {
            // Every grid column is copied in order, so {1} receives the hidden original val and
            // {3} the edited one; renaming key A to B runs "... val='B' ... where ... val='A'".
            string[] sParam = new string[this.VocGrd.ColumnCount];
            for (int i = 0; i < this.VocGrd.ColumnCount; i++)
            {
                sParam[i] = Row[this.VocGrd.Columns[i].Name].ToString();
            }

            if (this.UpdNum == 0)
            {
                if (this.VocDM.ExecCommand(this.UpdStr, EscapeValues(sParam)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (this.VocDM.ExecProc(this.UpdNum, sParam) == "OK")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// After the user confirms, the row is marked deleted and PostData is called at once, so
        /// nothing waits for a separate save.
        /// </summary>
        public override void DeletelRow()
        {
            if (MessageBox.Show(
                ARM.Properties.CommonResource.spRemove,
                ARM.Properties.CommonResource.mAttention,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ((DataRowView)this.VocGrd.CurrentRow.DataBoundItem).Row.Delete();
                 
                PostData();
                this.State = "VIEW";
            }
        }

        public override bool DetInsertRecord(System.Data.DataRow Row)
        {
            // As in InsertRecord, visible detail columns 2 and 3 go to sParam[1] and sParam[2],
            // and sParam[0] is then replaced with the row's DetailField value as the denom.
            string[] sParam = new string[DetVocGrd.ColumnCount];
            for (int i = 0; i < this.DetVocGrd.ColumnCount; i++)
            {
                if (this.DetVocGrd.Columns[i].Visible)
                {
                    sParam[i - 1] = Row[this.DetVocGrd.Columns[i].Name].ToString();
                }
            }
            sParam[0] = Row[DetailField].ToString();

            // Cells[4] is the master row's isro. Entries added to a vocabulary with isro 1 are
            // stored with isro 1; isro 0, 2 or an empty value give 0.
            string s=VocGrd.Rows[this.VocGrd.CurrentCell.RowIndex].Cells[4].Value.ToString();

            sParam[3] = "0";

            if (!s.Equals(string.Empty))
            {
                switch (int.Parse(s))
                {
                    case 0:
                    case 2:
                        sParam[3] = "0";
                        break;
                    case 1:
                        sParam[3] = "1";
                        break;
                }
            }
            if (this.VocDM.ExecCommand(this.DetInsSts, EscapeValues(sParam)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool DetUpdateRecord(System.Data.DataRow Row)
        {
            // Same positional mapping as UpdateRecord: denom, original val, name, new val.
            string[] sParam = new string[this.DetVocGrd.ColumnCount];
            for (int i = 0; i < this.DetVocGrd.ColumnCount; i++)
            {
                sParam[i] = Row[this.DetVocGrd.Columns[i].Name].ToString();
            }

            if (this.VocDM.ExecCommand(this.DetUpdStr, EscapeValues(sParam)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override void DetDeletelRow()
        {
            if (MessageBox.Show(
                ARM.Properties.CommonResource.paramRemove,
                ARM.Properties.CommonResource.mAttention,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ((DataRowView)this.DetVocGrd.CurrentRow.DataBoundItem).Row.Delete();
                // The confirmed delete is sent to the database straight away through DetPostData.
                this.DetPostData();
                this.DetState = "VIEW";
            }
        }

        public override bool DetDeleteRecord(System.Data.DataRow Row)
        {
            string[] sParam = new string[2];

            // The deleted row's values can't be read in ADO.NET, so RejectChanges restores the row
            // before denom and val are read.
            Row.RejectChanges();

            // The key is read through the master grid's first two column names, which are denom
            // and val, because the detail query returns the same columns.
            sParam[0] = Row[this.VocGrd.Columns[0].Name].ToString();
            sParam[1] = Row[this.VocGrd.Columns[1].Name].ToString();

            if (VocDM.ExecCommand(this.DetDelStr, EscapeValues(sParam)))
            {
                // The row is marked deleted again only after the database delete works; on failure
                // it stays restored.
                Row.Delete();
                return true;
            }

            else
            {
                return false;
            }
        }

        public override void ChooseRow()
        {
            // Если есть изменения, то пытаемся записать. Команда от кнопки "Выбрать"

            if (this.VocDS.HasChanges() && !this.PostData())
            {
                return;   // Команда от кнопки "Выбрать" и записать не удалось, возврат без закрытия    
            }

            // Запись удачно записалась или команды записать не было (команда из кода)
            if (this.VocGrd.CurrentRow == null)
            {
                return;
            }
            // Получаем выбранную строку
            System.Data.DataRowView myclv = (System.Data.DataRowView)this.VocGrd.CurrentRow.DataBoundItem;
            // CurRow is set here, but the form itself is not closed.
            this.CurRow = myclv.Row;
        }
    }

    /// <summary>
    /// Loss types come from t_sysparam rows named FORMULA_LOSS; the parameters of each type come
    /// through the t_losstype_member link table.
    /// </summary>
    public class DetailVocLossParams : VocabDetail
    {
        public DetailVocLossParams(bool ReadOnly, bool Choose, bool DetReadOnly)
            : base(ReadOnly, Choose, DetReadOnly)
        {
            this.Text = Properties.CommonResource.cLossTypeJournal;
            this.SelectStr = " SELECT idparam, paramdescr FROM t_sysparam WHERE paramname = 'FORMULA_LOSS'";
            this.TblName = "t_sysparam";
            this.KeyField = "idparam";
            this.Fields = new string[1];
            this.Fields[0] = ARM.Properties.CommonResource.lblLossTypeName;
            
            // {0} is used twice. As a constant column it puts the type id into column 0 of every
            // detail row, and it also filters the subquery; for type 4 the query reads "select 4,
            // idparam, nameparam ... where idtype = 4)".
            this.DetSelectStr = "select {0}, idparam, nameparam from sp_typenodeparam where idparam in (select idparam from t_losstype_member where idtype = {0})";
            this.DetTblName = "t_losstype_member";
            this.DetKeyField = "idparam";
            this.MasterField = "idparam";
            this.DetailField = "idparam";
            this.DetFields = new string[1];
            this.DetFields[0] = ARM.Properties.CommonResource.cParamName;

            // The detail grid is read-only; links are changed only through DetNewRow and
            // DetDeletelRow, which write to the link table directly.
            this.btDetPost.Visible = false;
            this.btDetEdit.Visible = false;
            this.btDetCancel.Visible = false;
            this.DetVocGrd.ReadOnly = true;
            this.VocGrd.MultiSelect = false;
            this.btDetDelete.ToolTipText = Properties.CommonResource.mUnParam;
            this.btDetNew.ToolTipText = Properties.CommonResource.mBindParam;
        }

        public override void DetNewRow()
        {
            if (VocGrd.CurrentRow == null)
                return;
            // The user picks a parameter in a VocTypeNodeParam chooser; the first column of the
            // chosen row is taken as idparam and master cell 0 as idtype.
            VocTypeNodeParam voc = new VocTypeNodeParam(true, true);
            if (voc.ShowDialog(this) == DialogResult.OK)
            {
                object idparam = voc.CurRow[0];
                object idtype = VocGrd.CurrentRow.Cells[0].Value;

                // A count above zero means the pair is already linked; an error is shown and
                // nothing is inserted.
                if (VocDM.GetNumber("select count(*) from t_losstype_member where idtype = {0} and idparam = {1}", idtype, idparam) > 0)
                {
                    Err.ShowError(Properties.CommonResource.cBindErr, Properties.CommonResource.mAlreadyBoundErr);
                    return;
                }
                else
                {
                    VocDM.ExecCommand("insert into t_losstype_member values ({0},{1})", idtype, idparam);
                    // The detail list is reloaded so the new link appears.
                    DetRefreshQry(VocGrd.CurrentRow.Index);
                }
            }
        }

        public override void DetDeletelRow()
        {
            if (VocGrd.CurrentRow == null)
                return;
            if (DetVocGrd.CurrentRow == null)
                return;
            // Cell 0 holds the constant type id from the detail query and cell 1 the parameter.
            // The link is removed without asking for confirmation.
            object idparam = DetVocGrd.CurrentRow.Cells[1].Value;
            object idtype = DetVocGrd.CurrentRow.Cells[0].Value;
            VocDM.ExecCommand("delete from t_losstype_member where idtype = {0} and idparam = {1}", idtype, idparam);
            DetRefreshQry(VocGrd.CurrentRow.Index);
        }
    }

    //справочники для меню настройки
    public class VocShGroups : Vocab
    {
        /// <summary>
        /// Editable chooser over sh_groups, sorted by group name.
        /// </summary>
        public VocShGroups()
            : base(false, true)
        {
            this.Text = ARM.Properties.CommonResource.cSchemeGrJournal;
            this.SelectStr = "select * from sh_groups order by gr_name";
            this.TblName = "sh_groups";
            this.KeyField = "gr_id";
            this.Fields = new string[1];
            this.Fields[0] = ARM.Properties.CommonResource.lblGroupName;
            this.InsNum = 20001;
            this.UpdNum = 20002;
            this.DelNum = 20003;
        }
    }

    public class VocGroups : Vocab
    {
        /// <summary>
        /// Read-only chooser over gr_descr, sorted by group name.
        /// </summary>
        public VocGroups()
            : base(true, true)
        {
            this.Text = ARM.Properties.CommonResource.cFiderGroupJournal;
            this.SelectStr = "select * from gr_descr order by namegr";
            this.TblName = "gr_descr";
            this.KeyField = "idgr";
            this.Fields = new string[1];
            this.Fields[0] = ARM.Properties.CommonResource.lblGroupName;
        }
    }

    public class VocListParam : Vocab
    {
        /// <summary>
        /// Works on raw sp_list rows through SQL templates, since all three procedure numbers are
        /// zero; UpdStr is empty.
        /// </summary>
        public VocListParam(bool ReadOnly, bool Choose)
            : base(ReadOnly, Choose)
        {
            this.Text = "Добавить справочник";
            this.SelectStr = "select * from sp_list";
            this.TblName = "sp_list";
            this.KeyField = "denom";
            this.Fields = new string[5];
            this.Fields[0] = "denom";
            this.Fields[1] = "val";
            this.Fields[2] = "name";
            this.Fields[3] = "IsVisible";
            this.Fields[4] = "IsReadOnly";
            this.InsNum = 0;
            this.UpdNum = 0;
            this.DelNum = 0;
            // The values are inserted by position, each quoted, in the table's own column order.
            this.InsStr = "insert into sp_list values ('{0}', '{1}', '{2}', '{3}', '{4}')";
            this.UpdStr = "";
            this.DelStr = "delete from sp_list where denom='{0}'";

            this.VocGrd.CellMouseClick += new DataGridViewCellMouseEventHandler(VocGrd_CellMouseClick);
        }

        public override void SetFields()
        {
            base.SetFields();
            DataGridViewComboBoxColumn cbCol = new DataGridViewComboBoxColumn();
            cbCol.Items.Add("STR");
            cbCol.Items.Add("STR");
            cbCol.Items.Add("STR");
            cbCol.Items.Add("YESNO");
            cbCol.Items.Add("YESNO");
            cbCol.Name = "ParamType";
        }

        private void VocGrd_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left click in a column named ParamType starts editing and opens the dropdown at
            // once. If the editing control is not a combo box, the cast throws and the catch
            // ignores it.
            if (e.ColumnIndex >= 0
                && this.VocGrd.Columns[e.ColumnIndex].Name == "ParamType"
                && e.Button == MouseButtons.Left)
            {
                try
                {
                    this.VocGrd.BeginEdit(true);
                    DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)this.VocGrd.EditingControl;
                    cb.DroppedDown = true;
                }
                catch
                { }
            }
        }

        public override void PostEdit()
        {
            this.VocGrd.EndEdit();
            System.Data.DataRow CurRow = ((System.Data.DataRowView)this.VocGrd.CurrentRow.DataBoundItem).Row;
            // Doubled quotes are first collapsed and then every quote is doubled, so text that is
            // already escaped is not escaped twice: "it''s" becomes "it's" and then "it''s" again.
            CurRow["vocsql"] = CurRow["vocsql"].ToString().Replace("''", "'").Replace("'", "''");
           
            // The base post runs only when CheckFields accepts the row.
            if(CheckFields())
                base.PostEdit();
        }

        public override bool CheckFields()
        {
            System.Data.DataRow CurRow = ((System.Data.DataRowView)this.VocGrd.CurrentRow.DataBoundItem).Row;
            // A vocsql value that begins with a single quote is rejected.
            return !CurRow["vocsql"].ToString().StartsWith("'");            
        }
    }
}
