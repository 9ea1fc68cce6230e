/*
 * A dialog for building a one-condition tree filter: the user picks a node type, then one of its
 * parameters, then ticks the values to match. Choosing a type reloads cbParam through
 * cbParamFilling, and choosing a parameter reloads the full value list lstVal through
 * ItemsFilling, from which lbValFilling shows the entries that match the filter text. Values are
 * stored as ids or codes but shown as names (feeder names, dictionary names, Yes/No texts), and
 * BtOK_Click maps the ticked names back before it writes a new ViewTreeFilter to flt. LoadCurFlt
 * restores a filter passed to the constructor, relying on these cascades to have refilled the
 * lists first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ARM
{
    public partial class TreeFilter : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Data access object that runs every query in the form, both through ExecQry into a
        /// DataSet or DataTable and through GetString for single values.
        /// </summary>
        private readonly DM dm;

        /// <summary>
        /// Full, unfiltered list of display values for the selected parameter; lbVal shows only the
        /// subset that contains edFilter's text.
        /// </summary>
        private readonly List<object> lstVal;

        /// <summary>
        /// Both input and output: it holds the filter passed in, and a successful OK replaces it
        /// with the newly built filter; a Cancel, or an OK with nothing chosen, leaves it as it
        /// was.
        /// </summary>
        public ViewTreeFilter flt;

        public TreeFilter(DM dm_, ViewTreeFilter curFlt_)
        {
            InitializeComponent();

            SetLang();

            dm = dm_;
            flt = curFlt_;

            // Created before the combo boxes are bound, because binding can raise the selection
            // handlers, which clear and refill this list.
            lstVal = new List<object>();

            // Must run before LoadCurFlt, since restoring a saved filter works by selecting values
            // in these bound lists.
            cbTypeFilling();

            LoadCurFlt();
        }

        /// <summary>
        /// Локализация формы
        /// </summary>
        public void SetLang()
        {
            Text = Properties.CommonResource.cFilterSettings;

            groupBoxForParams.Text = Properties.CommonResource.lblFilterConditions;

            lType.Text = Properties.CommonResource.lblNodeType;
            lParam.Text = Properties.CommonResource.cParam;

            lFilter.Text = Properties.CommonResource.cFilter;

            lVal.Text = Properties.CommonResource.cValues;

            BtOK.Text = Properties.CommonResource.cOk;
            BtCancel.Text = Properties.CommonResource.btCancel;
        }

        /// <summary>
        /// Заполняет форму выбранными параметрами
        /// </summary>
        private void LoadCurFlt()
        {
            // A null filter means a fresh dialog, so the form keeps whatever the binding selected
            // first.
            if (flt == null)
                return;

            // Only the first condition is restored. Setting the type reloads cbParam, and setting
            // the parameter then refills lbVal through the change handlers, so the tick loops
            // below find the listed names.
            cbType.SelectedValue = flt.cond[0].denom;
            cbParam.SelectedValue = flt.cond[0].param;

            // The parameter type decides how stored values map to the displayed text; an empty
            // result, from a lookup failure, falls to the plain branch.
            string type = GetParamtypeByDenom(cbParam.SelectedValue.ToString());

            if (type != "" && type == "FIDER")
            {
                bool isNullValue = false;

                // Stored feeder ids are joined as ", 5, 7" and the leading comma is stripped to
                // give " 5, 7"; GetFidersNameById trims the leading spaces per id.
                string ids = "";

                foreach (string idVal in flt.cond[0].val)
                {
                    if (idVal != "Нет значения")
                        ids = ids + ", " + idVal;
                    else
                        isNullValue = true;
                }

                if (ids.Length > 0)
                    ids = ids.Remove(0, 1);

                List<string> namevals = GetFidersNameById(ids);

                // When the value list was built, namevals was non-null whenever any feeder id
                // existed, so "Нет значения" is only listed then; the Contains test skips the
                // marker when it is absent from the list.
                if ((isNullValue) && (lbVal.Items.Contains("Нет значения")))
                    lbVal.SetItemChecked(lbVal.Items.IndexOf("Нет значения"), true);

                if (namevals != null)
                {
                    foreach (string nameVal in namevals)
                    {
                        if (lbVal.Items.Contains(nameVal))
                            lbVal.SetItemChecked(lbVal.Items.IndexOf(nameVal), true);
                    }
                }
            }
            else if (type !="" && type == "VOC")
            {
                // The parameter's own dictionary query is read from sp_typenodeparam and run;
                // column 0 is taken as the stored code and column 1 as the shown name.
                string sqlText = dm.GetString("SELECT vocsql FROM sp_typenodeparam WHERE paramdenom = '{0}' and paramtype = 'VOC'", cbParam.SelectedValue.ToString());
                DataSet ds = new DataSet();
                dm.ExecQry(ds, "name", sqlText);

                foreach (DataRow dr in ds.Tables["name"].Rows)
                {
                    foreach (string idVal in flt.cond[0].val)
                        if (dr[0].ToString() == idVal && lbVal.Items.Contains(dr[1].ToString()))
                            lbVal.SetItemChecked(lbVal.Items.IndexOf(dr[1].ToString()), true);
                }
            }
            else if (type != "" && type == "YESNO")
            {
                // Stored "1" and "0" are ticked as the localized Yes and No texts; any other
                // stored value is ignored.
                foreach (string idval in flt.cond[0].val) 
                {
                    if (idval == "1" && lbVal.Items.Contains(Properties.CommonResource.cYes))
                        lbVal.SetItemChecked(lbVal.Items.IndexOf(Properties.CommonResource.cYes), true);
                    else if (idval == "0" && lbVal.Items.Contains(Properties.CommonResource.cNo))
                        lbVal.SetItemChecked(lbVal.Items.IndexOf(Properties.CommonResource.cNo), true);
                }
            }
            else
            {
                // Plain parameters store exactly the shown text, so values are matched directly;
                // values no longer present are skipped.
                foreach (string idVal in flt.cond[0].val)
                    if (lbVal.Items.Contains(idVal))
                        lbVal.SetItemChecked(lbVal.Items.IndexOf(idVal), true);
            }
        }

        /// <summary>
        /// Заполнитель комбо-бокса выбора типа узла
        /// </summary>
        private void cbTypeFilling()
        {
            DataSet ds = new DataSet();
            // Only node types with idType below 1000 are offered, ordered by display name; the
            // value bound is TypeDenom.
            dm.ExecQry(ds, "sp_typenode", "select * from sp_typenode where idType <1000 order by TypeName");

            cbType.DataSource = ds.Tables["sp_typenode"];
            cbType.ValueMember = "TypeDenom";
            cbType.DisplayMember = "TypeName";
        }

        /// <summary>
        /// Заполняет комбо-бокс со списком доступных параметров
        /// </summary>
        private void cbParamFilling()
        {
            // Any type change drops the old parameter text and both value lists, so no values from
            // the previous type survive.
            cbParam.Text = "";

            lbVal.Items.Clear();
            lstVal.Clear();

            // With no type selected the parameter list is unbound, which leaves ItemsFilling
            // nothing to load.
            if (cbType.SelectedValue == null)
            {
                cbParam.DataSource = null;
                return;
            }

            string nodetype = cbType.SelectedValue.ToString();

            DataSet ds = new DataSet();
            // Parameters are those linked to the node type in sp_typenodeparamset, with nodetype
            // supplied for the {0} placeholder, and their names come from sp_typenodeparam.
            dm.ExecQry(ds, "sp_typenodeparamset", "select s.paramdenom, p.nameparam from sp_typenodeparamset s join sp_typenodeparam p on s.paramdenom=p.paramdenom where s.TypeDenom='{0}' order by nameparam", nodetype);

            cbParam.DataSource = ds.Tables["sp_typenodeparamset"];
            cbParam.ValueMember = "paramdenom";
            cbParam.DisplayMember = "nameparam";
        }

        /// <summary>
        /// Заполняет список значений выбранного параметра
        /// </summary>
        private void ItemsFilling()
        {
            lbVal.Items.Clear();
            lstVal.Clear();

            // A null parameter also occurs while cbParam is being rebound, so the lists stay empty
            // until a value exists.
            if (cbParam.SelectedValue == null)
                return;

            string nodetype = cbType.SelectedValue.ToString();
            string paramdenom = cbParam.SelectedValue.ToString();

            DataSet ds = new DataSet();

            // Returns the distinct non-empty values of this parameter over all nodes of the type;
            // if any node has an empty value, the "Нет значения" marker is added with sort key 1
            // so it comes before real values (key 2).
            string query = string.Format("select paramval from (\r\n" +
                                         "select  distinct  paramval, 2 as n\r\n" +
                                         "from t_conftree t join t_nodeparam p on t.idnode = p.idnode\r\n" +
                                         "where typedenom = '{0}' and paramDenom = '{1}' and paramval <> ''\r\n" +
                                         "union\r\n" +
                                         "select distinct 'Нет значения' as paramval, 1 as n\r\n" +
                                         "from t_conftree t join t_nodeparam p on t.idnode = p.idnode\r\n" +
                                         "where typedenom = '{0}' and paramDenom = '{1}'  and paramval = ''\r\n" +
                                         "order by n, paramval) as pp", nodetype, paramdenom);

            dm.ExecQry(ds, "val", query);

            string type = GetParamtypeByDenom(paramdenom);

            // Feeder values are ids; they are turned into feeder names for display, and the "Нет
            // значения" marker is appended after the names only when some name lookup succeeded.
            if (type != "" && type == "FIDER")
            {
                bool isNullValue = false;

                string ids = "";

                foreach (DataRow dr in ds.Tables["val"].Rows)
                {
                    string id = dr["paramval"].ToString();

                    if (id != "Нет значения")
                        ids = ids + ", " + id;
                    else
                        isNullValue = true;
                }

                if (ids.Length > 0)
                    ids = ids.Remove(0, 1);

                List<string> namevals = GetFidersNameById(ids);

                if (namevals != null)
                {
                    if (isNullValue)
                        namevals.Add("Нет значения");

                    foreach (string nameVal in namevals)
                    {
                        lstVal.Add(nameVal);
                    }
                }
            }
            else if (type != "" && type == "VOC")
            {
                // Each dictionary row is kept only if its code occurs among the values actually
                // used, so the list follows dictionary order, not value order.
                string sqlText = dm.GetString("SELECT vocsql FROM sp_typenodeparam WHERE paramdenom = '{0}' and paramtype = 'VOC'", paramdenom);
                DataSet dsVoc = new DataSet();
                dm.ExecQry(dsVoc, "name", sqlText);

                foreach (DataRow dr in dsVoc.Tables["name"].Rows)
                {
                    foreach (DataRow val in ds.Tables["val"].Rows)
                        if (dr[0].ToString() == val["paramval"].ToString())
                            lstVal.Add(dr[1].ToString());
                }
            }
            else if (type != "" && type == "YESNO")
            {
                // Yes/No parameters show localized texts for "1" and "0"; any other stored value
                // is left out of the list.
                foreach (DataRow val in ds.Tables["val"].Rows)
                {
                    if (val["paramval"].ToString() == "1")
                        lstVal.Add(Properties.CommonResource.cYes);
                    else if (val["paramval"].ToString() == "0")
                        lstVal.Add(Properties.CommonResource.cNo);
                }
            }
            else
            {
                foreach (DataRow val in ds.Tables["val"].Rows)
                {
                    lstVal.Add(val["paramval"].ToString());
                }
            }

            // The filter text in edFilter is applied immediately, so a refill respects a filter
            // the user already typed.
            lbValFilling();
        }

        /// <summary>
        /// Заполняет список значений
        /// </summary>
        private void lbValFilling()
        {
            // The visible list is rebuilt from lstVal each time; the match is a case-sensitive
            // substring test, and an empty filter shows everything.
            lbVal.Items.Clear();

            foreach (object o in lstVal)
            {
                if ((edFilter.Text == "") || (o.ToString().Contains(edFilter.Text)))
                    lbVal.Items.Add(o);
            }
        }

        private void cbType_SelectedValueChanged(object sender, EventArgs e)
        {
            cbParamFilling();
        }

        private void cbParam_SelectedValueChanged(object sender, EventArgs e)
        {
            ItemsFilling();
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Обработчик нажатия кнопки Ок.
        /// </summary>
        private void BtOK_Click(object sender, EventArgs e)
        {
            // Missing type, parameter or ticked values closes as Cancel without touching flt, so
            // the caller keeps its previous filter.
            if (cbType.SelectedValue == null || cbParam.SelectedValue == null || lbVal.CheckedItems.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
                Close();

                return;
            }

            // A new filter object is created instead of editing the old one, and it holds exactly
            // one condition.
            flt = new ViewTreeFilter() { cond = new List<ViewTreeFilterCond>() };
            
            ViewTreeFilterCond tmpcond = new ViewTreeFilterCond { denom = cbType.SelectedValue.ToString(), param = cbParam.SelectedValue.ToString(), val = new List<string>() };

            string type = GetParamtypeByDenom(cbParam.SelectedValue.ToString());

            // Ticked feeder names are joined with commas, e.g. "F1,F2", and converted back to ids;
            // the "Нет значения" marker is stored as is, ahead of the ids.
            if (type == "FIDER")
            {
                string values = "";

                foreach (var item in lbVal.CheckedItems)
                {
                    string vals = item.ToString();
                    if (vals != "Нет значения")
                        values = values + "," + vals;
                    else
                        tmpcond.val.Add(vals);
                }

                if (values.Length > 0)
                    values = values.Remove(0, 1);

                List<string> ids = GetFidersIdByName(values);

                if (ids != null)
                {
                    foreach (var id in ids)
                        tmpcond.val.Add(id.ToString());
                }
            }
            else if (type != "" && type == "VOC")
            {
                // The same dictionary query as in ItemsFilling maps each ticked name (column 1)
                // back to its stored code (column 0).
                string sqlText = dm.GetString("SELECT vocsql FROM sp_typenodeparam WHERE paramdenom = '{0}' and paramtype = 'VOC'", cbParam.SelectedValue.ToString());
                DataSet ds = new DataSet();
                dm.ExecQry(ds, "name", sqlText);

                foreach (DataRow dr in ds.Tables["name"].Rows)
                {
                    foreach (string str in lbVal.CheckedItems)
                        if (dr[1].ToString() == str)
                            tmpcond.val.Add(dr[0].ToString());
                }
            }
            else if (type != "" && type == "YESNO")
            {
                // Localized Yes/No texts are stored back as "1" and "0", matching what LoadCurFlt
                // and ItemsFilling expect.
                foreach (string str in lbVal.CheckedItems)
                {
                    if (str == Properties.CommonResource.cYes)
                        tmpcond.val.Add("1");
                    else if (str == Properties.CommonResource.cNo)
                        tmpcond.val.Add("0");
                }
            }
            else
            {
                foreach (string item in lbVal.CheckedItems)
                {
                    tmpcond.val.Add(item);
                }
            }

            flt.cond.Add(tmpcond);
            
            // OK is set only here, after flt has been rebuilt, so callers can read flt whenever
            // the dialog returns OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Возвращает тип параметра узла по его денормализации
        /// </summary>
        /// <param name="paramdenom">Денормированное наименование параметра</param>
        private string GetParamtypeByDenom(string paramdenom)
        {
            // Any error from the lookup is turned into an empty string, which every caller treats
            // as a plain parameter.
            try
            {
                return dm.GetString("select paramtype from sp_typenodeparam where paramdenom = '{0}';", paramdenom);
            }
            catch { return ""; }
        }

        /// <summary>
        /// Возвращает наименование фидера по строке идентификаторов
        /// </summary>
        /// <param name="ids">Список идентификаторов</param>
        private List<string> GetFidersNameById(string ids)
        {
            try
            {
                // Returns null for an empty input, an input with only blank ids, or any failure;
                // callers check for null before use.
                if (ids == "")
                    return null;

                // Example: " 5, 7" splits into " 5" and " 7", which are trimmed and quoted to give
                // "'5','7'" for the IN list; quotes inside an id are doubled.
                string[] id = ids.Split(new string[] { "," }, StringSplitOptions.None);

                ids = "";

                foreach (string s in id)
                {
                    string v = s.Trim();
                    if (v != "")
                        ids = ids + ",'" + v.Replace("'", "''") + "'";
                }

                if (ids == "")
                    return null;

                ids = ids.Remove(0, 1);

                // Names come back in the order the query returns them, not the order of the ids
                // given.
                DataTable dt = dm.ExecQry("select namefider from t_fiders where idfiders in ({0});", ids);

                List<string> names = new List<string>();

                foreach (DataRow dr in dt.Rows)
                {
                    names.Add(dr["namefider"].ToString());    
                }

                return names;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Возвращает идентификатор фидера по строке со значениями наименований
        /// </summary>
        /// <param name="names">Список наименований</param>
        private List<string> GetFidersIdByName(string names)
        {
            try
            {
                // Names are split on commas without trimming, e.g. "F1,F2" becomes "'F1','F2'";
                // empty pieces are skipped and quotes in a name are doubled.
                if (names == "")
                    return null;

                string[] name = names.Split(new string[] { "," }, StringSplitOptions.None);

                names = "";

                foreach (string s in name)
                {
                    if (s != "")
                        names = names + ",'" + s.Replace("'", "''") + "'";
                }

                names = names.Remove(0, 1);

                // Returns every id whose name is in the list, so a name shared by several feeders
                // yields several ids; any failure returns null.
                DataTable dt = dm.ExecQry("select idfiders from t_fiders where namefider in ({0});", names);

                List<string> ids = new List<string>();

                foreach (DataRow dr in dt.Rows)
                {
                    ids.Add(dr["idfiders"].ToString());
                }

                return ids;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Обработчик события изменения текста фильтра
        /// </summary>
        private void edFilter_TextChanged(object sender, EventArgs e)
        {
            // Only the visible list is rebuilt; lstVal keeps all values, so removing filter text
            // brings hidden entries back.
            lbValFilling();
        }

        /// <summary>
        /// Обработчик события нажатия клавиши
        /// </summary>
        private void TreeFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Hooked to the form and its input controls: Ctrl+A ticks every visible value and
            // Ctrl+Z clears every tick; exceptions are swallowed so a key press never interrupts
            // the dialog.
            try
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    for (int i = 0; i < lbVal.Items.Count; i++)
                    {
                        lbVal.SetItemChecked(i, true);
                    }
                }

                if (e.Control && e.KeyCode == Keys.Z)
                {
                    for (int i = 0; i < lbVal.Items.Count; i++)
                    {
                        lbVal.SetItemChecked(i, false);
                    }
                }
            }
            catch { }
        }
    }
}
