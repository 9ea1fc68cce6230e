/*
 * A user control that wraps a drop-down list of meter groups in a collapsible Krypton header
 * group, and it fills the list from the local database when it is constructed. SelectedValue reads
 * and writes the combo box's bound value and hides any error. Collapsed switches the header group
 * and resizes the control to 23 or 52 pixels. Subscribers to CbbChangeIndexEvent are attached
 * straight to the combo box.
 */
using System;
using System.Windows.Forms;

namespace ARM.Common
{
    /// <summary>
    /// элемент фильтрации по графам потребления-генерации
    /// </summary>
    public partial class ConsClassSelect : UserControl
    {
        #region Заголовок
        public string HeaderText
        {
            set
            {
                hgrClass.ValuesPrimary.Heading = value;
            }
        }
        #endregion

        #region Графа/класс
        public string SelectedValue
        {
            get
            {
                try
                {
                    // With no selection, SelectedValue is null, ToString throws, and the catch
                    // returns an empty string.
                    return cbbClass.SelectedValue.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                // Null or empty input is ignored, so the current selection stays as it was.
                if (!string.IsNullOrEmpty(value))
                    try
                    {
                        cbbClass.SelectedValue = value;
                    }
                    catch { }
            }
        }
        #endregion

        #region свернуть/развернуть
        public bool Collapsed
        {
            get
            {
                return hgrClass.Collapsed;
            }
            set
            {
                hgrClass.Collapsed = value;
                // 52 is the full designer height, and 23 leaves room for the header alone.
                Height = hgrClass.Collapsed ? 23 : 52;
                btnCollapse.Type = value ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }
        #endregion

        #region Изменение содержимого комбобокса выбора
        /// <summary>
        /// Изменение содержимого комбобокса выбора
        /// </summary>
        public event EventHandler CbbChangeIndexEvent
        {
            add
            {
                // The handler goes onto the combo box itself, so the sender it receives is the
                // combo box, not this control.
                cbbClass.SelectedIndexChanged += value;
            }
            remove
            {
                cbbClass.SelectedIndexChanged -= value;
            }
        }
        #endregion

        public ConsClassSelect()
        {
            InitializeComponent();
            LoadClass();
        }

        #region Загрузка данных
        /// <summary>
        /// Загрузка данных
        /// </summary>
        private void LoadClass()
        {
            try
            {
                // The union adds one placeholder row with value '0' shown as '-', and the
                // duplicates that sp_list would give are removed. Rows are sorted by val.
                string rqClass = @"select val, name_param from sp_list where denom = 'IBS_METER_GROUP' " +
                                    "union " +
                                    "select '0' as val,'-' as name_param from sp_list " +
                                    "order by val";
                System.Data.DataTable tblClass = MainVar.localDM.ExecQryNE(rqClass);
                cbbClass.DisplayMember = "name_param";
                cbbClass.ValueMember = "val";
                cbbClass.DataSource = tblClass;
                // The setter skips empty strings, so this call leaves the selection that data
                // binding chose.
                SelectedValue = "";
            }
            catch { }
        }
        #endregion

        #region Свернуть элемент
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            // The height is worked out from the header group's current state, with the same 23/52
            // sizes the Collapsed setter uses.
            Height = hgrClass.Collapsed ? 23 : 52;
        }
        #endregion
    }
}
