/*
 * Supplies this chart view's overrides of the base view form. A refresh sets up controls and the
 * zone list, rebuilds the feeder lists, then redraws the chart by calling the click handler of the
 * chart-type button. Shared fields (selFiders, selFidersAll, selNodesDop, showDupl) are filled
 * before drawing. The remaining members build the print title from the chosen interval and period,
 * set the grid font and dates, and hand the grid to printing and Excel export.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System.Drawing.Printing;
using ARM.Properties;

using ZedGraph;

namespace ARM
{
    public partial class fViewGr : fBaseViewForm
    {
        public override void RefreshGraphData()
        {
            AdjustControls();
            LoadZone(cbZoneSut.ComboBox, false);
            // Must run before the redraw below, because the drawing reads selFidersAll and
            // selNodesDop.
            getAllFiderStr();
            // The handlers are called with null sender and args, so they must not use either; a
            // graph type outside these three cases redraws nothing.
            switch (GetGraphType())
            {
                case GraphType.Lines:
                    btGr1_Click(null, null);
                    break;
                case GraphType.Bars:
                    btGr2_Click(null, null);
                    break;
                case GraphType.Pie:
                    btGr3_Click(null, null);
                    break;
            }

        }

        //если выбрана опция показывать скрытые дубли при построении таблицы или графиков,
        //то составляем дополнительную строку с номерами резервных фидеров, иначе просто копируем список фидеров из основного параметра
        void getAllFiderStr()
        {
            // Reset on every call so IDs from an earlier selection never carry over.
            selNodesDop = "";
            showDupl = Config.Instance.ShowDupl;
            if (showDupl)
            {
                selFidersAll = selFiders;//есть в списке и основные и резервные
                string s = viewF.GetSelectedNodes(viewF.TreeFider);
                if (s == "") 
                    selFidersAll = selFiders;
                else
                {
                    // Reads the backup and reserve feeder numbers stored as node parameters of the
                    // selected tree nodes.
                    string selStr = string.Format(@"select distinct paramval from t_nodeparam where paramval<>'' 
and paramdenom in ('BACKUP_FIDER','RESERVE_FIDER') and idnode in ({0})", s);
                    try
                    {
                        mx.ExecQry(ds, "tblReserve", selStr);
                        foreach (DataRow dr in ds.Tables["tblReserve"].Rows)
                        {
                            if (dr["paramval"].ToString() != "" && dr["paramval"].ToString() != null)
                            {
                                // Example: selFiders "5,7" with reserve values "12" and "15" gives
                                // "5,7,12,15"; selNodesDop gets ",id12,id15" with a leading comma,
                                // so callers append it directly to an existing list.
                                selFidersAll += "," + dr["paramval"].ToString();
                                int idn = mx.GetNumberNE(@"select idnode from t_conftree where typedenom = 'FIDER' and objref = {0} ", dr["paramval"].ToString());
                                selNodesDop += "," + idn.ToString();
                            }
                        }
                    }
                    catch (Exception ) { }
                }
            }
            else
                selFidersAll = selFiders;
        }

        public override void SetGridFont()
        {
            if (!string.IsNullOrEmpty(Config.Instance.GridFont))
            {
                FontConverter cnv = new FontConverter();
                // The stored string must be in FontConverter's text format, or the conversion
                // throws.
                gridSut.StateCommon.DataCell.Content.Font = (Font)cnv.ConvertFromString(Config.Instance.GridFont);
            }
            else
                gridSut.StateCommon.DataCell.Content.Font = null; // Шрифт по умолчанию
        }

        protected override string GetPrintTitle()
        {
            string s;
            // An eType of 2 or more uses the load-report title and ignores the power/load and
            // interval buttons.
            if (eType >= 2)
                s = CommonResource.lblLoadReport;
            else
            {
                string s1;
                if (rbPower.Checked)
                    s1 = CommonResource.mPowerL;
                else
                    s1 = CommonResource.mLoadL;

                // The day title is the fallback when neither the 30-minute nor the hour button is
                // checked.
                if (rb30min.Checked)
                    s = CommonResource.lbl30MinReport + s1;
                else if (rb60min.Checked) //час
                    s = CommonResource.lblHourReport + s1;
                else//сутки
                    s = CommonResource.lblTechnicalReport + s1;
            }
            // Example: SutType 1 with a start date in March gives the month name and year; SutType
            // 2 and any other unlisted value give a from-to range.
            if (SutType == 0 || SutType == 3) //сутки
                s += CommonResource.lblOf + dtSutBeg.Value.ToString(MainVar.cDT);
            else if (SutType == 1) //набор за месяц
                s += CommonResource.lblOf + MainVar.GetMonthName(dtSutBeg.Value.Month) + " " + dtSutBeg.Value.Year.ToString();
            else if (SutType == 4) //Для выбранных дат
                s += CommonResource.lblForSetDates;
            else //с - по
                s += CommonResource.lblFrom + dtSutBeg.Value.ToString(MainVar.cDT) + CommonResource.lblTo + dtSutEnd.Value.ToString(MainVar.cDT);

            // The second title line lists the objects selected in the tree.
            s += "\r\n" + viewF.GetSelectedTreeObjectsName();
            return s;
        }

        public override void doPrintPreview()
        {
            // When another tab is open, preview does nothing.
            if (TCSut.SelectedPage == tabSutGr)
                zedGrSut.DoPrintPreview();
        }

        public override void AdjustDt()
        {
            SetDTValue();
            // Manual date editing is allowed only while timed refresh is off.
            cbTypeSutDt.Enabled = dtSutBeg.Enabled = btDelMonthB_GR.Enabled = btDelDayB_GR.Enabled =
            btAddMonthB_GR.Enabled = btAddDayB_GR.Enabled = !TimeRefreshChecked;

            // In month mode (SutType 1) the end date comes from the month, so its controls stay
            // disabled.
            dtSutEnd.Enabled = btDelMonthE_GR.Enabled = btDelDayE_GR.Enabled =
            btAddDayE_GR.Enabled = btAddMonthE_GR.Enabled = SutType != 1 && !TimeRefreshChecked;

            // Dates are editable, so the user's values are kept.
            if (cbTypeSutDt.Enabled) return;

            // With fixed dates or the info-screen view, dates are reset only after an error.
            if (Config.Instance.fixDT || viewF.scrInfoView)
                if (!isErr) return;

            // With fixDT set, this is skipped even after an error, so nothing is changed.
            if (!Config.Instance.fixDT)
                switch (SutType)
                {
                    case 0: dtSutBeg.Value = DateTime.Now.Date; break;
                    case 1:
                        dtSutBeg.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                        // Example: in a 30-day month, start becomes day 1 and end becomes day 30.
                        dtSutEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).Date;
                        break;
                    case 2: dtSutEnd.Value = DateTime.Now.Date; break;
                    case 3:
                        cbTypeSutDt.SelectedIndex = 0;//по сегодняшний день
                        dtSutBeg.Value = DateTime.Now.Date;
                        break;
                    case 4:
                        cbTypeSutDt.SelectedIndex = 0;//по сегодняшний день
                        dtSutBeg.Value = DateTime.Now.Date;
                        break;
                    case 5:
                        dtSutBeg.Value = DateTime.Now.Date;
                        break;
                }
        }

        /// <summary>
        /// Возвращает контрол на котором отображается статистика
        /// </summary>
        /// <returns>Контрол статистики</returns>
        protected override DataGridView GetCurrentGrid()
        {
            return gridSut;
        }

        /// <summary>
        /// Выгружает данные в Excel, если эта функция вызывается, значит необходимо выгрузить текущую вкладку
        /// на которой находится пользователь
        /// </summary>
        /// <param name="dataView">Отображаемый Grid</param>
        /// <param name="reportNames">Названия вкладок</param>
        /// <param name="useFixedColumn">Использовать фиксированные колонки, длля графиков это свойство всегда - false, так как графиков несколько</param>
        public override void GetDataToExcel(out DataGridView dataView, out List<string> reportNames, out bool useFixedColumn)
        {
            reportNames = null;
            dataView = gridSut;
            // There is one grid, so no tab names or fixed columns are passed.
            useFixedColumn = false;
        }
    }
}
