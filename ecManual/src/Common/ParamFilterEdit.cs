/*
 * Loads the node parameters into two lists, split by whether the user already has a row in
 * t_UserFilterParam for them, and lets the user move items between the lists. On OK, it replaces
 * all of that user's rows with one row per item in the user-filter list. The dialog closes with OK
 * only when that command succeeds.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ARM.Properties;

namespace ARM.Common
{
    public partial class ParamFilterEdit : Form
    {
        /// <summary>
        /// The user's id is placed into the load query and into every row that add writes.
        /// </summary>
        int userId;
        readonly DM     dm;
        readonly DataSet ds = new DataSet();
        readonly DataSet dsParent = new DataSet();
        string oldDenom = "";
        public ParamFilterEdit(DM _dm, int _userId)
        {
            InitializeComponent();
            dm = _dm;
            userId = _userId;
        }

        #region  Desighner events

        private void formLoad(object obj, EventArgs e)
        {
            SetLang();
            LoadParam();
        }


        #endregion


        public void SetLang()
        {
            Text = CommonResource.wFilterEditF;
            btnCancel.Text = CommonResource.btCancel;
            columnHeader1.Text = CommonResource.lblParamName;
            columnHeader2.Text = CommonResource.lblParamName;
            lAllF.Text = CommonResource.cAllFilters;
            lUserF.Text = CommonResource.cUserFilters;
            btnOK.Text = CommonResource.btOk;
            
        }

        private void addNode_Shown(object sender, EventArgs e)
        {
        }

        //загрузка параметров
        private void LoadParam()
        {
            // The left join leaves userid empty unless this user has a row for the parameter, and
            // hint parameters (ishint=0) are excluded. If ExecQry returns false, both lists stay
            // empty.
            if (dm.ExecQry(ds, "param",
                "select p.paramdenom,p.nameparam,u.userid from sp_typenodeparam p left join t_UserFilterParam u on u.UserId={0} and u.paramname = p.ParamDenom where p.ishint=0 order by 2 ",new object[]{userId }))
                foreach (DataRow dr in ds.Tables["param"].Rows)
                    if (!dr[0].ToString().StartsWith("IBS_"))
                    {
                        ListView lv = lvAllParam;
                        // A DBNull userid turns into "", so the item goes to the full list. A row
                        // with userid 5 goes to the user-filter list instead.
                        if (dr["userid"].ToString() != "")
                            lv = lvParam;
                        // The Tag holds the parameter's denom, while the text shows only its name.
                        // add reads the Tag back when it builds the insert statements.
                        ListViewItem lvi = new ListViewItem(dr[1].ToString()) { Tag = dr[0].ToString() };
                        lv.Items.Add(lvi);
                    }
        }
        private void btRejectedParam_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvParam.SelectedItems)
            {
                // An item can belong to only one ListView, so it must be removed before it is
                // added to the other list. The same object moves, and its Tag goes with it.
                lvParam.Items.Remove(lvi);
                lvAllParam.Items.Add(lvi);
            }
        }
        private void btAcceptParam_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvAllParam.SelectedItems)
            {
                lvAllParam.Items.Remove(lvi);
                lvParam.Items.Add(lvi);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the save fails, the dialog stays open with the lists unchanged.
            if (add())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool add()
        {
            string ids = "";
            foreach (ListViewItem lvi in lvParam.Items)
                ids += string.Format(" insert into t_UserFilterParam values ({0},'{1}','{2}');", userId, "NODE", lvi.Tag.ToString().Replace("'", "''"));

            // The delete runs first in the same command, so when the list is empty the user is
            // left with no rows at all.
            return dm.ExecCommand("delete from t_UserFilterParam where userid={0};{1}", new object[] { userId, ids });
        }
    }
}
