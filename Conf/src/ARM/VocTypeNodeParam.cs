/*
 * Edits the sp_TypeNodeParam dictionary (node parameter types) in a grid built on Vocab. The
 * constructor checks once whether the table has an idgroup column and picks the select, insert and
 * update texts, headers and combo columns to match. RefreshQry loads the rows and SetFields turns
 * the type and group columns into drop-down lists. InsertRecord and UpdateRecord turn the visible
 * grid cells into an array of quote-doubled strings and fill the SQL templates with it.
 * DeleteRecord then also removes rows in t_nodeparam and sp_typenodeparamset that use the deleted
 * paramdenom.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using PelleLia;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
  public class VocTypeNodeParam : Vocab
  {
    public VocTypeNodeParam(bool ReadOnly, bool Choose) : base(ReadOnly, Choose)
    {
      // useGroupDenome decides the select column list, the header count, the SQL texts and whether
      // SetFields adds the group combo column.
      useGroupDenome = VocDM.IsFieldExists("sp_TypeNodeParam", "idgroup");
      if (useGroupDenome) SelectStr = "select idparam, paramdenom, paramtype, nameparam, vocsql, valsql, defval, withhistory, name_param from sp_TypeNodeParam " +
          " left join (select val,name_param from sp_list where denom = 'GROUPVOCSP') dd on dd.val = idgroup " +"where isHint not in (1, 2) order by nameparam";
      else SelectStr = "select idparam, paramdenom, paramtype, nameparam, vocsql, valsql, defval, withhistory from sp_TypeNodeParam " +"where isHint not in (1, 2) order by nameparam";
      // Headers follow the select column order; the eighth, for name_param, exists only with
      // groups.
      if (useGroupDenome) Fields = new string[8]; else Fields = new string[7];
      Fields[0] = ARM.Properties.CommonResource.lblIdentificator;
      Fields[1] = ARM.Properties.CommonResource.fType;
      Fields[2] = ARM.Properties.CommonResource.lblName;
      Fields[3] = ARM.Properties.CommonResource.lblVocSql;
      Fields[4] = ARM.Properties.CommonResource.lblValSql;
      Fields[5] = ARM.Properties.CommonResource.lblDefault;
      Fields[6] = ARM.Properties.CommonResource.lblTimeInterval;
      if (useGroupDenome) Fields[7] = ARM.Properties.CommonResource.cGroup;
      // New entries always get eType 0; the group is looked up by its GROUPVOCSP name, 0 when none is chosen.
      if (useGroupDenome) InsStr = "insert into sp_TypeNodeParam (idParam, ParamDenom, ParamType, NameParam, vocsql, valsql, defval, eType, withHistory, idGroup) values "+
          "({0}, '{1}', '{2}', '{3}', '{4}', '{5}','{6}', 0, {7}, coalesce((select val from sp_list where denom = 'GROUPVOCSP' and name_param = '{8}'), '0'))";
      else InsStr = "insert into sp_TypeNodeParam (idParam, ParamDenom, ParamType, NameParam, vocsql, valsql, defval, eType, withHistory) values "+
          "({0}, '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', 0, {7})";
      // The last placeholder is the key, which UpdateRecord appends after one slot per grid
      // column: with the nine selected columns it lands at {9}, or at {8} without the group.
      if (useGroupDenome) UpdStr = "update sp_TypeNodeParam set ParamDenom='{1}', ParamType='{2}', NameParam='{3}', vocsql='{4}', valsql='{5}', defval='{6}', " +
          "withHistory={7}, idGroup = (select val from sp_list where denom = 'GROUPVOCSP' and name_param = '{8}'  ) where idParam={9}";
      else UpdStr = "update sp_TypeNodeParam set ParamDenom='{1}', ParamType='{2}', NameParam='{3}', vocsql='{4}', valsql='{5}', defval='{6}', withHistory={7} where idParam={8}";
      DelStr = "delete from sp_TypeNodeParam where idParam={0}";
      Text = ARM.Properties.CommonResource.cNodeParamJournal;
      TblName = "sp_TypeNodeParam";
      KeyField = "idParam";
      // A zero number sends InsertRecord and UpdateRecord through InsStr and UpdStr rather than a
      // stored procedure.
      InsNum = 0;
      UpdNum = 0;
      DelNum = 0;
      // Opens the type and group drop-downs on the first left click.
      VocGrd.CellMouseClick += new DataGridViewCellMouseEventHandler(VocGrd_CellMouseClick);      
      tslFilter.Visible = true;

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
        isRefresh = true;
        DataSet ds = new DataSet();
        VocDM.ExecQry(ds, TblName, SelectStr);
        VocDS = ds.Clone();
        // The type is changed on the empty clone and rows are imported afterwards, because a
        // DataColumn's DataType cannot be changed once the table holds data.
        VocDS.Tables[0].Columns["withhistory"].DataType = typeof(bool);
        foreach (DataRow dr in ds.Tables[0].Rows)
          VocDS.Tables[0].ImportRow(dr);
        VocGrd.DataSource = VocDS.Tables[TblName];
        // The first filter item shows the count of visible rows; the delegate below updates it
        // after each filter change.
        tslFilter.Items[0].Text = string.Format("{0}: {1}", ARM.Properties.CommonResource.lbAllElem, VocGrd.Rows.GetRowCount(DataGridViewElementStates.Visible));
        tslFilter.CreateFilter(VocGrd, true, false, delegate()
        {
          tslFilter.Items[0].Text = string.Format("{0}: {1}", ARM.Properties.CommonResource.lbAllElem, VocGrd.Rows.GetRowCount(DataGridViewElementStates.Visible));
        }, null);
        State = "VIEW";
      }
      finally
      {
        // Reset in finally so a failed query does not leave the form in refresh mode.
        isRefresh = false;
      }
    }

    public override bool InsertRecord(DataRow Row)
    {
      // The new key is taken from GetMaxInt before the values are collected.
      Row[KeyField] = VocDM.GetMaxInt(KeyField, TblName);
      // Hidden columns leave null slots in pr.
      string[] pr = new string[VocGrd.ColumnCount];
      for (int i = 0; i < VocGrd.ColumnCount; i++)
      {
        if (VocGrd.Columns[i].Visible)
        {
          pr[i] = Row[VocGrd.Columns[i].Name].ToString();
          if (VocGrd.Columns[i].Name.ToLower() == "withhistory")
          {
            // The bool column reads as "True" or "False", so True becomes 1 and anything else 0
            // for withHistory={7}.
            if (pr[i].Equals("True")) pr[i] = "1"; else pr[i] = "0";
          }
          else pr[i] = QuoteLiteral(VocGrd.Columns[i].Name, pr[i]);
        }
      }
      // Overwrites the key slot with the raw number, since the loop has already passed it through
      // QuoteLiteral.
      pr[0] = Row[KeyField].ToString();
      // A procedure counts as successful only when it returns "OK".
      if (InsNum != 0)
      {
        if (VocDM.ExecProc(InsNum, pr) == "OK")
          return true;
      }
      else return VocDM.ExecCommand(InsStr, pr);
      return false;
    }

    public override bool UpdateRecord(DataRow Row)
    {
      // One extra slot holds the key for the where clause.
      string[] pr = new string[VocGrd.ColumnCount + 1];
      for (int i = 0; i < VocGrd.ColumnCount; i++)
      {
        if (VocGrd.Columns[i].Visible)
        {
          pr[i] = Row[VocGrd.Columns[i].Name].ToString();
          if (VocGrd.Columns[i].Name.ToLower() == "withhistory")
          {
            if (pr[i].Equals("True")) pr[i] = "1"; else pr[i] = "0";
          }
          else pr[i] = QuoteLiteral(VocGrd.Columns[i].Name, pr[i]);
        }
      }
      pr[VocGrd.ColumnCount] = Row[KeyField].ToString();
      if (UpdNum != 0)
      {
        if (VocDM.ExecProc(UpdNum, pr) == "OK")
          return true;
      }
      else return VocDM.ExecCommand(UpdStr, pr);
      return false;
    }

    public override void SetFields()
    {
      base.SetFields();
      // The free-text type column is replaced by a fixed list of seven types at the same position,
      // index 2.
      DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
      col.Items.Add("STR"); col.Items.Add("INT"); col.Items.Add("NUM"); col.Items.Add("VOC");
      col.Items.Add("YESNO"); col.Items.Add("DT"); col.Items.Add("FIDER"); col.Name = "ParamType";
      col.HeaderText = ARM.Properties.CommonResource.fType; col.DataPropertyName = "ParamType";
      VocGrd.Columns.Remove(VocGrd.Columns["paramtype"]);
      VocGrd.Columns.Insert(2, col);
      if (useGroupDenome)
      {
        col = new DataGridViewComboBoxColumn();
        DataSet ds = new DataSet();
        // Group names come from sp_list ordered by val; the column is reinserted at index 8, after
        // withhistory.
        VocDM.ExecQry(ds, "spVOCGroup", "select val,name_param from sp_list where denom = 'GROUPVOCSP' order by val");
        foreach (DataRow parRow in ds.Tables[0].Rows)
        {
          col.Items.Add(parRow["name_param"].ToString());
        }
        col.Name = "name_param";
        col.HeaderText = ARM.Properties.CommonResource.cGroup; col.DataPropertyName = "name_param";
        VocGrd.Columns.Remove(VocGrd.Columns["name_param"]);
        VocGrd.Columns.Insert(8, col);
      }
    }

    private void VocGrd_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      try
      {
        // A click on a row header gives column index -1, and the outer catch of
        // ArgumentOutOfRangeException returns quietly.
        if ((VocGrd.Columns[e.ColumnIndex].Name == "ParamType") && (e.Button == MouseButtons.Left))
        {
          try
          {
            VocGrd.BeginEdit(true);
            ((ComboBox)VocGrd.EditingControl).DroppedDown = true;
          }
          catch { }
        }
        if ((VocGrd.Columns[e.ColumnIndex].Name == "name_param") && (e.Button == MouseButtons.Left))
        {
          try
          {
          VocGrd.BeginEdit(true);
          ((ComboBox)VocGrd.EditingControl).DroppedDown = true;
          }
          catch { }
        }
      }
      catch (ArgumentOutOfRangeException)
      {
        return;
      }
    }

    public override void PostEdit()
    {
      // EndEdit commits the cell being typed into so CheckFields sees its value.
      VocGrd.EndEdit();
      // The SQL texts are kept as typed; their quotes are doubled only when the command is built.
      if (CheckFields())
        base.PostEdit();
    }

    /// <summary>
    /// Looks at the grid's current row, not at a row passed in.
    /// </summary>
    public override bool CheckFields()
    {
      // A vocsql that starts with a quote is not posted.
      return !((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row["vocsql"].ToString().StartsWith("'");
    }

    public override bool DeleteRecord(DataRow Row)
    {
      // Restores the stored values first, so the delete uses the database key and paramdenom even
      // if they were edited.
      Row.RejectChanges();
      if (VocDM.ExecCommand(DelStr, Row[KeyField].ToString()))
      {
        try
        {
          // Column 1 is paramdenom in the select order; its quotes are doubled for the literal.
          string par = Row[1].ToString().Replace("'", "''");
          // Dependent rows are removed only after the main delete succeeds; any failure here is
          // ignored and the row is still removed from the grid.
          VocDM.ExecCommand("delete from t_nodeparam where paramdenom='{0}'; delete from sp_typenodeparamset where paramdenom='{0}'", par);
        }
        catch { }
        Row.Delete();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns null unchanged; otherwise doubles each single quote, so it's becomes it''s inside a
    /// '{n}' literal.
    /// </summary>
    private static string QuoteLiteral(string columnName, string value)
    {
      string name = columnName.ToLower();
      // vocsql and valsql are quoted here like the other text columns
      if (value == null) return value;
      return value.Replace("'", "''");
    }

    /// <summary>
    /// Set once in the constructor from the presence of sp_TypeNodeParam.idgroup.
    /// </summary>
    bool useGroupDenome;
  }

}
