/*
 * Edits the sp_TypeNodeParam book of node parameter types in a Vocab grid form. The constructor
 * checks once whether the table has an idgroup column and picks matching select, insert and update
 * templates and captions. With that column, a group is shown by its GROUPVOCSP name from sp_list
 * and stored by looking that name up. RefreshQry loads the rows with withhistory as Boolean.
 * InsertRecord and UpdateRecord turn the visible grid cells into a string array and run either a
 * numbered procedure or a template. SetFields swaps the type and group text columns for
 * drop-downs, which a left click opens; deleting a type also removes rows with its paramdenom from
 * t_nodeparam and sp_typenodeparamset.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;

namespace ARM
{
	public class VocTypeNodeParam:Vocab
    {
		/// <summary>
		/// True when sp_TypeNodeParam has an idgroup column; the constructor sets it once, and it
		/// decides the query templates, the eighth caption and the group combo column.
		/// </summary>
		bool useGroupDenome;
    
		public VocTypeNodeParam(bool ReadOnly, bool Choose):base(ReadOnly, Choose)
		{
            useGroupDenome = VocDM.IsFieldExists("sp_TypeNodeParam", "idgroup");
			if (useGroupDenome)
			{
				// The left join adds name_param, the group's caption from the GROUPVOCSP list;
				// rows with isHint 1 or 2 are left out of the book.
				this.SelectStr = string.Format("select idparam, paramdenom, paramtype, nameparam, vocsql, valsql, defval, withhistory, name_param from sp_TypeNodeParam "
                                              +" left join (select val,name_param from sp_list where denom = 'GROUPVOCSP') dd on dd.val = idgroup where isHint not in (1, 2) order by nameparam");
			}
            else
            {
				this.SelectStr = string.Format("select idparam, paramdenom, paramtype, nameparam, vocsql, valsql, defval, withhistory from sp_TypeNodeParam where isHint not in (1, 2) order by nameparam");
            }

			if (useGroupDenome)
			{
                Fields = new string[8];
			}
			else
			{
                Fields = new string[7];
			}

            Fields[0] = Properties.CommonResource.lblIdentificator;
            Fields[1] = Properties.CommonResource.fType;
            Fields[2] = Properties.CommonResource.lblName;
            Fields[3] = Properties.CommonResource.lblVocSql;
            Fields[4] = Properties.CommonResource.lblValSql;
            Fields[5] = Properties.CommonResource.lblDefault;
            Fields[6] = Properties.CommonResource.lblTimeInterval;
			if (useGroupDenome)
			{
                Fields[7] = Properties.CommonResource.cGroup;
			}

			if (useGroupDenome)
			{
				// {8} is the group name, turned into its sp_list value, with '0' when no entry
				// matches; eType is always written as 0.
				this.InsStr = "insert into sp_TypeNodeParam (idParam, ParamDenom, ParamType, NameParam, vocsql, valsql, defval, eType, withHistory, idGroup) values ({0}, '{1}', '{2}', '{3}', '{4}', '{5}','{6}', 0, {7}, coalesce((select val from sp_list where denom = 'GROUPVOCSP' and name_param = '{8}'), '0'))";
			}
			else
			{
				this.InsStr = "insert into sp_TypeNodeParam (idParam, ParamDenom, ParamType, NameParam, vocsql, valsql, defval, eType, withHistory) values ({0}, '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', 0, {7})";
			}

			if (useGroupDenome)
			{
				// The group name is looked up the same way as on insert; the key goes in {9}, the
				// slot after the values.
				this.UpdStr = "update sp_TypeNodeParam set ParamDenom='{1}', ParamType='{2}', NameParam='{3}', vocsql='{4}', valsql='{5}', defval='{6}', withHistory={7}, idGroup = (select val from sp_list where denom = 'GROUPVOCSP' and name_param = '{8}'  ) where idParam={9}";
			}
			else
			{
				this.UpdStr = "update sp_TypeNodeParam set ParamDenom='{1}', ParamType='{2}', NameParam='{3}', vocsql='{4}', valsql='{5}', defval='{6}', withHistory={7} where idParam={8}";
			}
            this.DelStr = "delete from sp_TypeNodeParam where idParam={0}";
            this.Text = Properties.CommonResource.cNodeParamJournal;
            this.TblName = "sp_TypeNodeParam";
            this.KeyField = "idParam";
            // Zero numbers make InsertRecord and UpdateRecord run the SQL templates instead of
            // VocDM.ExecProc.
            this.InsNum = 0;
            this.UpdNum = 0;
            this.DelNum = 0;

            // Lets a single left click open the combo lists of the type and group columns.
            VocGrd.CellMouseClick += new DataGridViewCellMouseEventHandler(VocGrd_CellMouseClick);
		}

		public override void LoadFormParam()
		{
			MainVar.SetFormConfigParam(this, "TypeNodeParam");
		}

		public override void SaveFormParam()
		{
			MainVar.SaveFormParamInConfig(this, "TypeNodeParam");
			base.SaveFormParam();
		}

		public override void RefreshQry()
		{
			try
			{
				// Set while the rows reload; the finally block clears it even when the query
				// throws.
				isRefresh = true;
                DataSet ds = new DataSet();
                VocDM.ExecQry(ds, TblName, SelectStr);
                // Clone copies the schema without rows, because a DataColumn's DataType can only
                // be changed before data is stored; ImportRow then fills the retyped table.
                VocDS = ds.Clone();
                VocDS.Tables[0].Columns["withhistory"].DataType = typeof(Boolean);
                foreach (DataRow r in ds.Tables[0].Rows)
                    VocDS.Tables[0].ImportRow(r);
                VocGrd.DataSource = VocDS;
                VocGrd.DataMember = TblName;
                this.State = "VIEW";
            }
			finally
			{
				isRefresh = false;
			}
		}
        public override Boolean InsertRecord(DataRow Row)
        {
            // The new key comes from VocDM.GetMaxInt and is written into the row before its values
            // are collected.
            Row[KeyField] = VocDM.GetMaxInt(KeyField, TblName);
            // st is indexed by grid column position and hidden columns stay null; in withhistory,
            // "True" becomes "1" and any other text "0".
            string[] st = new string[VocGrd.ColumnCount];
            for (int i = 0; i < VocGrd.ColumnCount; ++i)
            {
                if (VocGrd.Columns[i].Visible)
                {
                    st[i] = Row[VocGrd.Columns[i].Name].ToString();
                    if (VocGrd.Columns[i].Name.ToLower() == "withhistory")
                    {
                        if (st[i].Equals("True"))
                            st[i] = "1";
                        else
                            st[i] = "0";
                    }
                }
            }
            // Slot 0 is overwritten with the key as text.
            st[0] = Row[KeyField].ToString();
            if (InsNum != 0)
            {
                // With a procedure number set, success means ExecProc returned "OK"; otherwise the
                // template runs with the apostrophes doubled.
                if (VocDM.ExecProc(InsNum, st) == "OK")
                    return true;
            }
            else
                return VocDM.ExecCommand(InsStr, EscapeQuotes(st));
            return false;
        }

        private string[] EscapeQuotes(string[] values)
        {
            // Works on a copy and doubles each apostrophe, e.g. O'Hara becomes O''Hara, to fit the
            // single-quoted literals of the templates; null slots stay null.
            string[] result = (string[])values.Clone();
            for (int i = 0; i < VocGrd.ColumnCount && i < result.Length; ++i)
            {
                if (result[i] != null)
                    result[i] = result[i].Replace("'", "''");
            }
            return result;
        }

        public override Boolean UpdateRecord(DataRow Row)
        {
            // The extra last slot holds the key for UpdStr's where clause.
            string[] st = new string[VocGrd.ColumnCount+1];
            for (int i = 0; i < VocGrd.ColumnCount; ++i)
            {
                if (VocGrd.Columns[i].Visible)
                {
                    st[i] = Row[VocGrd.Columns[i].Name].ToString();
                    if (VocGrd.Columns[i].Name.ToLower() == "withhistory")
                    {
                        if (st[i].Equals("True"))
                            st[i] = "1";
                        else
                            st[i] = "0";
                    }
                }
            }
            st[VocGrd.ColumnCount] = Row[KeyField].ToString();

            if (UpdNum != 0)
            {
                if (VocDM.ExecProc(UpdNum, st) == "OK")
                    return true;
            }
            else
                return VocDM.ExecCommand(UpdStr, EscapeQuotes(st));
            return false;
        }

        public override void SetFields()
        {
            base.SetFields();
            // A combo with the fixed type codes replaces the paramtype text column at position 2
            // and stays bound to ParamType through DataPropertyName.
            DataGridViewComboBoxColumn tp = new DataGridViewComboBoxColumn();
            tp.Items.Add("STR");
            tp.Items.Add("INT");
            tp.Items.Add("NUM");
            tp.Items.Add("VOC");
            tp.Items.Add("YESNO");
            tp.Items.Add("DT");
            tp.Items.Add("FIDER");
            tp.Name = "ParamType";
            tp.HeaderText = Properties.CommonResource.fType;
            tp.DataPropertyName = "ParamType";
    		VocGrd.Columns.Remove(VocGrd.Columns["paramtype"]);
            VocGrd.Columns.Insert(2, tp);
			if (useGroupDenome)
			{
				tp = new DataGridViewComboBoxColumn();
				DataSet ds = new DataSet();
				// The group names are read from GROUPVOCSP ordered by val, and the combo takes the
				// place of the name_param text column at position 8.
				this.VocDM.ExecQry(ds, "spVOCGroup", "select val,name_param from sp_list where denom = 'GROUPVOCSP' order by val");
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					tp.Items.Add(dr["name_param"].ToString());
				}
				tp.Name = "name_param";
                tp.HeaderText = Properties.CommonResource.cGroup;
				tp.DataPropertyName = "name_param";
				VocGrd.Columns.Remove(VocGrd.Columns["name_param"]);
				VocGrd.Columns.Insert(8, tp);
			}
        }

        private void VocGrd_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // A left click on a type or group cell starts editing and drops the list down;
                // errors from the edit or the cast are ignored, and a click with ColumnIndex -1
                // ends in the outer ArgumentOutOfRangeException catch.
                if ((VocGrd.Columns[e.ColumnIndex].Name == "ParamType") && (e.Button == MouseButtons.Left))
                {
                    try
                    {
                        VocGrd.BeginEdit(true);
                        ((ComboBox)VocGrd.EditingControl).DroppedDown = true;
                    }
                    catch
                    {
                    }
                }

                if ((VocGrd.Columns[e.ColumnIndex].Name == "name_param") && (e.Button == MouseButtons.Left))
                {
                    try
                    {
                        VocGrd.BeginEdit(true);
                        ((ComboBox)VocGrd.EditingControl).DroppedDown = true;

                    }
                    catch
                    {
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        public override void PostEdit()
        {
            VocGrd.EndEdit();
            // The row is posted only when CheckFields accepts it.
            if (CheckFields())
                base.PostEdit();
        }

        public override bool CheckFields()
        {
            DataRow row = (VocGrd.CurrentRow.DataBoundItem as DataRowView).Row;
            // Refuses the current row when its vocsql text starts with an apostrophe.
            return !row["vocsql"].ToString().StartsWith("'");
        }

        public override Boolean DeleteRecord(DataRow Row)
        {
            // Restores the stored values, so the key and denom below are the saved ones rather
            // than unsaved edits.
            Row.RejectChanges();
            if (this.VocDM.ExecCommand(DelStr, Row[KeyField].ToString()))
            {
                try
                {
                    // Column 1 is paramdenom in the select; errors in this cleanup are ignored, so
                    // the row still leaves the grid once the main delete has succeeded.
                    string denom = Row[1].ToString().Replace("'", "''");
                    VocDM.ExecCommand("delete from t_nodeparam where paramdenom='{0}'; delete from sp_typenodeparamset where paramdenom='{0}'", denom);
                }
                catch
                {
                }


                Row.Delete();
                return true;
            }
            return false;
        }
    }
}
