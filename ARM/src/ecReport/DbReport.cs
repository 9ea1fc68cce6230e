using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ecReport
{
  /// <summary>
  /// A report of rep_report: its fields (ReportDataModule.GetReportParams) and its parameters
  /// (rep_paramlist), each of which DbParam runs and writes into CurrentDoc.
  /// </summary>
  public class DbReport
  {
    public enum ExecState
    {
      None, StartNewObject, ProceedNextObjectProgress, Finished
    }

    public ARM.DM Dm { get; private set; }
    public int Id { get; set; }
    public string Name { get; set; }
    public string GroupName { get; set; }
    public string TemplateFile { get; set; }
    public string Info { get; set; }
    public int GroupId { get; set; }
    public int PageNum { get; set; }
    public int DocMode { get; set; }
    public int ReportXls { get; set; }
    public int UseSelect { get; set; }
    public int CopyRow { get; set; }
    public string CoordRow { get; set; }
    public int CntTypeRow { get; set; }
    public int CopyCol { get; set; }
    public string CoordCol { get; set; }
    public int CntTypeCol { get; set; }
    public string Ext { get; set; }
    public DateTime DateFrom { get; set; }
    public DateTime DateTo { get; set; }
    /// <summary>Ids of the selected points (comma separated); used by reports that choose points.</summary>
    public string SelectedObjects { get; set; }
    public ExecState ExecuteState { get; set; }
    public Office.ATableDocument CurrentDoc { get; private set; }
    public List<DbParam> Params { get; private set; }

    public DbReport( ARM.DM dm )
    {
      Dm = dm;
      Params = new List<DbParam>();
      DateFrom = DateTime.Today;
      DateTo = DateTime.Today.AddDays( 1 );
    }

    /// <summary>
    /// Reads the report row and builds its parameters; false when the report has none that can run.
    /// </summary>
    public bool InitFields()
    {
      ReportDataModule.localDM = Dm;
      Name = null;
      ReportDataModule.GetReportParams( this );
      if ( Name == null )
        return false;
      Params.Clear();
      DataTable list = ReportDataModule.GetParamList( Id );
      if ( list == null )
        return false;
      foreach ( DataRow r in list.Rows )
      {
        DataRow row = ReportDataModule.GetParam( Convert.ToInt32( r["paramListId"] ) );
        var p = new DbParam( Dm ) { Report = this };
        if ( row != null && p.InitFields( row ) )
          Params.Add( p );
      }
      return Params.Count > 0;
    }

    /// <summary>
    /// Runs every parameter into the grid; with point selection the selected points replace the
    /// objects stored for the parameter.
    /// </summary>
    public bool Execute( DataGridView grid )
    {
      grid.Columns.Clear();
      grid.Rows.Clear();
      CurrentDoc = Office.AOfficeDocument.GetInstance( grid ) as Office.ATableDocument;
      bool ok = true;
      foreach ( var p in Params )
      {
        if ( UseSelect == 1 && !string.IsNullOrEmpty( SelectedObjects ) )
          p.objectsStr = SelectedObjects;
        ok &= p.Execute();
      }
      ExecuteState = ExecState.Finished;
      CurrentDoc.Save( null ); // a grid document shows its table on Save
      return ok;
    }
  }
}
