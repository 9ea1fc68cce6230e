/*
 * Shows heat-meter data for the selected metering points: a date and type toolbar, a per-point
 * daily statement (start and end readings, building loads, device characteristics, a daily table
 * with averages and sums) and a hidden generic parameter grid, plus export of the statement to an
 * Excel template and then to PDF. RefreshTextData fills gridParam from d_quality through
 * GenerateMultimColumns and LoadMultimGrid. The statement is filled by RefreshGrd, driven by the
 * tab pages that RefreshSelectedInfo builds, one per point id. RefreshGrd writes either to the
 * on-screen grids and labels or, with isExel set, to a worksheet; CreateShablonsPDF calls it once
 * per point after PrepareExcelWork has set templateFile and ResFileName, then MakePDFFile runs the
 * external converter. The fields lfiders, templateFile and ResFileName carry state between these
 * methods, so PrepareExcelWork must run before any workbook is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using Office;
using Npgsql;
using System.Diagnostics;
using OfficeOpenXml;

namespace ARM
{
    public partial class fViewEnergyParams_heat : fBaseViewForm
    {
        private ATableDocument doc;
        /// <summary>
        /// Creates the controls, localises them, then selects the first data type. That selection
        /// raises cbParamType_SelectedIndexChanged, which calls RefreshData, so loading can already
        /// start inside the constructor.
        /// </summary>
        public fViewEnergyParams_heat(DM _dm, object _mainW, object _viewF)
            : base(_dm, _mainW, _viewF)
        {
            // Must come first, because SetLang writes into combo items that InitializeComponent
            // creates.
            InitializeComponent();
            SetLang();

            cbParamType.SelectedIndex = 0;

            // Lets gridParam show the multi-line header text that WordWrap builds in
            // gridParam_ColumnWidthChanged.
            gridParam.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Ids of the selected points as strings, split from the comma-separated selection.
        /// RefreshSelectedInfo and CreateShablonsPDF refill it, and kryptonButton1_Click checks its
        /// count before refreshing it, so the check uses the list from the previous refresh.
        /// </summary>
        List<string> lfiders = new List<string>();
        /// <summary>
        /// Full path of the chosen report template. An empty value means none was found, and
        /// ToExcel and CreateShablonsPDF stop on it.
        /// </summary>
        string templateFile = "";
        /// <summary>
        /// Output workbook path: the template name with a leading underscore in the same templates
        /// folder, so the template file itself is never overwritten by SaveAs.
        /// </summary>
        string ResFileName = "";
        /// <summary>
        /// Replaces the designer texts with resource strings. Combo items are overwritten by index
        /// through the enum casts, so the designer lists must hold at least as many items as the
        /// largest index used: four date types and three data types.
        /// </summary>
        public void SetLang()
        {
            kryptonLabel3.Text = Properties.CommonResource.lblDateType;
            kryptonLabel1.Text = Properties.CommonResource.lblObj;
            lType.Text = Properties.CommonResource.lblType;

            // period
            cbTypeParDate.Items[(int)eTypePeriod.ptDay] = Properties.CommonResource.cbDay;
            cbTypeParDate.Items[(int)eTypePeriod.ptMonth] = Properties.CommonResource.cbMonth;
            cbTypeParDate.Items[(int)eTypePeriod.ptPeriod] = Properties.CommonResource.cbPeriod;
            cbTypeParDate.Items[(int)eTypePeriod.ptLastValue] = Properties.CommonResource.cbLastValue;

            // type
            cbParamType.Items[(int)eTypeParameter.cpCurrentValues] = Properties.CommonResource.cCurrentValues;
            cbParamType.Items[(int)eTypeParameter.cpHours] = Properties.CommonResource.cbQualityHours;
            cbParamType.Items[(int)eTypeParameter.cpQualityHour] = Properties.CommonResource.cQualityHour;
        }

        /// <summary>
        /// Adds one text column whose Tag holds a parameter id. LoadMultimGrid places each value by
        /// comparing this Tag, so the fixed columns get -1. Names must be unique, because the width
        /// bump below looks the column up by name.
        /// </summary>
        private static void AddGridColumn(DataGridView grid, string name, string headerTxt, int width, string format, int idparam)
        {
            DataGridViewTextBoxColumn DGVTextBox = new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = headerTxt,
                Width = width,
                DefaultCellStyle = { Format = format },
                Tag = idparam,
            };
            DGVTextBox.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
            grid.Columns.Add(DGVTextBox);
            grid.Columns[name].Width++;//если этого не делать то правый бордюр урезается
        }

        /// <summary>
        /// Rebuilds gridParam's columns from scratch: three fixed columns (placement, point,
        /// date-time), then one column per sp_quality parameter that has d_quality rows for the
        /// selected points. The parameter list is filtered by the same extra where clause as the
        /// data query and ordered by idparam, and the data columns are named f1, f2, … in reader
        /// order.
        /// </summary>
        private void GenerateMultimColumns(DataGridView grid, string where)
        {
            grid.AutoGenerateColumns = false;
            // Unbinds the grid before clearing, so no bound data or generated columns survive the
            // rebuild.
            grid.DataSource = null;
            grid.DataMember = null;
            grid.Columns.Clear();

            // A group selection supplies selGroupFiders, otherwise selFiders; either is a
            // comma-separated id list placed inside the IN clause.
            IDataReader reader = mx.Select(
              string.Format("select idparam,txt from sp_quality s where idparam in (select idparam from d_quality where idFiders in ({0}) group by idparam) {1} order by 1",
              this.isGroupSelected() ? this.selGroupFiders : this.selFiders, where));
            // When the reader is null, the grid is left with no columns at all.
            if (reader != null)
            {
                AddGridColumn(grid, "FiderPath", Properties.CommonResource.cPlacement, 120, "", -1);
                // The placement column is always created but only shown when the configuration's
                // ShowFiderPath is set.
                grid.Columns["FiderPath"].Visible = Config.Instance.ShowFiderPath;
                AddGridColumn(grid, "fid", Properties.CommonResource.cPoint, 120, "", -1);
                AddGridColumn(grid, "dt", Properties.CommonResource.cDateTime, 100, "", -1);
                int i = 1;
                while (reader.Read())
                {
                    // The header comes from reader[1] and the Tag from reader[0] parsed as int.
                    // The format shows up to five decimals without trailing zeros, so 12.5 prints
                    // as "12.5" and 3 as "3".
                    AddGridColumn(grid, "f" + i.ToString(), reader[1].ToString(), 120, "#0.#####", int.Parse(reader[0].ToString()));
                    ++i;
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Turns the flat value rows into one grid row per point and timestamp. A new grid row
        /// starts whenever the time or the point id changes, so the input must be ordered by point,
        /// then time (RefreshTextData orders by 1,2,3). For example, rows (7, 10:00, p1), (7,
        /// 10:00, p2), (7, 11:00, p1) give two grid rows, the first with both p1 and p2 filled.
        /// Each value lands in the column whose Tag equals its parameter id.
        /// </summary>
        private void LoadMultimGrid(DataGridView grid, DataSet dSet, string tabName, bool useKoef)
        {
            DataTable dt = dSet.Tables[tabName];
            // The sentinel values make the first data row open a grid row and trigger the name
            // lookups.
            DateTime prevHour = DateTime.MinValue;
            int prevIdfider = -1;
            int rowindex = 0;
            string fid = "";
            string FiderPath = "";//Полный путь обьекта учета.

            foreach (DataRow dRow in dt.Rows)
            {
                // Fields are read by position: 0 point id, 1 timestamp, 2 parameter id, 3 value.
                // The cast throws if column 1 is not a DateTime.
                int idfiders = int.Parse(dRow[0].ToString());
                DateTime dtime = (DateTime)dRow[1];
                int idParam = int.Parse(dRow[2].ToString());

                if ((prevHour != dtime) || (prevIdfider != idfiders))
                {
                    rowindex = grid.Rows.Add();
                    prevHour = dtime;

                    // The name and path are queried only when the point changes, which costs one
                    // pair of queries per point rather than one per value.
                    if (prevIdfider != idfiders)
                    {
                        prevIdfider = idfiders;

                        fid = mx.GetString(String.Format("select namefider from t_fiders where idfiders={0}", idfiders));
                        // MainVar.FuncPrefix is put in front of the database function name.
                        FiderPath = mx.GetString(String.Format("select {0}fgetfiderpath(idFiders, 0) from t_fiders where idfiders={1}", MainVar.FuncPrefix, idfiders));
                    }
                }

                double val = Convert.ToDouble(dRow[3]);

                // These three cells are rewritten for every value of the same row, with the same
                // content each time.
                grid.Rows[rowindex].Cells["FiderPath"].Value = FiderPath;
                grid.Rows[rowindex].Cells["fid"].Value = fid;
                grid.Rows[rowindex].Cells["dt"].Value = prevHour;


                // A linear search over the columns. A value whose parameter id matches no column
                // Tag is dropped.
                foreach (DataGridViewTextBoxColumn c in grid.Columns)
                {
                    if ((int)c.Tag == idParam)
                    {
                        grid.Rows[rowindex].Cells[c.Index].Value = val;
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Loads gridParam for the chosen data type. Index 0 keeps parameters with typeparam 0 and
        /// index 2 keeps typeparam 5. Index 1 uses typeparam 4 rows when any exist in the range;
        /// otherwise it aggregates the typeparam 0 rows per hour.
        /// </summary>
        public override void RefreshTextData()
        {
            RefreshSelectedInfo();
            // Despite its name, this holds the data-type index from cbParamType, not a date-period
            // index.
            int periodType = cbParamType.SelectedIndex;

            // Placeholders: {0} point ids, {1} start date, {2} the day after the end date
            // (exclusive bound, so the end date is included in full), {3} the extra parameter
            // filter.
            Sql = @"select d.* from d_quality d, sp_quality s where idfiders in ({0}) and dt>={1} and dt<{2} {3} and d.idparam=s.idparam order by 1,2,3";
            string addWhere = string.Empty;

            switch (periodType)
            {
                case 0:
                    addWhere = @"and s.typeparam=0";
                    break;

                case 1:
                    // Counts typeparam 4 rows over the same ids and the same range as the main
                    // query, to choose between the stored rows and the hourly aggregation.
                    if (mx.GetNumberNE(@"select count(*) from d_quality d, sp_quality s where idfiders in ({0}) and dt>={1} and dt<{2} and d.idparam=s.idparam and s.typeparam = 4",
                                        this.isGroupSelected() ? this.selGroupFiders : this.selFiders, MainVar.DateToDateFormat(dtParamBeg.Value), MainVar.DateToDateFormat(dtParamEnd.Value.AddDays(1))) > 0)
                    {
                        addWhere = "and s.typeparam = 4";
                    }
                    else
                    {
                        // Fallback query. date_trunc('hour', dt) groups every reading within an
                        // hour into one row, and the case expression picks last, sum, avg or max
                        // for each listed parameter id, with last for the rest. Readings at 10:05
                        // and 10:40 therefore collapse into a single 10:00 row.
                        Sql = @"select idfiders, date_trunc('hour',dt) as dt, d.idparam, case d.idparam when 4199 then last(val) when 4200 then sum(val) when 4201 then avg(val) when 4202 then avg(val) when 4203 then avg(val) when 4204 then avg(val) when 4205 then last(val) when 4206 then last(val) when 4207 then avg(val) when 4208 then last(val) when 4209 then max(val) else last(val) end  as val from d_quality d, sp_quality s " +
                                        " where idfiders in ({0}) and dt>={1} and dt<{2} {3} and d.idparam=s.idparam group by d.idfiders,  d.idparam, date_trunc('hour',dt) order by 1,2,3";

                        addWhere = "and s.typeparam = 0";
                    }
                    break;

                case 2:
                    addWhere = @"and s.typeparam=5";
                    break;
            }

           
                // The fifth argument has no placeholder in these queries, and string.Format
                // ignores unused arguments.
                Sql = string.Format(Sql, this.isGroupSelected() ? this.selGroupFiders : this.selFiders,
                                    MainVar.DateToDateFormat(dtParamBeg.Value), MainVar.DateToDateFormat(dtParamEnd.Value.AddDays(1)), addWhere, MainVar.FuncPrefix);

                // Continues only when a query string exists and ExecQry reports success into the
                // ds table d_quality. Columns are generated with the same addWhere, so the column
                // set matches the parameters of the loaded rows.
                if (!(Sql == "" || !mx.ExecQry(ds, "d_quality", Sql)))
                {

                    // Generating colums
                    GenerateMultimColumns(gridParam, addWhere);
                    // Restores saved column widths under this key before the rows are filled.
                    MainVar.RestoreGridColumnsWidth("fViewMultim_gridParam", gridParam);
                    LoadMultimGrid(gridParam, ds, "d_quality", true);

                }
        }

        /// <summary>
        /// Splits the selection into lfiders and, for at most five points, rebuilds the tab strip
        /// with one page per point. Each page is titled with the point's name and tagged with its
        /// id. With more than five points the existing pages stay as they were.
        /// tabGroup_SelectedPageChanged then loads the statement for whichever page becomes
        /// selected.
        /// </summary>
        private void RefreshSelectedInfo()
        {
            string lidfiders = this.isGroupSelected() ? this.selGroupFiders : this.selFiders;
            // An empty selection string splits into one empty entry, so the count is then 1, not
            // 0.
            lfiders = lidfiders.Split(new char[] { ',' }).ToList();

            if (lfiders.Count > 5)
            {
                return;
            }

            tabGroup.Pages.Clear();

            foreach (string f in lfiders)
            {
                KryptonPage p = new KryptonPage(mx.GetStringNE(@"select namefider from t_fiders where idfiders={0}", f));
                p.Tag = f;
                tabGroup.Pages.Add(p);
            }

            // The strip is hidden when no page was added.
            tabGroup.Visible = (tabGroup.Pages.Count > 0);
        }

        /// <summary>
        /// Applies the configured data-cell font, parsed by FontConverter from a string such as
        /// "Arial, 10pt". An empty setting assigns null, which removes the override from gridParam.
        /// </summary>
        public override void SetGridFont()
        {
            if (!string.IsNullOrEmpty(Config.Instance.GridFont))
            {
                FontConverter conv = new FontConverter();
                gridParam.StateCommon.DataCell.Content.Font = (Font)conv.ConvertFromString(Config.Instance.GridFont);
            }
            else
            {
                gridParam.StateCommon.DataCell.Content.Font = null;
            }
        }

        /// <summary>
        /// Supplies the start date to the base form.
        /// </summary>
        protected override DateTime GetDtBeg()
        {
            return dtParamBeg.Value;
        }

        /// <summary>
        /// Supplies the end date to the base form.
        /// </summary>
        protected override DateTime GetDtEnd()
        {
            return dtParamEnd.Value;
        }

        /// <summary>
        /// Gives the base form the grid it prints or exports.
        /// </summary>
        protected override DataGridView GetCurrentGrid()
        {
            return gridParam;
        }

        /// <summary>
        /// Builds the print title. eType 3 and 4 switch the resource type and object wording; any
        /// other value keeps the electricity and substation texts. A single-day range uses the
        /// one-date template, and any other range uses the two-date template.
        /// </summary>
        protected override string GetPrintTitle()
        {
            string doc = ARM.Properties.CommonResource.cElectro, tp = ARM.Properties.CommonResource.cSubstation;
            switch (eType)
            {
                case 3:
                    doc = ARM.Properties.CommonResource.cGas;
                    tp = ARM.Properties.CommonResource.cObject;
                    break;
                case 4:
                    doc = ARM.Properties.CommonResource.cHeat;
                    tp = ARM.Properties.CommonResource.cObject;
                    break;
            }

            if (dtParamBeg.Value.Date == dtParamEnd.Value.Date)
                return String.Format(ARM.Properties.CommonResource.cEnergyReport, doc, dtParamBeg.Value.ToString(MainVar.cDT), tp, viewF.GetSelectedTreeObjectsName());
            else
                return String.Format(ARM.Properties.CommonResource.cEnergyReport2, doc, dtParamBeg.Value.ToString(MainVar.cDT), dtParamEnd.Value.ToString(MainVar.cDT), tp, viewF.GetSelectedTreeObjectsName());

        }

        /// <summary>
        /// Copies the on-screen statement into a sheet at fixed cells relative to StartRow:
        /// grdPokaz into rows StartRow+4 and +5, the daily rows from StartRow+21, the sum row,
        /// grdParamSH values into columns 9 and 11, and the labels. grdPokaz must have 2 rows and
        /// grdParamSH 5 (as the Load handler adds), and grdDataView needs countdays+2 rows.
        /// </summary>
        private void CopyDataGridstoExcel(ExcelWorksheet sheet, int countdays, int StartRow)
        {
            //fill datagridpokaz  грид с началных и конечных даты
            sheet.Cells[StartRow + 4, 1].Value = this.grdPokaz.Rows[0].Cells[0].Value;
            sheet.Cells[StartRow + 5, 1].Value = this.grdPokaz.Rows[1].Cells[0].Value;


            // The five cells of each grdPokaz row go to sheet columns 2 to 6.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    sheet.Cells[StartRow + i + 4, j + 2].Value = this.grdPokaz.Rows[i].Cells[j].Value;
                }
            }

            //основ. грид
            for (int i = 0; i < countdays; i++)
            {
                // Ten grid columns map to sheet columns 1 to 10. Day i goes to sheet row 21+i when
                // StartRow is 0, which matches where RefreshGrd writes in Excel mode.
                for (int j = 0; j < 10; j++)
                {
                    sheet.Cells[StartRow + i + 21, j + 1].Value = this.grdDataView.Rows[i].Cells[j].Value;
                }
            }


            //основ. грид (итого сумируем) и среднее
            for (int j = 5; j < 9; j++)
            {
                // Grid row countdays+1 is the sum row, because RefreshGrd adds the average row and
                // then the sum row after the days. With 3 days the days fill sheet rows 21 to 23,
                // the average lands on 24 and this sum on 25.
                sheet.Cells[21 + countdays + 1, j + 1].Value = this.grdDataView.Rows[countdays + 1].Cells[j].Value;
            }

            //грид с параметрами факт
            sheet.Cells[StartRow + 1, 4].Value = this.lbOsobRah.Text;
            for (int i = 0; i < 5; i++)
            {
                // Column 1 of grdParamSH holds the values of the left parameter of each pair.
                sheet.Cells[StartRow + 4 + i, 9].Value = grdParamSH.Rows[i].Cells[1].Value;
            }



            for (int i = 0; i < 5; i++)
            {
                // Column 3 holds the values of the right parameter of each pair.
                sheet.Cells[StartRow + 4 + i, 11].Value = grdParamSH.Rows[i].Cells[3].Value;
            }


            //факт параметры заголовки
            sheet.Cells[StartRow + 3, 8].Value = this.kryptonLabel5.Text;
            // Headers and values for the device type and serial number sit side by side in row
            // StartRow+3.
            sheet.Cells[StartRow + 3, 9].Value = this.lbTypeSh.Text;
            sheet.Cells[StartRow + 3, 10].Value = this.kryptonLabel10.Text;
            sheet.Cells[StartRow + 3, 11].Value = this.lbSerNum.Text;

            //будинковий
            sheet.Cells[StartRow + 7, 3].Value = this.lbloads_2.Text;
            // The load labels go to rows +7 to +10 in the same order as the labels appear on
            // screen.
            sheet.Cells[StartRow + 8, 3].Value = this.lbloads_3.Text;
            sheet.Cells[StartRow + 9, 3].Value = this.lbloads_4.Text;
            sheet.Cells[StartRow + 10, 3].Value = this.lbloads_1.Text;


         //даты данных
            sheet.Cells[StartRow + 14, 5].Value = this.dtParamBeg.Value;
            sheet.Cells[StartRow + 14, 8].Value = this.dtParamEnd.Value;

            //споживач
            sheet.Cells[StartRow + 15, 3].Value = this.lbSpoj.Text;

            //Адреса   
            sheet.Cells[StartRow + 16, 3].Value = this.lbAdres.Text;

        }

        /// <summary>
        /// Runs a command line through cmd.exe /c in a hidden window and returns its standard
        /// output. The output is read to the end before WaitForExit, because waiting first could
        /// block if the child fills the output pipe. Standard error is not redirected.
        /// </summary>
        public static string ExecuteCommand(string command)
        {
            Process proc = new Process();
            ProcessStartInfo procStartInfo =
         new ProcessStartInfo()
         {
             WindowStyle = ProcessWindowStyle.Hidden,
             FileName = "cmd.exe",
             Arguments = "/c " + command,
             RedirectStandardOutput = true,
             UseShellExecute = false,
             CreateNoWindow = true
         };

            // The following commands are needed to redirect the standard output.
            proc.StartInfo = procStartInfo;
            proc.Start();
            //This allows you to read the standard output of the command being
            //executed.
            string result = proc.StandardOutput.ReadToEnd();
            // Wait for the process to end.
            proc.WaitForExit();
            return result;
        }

        /// <summary>
        /// Picks the report template. It tries the names in priority order and, for each name, the
        /// extensions in order, taking the first file that exists under Reports\Templates below the
        /// startup folder; it then sets templateFile and ResFileName. When the default extension is
        /// "xls", the search tries VedomostTeplo_.xlsx, VedomostTeplo_.xls, VedomostTeplo.xlsx and
        /// so on. The names end in a dot, so the extension is appended directly.
        /// </summary>
        public void PrepareExcelWork()
        {
            //открываем шаблон, если файл .XLS - преобразуем в .XLSX, если надо

            ATableDocument doc = ATableDocument.GetInstance();
            // Without a table editor the method returns before searching.
            if (doc == null)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError + "!", ARM.Properties.CommonResource.mTableEditorErr);
                return;
            }

            string[] TemplFileName = { "VedomostTeplo_.", "VedomostTeplo.", "VedomostTeplo__." }; // шаблоны по приоритету (уже имя файла без расширения)
            string[] TemplExt = { doc.GetDefaultTemplateExt() };                                  // расширения файлов шаблонов

            // An "xls" default widens the search to both formats, with .xlsx tried first.
            if (TemplExt[0] == "xls")
            {
                TemplExt = new string[] { "xlsx", "xls" };                  //если нет шаблона по умолчанию, то ищем приоритетно .XLSX
            }

            // Проверяем наличие файла, выбираем по приоритетности
            for (int i = 0; i < TemplFileName.Length; i++)                  // перебор шаблонов по приоритету
            {
                for (int j = 0; j < TemplExt.Length; j++)                   // перебор расширений шаблонов
                {
                    templateFile = Application.StartupPath + "\\" + @"Reports\Templates\" + TemplFileName[i] + TemplExt[j];
                    if (System.IO.File.Exists(templateFile))
                    {
                        ResFileName = Application.StartupPath + "\\" + @"Reports\Templates\" + "_" + TemplFileName[i] + TemplExt[j];
                        break;
                    }

                    // Clearing the path after each miss lets the outer loop stop on the first
                    // non-empty value.
                    templateFile = "";
                }
                if (!string.IsNullOrEmpty(templateFile))
                {
                    break;
                }
            }

            if (string.IsNullOrEmpty(templateFile))
            {
                // The message names the highest-priority name with the first extension as the
                // expected file.
                MessageBox.Show(ARM.Properties.CommonResource.mReportNotFound + Application.StartupPath + "\\" + @"Reports\Templates\" + TemplFileName[0] + TemplExt[0]);
                return;
            }
        }

        /// <summary>
        /// Builds a workbook from the template and opens it in the table editor. It expands the day
        /// rows, adds one copy of the sheet per tab when there are several tabs, then fills either
        /// the single sheet from the screen grids or each copy after reloading its point. The
        /// copies are reached at index i+2 and two sheets are deleted at index 0, so the layout
        /// assumes the template opens with two sheets ahead of the copies.
        /// </summary>
        public void ToExcel()
        {
            PrepareExcelWork();
            if (string.IsNullOrEmpty(templateFile))
                return;

            //Открываем шаблон
            FileInfo templateFileInfo = new FileInfo(templateFile);
            FileInfo newFile = new FileInfo(ResFileName);
            ExcelPackage excelPackage = new ExcelPackage(templateFileInfo);
            //создаем нужное количество страниц

            ExcelWorksheet sheet = excelPackage.Workbook.Worksheets[0];
            sheet.Name = "aa";


            // The day count is inclusive: a range from the 1st to the 3rd gives 2 days of
            // difference, plus 1, so 3. Convert.ToInt32 rounds a fractional TotalDays.
            var dayscount = Convert.ToInt32((dtParamEnd.Value - dtParamBeg.Value).TotalDays) + 1;

            for (int i = 1; i < dayscount; i++)
            {
                // With 3 days the loop runs twice. Each pass inserts a row at 22 and copies row 21
                // (columns 1 to 11) into it, so rows 21 to 23 carry the day template and the
                // template rows below move down.
                sheet.InsertRow(22, 1);
                sheet.Cells[21, 1, 21, 11].Copy(sheet.Cells[22, 1]);
            }


            if (tabGroup.Pages.Count > 1)
            {
                for (int i = 0; i < tabGroup.Pages.Count; i++)
                {
                    excelPackage.Workbook.Worksheets.Add(tabGroup.Pages[i].Text, sheet);

                }
            }

            if (tabGroup.Pages.Count == 1)
            {
                excelPackage.Workbook.Worksheets[0].Name = tabGroup.Pages[0].Text;
                CopyDataGridstoExcel(excelPackage.Workbook.Worksheets[0], dayscount, 0);

            }
            else
            {
                for (int i = 0; i < tabGroup.Pages.Count; i++)
                {
                    // Selecting the tab raises tabGroup_SelectedPageChanged, which also reloads
                    // that point before the explicit call reloads it again for the copy.
                    tabGroup.SelectedIndex = i;
                    string fidfiders = tabGroup.SelectedPage.Tag.ToString();
                    RefreshGrd(fidfiders, null,false);

                    CopyDataGridstoExcel(excelPackage.Workbook.Worksheets[i + 2], dayscount, 0);
                }

                excelPackage.Workbook.Worksheets.Delete(0);
                excelPackage.Workbook.Worksheets.Delete(0);
            }

            excelPackage.SaveAs(newFile);
            var doc = ATableDocument.GetInstance();
            if (doc == null)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError + "!", ARM.Properties.CommonResource.mTableEditorErr);
                return;
            }
            // The table editor opens the saved result file; Release follows Show once the document
            // is handed over.
            doc.Create(ResFileName);
            doc.Show();
            doc.Release();

        }

        /// <summary>
        /// Writes a one-line runc.bat into the templates folder that calls the configured converter
        /// with --headless --convert-to pdf on ResFileName, using the startup folder as the output
        /// directory. It then runs the batch through ExecuteCommand, which waits for it to finish.
        /// Every path is quoted so that spaces survive.
        /// </summary>
        public string MakePDFFile()
        {
            string _batDir = Application.StartupPath + "\\" + @"Reports\Templates\" + "runc.bat";
            string _wrkDir = Application.StartupPath;
            using (StreamWriter sw = System.IO.File.CreateText(_batDir))
            {
                sw.WriteLine("\"" + Config.Instance.PDFConverterPath + "\" --headless --convert-to pdf \"" + ResFileName + "\" --outdir \"" + _wrkDir + "\"");
            }
            ExecuteCommand("\"" + _batDir + "\"");
            return Application.StartupPath + "\\" + ResFileName;
        }

        /// <summary>
        /// Supplies the export grid and report titles, always in the order Russian, English,
        /// Ukrainian. Only eType 1 with data-type index 1 asks for a fixed-width left column; every
        /// other case uses the quality-parameter titles. The exported grid is always gridParam.
        /// </summary>
        public override void GetDataToExcel(out DataGridView dataView, out List<string> reportNames, out bool useFixedColumn)
        {
            reportNames = new List<string>();
            if (eType == 1) // elec
            {
                if (cbParamType.SelectedIndex == 1) // electron
                {
                    reportNames.Add("Параметры эл. энергии");
                    reportNames.Add("Electric power parameters");
                    reportNames.Add("Параметри ел. енергії");
                    useFixedColumn = true; // левая колонка "дата" - фиксированная ширина
                }
                else // simple
                {
                    reportNames.Add("Параметры качества");
                    reportNames.Add("Quality parameters");
                    reportNames.Add("Параметри якості");
                    useFixedColumn = false; // левая колонка "дата" - обычная ширина
                }
            }
            else // non-elec
            {
                reportNames.Add("Параметры качества");
                reportNames.Add("Quality parameters");
                reportNames.Add("Параметри якості");
                useFixedColumn = false; // левая колонка "дата" - обычная ширина
            }
            dataView = gridParam;
        }

        /// <summary>
        /// When the base form's timed refresh is on, this locks the date controls and pins the
        /// range to today for the current date type. The end controls are also locked for the month
        /// type. For the month type in a 30-day month, the start becomes the 1st and the end the
        /// 30th.
        /// </summary>
        public override void AdjustDt()
        {
            // A chained assignment: every property listed receives the same value on the right.
            cbTypeParDate.Enabled
                = dtParamBeg.Enabled
                = btDelMonthB_Param.Enabled
                = btDelDayB_Param.Enabled
                = btAddDayB_Param.Enabled
                = btAddMonthB_Param.Enabled
                = !TimeRefreshChecked;
            dtParamEnd.Enabled
                = btDelMonthE_Param.Enabled
                = btDelDayE_Param.Enabled
                = btAddDayE_Param.Enabled
                = btAddMonthE_Param.Enabled
                = cbTypeParDate.SelectedIndex != (int)eTypePeriod.ptMonth && !TimeRefreshChecked;

            if (!cbTypeParDate.Enabled)
            {
                switch (cbTypeParDate.SelectedIndex)
                {
                    case (int)eTypePeriod.ptDay:
                        this.dtParamBeg.Value = DateTime.Now.Date;
                        break;
                    case (int)eTypePeriod.ptMonth:
                        dtParamBeg.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                        dtParamEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).Date;
                        break;
                    case (int)eTypePeriod.ptPeriod:
                        this.dtParamEnd.Value = DateTime.Now.Date;
                        break;
                    case (int)eTypePeriod.ptLastValue:
                        // Last-value mode is turned into day mode while timed refresh is on.
                        cbTypeParDate.SelectedIndex = (int)eTypePeriod.ptDay;
                        this.dtParamBeg.Value = DateTime.Now.Date;
                        // по хорошему тут просто задисэйбленные пикеры нужно было сделать, но проще написать 2 строчки
                        break;
                }
            }
        }
        #region Дата структуры

        /// <summary>
        /// Adapts the date panel to the chosen date type. Day and last-value show only the start
        /// picker by shrinking panDt to dtParamBeg's right edge plus 5 px (61+103+5 = 169). Period
        /// and month widen it to dtParamEnd's right edge plus 5 (221+103+5 = 329, the designer
        /// width).
        /// </summary>
        private void cbTypeParDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbTypeParDate.SelectedIndex)
            {
                case (int)eTypePeriod.ptDay:
                    labParBeg.Text = ARM.Properties.CommonResource.lblToDate;
                    this.dtParamEnd.Value = dtParamBeg.Value;
                    panDt.Width = dtParamBeg.Left + dtParamBeg.Width + 5;
                    break;

                case (int)eTypePeriod.ptMonth:
                    dtParamEnd.Enabled = btAddDayE_Param.Enabled = btAddMonthE_Param.Enabled = btDelMonthE_Param.Enabled = btDelDayE_Param.Enabled = false;
                    labParBeg.Text = ARM.Properties.CommonResource.lblMonthStart;
                    labParEnd.Text = ARM.Properties.CommonResource.lblMonthEnd;
                    panDt.Width = dtParamEnd.Left + dtParamEnd.Width + 5;
                    // Recomputes the month bounds right away rather than waiting for the next date
                    // change.
                    dtParamBeg_ValueChanged(null, null);
                    break;

                case (int)eTypePeriod.ptPeriod:
                    dtParamEnd.Enabled = true;
                    // The end shift buttons stay disabled while timed refresh is on, even though
                    // the end picker itself is enabled.
                    btAddDayE_Param.Enabled = btAddMonthE_Param.Enabled = btDelMonthE_Param.Enabled = btDelDayE_Param.Enabled = !TimeRefreshChecked;
                    labParBeg.Text = ARM.Properties.CommonResource.lblPeriodStart;
                    labParEnd.Text = ARM.Properties.CommonResource.lblPeriodEnd;
                    panDt.Width = dtParamEnd.Left + dtParamEnd.Width + 5;
                    break;
                case (int)eTypePeriod.ptLastValue:
                    labParBeg.Text = ARM.Properties.CommonResource.lblToDate;
                    // The start date becomes the date that getLastDataDate returns for the
                    // selected ids, and the end mirrors it.
                    dtParamBeg.Value = getLastDataDate(this.isGroupSelected() ? this.selGroupFiders : this.selFiders, DataType.Multim);
                    this.dtParamEnd.Value = dtParamBeg.Value;
                    panDt.Width = dtParamBeg.Left + dtParamBeg.Width + 5;
                    break;
            }
        }

        /// <summary>
        /// Wired to both pickers' ValueChanged. In day mode the end mirrors the start. In month
        /// mode the start snaps to the 1st and the end to the month's last day, so picking the 15th
        /// of a 30-day month gives the 1st and the 30th. Period mode leaves both dates free.
        /// </summary>
        private void dtParamBeg_ValueChanged(object sender, EventArgs e)
        {
            if (cbTypeParDate.SelectedIndex == (int)eTypePeriod.ptDay)
            {
                dtParamEnd.Value = dtParamBeg.Value;
                return;
            }

            if (cbTypeParDate.SelectedIndex == (int)eTypePeriod.ptMonth)
            {
                // Setting the start here re-enters this handler once. The second pass computes the
                // same values, and the pickers do not raise ValueChanged for an unchanged value,
                // so the recursion stops.
                dtParamBeg.Value = new DateTime(dtParamBeg.Value.Year, dtParamBeg.Value.Month, 1);
                dtParamEnd.Value = dtParamBeg.Value.AddMonths(1).AddDays(-1);
            }
        }

        /// <summary>
        /// Shared by the four start-date shift buttons. The date shift itself comes from each
        /// button's DateControl and DateOperation settings; this handler only leaves last-value
        /// mode by switching to day mode and moving the end one day past the start.
        /// </summary>
        private void btDelMonthB_Param_Click(object sender, EventArgs e)
        {
            if (this.cbTypeParDate.SelectedIndex == (int)eTypePeriod.ptLastValue)
            {
                this.cbTypeParDate.SelectedIndex = (int)eTypePeriod.ptDay;
                this.dtParamEnd.Value = dtParamBeg.Value.Date.AddDays(1);
            }

        }
        #endregion Дата структуры

        /// <summary>
        /// Resets the device characteristics grid to its labels and bare units, using the
        /// grid[column, row] indexer. It writes rows 0 to 4 and columns 0 to 3, so the Load handler
        /// must add the five rows first. RefreshGrd later writes values into columns 1 and 3 in
        /// place of the bare units.
        /// </summary>
        private void ClearSPGrid()
        {
            this.grdParamSH[0, 0].Value = "G1min =";
            this.grdParamSH[1, 0].Value = " м³/год";
            this.grdParamSH[2, 0].Value = "G2min= ";
            this.grdParamSH[3, 0].Value = " м³/год";


            this.grdParamSH[0, 1].Value = "G1max =";
            this.grdParamSH[1, 1].Value = " м³/год";
            this.grdParamSH[2, 1].Value = "G2max= ";
            this.grdParamSH[3, 1].Value = " м³/год";

            this.grdParamSH[0, 2].Value = "G1nom=";
            this.grdParamSH[1, 2].Value = " м³/год";
            this.grdParamSH[2, 2].Value = "G2nom= ";
            this.grdParamSH[3, 2].Value = " м³/год";

            this.grdParamSH[0, 3].Value = "ДУ1=";
            this.grdParamSH[1, 3].Value = " мм";
            this.grdParamSH[2, 3].Value = "ДУ2=";
            this.grdParamSH[3, 3].Value = " мм";

            this.grdParamSH[0, 4].Value = "ΔT =";
            this.grdParamSH[1, 4].Value = " °C";
            this.grdParamSH[2, 4].Value = "Д.пов. =";
            this.grdParamSH[3, 4].Value = " ";
        }

        /// <summary>
        /// Sets both dates to today and day mode, then adds the fixed rows the other methods index
        /// into: 2 in grdPokaz (start and end readings), 5 in grdParamSH and 2 header rows in
        /// grdDataViewTop. Finally it clears the data labels.
        /// </summary>
        private void fViewEnergyParams_Load(object sender, EventArgs e)
        {
            this.dtParamBeg.Value = DateTime.Today.Date;
            this.dtParamEnd.Value = DateTime.Today.Date;
            // This runs after the dates are set, so the day-mode handler copies an already valid
            // start into the end.
            this.cbTypeParDate.SelectedIndex = (int)eTypePeriod.ptDay;
            this.dtParamBeg.CalendarTodayDate = DateTime.Today;
            this.dtParamEnd.CalendarTodayDate = DateTime.Today;

            this.grdPokaz.Rows.Add();
            this.grdPokaz.Rows.Add();

            this.grdParamSH.Rows.Add();
            this.grdParamSH.Rows.Add();
            this.grdParamSH.Rows.Add();
            this.grdParamSH.Rows.Add();
            this.grdParamSH.Rows.Add();

            ClearSPGrid();


            this.grdDataViewTop.AutoGenerateColumns = false;
            this.grdDataViewTop.Rows.Add();
            this.grdDataViewTop.Rows.Add();
            this.grdDataViewTop[2, 1].Value = "V3";
            this.grdDataViewTop[3, 1].Value = "V3";

            this.lbSerNum.Text = "";
            this.lbTypeSh.Text = "";
            this.lbSpoj.Text = "";
            this.lbOsobRah.Text = "";
        }

        /// <summary>
        /// Persists Config.Instance when the form closes.
        /// </summary>
        private void fViewEnergyParams_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.Instance.Save();
        }

        /// <summary>
        /// Any change of data type reloads through the base form's RefreshData.
        /// </summary>
        private void cbParamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// Rewraps a header to fit its new width. The first change stores the unwrapped header in
        /// HeaderCell.Tag, so every later rewrap starts from the original text rather than from an
        /// already wrapped one. At about 7 px per character, a 120 px column wraps at 17
        /// characters.
        /// </summary>
        private void gridParam_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Многострочность заголовків==========
            if (e.Column.HeaderCell.Tag == null) e.Column.HeaderCell.Tag = e.Column.HeaderText; // Запоминаем заголовок при первой смене ширины
            int wch = e.Column.Width / 7; // Вычисляем ширину в знаках (семаков)
            e.Column.HeaderText = WordWrap(e.Column.HeaderCell.Tag.ToString(), wch);
        }// gridParam_ColumnWidthChanged

        /// <summary>
        /// перенос текста
        /// </summary>
        /// <param name="str"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private static string WordWrap(string str, int width)
        {
            // Lays out Explode's tokens greedily. A token that would overflow starts a new line
            // when the current line has text, and a word longer than width is cut into width-1
            // characters plus a hyphen per line. With width 5, "Heat meter reading" becomes the
            // lines "Heat ", "meter", "read-" and "ing". A width of 1 or less disables cutting.
            string[] words = Explode(str, new char[] { ' ' });

            int curLineLength = 0;
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < words.Length; i += 1)
            {
                string word = words[i];
                // If adding the new word to the current line would be too long,
                // then put it on a new line (and split it up if it's too long).
                if (curLineLength + word.Length > width)
                {
                    // Only move down to a new line if we have text on the current line.
                    // Avoids situation where wrapped whitespace causes emptylines in text.
                    if (curLineLength > 0)
                    {
                        strBuilder.Append(System.Environment.NewLine);
                        curLineLength = 0;
                    }

                    // If the current word is too long to fit on a line even on it's own then
                    // split the word up.
                    while (width > 1 && word.Length > width)
                    {
                        strBuilder.Append(word.Substring(0, width - 1) + "-");
                        word = word.Substring(width - 1);

                        strBuilder.Append(System.Environment.NewLine);
                    }

                    // Remove leading whitespace from the word so the new line starts flush to the left.
                    word = word.TrimStart();
                }
                strBuilder.Append(word);
                curLineLength += word.Length;
            }

            return strBuilder.ToString();
        }

        private static string[] Explode(string str, char[] splitChars)
        {
            // Splits on the given characters and keeps them. Whitespace becomes a token of its
            // own, and any other split character stays attached to the word before it, so "a b"
            // gives "a", " ", "b". Two spaces in a row produce an empty word between them.
            List<string> parts = new List<string>();
            int startIndex = 0;
            while (true)
            {
                int index = str.IndexOfAny(splitChars, startIndex);

                if (index == -1)
                {
                    parts.Add(str.Substring(startIndex));
                    return parts.ToArray();
                }

                string word = str.Substring(startIndex, index - startIndex);
                char nextChar = str.Substring(index, 1)[0];
                // Dashes and the likes should stick to the word occuring before it. Whitespace doesn't have to.
                if (char.IsWhiteSpace(nextChar))
                {
                    parts.Add(word);
                    parts.Add(nextChar.ToString());
                }
                else
                {
                    parts.Add(word + nextChar);
                }

                startIndex = index + 1;
            }
        }

        /// <summary>
        /// Fills the statement for one point id, either on screen or, with isExel, into sheet. It
        /// writes the start and end readings, running hours, meter identity, node parameters of the
        /// point and of its meter, and the daily table with average and sum rows. grdDataView rows
        /// are added in both modes, because the row count also gives the sheet row (day n goes to
        /// row 20+n). On screen it needs a selected tab page.
        /// </summary>
        private void RefreshGrd(string lidfiders, OfficeOpenXml.ExcelWorksheet sheet,bool isExel)
        {
            DataTable dt;

            if (!isExel && this.tabGroup.SelectedPage == null)
                return;

            int StartRow = 0;

            if (isExel)
            {
                sheet.Cells[StartRow + 4, 1].Value = dtParamBeg.Value.ToString("d");
                // The end reading row shows the day after the end date, matching the exclusive
                // upper bound end+1.
                sheet.Cells[StartRow + 5, 1].Value = dtParamEnd.Value.AddDays(1).ToString("d");
                sheet.Cells[StartRow + 4, 2].Value = sheet.Cells[StartRow + 4, 3].Value = sheet.Cells[StartRow + 4, 4].Value = "-";
                sheet.Cells[StartRow + 5, 2].Value = sheet.Cells[StartRow + 5, 3].Value = sheet.Cells[StartRow + 5, 4].Value = "-";
            }
            else
            {
                this.grdPokaz[0, 0].Value = dtParamBeg.Value.ToString("d");
                this.grdPokaz[0, 1].Value = dtParamEnd.Value.AddDays(1).ToString("d");
                this.grdPokaz[1, 0].Value = this.grdPokaz[2, 0].Value = this.grdPokaz[3, 0].Value = this.grdPokaz[1, 1].Value = this.grdPokaz[2, 1].Value = this.grdPokaz[3, 1].Value = "-";

            }

            // Tries the d_autoread codes first. If any row is found (f set), it stops; otherwise
            // it tries the d_quality codes. For each source, j 0 is the start date and j 1 the end
            // date, taking the earliest timestamp in [date, date + HeatAutoreadRange hours). With
            // a range of 2, only readings from midnight to before 02:00 count.
            bool f = false;
            for (int i = 1; i <= 2; i++)
            {
                for (int j = 0; j <= 1; j++)
                {
                    DateTime dt1 = j == 0 ? dtParamBeg.Value : dtParamEnd.Value;
                    DateTime dt2 = dt1.AddHours(Config.Instance.HeatAutoreadRange);

                    if (i == 1)
                        Sql = @"select dr as idparam, zn1 as val from d_autoread a
                                where  dr in (4740,4741,4743, 4745) and idfiders in ({0}) and dt = (select min(dt) from d_autoread where idfiders={0} and dt>={1} and dt<{2}) order by dt,dr";
                    else
                        Sql = @"select idparam,val from d_quality a where idparam in (4710,4711,4713,4715) 
                            and idfiders in ({0}) and dt = (select min(dt) from d_quality where idfiders={0} and dt>={1} and dt<{2} and idparam in (4710,4711,4713,4715)) order by dt,idparam";

                    // The lower bound is formatted as a date and the upper as a date-time, because
                    // dt2 carries hours. The fourth argument has no placeholder in these queries.
                    Sql = string.Format(Sql, lidfiders, MainVar.DateToDateFormat(dt1), MainVar.DateToDateTimeFormat(dt2), MainVar.FuncPrefix);
                    dt = mx.ExecQry(Sql);
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            int col = 0;
                            int idParam = Convert.ToInt32(dr["idparam"]);
                            double val = Convert.ToDouble(dr["val"]);
                            
                            if (i == 1)
                            {
                                // Codes map to grdPokaz columns 1, 2 and 3, whose headers are V1,
                                // V2 and Q. Codes 4743 and 4745 share column 3, so the later one
                                // in dt, dr order wins.
                                if (idParam == 4740)
                                    col = 1;
                                else if (idParam == 4741)
                                    col = 2;
                                else if (idParam == 4743 || idParam == 4745)
                                    col = 3;
                                if (isExel)
                                    sheet.Cells[StartRow + 4 + j, 2 + col].Value = String.Format("{0:f3}", val);
                                else
                                    this.grdPokaz[col, j].Value = String.Format("{0:f3}", val);

                                f = true;
                            }
                            else if (i == 2)
                            {
                                // Both members of each listed code pair map to the same column,
                                // and the 4713 and 4715 groups both write column 3. Whichever row
                                // comes later in idparam order is the value left in that cell.
                                if (idParam == 4710 || idParam == 4770)
                                    col = 1;
                                else if (idParam == 4711 || idParam == 4771)
                                    col = 2;
                                else if (idParam == 4713 || idParam == 4773)
                                    col = 3;
                                else if (idParam == 4715 || idParam == 4775)
                                    col = 3;

                                if (isExel)
                                    sheet.Cells[StartRow + 4 + j, 2 + col].Value = String.Format("{0:f3}", val);
                                else
                                    this.grdPokaz[col, j].Value = String.Format("{0:f3}", val);
                            }
                        }
                    }
                }
                if (f) // если нашли с первой попытки - выходим. дальше не ищем...
                {
                    break;
                }
            }

            // Running hours are the span from the start to the day after the end: one day gives
            // "24.00" and three days "72.00".
            if (isExel)
                sheet.Cells[5, 6].Value = String.Format("{0:f2}", (dtParamEnd.Value.AddDays(1) - dtParamBeg.Value).TotalHours);
            else
                this.grdPokaz[4, 1].Value = String.Format("{0:f2}", (dtParamEnd.Value.AddDays(1) - dtParamBeg.Value).TotalHours);


            // input fider params
            if (!isExel)
            this.lbZagData.Text = "з " + dtParamBeg.Value.ToString("d") + " по " + dtParamEnd.Value.ToString("d");

            // The labels are blanked first, so a point without a meter row does not keep the
            // previous point's values.
            this.lbSerNum.Text = "";
            this.lbTypeSh.Text = "";
            this.lbAdres.Text = "";
            this.lbOsobRah.Text = "";


            // Joins the meter still in service (dt_end is null) and prefers the user-defined type
            // name over the basic one. Only the first returned row is used.
            Sql = @"select f.idfiders, m.serial, coalesce(u.nametype,t.nametypeschet) as nametypeschet, f.namefider, f.eiccode from t_fiders f
join t_schet m on m.idfiders = f.idfiders and m.dt_end is null
left join sp_typeschet t on t.idtypeschet = m.idtypeschet
left join sp_usertypeschet u on u.idbasictype = m.idtypeschet and u.idsubtype = m.idsubtypeschet
where f.idfiders in ({0})";
            dt = mx.ExecQry(Sql, lidfiders);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (isExel)
                    sheet.Cells[StartRow + 3, 11].Value = dt.Rows[0]["serial"].ToString();
                else
                    this.lbSerNum.Text = dt.Rows[0]["serial"].ToString();

                if (isExel)
                    sheet.Cells[StartRow + 3, 9].Value = dt.Rows[0]["nametypeschet"].ToString();
                else
                    this.lbTypeSh.Text = dt.Rows[0]["nametypeschet"].ToString();

                if (isExel)
                    sheet.Cells[StartRow + 1, 4].Value = dt.Rows[0]["eiccode"].ToString();
                else
                    this.lbOsobRah.Text = dt.Rows[0]["eiccode"].ToString();
            }
            // The account and load fields are reset here; the FIDER node pass below refills any of
            // them whose parameter exists.
            if (isExel)
                sheet.Cells[StartRow + 1, 4].Value = "";
            else
                this.lbOsobRah.Text = "";

            if (isExel)
                sheet.Cells[StartRow + 7, 3].Value = "";
            else
                this.lbloads_2.Text = "";

            if (isExel)
                sheet.Cells[StartRow + 8, 3].Value = "";
            else
                this.lbloads_3.Text = "";

            if (isExel)
                sheet.Cells[StartRow + 9, 3].Value = "";
            else
                this.lbloads_4.Text = "";

            if (isExel)
                sheet.Cells[StartRow + 10, 3].Value = "";
            else
                this.lbloads_1.Text = "";

            if (isExel)
                sheet.Cells[StartRow + 15, 3].Value = "";
            else
                this.lbSpoj.Text = "";

            // Reads the parameters of the tree node that references this point, and each
            // paramdenom is routed to its label or sheet cell.
            Sql = @"select * from t_conftree t left join t_nodeparam p on t.idnode=p.idnode
                where objref={0} and typedenom='FIDER'";

            dt = mx.ExecQryNE(Sql, lidfiders, MainVar.FuncPrefix);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string paramDenom = dr["paramdenom"].ToString();
                    string paramVal = dr["paramval"].ToString();

                    if (paramDenom == "HEAT_PA")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 1, 4].Value = paramVal;
                        else
                            this.lbOsobRah.Text = paramVal;
                    }
                    if (paramDenom == "loads_2")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 7, 3].Value = paramVal;
                        else
                            this.lbloads_2.Text = paramVal;
                    }
                    if (paramDenom == "loads_3")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 8, 3].Value = paramVal;
                        else
                            this.lbloads_3.Text = paramVal;
                    }
                    if (paramDenom == "loads_4")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 9, 3].Value = paramVal;
                        else
                            this.lbloads_4.Text = paramVal;
                    }
                    if (paramDenom == "loads_1")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 10, 3].Value = paramVal;
                        else
                            this.lbloads_1.Text = paramVal;
                    }
                    if (paramDenom == "HEAT_OWNER")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 15, 3].Value = paramVal;
                        else
                            this.lbSpoj.Text = paramVal;
                    }
                    if (paramDenom == "ADDR")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 16, 3].Value = paramVal;
                        else
                            this.lbAdres.Text = paramVal;
                    }
                    

                }
            }

            // Reads the parameters of the METER node that the prefixed fgetidschet function
            // returns for the point and the start date.
            Sql = @"select * from t_conftree t left join t_nodeparam p on t.idnode=p.idnode
                where objref={1}fgetidschet({0},{2}) and typedenom='METER'";

            dt = mx.ExecQryNE(Sql, lidfiders, MainVar.FuncPrefix, MainVar.DateToDateFormat(dtParamBeg.Value));
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string paramDenom = dr["paramdenom"].ToString();
                    string paramVal = dr["paramval"].ToString();

                    if (paramDenom == "HEAT_G1min")
                    {
                        if (isExel)
                            sheet.Cells[StartRow +4, 9].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[1, 0].Value = paramVal + " м³/год";
                    }

                    if (paramDenom == "HEAT_G1max")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 5, 9].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[1, 1].Value = paramVal + " м³/год";
                    }
                    if (paramDenom == "HEAT_G2min")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 4, 11].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[3, 0].Value = paramVal + " м³/год";
                    }
                    if (paramDenom == "HEAT_G2max")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 5, 11].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[3, 1].Value = paramVal + " м³/год";
                    }
                    if (paramDenom == "HEAT_G1nom")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 6, 9].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[1, 2].Value = paramVal + " м³/год";
                    }
                    if (paramDenom == "HEAT_G2nom")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 6, 11].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[3, 2].Value = paramVal + " м³/год";
                    }
                    if (paramDenom == "HEAT_DU1")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 7, 9].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[1, 3].Value = paramVal + " м³/год";
                    }
                    if (paramDenom == "HEAT_DU2")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 7, 11].Value = paramVal + " м³/год";
                        else
                            this.grdParamSH[3, 3].Value = paramVal + " м³/год";

                    }

                    if (paramDenom == "HEAT_T")
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 8, 9].Value = paramVal + " °C";
                        else
                            this.grdParamSH[1, 4].Value = paramVal + " °C";

                    }

                    DateTime dr101;
                    // HEAT_D must parse exactly in the MainVar.cDTime format; it is reshown in
                    // MainVar.cDT. A value that does not parse leaves the cell as it was.
                    if (paramDenom == "HEAT_D" && DateTime.TryParseExact(paramVal, MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out dr101))
                    {
                        if (isExel)
                            sheet.Cells[StartRow + 8, 11].Value = dr101.ToString(MainVar.cDT);
                        else
                            this.grdParamSH[3, 4].Value = dr101.ToString(MainVar.cDT);
                    }

                }
            }



            //grid with calculated data
            this.grdDataView.Rows.Clear();
            string s;
            // Fills placeholder {5}: on a database of type "MS" the series value is read through
            // .IntValue, otherwise the bare i is used.
            if (MainVar.cDB_TYPE == "MS") s = ".IntValue"; else s = "";

            // A calendar of days (start + i - 1 for i from 1 to N) left-joined to per-day
            // aggregates, so days with no data still produce a row with nulls. Temperatures are
            // averaged, volumes and Q summed, ErrCode maximised, and dTW, dV and Q fall back to
            // T1-T2, V1-V2 and Q1. For 3 days i runs 1, 2, 3, giving the start and the next two
            // days.
            Sql = @"select cast(t.dt as date) as dt, T1, T2,coalesce(dTW,T1-T2) as dTW, V1, V2,coalesce(dV,V1-V2) as dV,coalesce(Q,Q1) as Q, ErrCode from (select {1} + i{5} - 1 as dt from 
    {3}generate_series(1,{4},1) as i) t
    left join (select avg(val) as T1, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4731 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt on t.dt = tt.dt
    left join (select avg(val) as T2, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4732 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt1 on t.dt = tt1.dt
    left join (select avg(val) as dTW, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4733 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt2 on t.dt = tt2.dt
    left join (select sum(val) as V1, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4740 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt3 on t.dt = tt3.dt
    left join (select sum(val) as V2, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4741 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt4 on t.dt = tt4.dt
    left join (select sum(val) as dV, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4742 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt5 on t.dt = tt5.dt
    left join (select sum(val) as Q, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4745 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt6 on t.dt = tt6.dt
    left join (select sum(val) as Q1, cast(dt as date) as dt from d_gr g where g.idfiders in ({0}) and g.dr = 4743 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt7 on t.dt = tt7.dt
    left join (select max(val) as ErrCode, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4079 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt8 on t.dt = tt8.dt";

            // The day count {4} uses the date parts only, so a range from the 1st to the 3rd gives
            // 3.
            Sql = string.Format(Sql, lidfiders, MainVar.DateToDateFormat(dtParamBeg.Value),
                                MainVar.DateToDateFormat(dtParamEnd.Value.AddDays(1)), MainVar.FuncPrefix, (int)(dtParamEnd.Value.Date-dtParamBeg.Value.Date).TotalDays+1, s);



            dt = mx.ExecQry(Sql);
            if (dt != null && checkEmptyData(dt)) // проверяем, что с данными что-то есть иначе пихаем импульсы
            {
                Sql = @"select cast(t.dt as date) as dt, T1, T2,coalesce(dTW,T1-T2) as dTW, V1, V2,coalesce(dV,V1-V2) as dV,coalesce(Q,Q1) as Q, ErrCode from (select {1} + i{5} - 1 as dt from 
    {3}generate_series(1,{4},1) as i) t
    left join (select avg(val) as T1, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4761 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt on t.dt = tt.dt
    left join (select avg(val) as T2, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4762 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt1 on t.dt = tt1.dt
    left join (select avg(val) as dTW, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4763 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt2 on t.dt = tt2.dt
    left join (select sum(val) as V1, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4770 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt3 on t.dt = tt3.dt
    left join (select sum(val) as V2, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4771 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt4 on t.dt = tt4.dt
    left join (select sum(val) as dV, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4772 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt5 on t.dt = tt5.dt
    left join (select sum(val) as Q, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4775 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt6 on t.dt = tt6.dt
    left join (select sum(val) as Q1, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4773 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt7 on t.dt = tt7.dt
    left join (select max(val) as ErrCode, cast(dt as date) as dt from d_quality g where g.idfiders in ({0}) and g.idparam = 4079 and g.dt>={1} and g.dt<{2} group by cast(dt as date)) as tt8 on t.dt = tt8.dt";

                // Same calendar and placeholders as the first query; only the table and codes
                // differ.
                Sql = string.Format(Sql, lidfiders, MainVar.DateToDateFormat(dtParamBeg.Value),
                                    MainVar.DateToDateFormat(dtParamEnd.Value.AddDays(1)), MainVar.FuncPrefix, (int)(dtParamEnd.Value.Date - dtParamBeg.Value.Date).TotalDays + 1, s);

                dt = mx.ExecQry(Sql);

            }

            // всё что отсюда и ниже для того, чтобы результирующие колонки числа в начале всегда выравнивал по центру.
            this.grdDataView.Columns["colT1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.grdDataView.Columns["colT2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.grdDataView.Columns["coldT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.grdDataView.Columns["colV1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.grdDataView.Columns["colV2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.grdDataView.Columns["coldV"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Averages count only the days that had a value: T1 readings of 60, none and 70
            // average to 65.00, not 43.33.
            if (dt != null)
            {
                double T1 = 0, T2 = 0, dT = 0, V1 = 0, V2 = 0, dV = 0, Q = 0;
                int nT1 = 0, nT2 = 0, ndT=0, nV1 = 0, nV2 = 0, ndV = 0, nQ=0 ;
                foreach (DataRow dr in dt.Rows)
                {
                    DateTime dr1 = Convert.ToDateTime(dr["dt"]);

                        // The new row's count is also the day number: the first day writes "1"
                        // into column 1 and lands on sheet row 21.
                        this.grdDataView.Rows.Add();

                        if (isExel)
                            sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 1].Value = this.grdDataView.Rows.Count.ToString();
                        else
                            this.grdDataView[0, this.grdDataView.Rows.Count - 1].Value = this.grdDataView.Rows.Count.ToString();

                        if (isExel)
                            sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 2].Value = dr1.ToString("d");
                        else
                            this.grdDataView[1, this.grdDataView.Rows.Count - 1].Value = dr1.ToString("d");

                        if (!(dr["T1"] is System.DBNull))
                        {
                            if (isExel)
                                sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 3].Value = String.Format("{0:f2}", dr["T1"]);
                            else
                                this.grdDataView[2, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f2}", dr["T1"]);
                            T1 += Convert.ToDouble(dr["T1"]);
                            nT1++;
                        }
                        if (!(dr["T2"] is System.DBNull))
                        {
                            if (isExel)
                                sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 4].Value = String.Format("{0:f2}", dr["T2"]);
                            else
                                this.grdDataView[3, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f2}", dr["T2"]);
                            T2 += Convert.ToDouble(dr["T2"]);
                            nT2++;
                        }

                        if (!(dr["dTW"] is System.DBNull))
                        {
                            if (isExel)
                                sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 5].Value = String.Format("{0:f2}", dr["dTW"]);
                            else
                                this.grdDataView[4, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f2}", dr["dTW"]);
                            dT += Convert.ToDouble(dr["dTW"]);
                            ndT++;
                        }

                        if (!(dr["V1"] is System.DBNull))
                        {
                            if (isExel)
                                sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 6].Value = String.Format("{0:f3}", dr["V1"]);
                            else
                                this.grdDataView[5, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", dr["V1"]);
                            V1 += Convert.ToDouble(dr["V1"]);
                            nV1++;
                        }
                        if (!(dr["V2"] is System.DBNull))
                        {
                            if (isExel)
                                sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 7].Value = String.Format("{0:f3}", dr["V2"]);
                            else
                                this.grdDataView[6, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", dr["V2"]);
                            V2 += Convert.ToDouble(dr["V2"]);
                            nV2++;
                        }

                        if (!(dr["dV"] is System.DBNull))
                        {
                            if (isExel)
                                sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 8].Value = String.Format("{0:f3}", dr["dV"]);
                            else
                                this.grdDataView[7, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", dr["dV"]);
                            dV += Convert.ToDouble(dr["dV"]);
                            ndV++;
                        }

                        if (!(dr["Q"] is System.DBNull))
                        {
                            if (isExel)
                                sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 9].Value = String.Format("{0:f3}", dr["Q"]);
                            else
                                this.grdDataView[8, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", dr["Q"]);
                            Q += Convert.ToDouble(dr["Q"]);
                            nQ++;
                        }

                        // The error code is written to the grid, not to the sheet.
                        if (!(dr["ErrCode"] is System.DBNull))
                        {
                            this.grdDataView[9, this.grdDataView.Rows.Count - 1].Value = String.Format("{0}", dr["ErrCode"]);
                        }
                 
                }

                // The average row follows the days, and only columns that had at least one value
                // get an entry.
                this.grdDataView.Rows.Add();
                this.grdDataView[1, this.grdDataView.Rows.Count - 1].Value = Properties.CommonResource.mGridAvg + ":";
                if (nT1 > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 3].Value = String.Format("{0:f2}", T1 / nT1);
                    else
                        this.grdDataView[2, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f2}", T1 / nT1);
                }
                if (nT2 > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 4].Value = String.Format("{0:f2}", T2 / nT2);
                    else
                        this.grdDataView[3, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f2}", T2 / nT2);
                }
                if (ndT > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 5].Value = String.Format("{0:f2}", dT / ndT);
                    else
                        this.grdDataView[4, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f2}", dT / ndT);
                }
                if (nV1 > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 6].Value = String.Format("{0:f3}", V1 / nV1);
                    else
                        this.grdDataView[5, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", V1 / nV1);
                }
                if (nV2 > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 7].Value = String.Format("{0:f3}", V2 / nV2);
                    else
                        this.grdDataView[6, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", V2 / nV2);
                }
                if (ndV > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 8].Value = String.Format("{0:f3}", dV / ndV);
                    else
                        this.grdDataView[7, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", dV / ndV);
                }
                if (nQ > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 9].Value = String.Format("{0:f3}", Q / nQ);
                    else
                        this.grdDataView[8, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", Q / nQ);
                }

                // The sum row totals volumes and Q only; temperatures have no sum.
                this.grdDataView.Rows.Add();
                this.grdDataView[1, this.grdDataView.Rows.Count - 1].Value = Properties.CommonResource.lblSum + ":";
                if (nV1 > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 6].Value = String.Format("{0:f3}", V1);
                    else
                        this.grdDataView[5, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", V1);
                }
                if (nV2 > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 7].Value = String.Format("{0:f3}", V2);
                    else
                        this.grdDataView[6, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", V2);
                }
                if (ndV > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 8].Value = String.Format("{0:f3}", dV);
                    else
                        this.grdDataView[7, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", dV);
                }
                if (nQ > 0)
                {
                    if (isExel)
                        sheet.Cells[21 + this.grdDataView.Rows.Count - 1, 9].Value = String.Format("{0:f3}", Q);
                    else
                        this.grdDataView[8, this.grdDataView.Rows.Count - 1].Value = String.Format("{0:f3}", Q);
                }
            }



        }


        /// <summary>
        /// Decides whether the first daily query returned nothing usable. It returns true for a
        /// null or empty table, or when no row has a value in any of the seven value columns
        /// (ErrCode is not checked). It returns false on the first non-null value, or when the row
        /// access throws, which keeps the first result.
        /// </summary>
        private bool checkEmptyData(DataTable tbl)
        {
            if (tbl == null)
                return true;

            try
            {
                foreach (DataRow dr in tbl.Rows)
                {
                    if (!(dr["T1"] is System.DBNull))
                    {
                        return false;
                    }

                    if (!(dr["T2"] is System.DBNull))
                    {
                        return false;
                    }

                    if (!(dr["dTW"] is System.DBNull))
                    {
                        return false;
                    }

                    if (!(dr["V1"] is System.DBNull))
                    {
                        return false;
                    }

                    if (!(dr["V2"] is System.DBNull))
                    {
                        return false;
                    }

                    if (!(dr["dV"] is System.DBNull))
                    {
                        return false;
                    }

                    if (!(dr["Q"] is System.DBNull))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds one sheet per selected point from the template, fills each through RefreshGrd in
        /// Excel mode, saves the result and converts it to PDF. The template sheet gets one row per
        /// day, as in ToExcel, before it is copied, so every copy inherits the expanded layout.
        /// </summary>
        private void CreateShablonsPDF()
        {
            this.PrepareExcelWork();
            if (string.IsNullOrEmpty(templateFile))
                return;

            int days;

            //Открываем шаблон
            FileInfo templateFileInfo = new FileInfo(templateFile);
            FileInfo newFile = new FileInfo(ResFileName);
            ExcelPackage excelPackage = new ExcelPackage(templateFileInfo);
            //создаем нужное количество страниц

            ExcelWorksheet sheet = excelPackage.Workbook.Worksheets[0];

            sheet.Name = "aa";


            days = Convert.ToInt32((dtParamEnd.Value - dtParamBeg.Value).TotalDays) + 1;


            for (int i = 1; i < days; i++)
            {
                sheet.InsertRow(22, 1);
                sheet.Cells[21, 1, 21, 11].Copy(sheet.Cells[22, 1]);
            }

            string lidfiders = this.isGroupSelected() ? this.selGroupFiders : this.selFiders;
            lfiders = lidfiders.Split(new char[] { ',' }).ToList();

            // More than 253 ids stop the export with a message.
            if (lfiders.Count > 253)
            {
                MessageBox.Show("В вибраному вузлі більше 255 точок обліку. Експорт неможливий!",Properties.CommonResource.cError);
                return;
            }


            int cc = 0;

            foreach (string f in lfiders)
            {
                string path = "";
                path = mx.GetStringNE(@"select namefider from t_fiders where idfiders={0}", f);
                // A point without a name gets the sheet name PageN, where N is its position in the
                // list.
                if (path.Length < 1)
                    path = "Page"+ cc.ToString();

                // If adding the sheet under the point name throws, the copy is added as PageN
                // instead.
                try
                {

                    excelPackage.Workbook.Worksheets.Add(path, sheet);
                }
                catch
                {
                    excelPackage.Workbook.Worksheets.Add("Page" + cc.ToString(), sheet);

                }
                
                // Copies start at index 2, because the two sheets opened from the template stay at
                // 0 and 1 until they are deleted below.
                RefreshGrd(f, excelPackage.Workbook.Worksheets[cc + 2],true);
                cc++;
            }

            if (cc > 0)
            {
                excelPackage.Workbook.Worksheets.Delete(0);
                excelPackage.Workbook.Worksheets.Delete(0);
            }

            excelPackage.SaveAs(newFile);

            MakePDFFile();
        }
        /// <summary>
        /// Refresh button. It refuses when the list from the previous refresh has more than five
        /// points. Otherwise it rebuilds the tabs, resets the characteristics grid and reloads the
        /// point of the selected tab.
        /// </summary>
        private void kryptonButton1_Click(object sender, EventArgs e)
        {

            if (lfiders.Count > 5)
            {
                MessageBox.Show(string.Format("{0},  {1} {2}", string.Format(ARM.Properties.CommonResource.logMeterSelected, lfiders.Count), ARM.Properties.CommonResource.msgMoreThan, 5), ARM.Properties.CommonResource.cError);
                return;
            }

           RefreshSelectedInfo();
           ClearSPGrid();
           this.RefreshGrd(tabGroup.SelectedPage.Tag.ToString(), null,false);
        }


        private void grdData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The designer wires this handler, grdDataView_CellFormatting and kryptonLabel13_Paint;
        /// their bodies are empty, so default drawing and formatting apply.
        /// </summary>
        private void kryptonDataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        private void grdDataView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            
        }

        private void kryptonLabel13_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Loads the point whose id is stored in the newly selected page's Tag. While pages are
        /// being cleared and no page is selected, nothing happens.
        /// </summary>
        private void tabGroup_SelectedPageChanged(object sender, EventArgs e)
        {
            if (tabGroup.SelectedPage != null)
            {

                this.RefreshGrd(tabGroup.SelectedPage.Tag.ToString(), null, false);
            }

        }

        /// <summary>
        /// PDF export runs only when the configured converter file exists; otherwise it names the
        /// missing path. A wait cursor is shown during the export.
        /// </summary>
        private void kryptonButton2_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            
            if (System.IO.File.Exists(Config.Instance.PDFConverterPath))
            {
                CreateShablonsPDF();
            }
            else
            {
                MessageBox.Show("Не знайдено pdf конвертер зашляхом:" + Config.Instance.PDFConverterPath, ARM.Properties.CommonResource.cError);
            }

            this.Cursor = Cursors.Default;
        }
    }
}
