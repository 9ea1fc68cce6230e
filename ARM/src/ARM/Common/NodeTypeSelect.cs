/*
 * A collapsible header group holding a drop-down list of node types read from the sp_typenode
 * table when constructed, keyed by typedenom and showing typename, with "FIDER" chosen by default.
 * Selection changes are forwarded to subscribers, SelectedValue reads and writes the typedenom,
 * and Collapsed switches the control between 23 and 52 pixels high.
 */
using System;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM.Common
{
    public partial class NodeTypeSelect : UserControl
    {
        #region Добавление событий
        public event EventHandler CbbChangeIndexEvent
        {
            add
            {
                // Handlers attach directly to the inner combo box.
                cbbNodeType.SelectedIndexChanged += value;
            }
            remove
            {
                cbbNodeType.SelectedIndexChanged -= value;
            }
        }
        #endregion
        #region Публичные свойства контрола
        public String HeaderText
        {
            set
            {
                this.hgrNodeType.ValuesPrimary.Heading = value;
            }
        }

        public String SelectedValue
        {
            get
            {
                try
                {
                    // With no selection SelectedValue is null and ToString throws, which is
                    // returned as an empty string.
                    return this.cbbNodeType.SelectedValue.ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
            set
            {
                // Null or empty is ignored and failures are swallowed, so an unknown value leaves
                // the current selection.
                if (!String.IsNullOrEmpty(value))
                {
                    try
                    {
                        cbbNodeType.SelectedValue = value;
                    }
                    catch
                    {
                    }
                }
            }
        }

        public bool Collapsed
        {
            get
            {
                return hgrNodeType.Collapsed;
            }
            set
            {
                hgrNodeType.Collapsed = value;
                // 23 pixels is collapsed; 52 matches the designer's expanded height.
                this.Height = (hgrNodeType.Collapsed) ? 23 : 52;
                this.btnCollapse.Type = (value) ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }
        #endregion

        public NodeTypeSelect()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized heading replaces the designer's.
            this.SetLang();
            this.LoadNodeTypes();
        }

        #region Инициализация контролов формы
        /// <summary>
        /// Локализация элементов формы
        /// </summary>
        private void SetLang()
        {
            this.hgrNodeType.ValuesPrimary.Heading = CommonResource.lblGroupType;
        }

        /// <summary>
        /// Выбор номера иконки из ImageList на основании типа объекта
        /// </summary>
        /// <param name="typeDenom">Условное обозначение типа устройства</param>
        /// <returns>Номер иконки</returns>
        private int GetNumImage(string typeDenom)
        {
            // "FIDER" shares the "METER" icon; any key not in ilConfTree falls back to the "EMPTY"
            // index.
            if (typeDenom == "FIDER")
                typeDenom = "METER";
            if (!MainVar.ilConfTree.Images.ContainsKey(typeDenom))
                return MainVar.ilConfTree.Images.IndexOfKey("EMPTY");
            return MainVar.ilConfTree.Images.IndexOfKey(typeDenom);
        }

        /// <summary>
        /// Метод загружает типы объектов из справочника
        /// </summary>
        private void LoadNodeTypes()
        {
            try
            {
                // Excludes METER rows and rows whose parenttype contains "-1".
                string strQry = @"SELECT typedenom, typename FROM sp_typenode WHERE parenttype not like '%-1%' AND typedenom <> 'METER'";
                System.Data.DataTable dt = MainVar.localDM.ExecQryNE(strQry, new object[0]);
                this.cbbNodeType.DisplayMember = "typename";
                this.cbbNodeType.ValueMember = "typedenom";
                this.cbbNodeType.DataSource = dt;
                // On query failure the list stays empty and no default is selected.
                this.SelectedValue = "FIDER";
            }
            catch {}
        }
        #endregion
        
        
        #region Обработчики событий компонентов
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            // Only resizes from the header group's current Collapsed state; the arrow is not
            // changed here.
            this.Height = (hgrNodeType.Collapsed) ? 23 : 52;
        }
        #endregion
    }
}
