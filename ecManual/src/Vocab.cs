/*
 * Shows one database table in a grid and lets the user add, edit, delete and, in choose mode, pick
 * a row. On load, RefreshQry fills VocDS through VocDM from SelectStr and binds the grid, then
 * SetFields titles the columns. Edits move State between VIEW, NEW and EDIT, and each assignment
 * to State refreshes the toolbar. PostData sends every changed row through InsertRecord,
 * UpdateRecord or DeleteRecord; each uses a numbered procedure when its number is nonzero and a
 * command string otherwise. Closing and choosing first post any pending changes, and a failed post
 * keeps the form open.
 */
using System.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
  public partial class Vocab : ComponentFactory.Krypton.Toolkit.KryptonForm
  {
    /// <summary>
    /// Only the two-argument constructor creates and connects VocDM and creates VocDS; with the
    /// parameterless constructor they stay null until assigned.
    /// </summary>
    public DM VocDM;
    public DataSet VocDS;
    /// <summary>
    /// Set by ChooseRow to the data row behind the grid's current row, just before the form closes
    /// with OK.
    /// </summary>
    public DataRow CurRow;
    
    public string SelectStr;
    
    /// <summary>
    /// When a number is nonzero, the matching record method calls VocDM.ExecProc with it and
    /// succeeds only on the result "OK"; when it is zero, the matching string goes to ExecCommand.
    /// </summary>
    public int InsNum;
    public int UpdNum;
    public int DelNum;
    public string InsStr;
    public string UpdStr;
    public string DelStr;
    
    /// <summary>
    /// KeyField names the key column: NewRow puts 0 there, InsertRecord replaces it with GetMaxInt,
    /// and update and delete send its value.
    /// </summary>
    public string TblName;
    public string KeyField;
    public string[] Fields;
    public bool isReadOnly;
    public bool isChoose;
    /// <summary>
    /// True while PostData or CancelEdit runs, so RowLeave does not start a nested save while they
    /// move the cursor.
    /// </summary>
    bool isProcess;
    /// <summary>
    /// Reset in a finally block, so it is false again even when the query throws.
    /// </summary>
    public bool isRefresh;

    string _State = "VIEW";

    int NewRowIndex = -1;

    /// <summary>
    /// Every assignment, even of the same value, calls MenuRefresh.
    /// </summary>
    public string State
    {
      get { return _State; }
      set 
      {
        _State = value;
        MenuRefresh();
      }
    }
    
    //==========================================================================
    public Vocab()
    {
      InitializeComponent();
      SetLang();
    }
    /// <summary>
    /// ReadOnly locks the grid and disables new, edit and delete; Choose enables the choose button
    /// and lets Enter and double-click pick a row.
    /// </summary>
    public Vocab(bool ReadOnly, bool Choose)
    {
      InitializeComponent();
      SetLang();
      isReadOnly = ReadOnly;
      isChoose = Choose;

      VocDM = new DM();
      VocDM.Connect(null);
      VocDS = new DataSet();

      VocGrd.ReadOnly = ReadOnly;
    }
    //----------------------------------------------------------------------------
    public virtual void LoadFormParam()
    {
    }
    //----------------------------------------------------------------------------
    public void SetLang()
    {
      btNew.Text = Properties.CommonResource.btNew;
      btEdit.Text = Properties.CommonResource.btEdit;
      btPost.Text = Properties.CommonResource.btSave;
      btCancel.Text = Properties.CommonResource.btCancel;
      btDelete.Text = Properties.CommonResource.btDelete;
      btChoose.Text = Properties.CommonResource.btChoose;
      btClose.Text = Properties.CommonResource.btExit;
    }
    //==========================================================================
    public virtual void SaveFormParam()
    {
      // Runs from FormClosing only after any pending changes were posted.
      Config.Instance.Save();
    }
    //----------------------------------------------------------------------------
    public virtual void MenuRefresh()
    {
      // Edit and Delete need New enabled, so VIEW state, not read-only, and at least one row; Save
      // and Cancel are enabled only in NEW or EDIT.
      btNew.Enabled = (State == "VIEW") && !isReadOnly;
      btEdit.Enabled = ((btNew.Enabled) && (VocGrd.RowCount > 0) && !isReadOnly);
      btPost.Enabled = ((State == "NEW") || (State == "EDIT"));
      btCancel.Enabled = btPost.Enabled;
      btDelete.Enabled = btEdit.Enabled;
      btChoose.Enabled = isChoose;
    }
    //----------------------------------------------------------------------------
    public virtual void NewRow()
    {
      // Rows.Add() returns the new row; its key stays 0 until InsertRecord sets the real one.
      VocDS.Tables[TblName].Rows.Add()[KeyField] = 0;
      // Mono raises no RowsAdded for a row added to the bound table; the row is then the grid's last.
      if (NewRowIndex == -1)
        NewRowIndex = VocGrd.Rows.Count - 1;
      // Example: with 5 rows, the new row is index 5, whether RowsAdded stored it or the fallback
      // computed it; the cursor goes to its first visible column.
      if (NewRowIndex != -1)
      {
        VocGrd.CurrentCell = VocGrd[(VocGrd.Columns.GetFirstColumn(DataGridViewElementStates.Visible) ?? VocGrd.Columns.Cast<DataGridViewColumn>().First(c => c.Visible)).Index, NewRowIndex];
      }
      // Resetting to -1 lets the next call tell whether RowsAdded fired for its row.
      NewRowIndex = -1;
      VocGrd.BeginEdit(true);
      State = "NEW";
    }
    //----------------------------------------------------------------------------
    public virtual void EditRow()
    {
      if (!VocGrd.IsCurrentCellInEditMode)
      {
        VocGrd.BeginEdit(true);
      }
      State = "EDIT";
    }
    //----------------------------------------------------------------------------
    public virtual void CancelEdit()
    {
      try
      {
        isProcess = true;

        // The grid's editor is dropped first, then the row's pending edit, and RejectChanges
        // removes added rows and restores modified and deleted ones.
        VocGrd.CancelEdit();

        if (VocGrd.CurrentRow != null)
        {
          ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row.CancelEdit();
        }
        VocDS.Tables[TblName].RejectChanges();
        State = "VIEW";

        if (VocGrd.Rows.Count > 0)
        {
          // Puts the cursor on the first row, in the first visible column that is not read-only,
          // or else in any visible column.
          VocGrd.CurrentCell = VocGrd[(VocGrd.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly) ?? VocGrd.Columns.Cast<DataGridViewColumn>().First(c => c.Visible)).Index, 0]; 
        }
      }
      finally
      {
        isProcess = false;
      }
    }
    //----------------------------------------------------------------------------
    public virtual void PostEdit()
    {
      // When the check or the post fails, State stays NEW or EDIT so the user can correct and save
      // again.
      if (CheckFields())
      {
        VocGrd.EndEdit();
        ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row.EndEdit();
        if (PostData())
          State = "VIEW";
      }
    }
    //----------------------------------------------------------------------------
    public virtual void DeletelRow()
    {
      ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row.Delete();
      // State returns to VIEW whatever PostData returns; a failed delete leaves the table changed,
      // so closing or choosing posts again.
      PostData();
      State = "VIEW";
    }
    //----------------------------------------------------------------------------
    public virtual void ChooseRow()
    {
      // A failed post returns early, leaving CurRow unset and the form open.
      if (VocDS.HasChanges())
      {
        if (!PostData())
          return;
      }

      if (VocGrd.CurrentRow == null)
        return;

      DataRowView v = (DataRowView)VocGrd.CurrentRow.DataBoundItem;
      CurRow = v.Row;

      DialogResult = DialogResult.OK;
      Close();
    }
    //----------------------------------------------------------------------------
    public virtual void RefreshQry()
    {
      try
      {
        isRefresh = true;
        // The grid is bound after the fill, and the label counts only visible rows.
        VocDM.ExecQry(VocDS, TblName, SelectStr);
        VocGrd.DataSource = VocDS.Tables[TblName];
        State = "VIEW";
        lbText.Text = String.Format("{0}: {1}", Properties.CommonResource.lbAllElem, VocGrd.Rows.GetRowCount(DataGridViewElementStates.Visible));
      }
      finally
      {
        isRefresh = false;
      }
    }
    //----------------------------------------------------------------------------
    public virtual bool CheckFields()
    {
      return true;
    }
    //----------------------------------------------------------------------------
    public virtual void SetFields()
    {
      // The first column is hidden as the key. Example: Fields = {"Name"} with 3 columns titles
      // column 1 "Name" and hides column 2.
      VocGrd.Columns[0].Visible = false;
      for (int i = 1; i < VocGrd.ColumnCount; i++)
      {
        if ((i - 1) < Fields.Length)
        {
          VocGrd.Columns[i].HeaderText = Fields[i-1];
        }
        else
        {
          VocGrd.Columns[i].Visible = false;
        }
      }
    }
    //----------------------------------------------------------------------------
    public virtual bool PostData()
    {
      try
      {
        isProcess = true;
        // Each row is accepted as soon as it is sent, so a later failure does not send it again.
        // An accepted deleted row leaves the collection, so the index steps back. Any false
        // result throws, so rows not yet sent keep their state.
        for (int i = 0; i < VocDS.Tables[TblName].Rows.Count; i++)
        {
          if (VocDS.Tables[TblName].Rows[i].RowState == DataRowState.Added)
          {
            if (!InsertRecord(VocDS.Tables[TblName].Rows[i]))
              throw new Exception();
            VocDS.Tables[TblName].Rows[i].AcceptChanges();
          }
          else
            if (VocDS.Tables[TblName].Rows[i].RowState == DataRowState.Modified)
            {
              if (!UpdateRecord(VocDS.Tables[TblName].Rows[i]))
                throw new Exception();
              VocDS.Tables[TblName].Rows[i].AcceptChanges();
            }
            else
              if (VocDS.Tables[TblName].Rows[i].RowState == DataRowState.Deleted)
              {
                // Example: rows [Deleted, Modified]: at i = 0 the deleted row is accepted and
                // leaves, i drops to -1 and then 0, and the modified row, now at index 0, is
                // updated.
                if (!DeleteRecord(VocDS.Tables[TblName].Rows[i]))
                  throw new Exception();
                VocDS.Tables[TblName].Rows[i].AcceptChanges();
                i--;
              }
        }
        // Rows were accepted one by one; this also accepts any changes in other tables of VocDS.
        VocDS.AcceptChanges();
        return true;
      }
      catch
      {
        // Any exception, from the record methods or the data layer, gives one generic message and
        // false; rows already sent stay accepted.
        Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mDataSaveErr);
        return false;
      }
      finally
      {
        isProcess = false;
      }
    }
    //----------------------------------------------------------------------------
    public virtual bool InsertRecord(DataRow Row)
    {
      // Slots follow column indexes and hidden columns leave null; slot 0 is then overwritten with
      // the new key. Example: columns [Id hidden, Name, Code hidden] give {key, name, null}.
      Row[KeyField] = VocDM.GetMaxInt(KeyField, TblName);
      string[] Par = new string[VocGrd.ColumnCount];
      for (int i = 0; i < VocGrd.ColumnCount; i++)
        if (VocGrd.Columns[i].Visible)
          Par[i] = Row[VocGrd.Columns[i].Name].ToString();
      
      Par[0] = Row[KeyField].ToString();

      if (InsNum != 0)
      {
        if (VocDM.ExecProc(InsNum, Par) == "OK")
          return true;
      }
      else
        return VocDM.ExecCommand(InsStr, Par);

      return false;
    }
    //----------------------------------------------------------------------------
    public virtual bool UpdateRecord(DataRow Row)
    {
      // One extra slot holds the key at the end. Example: the same 3 columns give {null, name,
      // null, key}.
      string[] Par = new string[VocGrd.ColumnCount + 1];
      for (int i = 0; i < VocGrd.ColumnCount; i++)
        if (VocGrd.Columns[i].Visible)
          Par[i] = Row[VocGrd.Columns[i].Name].ToString();
      
      Par[VocGrd.ColumnCount] = Row[KeyField].ToString();

      if (UpdNum != 0)
      {
        if (VocDM.ExecProc(UpdNum, Par) == "OK")
          return true;
      }
      else
        return VocDM.ExecCommand(UpdStr, Par);

      return false;
    }
    //----------------------------------------------------------------------------
    public virtual bool DeleteRecord(DataRow Row)
    {
      // Undoing the deletion restores the row so its key can be read; on success Delete marks it
      // deleted again, and on failure it stays restored.
      Row.RejectChanges();
      
      if (DelNum != 0)
      {
        if (VocDM.ExecProc(DelNum, Row[KeyField].ToString()) == "OK")
        {
          Row.Delete();
          return true;
        }
      }
      else
      {
        if (VocDM.ExecCommand(DelStr, Row[KeyField].ToString()))
        {
          Row.Delete();
          return true;
        }
      }
      return false;
    }
    //----------------------------------------------------------------------------
    public virtual void DblClick()
    {
      // Pending edits are saved first; choosing then posts any changes left.
      if (State != "VIEW")
        PostEdit();

      if (isChoose)
        ChooseRow();
    }
    //----------------------------------------------------------------------------
    private void Vocab_Load(object sender, EventArgs e)
    {
      // Skips the query and layout while the form is shown in the designer.
      if (!DesignMode)
      {
        MainVar.FixFormIcon(this);
        
        // The grid must be bound before SetFields, which relies on its columns.
        RefreshQry();
        SetFields();
        if (VocGrd.Rows.Count > 0)
          VocGrd.CurrentCell = VocGrd[(VocGrd.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly) ?? VocGrd.Columns.Cast<DataGridViewColumn>().First(c => c.Visible)).Index, 0]; 
      }
    }
    //----------------------------------------------------------------------------
    private void btClose_Click(object sender, EventArgs e)
    {
      if (VocDS.HasChanges())
      {
        if (!PostData())
          return;
      }
      Close();
    }
    //----------------------------------------------------------------------------
    private void btNew_Click(object sender, EventArgs e)
    {
      NewRow();
    }
    //----------------------------------------------------------------------------
    private void btSave_Click(object sender, EventArgs e)
    {
      PostEdit();
    }
    //----------------------------------------------------------------------------
    private void btEdit_Click(object sender, EventArgs e)
    {
      EditRow();
    }
    //----------------------------------------------------------------------------
    private void btCancel_Click(object sender, EventArgs e)
    {
      CancelEdit();
    }
    //----------------------------------------------------------------------------
    private void btDelete_Click(object sender, EventArgs e)
    {
      DeletelRow();
    }
    //----------------------------------------------------------------------------
    private void VocGrd_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
      // Leaving an edited row saves it, unless a save or cancel is already moving the cursor.
      // Mono raises RowLeave on every move of the current cell, and a save inside the move makes it
      // fail: there the save waits until the move is done and runs if the row was left.
      if ((State != "VIEW") && !isProcess)
        if (Environment.OSVersion.Platform != PlatformID.Unix)
          PostEdit();
        else
          BeginInvoke((MethodInvoker)delegate { if ((State != "VIEW") && (VocGrd.CurrentCellAddress.Y != e.RowIndex)) PostEdit(); });
    }
    //----------------------------------------------------------------------------
    private void btChoose_Click(object sender, EventArgs e)
    {
      // Same steps as DblClick.
      if (State != "VIEW")
        PostEdit();

      if (isChoose)
        ChooseRow();
    }
    //----------------------------------------------------------------------------
    private void VocGrd_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      DblClick();
    }
    //----------------------------------------------------------------------------
    private void Vocab_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A failed post cancels the closing, so unsaved changes are not lost; otherwise the grid is
      // unbound before disconnecting.
      if (VocDS.HasChanges())
      {
        if (!PostData())
        {
          e.Cancel = true;
          return;
        }
      }
      SaveFormParam();

      VocGrd.DataSource = null;
      VocGrd.Rows.Clear();
      VocDM.Disconnect();
    }
    //----------------------------------------------------------------------------
    private void VocGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
      // Typing into a cell in VIEW switches to EDIT, enabling Save and Cancel.
      if (State == "VIEW")
        State = "EDIT";
    }
    //----------------------------------------------------------------------------
    private void VocGrd_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      // Read by NewRow to place the cursor on the row just added.
      NewRowIndex = e.RowIndex;
    }
    //----------------------------------------------------------------------------    
    private void VocGrd_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter picks the current row only in choose mode.
      if (e.KeyCode == Keys.Return)
        if (isChoose)
          ChooseRow();
    }
    //----------------------------------------------------------------------------    
    private void Vocab_Shown(object sender, EventArgs e)
    {
      // Runs once the form is shown, after Load has filled the grid.
      LoadFormParam();
    }
  }
}
