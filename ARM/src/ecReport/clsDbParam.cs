/*
 * Loads one report parameter definition from a database row and writes the results of its query
 * into the current report document. InitFields must run first: it reads the SQL text, cell
 * coordinates, directions and grouping field, builds the object-id list and loads the element
 * list. Execute then runs GetValues, GetGroupParam and PrepareTemplate in that order, because each
 * step depends on the one before it. GetValues fills Values and may reorder ParamElementList,
 * GetGroupParam measures the groups in Values, and PrepareTemplate copies the parameter block once
 * per extra group. After that, Execute writes each visible element's field, row by row, into cells
 * whose positions depend on the group index and both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace ecReport
{
  /// <summary>
  /// Report parameter state shared by InitFields and Execute; the Report property must be assigned
  /// before Execute, since every cell write goes through Report.CurrentDoc.
  /// </summary>
  public class DbParam
  {
    /// <summary>
    /// Chooses the axis along which cells advance: Vertical moves down rows, Horisontal moves right
    /// across columns; InitFields casts the stored integer without range checking.
    /// </summary>
    public enum Direction
    {
      Vertical = 0,
      Horisontal = 1
    };

    public string SqlGetRow { get; protected set; }

    public int Id { get; set; }
    public ARM.DM Dm { get; set; }

    /// <summary>
    /// Query result; GetValues reloads it into a table named "data" on every Execute.
    /// </summary>
    public System.Data.DataSet Values;

    /// <summary>
    /// Output columns in the order Execute writes them; GetOrder re-sorts this list in place by
    /// sortInd, so the write order follows the sort indexes.
    /// </summary>
    public List<ParamElement> ParamElementList;

    /// <summary>
    /// Set only by InitFields when it fails; Execute swallows its own errors and returns false
    /// without recording them.
    /// </summary>
    public Exception LastException { get; set; }
    public string LastSql { get; set; }
    public bool ExistsInBase { get; set; }
    public bool AutoCommit { get; set; }

    /// <summary>
    /// Если истина - грузить каждый объект по-отдельности с родителями
    /// </summary>
    public bool LoadParents { get; set; }

    public string Sql
    {
      get;
      private set;
    }

    public string SqlMode
    {
      get;
      private set;
    }

    /// <summary>
    /// Cell range of one parameter block, such as "B2:D4"; it is parsed into the bounds below and
    /// also passed to CopyRange when duplicating the block for each group.
    /// </summary>
    public string paramCoord
    {
      get;
      private set;
    }
    public string dataCoord
    {
      get;
      private set;
    }
    public Direction dataDirect
    {
      get;
      private set;
    }
    public Direction objDirect
    {
      get;
      private set;
    }
    /// <summary>
    /// True only when the stored value is exactly "1"; it enables the non-zero cell formats and the
    /// blank padding cells in Execute.
    /// </summary>
    public bool useInsert
    {
      get;
      private set;
    }
    /// <summary>
    /// Column whose value changes start a new group; the literal "nogroup" turns grouping off and
    /// treats all rows as one group.
    /// </summary>
    public string groupFieldName
    {
      get;
      private set;
    }
    /// <summary>
    /// Comma-separated object ids passed as the first query argument; InitFields substitutes "0"
    /// when no ids are found.
    /// </summary>
    public string objectsStr { get; set; }
    public string Name { get; private set; }
    public int paramRef { get; private set; }

    /// <summary>
    /// Set by GetGroupParam: number of groups, and the row count of the largest group.
    /// </summary>
    private int groupCount;
    private int maxGroupLength;
    /// <summary>
    /// Corners of paramCoord as column and row numbers; InitFields falls back to 1 for all four
    /// when parsing fails.
    /// </summary>
    private int paramX1;
    private int paramY1;
    private int paramX2;
    private int paramY2;
    /// <summary>
    /// Width and height of the parameter block, used as the offset between group blocks; for
    /// example "B2:D4" gives a height of 4 - 2 + 1 = 3.
    /// </summary>
    private int paramLength;
    private int paramHeigth;

    public DbReport Report
    {
      get;
      set;
    }

    /// <summary>
    /// Number of progress steps Execute signals: one per data row for each visible element, for
    /// example 10 rows and 3 visible elements give 30.
    /// </summary>
    public int MaxProgress
    {
      get;
      private set;
    }

    /// <summary>
    /// Id -1 and ExistsInBase false mark an object not yet loaded from a row.
    /// </summary>
    public DbParam( ARM.DM dm )
    {
      Id = -1;
      Dm = dm;
      ExistsInBase = false;
      LastException = null;
      AutoCommit = true;
      LoadParents = true;
    }

    /// <summary>
    /// Before InitFields sets Name, falls back to the type name.
    /// </summary>
    public override string ToString()
    {
      return Name ?? base.ToString();
    }

    /// <summary>
    /// Returns true once every field has been read; any parse error, missing column or non-int
    /// element value ends in the outer catch, which stores the exception in LastException and
    /// returns false.
    /// </summary>
    public bool InitFields( System.Data.DataRow paramRow )
    {
      try
      {
        Id = int.Parse( paramRow["paramlistId"].ToString() );
        Sql = paramRow["sql_txt"].ToString();
        SqlMode = paramRow["sql_mode"].ToString();
        // An empty SQL text stops loading early, leaving the coordinates, directions and element
        // list unset.
        if ( Sql == null || Sql.Trim().Length == 0 )
        {
          return false;
        }

        paramCoord = paramRow["paramCoord"].ToString();
        dataCoord = paramRow["dataCoord"].ToString();
        dataDirect = (Direction)int.Parse( paramRow["dataDirect"].ToString() );
        objDirect = (Direction)int.Parse( paramRow["objDirect"].ToString() );
        groupFieldName = paramRow["groupFieldName"].ToString();
        useInsert = paramRow["useInsert"].ToString() == "1";
        Name = paramRow["p_name"].ToString();
        paramRef = int.Parse( paramRow["paramRef"].ToString() );

        // Must follow the Id assignment, because the object query filters on Id.
        objectsStr = GetObjectList();
        if ( objectsStr == "" )
        {
          objectsStr = "0";
        }
        Values = new DataSet();

        ParamElementList = new List<ParamElement>();
        DataSet dsElements = new DataSet();
        // The element rows are unboxed directly to int and ShowMode, so a DBNull or a non-int
        // column value throws and makes InitFields fail.
        Dm.ExecQry( dsElements, "ElementList", "select * from rep_ElementList where paramListRef = {0}", Id );
        foreach ( DataRow row in dsElements.Tables["ElementList"].Rows )
        {
          var Elm = new ParamElement()
          {
            FieldName = row["FieldName"].ToString(),
            isShow = (ParamElement.ShowMode)row["isShow"],
            colNum = ( int )row["colNum"],
            rowNum = ( int )row["rowNum"],
            sortInd = ( int )row["sortInd"]
          };
          ParamElementList.Add( Elm );
        }
        // Расшифровка снипета:
        // .Replace( " ", "" ) - цепочка адресации ячеек без пробелов
        // .Split( new string[] { ":" },				- При разделении разделителем являются двоеточия(":") (это делают относительные
        //                                            адреса ячеек)
        // 	                  StringSplitOptions.RemoveEmptyEntries ) - Пустые адреса (не разделенные буквами или цифрами)
        //                                            удаляются из получаемых ячеек
        try
        {
          // For "B2 : D4" this yields ["B2", "D4"]; the leading letters of each part become the
          // column and the first run of digits becomes the row.
          var paramCell = paramCoord.Replace( " ", "" ).Split( new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries );
          paramX1 = Office.ATableDocument.CollumnName2Number( System.Text.RegularExpressions.Regex.Match( paramCell[0], @"^\D+" ).Value );
          paramY1 = int.Parse( System.Text.RegularExpressions.Regex.Match( paramCell[0], @"\d+" ).Value );
          paramX2 = Office.ATableDocument.CollumnName2Number( System.Text.RegularExpressions.Regex.Match( paramCell[1], @"^\D+" ).Value );
          paramY2 = int.Parse( System.Text.RegularExpressions.Regex.Match( paramCell[1], @"\d+" ).Value );

        }
        catch
        {
          // Reached for example with a single cell such as "B2", where paramCell[1] does not
          // exist; the block then counts as one cell.
          paramX1 = 1;
          paramY1 = 1;
          paramX2 = 1;
          paramY2 = 1;
        }

        paramLength = paramX2 - paramX1 + 1;
        paramHeigth = paramY2 - paramY1 + 1;

        return true;
      }
      catch ( Exception e )
      {
        LastException = e;
      }
      return false;
    }

    /// <summary>
    /// Joins the non-zero o_id values of the objects that match a feeder for this parameter: ids 5,
    /// 0, 7 become "5, 7, " and then "5, 7"; any query error yields "".
    /// </summary>
    private string GetObjectList()
    {
      try
      {
        string s = string.Empty;
        System.Data.DataTable dt =
          Dm.ExecQryNE( "select o_id, o_plid from rep_object, t_fiders where idFiders = o_id and o_plid = {0}",
                        Id );
        foreach ( System.Data.DataRow r in dt.Rows )
        {
          if ( r[0].ToString() != "0" )
            s += r[0] + ", ";
        }
        return s.Trim( ',', ' ' );
      }
      catch
      {
        return "";
      }
    }

    /// <summary>
    /// Returns false if any step or cell write throws; cells already written stay in the document.
    /// </summary>
    public bool Execute()
    {
      try
      {
        GetValues();
        GetGroupParam();
        PrepareTemplate();

        Report.ExecuteState = DbReport.ExecState.StartNewObject;

        var val = new object[1, 1];
        int colFormat = 0;
        // Starting cell format when insertion is on: 2 for vertical data, 3 for horizontal; group
        // changes recompute it.
        if ( useInsert )
        {
          if ( dataDirect == Direction.Vertical )
          {
            colFormat = 2;
          }
          else
          {
            colFormat = 3;
          }
        }

        // Для хроногра, разницы ставится в графу, которая идет после первой, кроме того он ставиться поверх поля вывода параметра,
        // поэтому если поле вывода является последней ячейкой(нижней или крайней правой в зависимости от направления вывода), 
        // то нужно вставлять ячейку ниже, поэтому в формат записи ячейки нужно добавлять вставку ячейки
        bool flagFirst = true;

        foreach ( var item in ParamElementList )
        {
          if ( item.isShow == ParamElement.ShowMode.NotShow )
            continue;
          int rowParam = item.rowNum,
              colParam = item.colNum;

          // curGroupName starts at a sentinel, so the first row of a grouped query always triggers
          // the group branch and sets the first block position with gNum 0.
          int gNum = 0;
          string curGroupName = "firstgroup";
          int items = 0,
              mGL = 0;
          // items counts the rows written for this element, including blank padding cells; mGL
          // counts the rows of the current group.
          foreach ( DataRow row in Values.Tables["data"].Rows )
          {
            Report.ExecuteState = DbReport.ExecState.ProceedNextObjectProgress;
            System.Windows.Forms.Application.DoEvents();
            // With "nogroup" this branch never runs, so the element stays at its own rowNum and
            // colNum and gNum stays 0.
            if ( groupFieldName != "nogroup" && row[groupFieldName].ToString() != curGroupName )
            {

              if ( dataDirect == Direction.Vertical && objDirect == Direction.Vertical )
              {
                // For example, with block height 3 and 4 rows in group 0, group 1 starts at rowNum
                // + 3 + 4.
                rowParam = item.rowNum + paramHeigth * gNum + items;
                // Параметры сдвигаются по вертикальной оси при вертикальном выводе
                colParam = item.colNum;
                // Если поле над ячейкой параметра не пересекается с найденой нами сетки (заносятся именно данные), то
                // подставляем коэффициент для вставки ячейки, чтобы сместить параметры вниз (для хроногра)                
                if ( useInsert && flagFirst
                     && ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne ) )
                  colFormat = 2;
                else
                  colFormat = 0;
              }
              if ( dataDirect == Direction.Vertical && objDirect == Direction.Horisontal )
              {
                // Смещаем ячейку параметра в правую сторону для вертикальных данных с горизонтальным выводом
                // и она является крайней правой в ряду для вывода параметров (Хроногр)
                if ( useInsert && flagFirst && gNum == 1 )
                {
                  // Вставляем по одной ячейке на каждую группу для ячейки данных и параметра
                  while ( ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne )
                          && mGL < maxGroupLength )
                  {
                    val[0, 0] = "";
                    Report.CurrentDoc.SetCellValue( rowParam, colParam, val, colFormat );
                    rowParam++;
                    mGL++;
                    items++;
                  }
                }

                // Each group's block sits one block width to the right of the previous one.
                rowParam = item.rowNum;
                colParam = item.colNum + paramLength * gNum;
                if ( useInsert && flagFirst && gNum == 0
                     && ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne ) )
                  colFormat = 2;
                else
                  colFormat = 0;
              }
              if ( dataDirect == Direction.Horisontal && objDirect == Direction.Vertical )
              {
                // Смещаем ячейку параметра в нижнюю сторону для горизонтальных данных с вертикальным выводом
                // и она является нижней в ряду для вывода параметров (Хроногр)
                if ( useInsert && flagFirst && gNum == 1 )
                {
                  // Вставляем по одной ячейке на каждую группу для ячейки данных и параметра
                    while ( ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne )
                            && mGL < maxGroupLength - 1 )
                    {
                      val[0, 0] = "";
                      Report.CurrentDoc.SetCellValue( rowParam, colParam, val, colFormat );
                      colParam++;
                      mGL++;
                      items++;
                    }
                }
                rowParam = item.rowNum + paramHeigth * gNum;
                colParam = item.colNum;
                if ( useInsert && flagFirst && gNum == 0
                     && ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne ) )
                  colFormat = 3;
                else
                  colFormat = 0;
              }
              if ( dataDirect == Direction.Horisontal && objDirect == Direction.Horisontal )
              {
                // Параметры сдвигаются по горизонтальной оси при горизонтальном выводе
                rowParam = item.rowNum;
                // Like the vertical case, the offset adds both the whole blocks before this one
                // and the rows already written.
                colParam = item.colNum + paramLength * gNum + items;
                if ( useInsert && flagFirst
                     && ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne ) )
                  colFormat = 3;
                else
                  colFormat = 0;
              }

              // gNum is incremented after positioning, so below this point it is the 1-based
              // number of the current group.
              curGroupName = row[groupFieldName].ToString();

              gNum++;
              mGL = 0;
            }
            // В хронографе не нужно добавлять данные после второй ячейки
            if ( mGL >= maxGroupLength - 1 )
            {
              colFormat = 0;// AOfficeDocument.InsertMode.Not;
            }
            val[0, 0] = row[item.FieldName];
            // InDataOne is written with true only inside the first group; without grouping gNum
            // stays 0, so it always gets false.
            if ( item.isShow == ParamElement.ShowMode.InDataOne && gNum != 1 )
            {
              Report.CurrentDoc.SetCellValue( rowParam, colParam, val, colFormat, false );
            }
            else
            {
              Report.CurrentDoc.SetCellValue( rowParam, colParam, val, colFormat, true );
            }
            // Only data elements advance along dataDirect; InTitle elements keep one cell per
            // group, so every row of the group is written to that same cell.
            if ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne )
            {
              // Если вывод вертикален то смещаем параметры вниз
              if ( dataDirect == Direction.Vertical )
                rowParam += 1;
              else
                colParam += 1;
            }
            mGL++;
            items++;
          }
          // Если нужно смещать ячейки, то нужно сделать это только один раз
          if ( item.isShow == ParamElement.ShowMode.InData || item.isShow == ParamElement.ShowMode.InDataOne )
          {
            flagFirst = false;
            colFormat = 0;
          }
        }

      }
      catch
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// GetOrder runs first, both for the ORDER BY text and for its side effect of re-sorting
    /// ParamElementList.
    /// </summary>
    private void GetValues()
    {
      string order = GetOrder();
      if ( order != "" )
      {
        // Any existing ORDER BY tail, found case-insensitively, is cut off and replaced; Sql
        // itself keeps the new text.
        if ( Sql.ToLower().Contains( "order by" ) )
          Sql = Sql.Substring( 0, Sql.ToLower().IndexOf( "order by" ) );

        Sql = Sql + " " + order;
      }

      Values = new DataSet();
      // Query arguments: the object list, an empty string and the two report dates formatted with
      // ARM.MainVar.cDTime.
      Dm.ExecQry( Values, "data", Sql, objectsStr, "",
                  Report.DateFrom.ToString( ARM.MainVar.cDTime ),
                  Report.DateTo.ToString( ARM.MainVar.cDTime ) );

      int n = 1;
      if ( Values.Tables["data"] != null )
      {
        if ( Values.Tables["data"].Columns.Contains( "rownum" ) )
        {
          foreach ( System.Data.DataRow i in Values.Tables["data"].Rows )
          {
            // Numbers "auto" cells by their position among the auto rows: values auto, 7, auto
            // become 1, 7, 2.
            if ( i["rownum"].ToString() == "auto" )
            {
              i["rownum"] = n++;
            }
          }
        }

        // Считаем прогересс длину всех данных
        // Кол-во записей * кол-во полей которые выводятся в параметр
        MaxProgress =
          Values.Tables["data"].Rows.Count *
          ( ParamElementList.FindAll( x => x.isShow != ParamElement.ShowMode.NotShow ) ).Count;
      }
    }

    /// <summary>
    /// Builds the ORDER BY from elements with sortInd above 0 in ascending index order: "A" at 1,
    /// "B" at 2 and "C" at 0 give "order by A,B".
    /// </summary>
    private string GetOrder()
    {
      string strOrder = "order by ";

      string comm = "";

      string S = "";

      ParamElementList.Sort( delegate( ParamElement e1, ParamElement e2 )
                             {
                               if ( e1.sortInd < e2.sortInd )
                                 return -1;
                               if ( e1.sortInd > e2.sortInd )
                                 return 1;
                               return 0;
                             } );

      foreach ( ParamElement e in ParamElementList )
      {
        if ( e.sortInd > 0 )
        {
          S += strOrder + comm + e.FieldName;
          comm = ",";
          strOrder = "";
        }
      }

      // Without sort indexes, orders by the group field so that equal group values are adjacent,
      // which GetGroupParam and Execute rely on.
      if ( S == "" && groupFieldName != "" )
      {
        if ( groupFieldName != "nogroup" )
        {
          S = "order by " + groupFieldName;
        }
      }

      return S;
    }

    /// <summary>
    /// Counts groups as runs of consecutive equal values, so rows must already be ordered by the
    /// group field.
    /// </summary>
    private void GetGroupParam()
    {
      if ( groupFieldName == "nogroup" )
      {
        groupCount = 1;
        maxGroupLength = Values.Tables["data"].Rows.Count;
        return;
      }

      int gCount = 0;
      int mGLength = 0;
      int curGLength = 0;
      string curGroupName = "firstgroup";

      // Values X, X, Y, X give 3 groups with lengths 2, 1 and 1, so groupCount is 3 and
      // maxGroupLength is 2; an empty table gives 0 and 0.
      foreach ( DataRow row in Values.Tables["data"].Rows )
      {
        if ( row[groupFieldName].ToString() != curGroupName )
        {
          curGroupName = row[groupFieldName].ToString();
          gCount++;
          if ( curGLength > mGLength )
          {
            mGLength = curGLength;
          }
          curGLength = 0;
        }
        curGLength++;
      }
      groupCount = gCount;
      // The last run is never compared inside the loop, so it is included here.
      maxGroupLength = Math.Max( mGLength, curGLength );
    }

    /// <summary>
    /// Leaves one copy of the parameter block for each group; a single group or no rows uses the
    /// template as it is.
    /// </summary>
    private void PrepareTemplate()
    {
      if ( groupCount <= 1 )
      {
        return;
      }

      if ( objDirect == Direction.Vertical )
      {
        Report.CurrentDoc.CopyRange( paramCoord, groupCount - 1, Office.AOfficeDocument.InsertMode.Down );
      }
      else
      {
        Report.CurrentDoc.CopyRange( paramCoord, groupCount - 1, Office.AOfficeDocument.InsertMode.Right );
      }
    }
  }

  /// <summary>
  /// One output column of a parameter: the source field, its show mode, its cell and its sort
  /// index.
  /// </summary>
  public class ParamElement
  {
    /// <summary>
    /// NotShow is skipped and excluded from progress; InTitle stays on one cell per group; InData
    /// and InDataOne advance per row.
    /// </summary>
    public enum ShowMode
    {
      NotShow = 0,
      InTitle = 1,
      InData = 2,
      InDataOne = 3
    };

    public string ElementName;
    public string FieldName;
    public ShowMode isShow;
    public int rowNum;
    public int colNum;
    public int sortInd;

    /// <summary>
    /// Krypton toolkit controls paired with the fields above; DbParam neither sets nor reads them.
    /// </summary>
    public ComponentFactory.Krypton.Toolkit.KryptonComboBox isShowComp;
    public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown rowNumComp;
    public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown colNumComp;
    public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown sortIndComp;

    public ParamElement()
    {

    }
  }
}
