/*
 * Dialog that either creates a user meter type in sp_UserTypeSchet based on a type from
 * sp_TypeSchet or, when pUserType is non-empty, renames an existing one. On load it fills the
 * vendor list for eType, whose selection change in turn fills the base-type list. It then applies
 * the preset base type and name, and the loaded flag lets later base-type picks update baseTypeId.
 * Saving builds SQL text with quotes doubled by SqlText, writes the row, logs through
 * MainVar.ToDbLog and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
    public partial class addUserMeterType : Form
    {
        private DM dm;
        /// <summary>
        /// -1 means no base type was given; btnOK_Click then takes the combo's selected value.
        /// </summary>
        private int baseTypeId = -1;
        private String vendor = "";
        private int eType;
        /// <summary>
        /// An empty string puts the form in create mode; otherwise it holds the current name to
        /// edit.
        /// </summary>
        private String userType = "";
        private int subtypeId = -1;
        /// <summary>
        /// Name at load time, used to skip the update when the name is unchanged and as the old
        /// name in the log.
        /// </summary>
        private String oldName = "";
        private DataSet ds = new DataSet();
        private bool editMode;
        private bool loaded;

        public addUserMeterType(DM dm, String pVendor, int pBaseTypeId, int peType, String pUserType, int pSubTypeId)
        {
            InitializeComponent();
            SetLang();
            this.dm = dm;
            this.baseTypeId = pBaseTypeId;
            this.vendor = pVendor;
            this.eType = peType;
            this.userType = pUserType;
            this.subtypeId = pSubTypeId;
        }

        public void SetLang()
        {
            this.Text = ARM.Properties.CommonResource.wNewMeterType;
            lblVendor.Text = ARM.Properties.CommonResource.lblManufact;
            lblBase.Text = ARM.Properties.CommonResource.cBasicType;
            lblName.Text = ARM.Properties.CommonResource.cTypeName;
            btOK.Text = ARM.Properties.CommonResource.btSave;
            btCancel.Text = ARM.Properties.CommonResource.btCancel;
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        private static String SqlText(String s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        private void cbVendorFilling()
        {
            DataSet ds = new DataSet();
            // The constant row with ord 0 carries the cAll text and sorts ahead of the vendor rows
            // with ord 1, so index 0 is always the all-vendors entry.
            String qry = String.Format(
                "select txt from ({0}) t order by ord, txt",
               "select 0 as ord, '" + ARM.Properties.CommonResource.cAll + "' as Txt " + MainVar.OraDual +
               " union all select 1 as ord, Vendor as Txt from sp_TypeSchet where eType=" + eType + " group by vendor");
            dm.ExecQry(ds, "sp_Vendor", qry);
            cbVendor.DataSource = ds.Tables["sp_Vendor"];
            cbVendor.ValueMember = "Txt";
            cbVendor.DisplayMember = "Txt";
            
            // Selecting the preset vendor changes the index, which refills the base types with
            // that vendor's types only.
            if(vendor != "")
            cbVendor.SelectedValue = vendor;
        }

        private void cbBaseTypesFilling(String vendor, bool isAll)
        {
            try
            {
                DataSet ds = new DataSet();
                String qry;
                // isAll lists the base types of every vendor for eType, ordered by vendor then
                // sort_id; otherwise it lists only the given vendor's types. Any error is
                // swallowed and leaves the previous list.
                if (isAll)
                    qry = String.Format(
                    "select idTypeSchet, NameType from sp_TypeSchet where eType={0} order by vendor, sort_id",
                    eType);
                else
                    qry = String.Format(
                    "select idTypeSchet, NameType from sp_TypeSchet where vendor='{0}' and eType={1} order by sort_id",
                    SqlText(vendor), eType);

                dm.ExecQry(ds, "sp_Base", qry);
                cbBaseTypes.DataSource = ds.Tables["sp_Base"];
                cbBaseTypes.ValueMember = "idTypeSchet";
                cbBaseTypes.DisplayMember = "NameType";
            }
            catch
            {
            }
        }

        private void Firma_Load(object sender, EventArgs e)
        {
            try
            {
                cbVendorFilling();
                // Applied after the vendor selection has refilled the base-type list, so the id
                // can be matched against the bound rows.
                if(baseTypeId >= 0)
                    cbBaseTypes.SelectedValue = baseTypeId;

                // Edit mode locks vendor and base type so that only the name can change.
                if (userType != "")
                {
                    Text = ARM.Properties.CommonResource.wEditMeterType;
                    editMode = true;
                    cbVendor.Enabled = false;
                    cbBaseTypes.Enabled = false; 
                }

                edName.Text = userType;
                oldName = userType;
            }
            catch
            {
            }
            // Set even if loading failed, so later base-type picks by the user are stored.
            loaded = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty or blank name does nothing and leaves the dialog open.
            if (edName.Text.Trim().Length > 0)
            {
                try
                {
                    if (editMode)
                    {
                        if (oldName != edName.Text.Trim())
                        {
                            dm.ExecCommand(
                                "update sp_UserTypeSchet set NameType='{0}' where IdSubType={1}",
                                SqlText(edName.Text.Trim()), subtypeId);
                            MainVar.ToDbLog(MainVar.DbLogMessageType.EditUserMeterType, subtypeId, String.Format(
                                MainVar.ToLang(@"Відредаговано користувальницький тип лічильника з {0} на {1} (базовий тип {2})", 
                                               @"Edited custom meter type from {0} to {1} (base type {2})",
                                               @"Отредактирован пользовательский тип счетчика с {0} на {1} (базовый тип {2})",
                                Config.Instance.activeLanguage), oldName, edName.Text.Trim(), cbBaseTypes.Text));
                        }
                    }
                    else
                    {
                        // User subtype ids start at 10000: with none yet, coalesce gives
                        // 9999+1=10000, and with a maximum of 10004 the new id is 10005.
                        subtypeId = dm.GetNumber("select coalesce(max(idSubtype),9999)+1 from sp_UserTypeSchet where idSubtype>=10000");
                        // Places the new type after the vendor's existing user types in steps of
                        // 5: a maximum of 15 gives 20 and none gives 5. It uses the vendor passed
                        // to the constructor, not the combo selection.
                        int sortId = dm.GetNumber("select coalesce(max(u.sort_id),0)+5 from sp_UserTypeSchet u,sp_TypeSchet b where u.idBasicType=b.idtypeschet and b.vendor='{0}'", 
                            SqlText(vendor));
                        if (baseTypeId < 0 && cbBaseTypes.SelectedValue != null)
                            baseTypeId = Convert.ToInt32(cbBaseTypes.SelectedValue);
                        dm.ExecCommand(
                            "insert into sp_UserTypeSchet(idSubtype,IdBasicType,NameType,Sort_Id,IsManual) Values({0},{1},'{2}',{3},1)",
                            subtypeId, baseTypeId, SqlText(edName.Text.Trim()), sortId);
                        MainVar.ToDbLog(MainVar.DbLogMessageType.NewUserMeterType, 
                            subtypeId, String.Format(Properties.CommonResource.logAddUserMeterType, edName.Text.Trim(), cbBaseTypes.Text));
                    }
                    // Also reached in edit mode with an unchanged name, which closes the dialog
                    // without writing anything.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ee)
                {
                    Err.ShowError(ARM.Properties.CommonResource.cError,
                        ARM.Properties.CommonResource.mChangeEntryErr, ee.ToString());
                }
            }
        }

        private void cbVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the all-vendors row built by cbVendorFilling.
            cbBaseTypesFilling(cbVendor.Text, cbVendor.SelectedIndex == 0);
        }

        private void cbBaseTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes made by data binding during load so they do not overwrite
            // the preset baseTypeId; a failing cast keeps the old value.
            if (!loaded)
                return;
            try
            {
                baseTypeId = (int) cbBaseTypes.SelectedValue; 
            }
            catch
            {
            }
        }
    }
}
