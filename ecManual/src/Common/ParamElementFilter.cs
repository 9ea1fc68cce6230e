/*
 * Builds one row of a parameter filter: an AND/OR joiner, a parameter chosen from a
 * database-loaded list, an operator and a value editor that matches the parameter's type. On load
 * the parameter list is queried once through `dm`, and choosing a parameter or operator runs
 * `ProcessType`, which decides which editor is visible. Vocabulary parameters in IN mode use a
 * popup checked list whose choices are echoed into the read-only text box. `Condition` asks
 * `getText` for an escaped SQL literal and prefixes the operator, while `AndOr`/`AndOrStr` tell
 * the caller how to join this row to the previous one. Every value change raises `ElementChanged`.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ARM.Common
{
    public partial class ParamElementFilter : UserControl
    {
        /// <summary>
        /// Cached parameter definitions, shared as the combo's data source; null means not loaded
        /// yet, or the last load failed.
        /// </summary>
        public List<sParam> ParamList = null;
        
        public DM dm;
        private bool _useRegistr = false;
        /// <summary>
        /// Получения признака что поиск идет по смыслу, а не по регистру
        /// </summary>
        public bool UseRegistr
        {
            get
            {
                // True keeps the value's case as typed; false makes `Condition` lower-case it.
                // Equality, date, boolean and vocabulary parameters are always kept as typed.
                return _useRegistr || Operator == "=" || (SelectedParam != null &&
                    (SelectedParam.ParamType == 'D' || SelectedParam.ParamType == 'B' || !String.IsNullOrEmpty(SelectedParam.VocabSql)));
            }
            set
            {
                _useRegistr = value;
            }
        }


        /// <summary>
        /// One filterable parameter, built from a row of the filter-parameter query.
        /// </summary>
        public class sParam
        {
            public string ParamDenom;
            public string ParamName;
            /// <summary>
            /// Type code. The code handles 'S' (text), 'I' (number), 'D' (date) and 'B' (boolean);
            /// any other code is reported as not correct by `IsCorrect`.
            /// </summary>
            public char ParamType;
            public string ParamDescr;
            public string VocabSql;
            /// <summary>
            /// Rank used when ordering parameters: NODE sorts before METER, FIDER and PORT, and
            /// every other parameter sorts last at 10.
            /// </summary>
            public int sort
            {
                get
                {
                    switch (this.ParamDenom)
                    {
                        case "METER": return 0;
                        case "FIDER": return 1;
                        case "PORT": return 2;
                        case "NODE": return -1;
                        default: return 10;
                    }
                }
            }

            public override string ToString()
            {
                // The combo shows the description when there is one and falls back to the name.
                if (!String.IsNullOrEmpty(ParamDescr)) return ParamDescr;
                return ParamName;
            }
        }
        PopupHelper m_popup;
        int _idx = 0;
        /// <summary>
        /// Position of this row in the filter. Row 0 has no joiner, so the AND/OR combo is disabled
        /// and blank. Later rows default to the second item when nothing is chosen. Both cases pick
        /// the first operator if none is selected.
        /// </summary>
        public int Idx 
        { 
            get { return this._idx; }
            set 
            { 
                this._idx = value;
                if (value == 0)
                {
                    cbAndOr.Enabled = false;
                    cbAndOr.SelectedIndex = 0;
                    if (cbOperator.SelectedIndex < 0)
                        cbOperator.SelectedIndex = 0;
                }
                else
                {
                    cbAndOr.Enabled = true;
                    if (cbAndOr.SelectedIndex <= 0)
                        cbAndOr.SelectedIndex = 1;
                    if (cbOperator.SelectedIndex < 0)
                        cbOperator.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Right-hand side of the SQL predicate, or empty when no parameter or operator is chosen
        /// or `getText` yields null. For example, 'S' with "NOT IN" gives "NOT SIMILAR TO 'a|b'",
        /// because the first Replace already rewrites the IN inside NOT IN.
        /// </summary>
        public string Condition
        {
            get
            {
                string res = String.Empty;

                if (cbParam.SelectedValue == null || cbOperator.SelectedIndex < 0)
                    return res;
                string cond = getText();

                if (cond == null) return res;

                var param = (sParam)cbParam.SelectedItem; 
                // Dates are cast on the column side, giving for instance "::timestamp >=
                // '<yyyy-MM-dd>'".
                if (param.ParamType == 'D')
                    return "::timestamp " + cbOperator.Text + " " + (UseRegistr ? cond : cond.ToLower());
                else if (param.ParamType == 'S')
                    return cbOperator.Text.Replace("IN", "SIMILAR TO").Replace("NOT IN", "NOT SIMILAR TO") + " " + (UseRegistr ? cond : cond.ToLower());
                else if (IsInMode &&
                    !(param.ParamType == 'I' && !String.IsNullOrEmpty(param.VocabSql)))
                    return cbOperator.Text + " (" + cond + ")";
                else
                    return cbOperator.Text + " " + (UseRegistr ? cond : cond.ToLower());
            }
        }

        public string Operator
        {
            get
            {
                return cbOperator.Text;
            }
        }

        public sParam SelectedParam
        {
            get
            {
                if (cbParam.SelectedItem == null) return null;
                return ((sParam)cbParam.SelectedItem);
            }
        }

        /// <summary>
        /// 0 for no joiner (first row or blank choice), 1 for AND, 2 for OR.
        /// </summary>
        public int AndOr
        {
            get 
            {
                if (!cbAndOr.Enabled || cbAndOr.SelectedIndex <= 0) return 0;
                else return cbAndOr.SelectedIndex; 
            }
        }

        public string AndOrStr { 
            get {
                if (cbAndOr.SelectedIndex == 1)
                    return "AND";
                else if (cbAndOr.SelectedIndex == 2)
                    return "OR";
                // Any index other than 2 is reported as AND, including the disabled first row.
                return "AND";
            } 
        }

        public bool IsInMode { get { return (cbOperator.Text == "IN" || cbOperator.Text == "NOT IN"); } }

        public bool IsNullMode { get { return (cbOperator.Text == "IS NULL" || cbOperator.Text == "IS NOT NULL"); } }

        /// <summary>
        /// Whether the row has enough input to build a condition. Null operators need only a
        /// parameter. Vocabulary parameters need a value picked in the single-value combo.
        /// </summary>
        public bool IsCorrect
        {
            get
            {
                if (cbParam.SelectedItem == null) return false;
                if (IsNullMode) return true;
                var param = (sParam)cbParam.SelectedItem;
                if (!String.IsNullOrEmpty(param.VocabSql)) 
                { 
                    if (vocabValue.SelectedItem == null)
                        return false;
                    else
                        return true;
                }
                switch (param.ParamType)
                {
                    case 'S':
                        return !String.IsNullOrEmpty(txtValue.Text);
                    case 'I':
                        return true;

                    case 'D':
                        if (dateValue.Value == DateTime.MinValue)
                            return false;
                        else
                            return true;
                    case 'B':
                        return true;
                    default:
                        return false;
                }
            }
        }

        int ddHeight = 21;
        
        /// <summary>
        /// InitializeComponent must run first, because the `Idx` setter and the counters below read
        /// the designer controls.
        /// </summary>
        public ParamElementFilter(DM _dm)
        {
            InitializeComponent();
            this.SetLang();
            this.dm = _dm;
            Idx = 0;
            startOperCnt = cbOperator.Items.Count;
            this.ddHeight = vocabValue.DropDownHeight;
        }


        void SetLang()
        {
        }

        bool _selected;
        public bool Selected
        {
            get { return this._selected; }

            set
            {
                // Assigns and tests in one step; the highlight color marks the current row.
                if ((this._selected = value))
                {
                    this.BackColor = Color.LightBlue;
                }
                else
                {
                    this.BackColor = Color.Transparent;
                }
                this.Invalidate();

                // `listUpdated` is static, so it is shared by every row. Setting a sibling's
                // `Selected` to false re-enters this setter, and the flag stops that nested call
                // from looping over the siblings again.
                if (listUpdated)
                    return;

                listUpdated = true;

                // Clears the highlight of every other row in the same parent, so at most one row
                // is selected.
                foreach (ParamElementFilter el in this.Parent.Controls)
                {
                    if (el != this)
                        el.Selected = false;
                }

                listUpdated = false;
            }

        }

        public event EventHandler ElementChanged;
        private void OnElementChanged(object sender, EventArgs e)
        {
            if (ElementChanged != null)
                ElementChanged(sender, e);
        }

        private void Item_Enter(object sender, EventArgs e)
        {
            Selected = true;
        }

        #region sorting members
        private static bool listUpdated = false;

        #endregion

        /// <summary>
        /// Tree type of the owning filter, found four parents up; any failure along that chain,
        /// such as a missing parent or a different type, gives None.
        /// </summary>
        TreeControl.eTreeType treeType
        {
            get
            {
                try
                {
                    return ((ParamFilter)Parent.Parent.Parent.Parent).Tree.Type;
                }
                catch
                {
                }
                return TreeControl.eTreeType.None;
            }
        }

        private void ParamElementFilter_Load(object sender, EventArgs e)
        {
            // A MaxLength of 0 lets the text box take input of any length.
            txtValue.MaxLength = 0;
            UpdateParamList();
        }


        void UpdateParamList()
        {
            // Loads only when nothing is cached, so repeated loads reuse the list;
            // `ReloadParamList` clears the cache to force a new query.
            if (this.ParamList == null)
            {
                try
                {
                    this.ParamList = new List<sParam>();

                    string qry;

                        // With the user filter enabled, the per-user parameters are mapped onto
                        // the S/B type codes and joined to the shared list. {0} takes the WHERE
                        // clause and {1} the user id.
                        if (ParamFilter.useUserFilter.HasValue && ParamFilter.useUserFilter.Value)
                            qry = @"select * from (
select * from sp_FilterParam
union all
select u.ParamDenom, p.ParamDenom as ParamName, Case When p.ParamType='NUM' THEN 'S'::char When p.ParamType='STR' THEN 'S'::char When p.ParamType='VOC' THEN 'S'::char When p.ParamType='YESNO' THEN 'B'::char ELSE 'S'::char END as ParamType, 
p.NameParam as ParamDescr, p.VocSql as VocabSql, 3000 as SortId from t_UserFilterParam u, sp_typenodeparam p 
where u.UserId={1} and p.ParamDenom=u.ParamName
) a {0}order by sortid,paramdescr";
                        else
                            qry = @"select * from sp_FilterParam {0}order by sortid";
                    // ReqPoint trees are limited to NODE and PORT parameters, and all other trees
                    // exclude PORT. The user id is 0 when the role flag is off.
                    var dr = dm.Select(string.Format(qry, treeType == TreeControl.eTreeType.ReqPoint ? "where ParamDenom in ('NODE','PORT') " : "where ParamDenom not in ('PORT') "
                        , MainVar.UserInfo.useEcRole ? MainVar.UserInfo.userId : 0));

                    while (dr.Read())
                    {
                        var par = new sParam()
                        {
                            ParamDenom = dr["paramdenom"].ToString(),
                            ParamName = dr["paramname"].ToString(),
                            ParamType = dr["paramtype"].ToString()[0],
                            ParamDescr = dr["paramdescr"].ToString(),
                            VocabSql = dr["vocabsql"].ToString(),
                        };
                        this.ParamList.Add(par);
                    }
                    dr.Close();
                }
                catch
                {
                    // On any load error the list is dropped and the combo gets a null data source.
                    this.ParamList = null;
                }

            }

            cbParam.DataSource = ParamList;
        }

        public void ReloadParamList()
        {
            if (this.ParamList != null)
            {
                this.ParamList.Clear();
                this.ParamList = null;
            }

            UpdateParamList();
        }

        private void cbParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old parameter's vocabulary choices are cleared, so `ProcessType` rebuilds the
            // checked list for the new one.
            vocabCheck.Items.Clear();
            ProcessType(false);
        }

        /// <summary>
        /// Shows the value editor for the chosen parameter and operator. The whole body is wrapped
        /// in a catch that swallows errors, so a failed vocabulary query leaves the editors as they
        /// were.
        /// </summary>
        void ProcessType(bool setSelIdx=true)
        {
            try
            {
                if (cbParam.SelectedItem == null) return;
                // IS NULL and IS NOT NULL need no value, so the editor panel is hidden for them.
                flowPan.Visible = !IsNullMode;

                var param = (sParam)cbParam.SelectedItem;
                if (!String.IsNullOrEmpty(param.VocabSql))
                {
                    DataTable dt;
                    // The vocabulary query's first column is the stored value and the second, if
                    // present, the caption. Single-column results use the same column for both.
                    dt = dm.ExecQry(param.VocabSql, new object[] { });

                        vocabValue.DataSource = dt;
                        vocabValue.ValueMember = dt.Columns[0].ColumnName;
                        if (dt.Columns.Count > 1)
                            vocabValue.DisplayMember = dt.Columns[1].ColumnName;
                        else
                            vocabValue.DisplayMember = dt.Columns[0].ColumnName;

                    txtValue.Visible = false;
                    numValue.Visible = false;
                    dateValue.Visible = false;
                    vocabValue.Visible = true;
                    boolValue.Visible = false;
                    
                    // LIKE has no meaning for a fixed list of values, so it is switched to
                    // equality.
                    if(cbOperator.Text == "LIKE")
                        cbOperator.Text = "=";

                    // In IN mode the text box becomes a read-only summary of the checked items,
                    // and the popup list is sized to match it and opened under it.
                    if (IsInMode)
                    {
                        vocabValue.Visible = false;
                        txtValue.ReadOnly = true;
                        txtValue.Visible = true;
                        vocabCheck.Width = txtValue.Width;
                        vocabCheck.Visible = true;
                        // The checked list is filled from the combo's rows only when it is empty,
                        // so existing checks survive operator changes until a new parameter is
                        // picked.
                        if (vocabCheck.Items.Count <= 0)
                        {
                            txtValue.Text = "";
                            vocabCheck.Items.Clear();
                            vocabCheck.Left = 0;
                            vocabCheck.Top = 0;

                                foreach(DataRowView d in vocabValue.Items)
                                    vocabCheck.Items.Add(new vocabRow(d.Row));
                        }

                        if (m_popup == null)
                        {
                            m_popup = new PopupHelper(vocabCheck);
                        }
                        m_popup.Show(txtValue);
                    }
                    return;
                }
                else
                {
                    // Leaving vocabulary mode drops the joined captions that the read-only box was
                    // showing.
                    if(txtValue.ReadOnly)
                        txtValue.Text = "";
                    vocabCheck.Visible = false;
                    vocabCheck.Items.Clear();
                    txtValue.ReadOnly = false;
                }



                // Non-boolean parameters need LIKE back at the top of the operator list, since
                // boolean parameters remove it.
                if (param.ParamType != 'B' && cbOperator.Items[0] != "LIKE")
                {
                    cbOperator.Items.Insert(0, "LIKE");
                    cbOperator.SelectedIndex = 0;
                }

                switch (param.ParamType)
                {
                    case 'S':
                        txtValue.Visible = true;
                        numValue.Visible = false;
                        dateValue.Visible = false;
                        vocabValue.Visible = false;
                        boolValue.Visible = false;
                        break;
                    case 'I':
                        txtValue.Visible = false;
                        numValue.Visible = true;
                        dateValue.Visible = false;
                        vocabValue.Visible = false;
                        boolValue.Visible = false;
                        break;
                    case 'D':
                        txtValue.Visible = false;
                        numValue.Visible = false;
                        dateValue.Visible = true;
                        vocabValue.Visible = false;
                        boolValue.Visible = false;
                        break;
                    case 'B':
                        txtValue.Visible = false;
                        numValue.Visible = false;
                        dateValue.Visible = false;
                        vocabValue.Visible = false;
                        boolValue.Visible = true;
                        if (cbOperator.Items[0] == "LIKE")
                        {
                            cbOperator.Items.RemoveAt(0);
                            cbOperator.SelectedIndex = 0;
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Замена конкретного оператора на проверку в списке из многострочного поиска
        /// </summary>
        /// <returns></returns>
        private string getText()
        {
            if (cbParam.SelectedItem == null) return null;

            // Null operators compare nothing, so an empty string is a valid result here, unlike
            // null, which means no condition.
            if (IsNullMode) return String.Empty;

            var param = (sParam)cbParam.SelectedItem;



            if (!String.IsNullOrEmpty(param.VocabSql))
            {
                if (IsInMode)
                {
                    // Text values are joined with '|' for SIMILAR TO; numeric ones with ',' for an
                    // IN list.
                    char sep = ',';
                    if (param.ParamType == 'S') sep = '|';

                    if (vocabCheck.CheckedItems.Count > 0)
                    {
                        var s = "";

                        foreach (vocabRow item in vocabCheck.CheckedItems)
                        {
                            string v = EscapeLiteral(item.val);
                            // For example, checked numeric values 1 and 2 become "'1','2'" and
                            // then "('1','2')", while text values a and b become "'a|b'".
                            if (param.ParamType == 'I')
                                v = String.Format("'{0}'", v);
                            s = String.Format("{0}{1}{2}", s, v, sep);
                        }
                        s = s.TrimEnd(sep);

                        // User wildcards map to SQL ones: '*' to '%' and '?' to '_'.
                        s = s.Replace('*', '%').Replace('?', '_');
                        if (param.ParamType == 'I')
                            return String.Format("({0})", s);
                        else
                            return String.Format("'{0}'", s);
                    }
                    else
                        return null;
                }
                else
                {
                    if(vocabValue.SelectedItem != null)
                        return String.Format("'{0}'", EscapeLiteral(((DataRowView)vocabValue.SelectedItem).Row[0].ToString()));
                    else
                        return null; 
                }

            }

                switch (param.ParamType)
                {
                    case 'S':
                        string text = EscapeLiteral(txtValue.Text.Replace('*', '%').Replace('?', '_'));
                        // LIKE without a wildcard becomes a substring match: "ab" gives "'%ab%'",
                        // while "a*b" becomes "a%b", contains '%', and is left as "'a%b'".
                        if (cbOperator.Text.ToUpper() == "LIKE" && !text.Contains("%"))
                            return String.Format("'{1}{0}{1}'", text, '%');
                        else if (IsInMode)
                        {
                            // For SIMILAR TO, commas become alternatives and parentheses are
                            // backslash-escaped, unless the text already has an escaped one.
                            text = text.Replace(',', '|');
                            if (!text.Contains(@"\(") && text.Contains("("))
                                text = text.Replace("(", @"\(");
                            if (!text.Contains(@"\)") && text.Contains(")"))
                                text = text.Replace(")", @"\)");
                        }
                        return String.Format("'{0}'", text);
                    case 'I': return String.Format("'{0}'", numValue.Value);
                    case 'D':
                        if (dateValue.Value == DateTime.MinValue)
                            return null;
                        else
                            return String.Format("'{0}'", dateValue.Value.ToString("yyyy-MM-dd"));
                    // Booleans are sent as '1' or '0'.
                    case 'B': return String.Format("'{0}'", boolValue.Checked ? 1 : 0);
                    default: return null;
                }
            
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null becomes
        /// empty.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null) return String.Empty;
            return value.Replace("'", "''");
        }

        

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            if (sender == txtValue)
            {
                if (!String.IsNullOrEmpty(txtValue.Text))
                {
                    // Pasted lines and tabs are folded into one comma-separated line, so "A\r\nB"
                    // becomes "A,B", which IN mode later turns into "A|B".
                    var pieces = txtValue.Text.Split(new[] { '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    txtValue.Text = String.Join(",", pieces);
                }
            }



            OnElementChanged(sender, e);   
        }

        private void ParamElementFilter_Resize(object sender, EventArgs e)
        {
            // Space left after the joiner and parameter combos; at a width of 754 this gives 754 -
            // (34 + 143 + 4) = 573. Below 100 the editors keep their current width.
            var val_width = Width - (cbAndOr.Width + cbParam.Width + 4);
            if (val_width >= 100)
            {
                txtValue.Width = val_width;
                vocabValue.Width = val_width;
            }
        }

        private void vocabValue_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ItemCheck fires before `CheckedItems` is updated, so the changing item is left out when
        /// it is being unchecked and appended by hand when it is being checked. The text box is
        /// rebuilt from the captions each time.
        /// </summary>
        private void vocabCheck_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            txtValue.Text = "";
            var item = (vocabRow)vocabCheck.Items[e.Index];
            foreach (vocabRow check in vocabCheck.CheckedItems)
            {
                if (e.NewValue == CheckState.Unchecked && check.val == item.val)
                    continue;
                txtValue.Text += check.txt + ",";
            }
            if (e.NewValue == CheckState.Checked)
                txtValue.Text += item.txt;
            else
                txtValue.Text = txtValue.Text.TrimEnd(',');
        }

       
       
        private void cbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-evaluates the editors for the new operator, then raises `ElementChanged` through
            // the text handler.
            ProcessType(false);
            txtValue_TextChanged(sender, e);
        }

        int startOperCnt = 0;

        private void txtValue_Enter(object sender, EventArgs e)
        {
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Return is swallowed so the multiline box gets no line break; instead the row is
            // refreshed and reported as changed. Both arguments are null, and that null reaches
            // `ElementChanged` as the sender.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                cbOperator_SelectedIndexChanged(null,null);
            }
        }

       
    }

    /// <summary>
    /// One vocabulary entry: `val` is the stored value and `txt` the caption, shown through
    /// ToString.
    /// </summary>
    public class vocabRow
    {
        public string val;
        public string txt;
        public vocabRow(DataRow r)
        {
            // A null row, or a row with no columns, leaves both fields null.
            if (r != null)
                if (r.Table.Columns.Count == 1)
                {
                    this.val = r[0].ToString();
                    this.txt = r[0].ToString();
                }
                else if (r.Table.Columns.Count > 1)
                {
                    this.val = r[0].ToString();
                    this.txt = r[1].ToString();
                }
        }
        public vocabRow(string _val, string _txt)
        {
            this.val = _val;
            this.txt = _txt;
        }
        public override string ToString() { return txt; }
    }
}
