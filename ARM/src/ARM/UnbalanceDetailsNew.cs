/*
 * Shows a read-only grid of feeders or connections with their incoming and outgoing energy totals
 * for a node and date range, read from the database through the DM object passed to the
 * constructor. The Load and FormClosing handlers keep the form size, position, grid column widths
 * and the with-loss or without-loss choice in Config, so these survive between openings.
 * ShowDetails builds one of two SQL queries, runs it and fills the grid. The loss radio button's
 * state when ShowDetails is called decides which value columns are summed, and CellFormatting then
 * applies the configured number of decimal places to the two value columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public partial class UnbalanceDetailsNew : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private bool isByMeterages;
        /// <summary>
        /// A run of zeros as long as PrecisionGR, used as the fractional part of the cell format;
        /// with a precision of 3 it is "000".
        /// </summary>
        private string cellFormat = new string('0', Config.Instance.PrecisionGR);
        private DM dm;

        public UnbalanceDetailsNew(DM dm)
        {
            this.dm = dm;
            InitializeComponent();

            SetLang();
        }

        /// <summary>
        /// The saved size is used only when both dimensions are positive. When both saved
        /// coordinates are negative, the form is placed against the right edge of its owner's
        /// client area at a height of 50, so in that case it needs an Owner.
        /// </summary>
        private void UnbalanceDetailsNew_Load(object sender, EventArgs e)
        {
            //размеры формы
            if (Config.Instance.UnbalanceDetailsNewFormSize.Width > 0 && Config.Instance.UnbalanceDetailsNewFormSize.Height > 0)
                this.Size = Config.Instance.UnbalanceDetailsNewFormSize;

            //координаты формы
            Location = (Config.Instance.UnbalanceDetailsNewFormLocation.X < 0) && (Config.Instance.UnbalanceDetailsNewFormLocation.Y < 0)
                ? new System.Drawing.Point(Owner.ClientSize.Width - Width, 50)
                : Config.Instance.UnbalanceDetailsNewFormLocation;


            MainVar.RestoreGridColumnsWidth("uaDetailsNew", grdDetails);//Запоминать положение колонок таблицы =======

            // A stored value of 0 selects the with-loss option and any other value selects
            // without-loss; FormClosing writes back the same mapping.
            if (Config.Instance.TypeWithLoss==0)
            {
                rblossData.Checked = true;
            }
            else
            {
                rbNotloss.Checked = true;
            }
            

        }
        private void UnbalanceDetailsNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            Config.Instance.UnbalanceDetailsNewFormSize = this.Size;
            Config.Instance.UnbalanceDetailsNewFormLocation = this.Location;
            if(rblossData.Checked==true)
            {
                Config.Instance.TypeWithLoss = 0;
            }
            else
            {
                Config.Instance.TypeWithLoss = 1;
            }
            // Uses the same key as the restore call in Load, so widths saved here are the ones
            // restored the next time the form opens.
            MainVar.SaveGridColumnsWidth("uaDetailsNew", grdDetails);//Запоминать положение колонок таблицы ++++++++
        }

        /// <summary>
        /// Replaces the designer's fixed header and caption texts with resource strings. It runs
        /// from the constructor after InitializeComponent, because the controls do not exist before
        /// that call.
        /// </summary>
        public void SetLang()
        {
            Text = ARM.Properties.CommonResource.cDetails;
            colName.HeaderText = ARM.Properties.CommonResource.txtColName;
            colIn.HeaderText = ARM.Properties.CommonResource.cReception;
            colOut.HeaderText = ARM.Properties.CommonResource.cOut;
            colType.HeaderText = ARM.Properties.CommonResource.lblType;
            rblossData.Text = ARM.Properties.CommonResource.lblWithLoss;
            rbNotloss.Text = ARM.Properties.CommonResource.lblWithoutLoss;
            gbTop.Text = ARM.Properties.CommonResource.txtDataForAnalis;
        }

        /// <summary>
        /// Вывод данных в окно деталей для сальдо
        /// </summary>
        /// <param name="isFiders">учитывать фидера (если не фидера, значит присоединения)</param>
        /// <param name="parentName">наименование родителя</param>
        /// <param name="strFiders">учитывать только выбранное фидера в левом дереве (если строка не пустая)</param>
        /// <param name="nodeName">имя выбранного в левом дереве узла</param>
        /// <param name="nodeId">выбранный в левом дереве узел</param>
        public void ShowDetails(bool isFiders, string parentName, string nodeName, string strFiders, int nodeId, DateTime dtStart, DateTime dtEnd)
        {
            // The title is txtDetails with parentName inserted, plus " - " and the node name only
            // when nodeName is not empty.
            Text = string.Format(ARM.Properties.CommonResource.txtDetails, parentName) + (!string.IsNullOrEmpty(nodeName) ? string.Format(" - {0}", nodeName) : string.Empty);

            string qry;
            if (isFiders)
            {
                // The node ids from both function calls are put into the IN clause of the query
                // below as argument {4}.
                string strNodes = dm.GetStrObjectList("SELECT * from {0}fgetnodenodesid({1},'FIDER') UNION ALL SELECT * from {0}fgetnodenodesid({1},'LINK')", MainVar.FuncPrefix, nodeId); //все присоединения к фидерам выбранного узла и все фидера 
                // For a LINK entry whose HP_LINK_SPEC_PARAM is 1, the calc type and the in and out
                // register numbers come from node parameters; all other entries take them from the
                // feeder tables. fidin is 1 for calc types 10 and 40 and fidout is 1 for 20 and
                // 40, so a type-20 feeder gets zero incoming. The end date is moved forward one
                // day so that, with the strict less-than, the whole of dtEnd is counted. An empty
                // suffix reads real_val (with losses) and "2" reads real_val2.
                qry = string.Format(@"
SELECT f.namefider {0} ' (' {0} cast({1}fgetschetserial(f.idfiders, {2}) as varchar) {0} ')' as nameserial, f.nametype as fidertype,
	(SELECT sum(d1.real_val{7} * fidin) FROM d_gr30 d1 WHERE d1.dt >= {2} AND d1.dt < {3} AND d1.dr = drin AND d1.idfiders = f.idfiders) as sum1,
	(SELECT sum(d2.real_val{7} * fidout) FROM d_gr30 d2 WHERE d2.dt >= {2} AND d2.dt < {3} AND d2.dr = drout AND d2.idfiders = f.idfiders) as sum2,
	{1}consumptionforunbalance(f.idfiders, drin, {2}, {3}) * fidin as sum_potr1, {1}consumptionforunbalance(f.idfiders, drin, {2}, {3}) * fidout as sum_potr2
FROM
(
 SELECT *, CASE WHEN idtypecalc in (10, 40) THEN 1 ELSE 0 END as fidin, CASE WHEN idtypecalc in (20, 40) THEN 1 ELSE 0 END as fidout 
FROM(
  SELECT f_ct.objref as idfiders, f.namefider, t.nametype,
CASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_ct.paramval as int) ELSE f.idtypecalc END as idtypecalc,
			CASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drin.paramval as int) ELSE f_drin.drin END as drin,
			CASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drout.paramval as int) ELSE f_drout.drout END as drout
		FROM t_conftree f_ct
		LEFT JOIN (SELECT idfiders, idtypecalc, idtypefider, namefider FROM t_fiders) f ON f.idfiders = f_ct.objref
		LEFT JOIN (SELECT cast(val as integer) as drin, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') f_drin ON (f_drin.idfiders = f_ct.objref)
		LEFT JOIN (SELECT cast(val as integer) as drout, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_OUT') f_drout ON (f_drout.idfiders = f_ct.objref)
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_LINK_SPEC_PARAM') l_sp ON l_sp.idnode = f_ct.idnode
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_TYPE') l_ct ON l_ct.idnode = f_ct.idnode
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_IN') l_drin ON l_drin.idnode = f_ct.idnode
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_OUT') l_drout ON l_drout.idnode = f_ct.idnode
		LEFT JOIN (SELECT idtypefider, nametype FROM sp_typefiders) t ON t.idtypefider = f.idtypefider
		WHERE f_ct.idnode in ({4})) ff
) f
WHERE f.idtypecalc in ({5}){6}", MainVar.DbPlus, MainVar.FuncPrefix, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd.AddDays(1)), strNodes, "10, 20, 40", string.IsNullOrEmpty(strFiders) ? string.Empty : string.Format(" AND f.idfiders in ({0})", strFiders), rblossData.Checked == true ? "" : "2" );
            }
            else
            {
                // Sums the members of the formula that belongs to feeder nodeId, skipping
                // idmission 2. Members with sign '+' add to sum1 and those with '-' add to sum2,
                // one row per member feeder, and the sum_potr columns are always null here.
                qry = string.Format(@"
SELECT max(f.namefider {0} '(' {0} cast({1}fgetschetserial(d.idfiders, d.dt) as varchar) {0} ')') as nameserial, max(t.nametype) as fidertype,
	sum(real_val{5} * (CASE WHEN sign = '+' THEN 1 ELSE 0 END)) as sum1, sum(real_val{5} * (CASE WHEN sign = '-' THEN 1 ELSE 0 END)) as sum2, null as sum_potr1, null as sum_potr2
FROM d_gr30 d, t_formula_member m
LEFT JOIN (SELECT idfiders, namefider, idtypefider FROM t_fiders) f ON f.idfiders = m.idfiders
LEFT JOIN (SELECT idtypefider, nametype FROM sp_typefiders) t ON (t.idtypefider = f.idtypefider)
WHERE m.idfiders = d.idfiders AND d.dr = m.dr AND idmission <> 2 AND m.idformula = (SELECT idformula FROM t_fiders WHERE idfiders = {2}) AND dt >= {3} AND dt < {4}
GROUP BY m.idfiders", MainVar.DbPlus, MainVar.FuncPrefix, nodeId, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd.AddDays(1)), rblossData.Checked == true ? "" : "2"); ;
            }

            DataTable dt = dm.ExecQry(qry);


            // The grid is cleared before the null check, so a failed query leaves it empty instead
            // of showing stale rows.
            grdDetails.Rows.Clear();
            if (dt == null) //при ошибке
                return;
            // The column name is the prefix plus a digit: "sum1" normally, or "sum_potr1" when
            // isByMeterages is true.
            string colIn = (isByMeterages ? "sum_potr" : "sum") + 1;
            string colOut = (isByMeterages ? "sum_potr" : "sum") + 2;
            foreach (DataRow rw in dt.Rows)
            {
                int rwIndex = grdDetails.Rows.Add(rw["nameserial"], rw["fidertype"], rw[colIn], rw[colOut]);


                // A null total, for example from a feeder with no matching d_gr30 rows, is shown
                // as a light gray cell instead of a number.
                if (rw[colIn] == DBNull.Value)
                    grdDetails["colIn", rwIndex].Style.BackColor = System.Drawing.Color.LightGray;
                if (rw[colOut] == DBNull.Value)
                    grdDetails["colOut", rwIndex].Style.BackColor = System.Drawing.Color.LightGray;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void grdDetails_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewColumn curCol = grdDetails.Columns[e.ColumnIndex];

            // With SeparateDigits off and cellFormat "00", the format is "0.00". With it on,
            // MainVar.CellFormatThousands is placed in front of that pattern.
            if (curCol == colIn || curCol == colOut)
                e.CellStyle.Format = string.Format("{0}0.{1}", Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty, cellFormat);
        }
    }
}
