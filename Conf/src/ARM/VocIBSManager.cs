/*
 * Sets up a Vocab form over the ibs_manager table, listing name, phone, e-mail and extra info
 * sorted by fio. Inserted and updated rows always get status 0. The form's window settings are
 * loaded and saved under the config key "VocIBSManager".
 */
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocIBSManager : Vocab
    {
        public VocIBSManager(bool ReadOnly, bool Choose)
            : base(ReadOnly, Choose)
        {
                Text = CommonResource.txtVocManager;

                SelectStr = "select * from ibs_manager order by fio";

                TblName = "ibs_manager";
                KeyField = "idmanager";

                Fields = new string[] { CommonResource.lblPIB, CommonResource.lblTele, CommonResource.lblEMail, CommonResource.lblDodInfo };

                InsNum = 0;
                UpdNum = 0;
                DelNum = 0;

                // The key {0} goes in as a bare number, while the four text values are wrapped in
                // quotes as string literals.
                InsStr = "insert into ibs_manager (idmanager, fio, phone, email, descr, status) values ({0}, '{1}', '{2}', '{3}', '{4}', 0)";
                UpdStr = "update ibs_manager set fio='{1}', phone='{2}', email='{3}', descr='{4}', status=0 where idmanager={6}";

                DelStr = "delete from ibs_manager where idmanager={0}";

            }

        /// <summary>
        /// Загрузка параметров формы
        /// </summary>
        public override void LoadFormParam()
        {
            MainVar.SetFormConfigParam(this, "VocIBSManager");
        }

        /// <summary>
        /// Сохранение параметров формы
        /// </summary>
        public override void SaveFormParam()
        {
            MainVar.SaveFormParamInConfig(this, "VocIBSManager");
            // This form's own config entry is written first, and then the base class's saving
            // runs.
            base.SaveFormParam();
        }
    }
}
