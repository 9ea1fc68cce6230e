/*
 * Partial code of the main MDI form covering window-layout menu commands, the dialog that sets
 * which fiders are flagged manual, and loading of the fider tree for the tab that is shown.
 * Selections and filters travel as comma-separated id strings, where "-1" stands for an empty set
 * so that SQL "in (...)" lists stay valid. GetSelectedFiders caches its result in selFiders
 * between tree selection changes. GetNeedDr resolves a requested level code against a meter
 * bitmask.
 */
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using ElgamaDC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
  public partial class MainW : Form
  {
    /// <summary>
    /// Clears the list first so repeated calls never duplicate the six fill-mode captions.
    /// </summary>
    private void LoadFillTypes(ComboBox cb)
    {
      cb.Items.Clear();
      cb.Items.AddRange(new object[] { CommonResource.cFillUnif, CommonResource.cFillPeriod, CommonResource.cFillDays, CommonResource.cFillTemplate, CommonResource.cFillExist, CommonResource.cFillExistShema });
    }

    private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }

    /// <summary>
    /// Выстроить окна в виде каскада.
    /// </summary>
    private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      LayoutMdi(MdiLayout.Cascade);
    }

    /// <summary>
    /// Выстроить окна вертикально.
    /// </summary>
    private void TileVerticleToolStripMenuItem_Click(object sender, EventArgs e)
    {
      LayoutMdi(MdiLayout.TileVertical);
    }

    /// <summary>
    /// Выстроить окна по горизонтали.
    /// </summary>
    private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
    {
      LayoutMdi(MdiLayout.TileHorizontal);
    }

    /// <summary>
    /// Выстроить значки в нижней части главного окна.
    /// </summary>
    private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      LayoutMdi(MdiLayout.ArrangeIcons);
    }

    /// <summary>
    /// Закрыть всe открытые окна.
    /// </summary>
    private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      foreach (Form childForm in MdiChildren) childForm.Close();
    }

    /// <summary>
    /// Any exception from the dialog is swallowed, and the finally block still disposes the form.
    /// </summary>
    private void mnAbout_Click(object sender, EventArgs e)
    {
      AboutW fAbout = new AboutW();
      try
      {
        fAbout.ShowDialog();
      }
      catch { }
      finally { fAbout.Dispose(); }
    }

    #region tree config
    private void mnTreeConfig_Click(object sender, EventArgs e)
    {
      // The dialog is seeded with the current manual list. AfterSelectOff mutes the main tree's
      // selection handling while it is open, and it is turned back on at the end whether the
      // dialog returns OK or not.
      TreeFidersSelect fTree = new TreeFidersSelect(dm, 1, GetManualFiders(), true);
      fTree.Text = fTree.Text + " (" + CommonResource.tabOnlyManual + ")";
      Tree.AfterSelectOff = true;
      if (fTree.ShowDialog() == DialogResult.OK)
      {
        string NewFidersFull = fTree.SelectedFiders;

        // All flags are cleared before the chosen ones are set, so the new selection replaces the
        // old one. An empty selection leaves no fider manual.
        dm.ExecCommand("update t_fiders set isManual=0 where isManual=1");

        if (!string.IsNullOrEmpty(fTree.SelectedFiders))
        {
          // ToIdList lets only integer ids reach the SQL text.
          dm.ExecCommand("update t_fiders set isManual=1 where idfiders in ({0})", ToIdList(NewFidersFull));
        }

        // The tree is rebuilt only when the manual tab is visible, but grid data is refreshed
        // either way.
        if (TCTree.SelectedIndex == 1) LoadTreeView();
        RefreshGridData();
      }
      Tree.SelectedNode = null;
      Tree.AfterSelectOff = false;
    }

    #endregion

    /// <summary>
    /// Оставляет в списке через запятую только целые идентификаторы.
    /// </summary>
    private static string ToIdList(string list)
    {
      // Example: " 12, x,7" gives "12,7"; null or "" gives "-1", which matches no row.
      List<string> ids = new List<string>();
      foreach (string item in (list ?? "").Split(','))
      {
        long id;
        if (long.TryParse(item.Trim(), out id)) ids.Add(id.ToString());
      }
      return ids.Count == 0 ? "-1" : string.Join(",", ids);
    }

    public void RefreshMenu()
    {
      // The toolbar button mirrors the enabled state of the menu item.
      btRefresh.Enabled = mnRefresh.Enabled;
    }

    private void mnPrint_Click(object sender, EventArgs e)
    {
    }

    private void mnToExcel_Click(object sender, EventArgs e)
    {
    }

    private void mnRefresh_Click(object sender, EventArgs e)
    {
      RefreshGridData();
    }

    private string GetManualFiders()
    {
      string SQLFilder = "";
      string allowedFiders = MainVar.UserInfo.getAllowedFiders(dm);
      // A "0" in the allowed list lifts the restriction entirely. Any other non-empty list narrows
      // the query to those ids.
      if (allowedFiders != "")
        if (MainVar.FindInList(allowedFiders, "0"))
          allowedFiders = "";
        else
          allowedFiders = " and idfiders in(" + ToIdList(allowedFiders) + ")";

      IDataReader rdr = dm.Select(string.Format("select idfiders from t_fiders where isManual=1{0}", allowedFiders));
      if (rdr != null)
      {
        while (rdr.Read())
          SQLFilder += rdr[0].ToString() + ",";
        rdr.Close();
        // Drops the trailing comma. A null reader or an empty result ends as "-1".
        SQLFilder = SQLFilder == "" ? "-1" : SQLFilder.Substring(0, SQLFilder.Length - 1);
      }
      return SQLFilder != "" ? SQLFilder : "-1";
    }

    private void LoadTreeView()
    {
      // Without the speed tree, the all-fiders tab uses the user's allowed list, with "" when it
      // contains "0". With the speed tree, that tab gets no filter at all.
      if (!MainVar.UseSpeedTree)
      {
        string fidersFilter;
        if (TCTree.SelectedIndex == 1) fidersFilter = GetManualFiders();
        else
        {
          fidersFilter = MainVar.UserInfo.getAllowedFiders(dm);
          if (MainVar.FindInList(fidersFilter, "0")) fidersFilter = "";
        }
        Tree.Param.sqlFiders = fidersFilter;
      }
      else
        if (TCTree.SelectedIndex == 1)
        Tree.Param.sqlFiders = GetManualFiders(); else
        Tree.Param.sqlFiders = "";

      Tree.Param.eType = eType;
      Tree.Param.dm = dm;

      Tree.Param.useSerial = true;
      Tree.Param.useEIC = false;
      Tree.Param.useLink = true;

      Tree.Param.onlyUseManual = ((TCTree.SelectedIndex == 1) ? true : false);

      // A partial refresh happens only when the speed tree is on, the manual tab is not shown, and
      // DB_TYPE is "PG".
      Tree.Param.fullRefresh = !Config.Instance.UseSpeedTree || Tree.Param.onlyUseManual || (Config.Instance.DB_TYPE != "PG");

      Tree.LoadTree("0", Tree.Param.fullRefresh);
      Tree.SelectedNode = null;
    }

    private void TCTree_SelectedIndexChanged(object sender, EventArgs e)
    {
      switch (TCTree.SelectedIndex)
      {
        case 0:
          Tree.Parent = tabAll;
          Tree.Param.onlyUseManual = false;
          Tree.FilterControl.ShowSortButton = true;
          break;
        case 1:
          Tree.Parent = tabManual;
          Tree.Param.onlyUseManual = true;
          Tree.FilterControl.ShowSortButton = false;
          break;
      }

      // ArmDS is always reset. A null sender marks a programmatic call that only moves the tree
      // and leaves the grids and tree contents untouched.
      TreeData.ArmDS = null;
      if (sender != null)
      {
        gridAuto.Rows.Clear();
        gridGr.Rows.Clear();
        gridGr30.Rows.Clear();
        LoadTreeView();
      }
    }

    private void btDelMonthDay_Click(object sender, EventArgs e)
    {
      // The .Date call drops the time of day before stepping, and the same holds in the three
      // handlers below.
      dtAuto.Value = dtAuto.Value.Date.AddMonths(-1);
    }

    private void btDelDay_Click(object sender, EventArgs e)
    {
      dtAuto.Value = dtAuto.Value.Date.AddDays(-1);
    }

    private void btAddDay_Click(object sender, EventArgs e)
    {
      dtAuto.Value = dtAuto.Value.Date.AddDays(1);
    }

    private void btAddMonth_Click(object sender, EventArgs e)
    {
      dtAuto.Value = dtAuto.Value.Date.AddMonths(1);
    }

    private string GetSelectedFiders()
    {
      // Returns "-1" when nothing is selected or before the form has finished loading.
      if ((Tree.SelectedNode == null) || (!loaded)) return "-1";
      string list;
      if (MainVar.UseSpeedTree)
      {
        // With the speed tree, the list is recomputed only after a selection change; otherwise the
        // cached selFiders is returned. onRefresh stays true while the list is built.
        if (Tree.SelectedChange)
        {
          onRefresh = true;
          list = LoadSelectFidersTree2.GetSelectedFiders(Tree);
          onRefresh = false;
          Tree.SelectedChange = false;
        }
        else
          return selFiders;
      }
      else
        list = LoadViewTree.GetSelectedFiders((ViewTreeNode)Tree.SelectedNode);
      selFiders = string.IsNullOrEmpty(list) ? "-1" : list;
      return selFiders;
    }

    /// <summary>
    /// Отображает все скрытые колонки.
    /// Используется при экспорте в консоли
    /// </summary>
    public void ShowAllGridColumn(DataGridView grd)
    {
      // Makes every column visible, including ones hidden on purpose.
      grd.Columns.Cast<DataGridViewColumn>().ToList().ForEach(c => c.Visible = true);
    }

    /// <summary>
    /// Codes -1 to -4 are returned unchanged. Codes 1 to 4 map to bits 1, 2, 4 and 8 of meterDr,
    /// and a missing bit moves on to the next code, with 0 returned when none match. Example:
    /// needDr=2, meterDr=9: bit 2 is absent, then bit 4 is absent, then bit 8 is present, so the
    /// result is 4.
    /// </summary>
    private static int GetNeedDr(int needDr, int meterDr)
    {
      switch (needDr)
      {
        case -4:
        case -3:
        case -2:
        case -1:
          return needDr;
        case 1:
          if ((meterDr & 1) == 1)
            return needDr;
          return GetNeedDr(2, meterDr);
        case 2:
          if ((meterDr & 2) == 2)
            return needDr;
          return GetNeedDr(3, meterDr);
        case 3:
          if ((meterDr & 4) == 4)
            return needDr;
          return GetNeedDr(4, meterDr);
        case 4:
          if ((meterDr & 8) == 8)
            return needDr;
          return 0;
        default:
          return 0;
      }
    }
  }
}
