using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public partial class DataSourcesListControl : UserControl
    {
        public DataSourcesListControl()
        {
            InitializeComponent();                       
        }

        #region *** пользовательские события компонента ***
        // метод должен удовлетворять сигнатуре делегата EventHandler
        [Description("Событие вызываемое при изменении выбранных источников данных")]
        public event EventHandler DataSourcesListSelect;
        #endregion

        #region *** пользовательские свойства компонента ***
        /// <summary>
        /// Строка содержащая разделённые запятыми идентификаторы источников данных добавленных по сути в список
        /// </summary>
        public string DataSourcesListStr {
            get
            {
                // With 2 and 5 ticked this gives "2,5"; with none ticked it gives "0".
                return (string.Join(",", DataSourcesListArr.Select(i => i.ToString()).ToArray()));
            }
            set
            {
                // Empty entries are dropped, so "1,,3" ticks 1 and 3 and "" unticks everything. A
                // non-numeric entry makes int.Parse throw before any tick changes.
                this.DataSourcesListArr = value.Split(new string[]{","}, StringSplitOptions.RemoveEmptyEntries).ToList().Select(i => int.Parse(i)).ToArray();
            }
        } 
        #endregion

        #region *** моя обвертка над DataSourcesListStr ***
        public string AllDataSourcesListStr
        {
            get
            {
                // Lists every loaded key whether ticked or not, e.g. "1,2,3", or "0" before
                // anything is loaded.
                return (string.Join(",", AllDataSourcesListArr.Select(i => i.ToString()).ToArray()));
            }
        }
        #endregion

        #region *** моя обвертка над DataSourcesList ***

        public int[] DataSourcesListArr 
        {
            get
            {
                return DataSourcesList.ToArray();
            }
            set
            {
                // Ticks every item whose key is in value and unticks all others. Keys with no
                // matching item are ignored, and a null value throws.
                this.cbDSType.CheckBoxItems.ToList().ForEach(i => i.Checked = value.Contains(((PresentationControls.ObjectSelectionWrapper<KeyValuePair<int, string>>)i.ComboBoxItem).Item.Key));
            }
        }

        public int[] AllDataSourcesListArr
        {
            get
            {
                return AllDataSourcesList.ToArray();

            }
        }
        #endregion

        #region *** кооректно работающий DataSourcesList и AllDataSourcesList ***
        /// <summary>
        /// Список выбранных пользователем источников данных, в обратном случае возвращает список имеющий единственный элемент 0
        /// </summary>
        public List<int> DataSourcesList
        {
            set
            { DataSourcesListArr = value.ToArray(); }
            get
            {
                // The cast expects items wrapping KeyValuePair<int, string>, as LoadDSTypes
                // supplies.
                List<int> sources = this.cbDSType.CheckBoxItems.ToList().Where(i => i.Checked).Select(i => ((PresentationControls.ObjectSelectionWrapper<KeyValuePair<int, string>>)i.ComboBoxItem).Item.Key).ToList();

                // если ничего не выбрали - выберем 0
                if (sources.Count == 0) sources.Add(0); // указывает на то, что выбираем все доступные 

                return sources;
            }
        }

        public List<int> AllDataSourcesList
        {
            get
            {
                List<int> sources = this.cbDSType.CheckBoxItems.ToList().Select(i => ((PresentationControls.ObjectSelectionWrapper<KeyValuePair<int, string>>)i.ComboBoxItem).Item.Key).ToList();
                
                // если список пуст - выберем 0
                if (sources.Count == 0) sources.Add(0); // указывает на то, что выбираем все доступные 

                return sources;
            }
        }
        #endregion
        
        #region *** публичные методы ***
        /// <summary>
        /// Метод для загрузки доступных источников в список для котролирования - эта информация до того как будут загружены параметры
        /// а загрузка будет происходить достаточно долго, чтоб любоваться списком загружаемых данных. 
        /// </summary>
        /// <param name="sources">описание выбранных источников данных в карту</param>
        public void LoadDSTypes(Dictionary<int, string> sources)
        {
            // сохраняем список отмеченных источников данных, т.к. при присвоении нового DataSource список отмеченных теряется
            int[] checkedSources = this.DataSourcesListArr;
            // The drop-down takes the control's width as it is when sources are loaded.
            this.cbDSType.dropDown.Width = this.cbDSType.Width;
            this.cbDSType.DisplayMemberSingleItem = "Name";
            this.cbDSType.DisplayMember = "NameConcatenated";
            this.cbDSType.ValueMember = "Selected";
            // Items display the dictionary value (the name), while the key serves as the source
            // id.
            this.cbDSType.DataSource = new PresentationControls.ListSelectionWrapper<KeyValuePair<int, string>>(sources, "Value");
            // Restores the ticks saved above, since assigning a new DataSource loses them. When
            // nothing was ticked the saved array is {0}, so only a source keyed 0 would come back
            // ticked.
            this.DataSourcesListArr = checkedSources;
        }
        #endregion

        #region *** обработчики системных событий ***
        // метод должен удовлетворять сигнатуре делегата EventHandler
        private void cbCH_CheckedChanged(object sender, EventArgs e)
        {
            // Вызываем пользовательское событие
            if (this.DataSourcesListSelect != null) this.DataSourcesListSelect(this, e);
        }
        #endregion
    }
}
