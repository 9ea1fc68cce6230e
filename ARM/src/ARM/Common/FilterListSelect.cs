/*
 * A filter-as-you-type combo box over an Int32-to-String dictionary or a caller's BindingSource:
 * setting a data source calls LoadList to bind the list, and each text edit rebuilds a filtered
 * dictionary from dicInit and rebinds to it. Both LoadList and cbFilter_TextChanged detach their
 * own handlers while they rebind and reattach them afterwards, so the rebinding does not re-enter
 * the filter or reach the subscriber. DisplayMember and ValueMember only store names that are
 * applied on the next bind, so they must be set before the data source.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace ARM.Common
{
    public partial class FilterListSelect : UserControl
    {
        #region Переменная событий контрола
        /// <summary>
        /// Holds only the most recently added handler; LoadList detaches and reattaches just this
        /// one during rebinding.
        /// </summary>
        private EventHandler listChangeIndexEvent;
        #endregion
        
        #region Добавление событий
        public event EventHandler ListChangeIndexEvent
        {
            add
            {
                // Subscribers attach straight to the inner combo box, so they receive cbFilter as
                // sender.
                cbFilter.SelectedIndexChanged += value;
                listChangeIndexEvent = value;
            }
            remove
            {
                cbFilter.SelectedIndexChanged -= value;
                // Clears the stored handler only when the one removed is the stored one.
                if (listChangeIndexEvent == value)
                    listChangeIndexEvent = null;
            }
        }
        #endregion      

        #region Публичные свойства контрола
        public Dictionary<Int32, String> DataSource
        {
            set
            {
                // Nulling bsInit makes LoadList wrap this dictionary in a new BindingSource.
                this.dicInit = value;
                this.bsInit = null;
                this.LoadList();
            }
        }

        public BindingSource DataSourceBS
        {
            set
            {
                // Bound as given; typing still filters over dicInit, not over this source.
                this.bsInit = value;
                this.LoadList();
            }
        }

        public String DisplayMember
        {
            set
            {
                this.strDisplayMember = value;
            }
        }

        public String ValueMember
        {
            set
            {
                this.strValueMember = value;
            }
        }

        /// <summary>
        /// With no selection Convert.ToInt32 gets null and returns 0; a value that cannot convert
        /// gives Int32.MinValue.
        /// </summary>
        public int SelectedValue
        {
            get
            {
                try
                {
                    return Convert.ToInt32(this.cbFilter.SelectedValue);
                }
                catch
                {
                    return Int32.MinValue;
                }
            }
            set
            {
                try
                {
                    cbFilter.SelectedValue = value;
                }
                catch
                {
                    // A rejected value falls back to key 0.
                    cbFilter.SelectedValue = 0;
                }

                // When the value matched no item, try key 0, and if that is absent too and the
                // list has two or more items, pick the second item (index 1).
                if (this.SelectedIndex == -1)
                {
                    cbFilter.SelectedValue = 0;
                    if (this.SelectedIndex == -1 && this.ItemsCount >= 2)
                        this.SelectedIndex = 1;
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.cbFilter.SelectedIndex;
            }
            set
            {
                this.cbFilter.SelectedIndex = value;
            }
        }

        public int ItemsCount
        {
            get
            {
                return this.cbFilter.Items.Count;
            }
        }

        public String SelectedText
        {
            get
            {
                return this.cbFilter.Text;
            }
            set
            {
                this.cbFilter.Text = value;
            }
        }

        public bool CbbEnabled
        {
            set
            {
                this.cbFilter.Enabled = value;
            }
        }

        public bool CbbDroppedDown
        {
            set
            {
                this.cbFilter.DroppedDown = value;
            }
        }
        #endregion

        #region Приватные переменные контрола
        /// <summary>
        /// Text the user typed, kept so it can be written back after rebinding.
        /// </summary>
        String filterText = "";
        String strDisplayMember = ""; // Выводимый член
        String strValueMember = ""; // Значимый член
        BindingSource bsInit = new BindingSource();
        /// <summary>
        /// Current filtered view; replaced on each text change.
        /// </summary>
        BindingSource bsFilter = new BindingSource();
        Dictionary<Int32, String> dicInit = new Dictionary<Int32, String>();
        Dictionary<Int32, String> dicFilter = new Dictionary<Int32, String>();
        #endregion
      
        #region Инициализация контрола
        public FilterListSelect()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Метод формирует список для формы
        /// </summary>
        public void LoadList()
        {
            try
            {
                // Detaching first keeps the DataSource and SelectedIndex changes below from
                // raising the subscriber's handler or starting a filter pass.
                this.cbFilter.SelectedIndexChanged -= this.listChangeIndexEvent;
                this.cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);

                if (this.bsInit == null)
                    this.bsInit = new BindingSource(this.dicInit, null);
                // Members are set before DataSource so the binding picks them up.
                this.cbFilter.DisplayMember = this.strDisplayMember;
                this.cbFilter.ValueMember = this.strValueMember;
                this.cbFilter.DataSource = this.bsInit;
                // Starts with no item selected.
                this.cbFilter.SelectedIndex = -1;
            }
            catch
            {
            }
            finally
            {
                // Runs even when binding throws, so handlers are always reattached.
                this.cbFilter.SelectedIndexChanged += this.listChangeIndexEvent;
                this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
            }
        }
        #endregion

        #region Обработчики событий формы
        /// <summary>
        /// Событие при редактировании текста в компоненте
        /// Происходит выборка по указанному тексту
        /// </summary>
        private void cbFilter_TextChanged(object sender, EventArgs e)
        {
            // Prevents recursion: setting DataSource and Text below would raise TextChanged again.
            this.cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);
            this.filterText = this.cbFilter.Text;
            
            // Case-insensitive substring match on the display text; empty text matches every
            // entry. For "ab", "Cab" and "ABC" match, "Ba" does not.
            this.dicFilter = dicInit.Where(pair => pair.Value.ToLower().Contains(this.filterText.ToLower())).ToDictionary(pair => pair.Key, pair => pair.Value);
            
            if (this.dicFilter.Count == 0)
            {
                // No matches leaves the list empty rather than showing the last result.
                this.cbFilter.DataSource = null;
            }
            else
            {
                this.bsFilter = new BindingSource(this.dicFilter, null);
                this.cbFilter.DisplayMember = this.strDisplayMember;
                this.cbFilter.ValueMember = this.strValueMember;
                this.cbFilter.DataSource = this.bsFilter;
            }

            // Rebinding replaces the text, so the typed text is restored and the caret moved to
            // its end.
            this.cbFilter.Text = this.filterText;
            this.cbFilter.SelectionStart = this.filterText.Length;
            this.cbFilter.SelectionLength = 0;
            // Opens the list so matches are visible while typing.
            this.cbFilter.DroppedDown = true;
            Cursor.Current = Cursors.Default;
            this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
        }
        #endregion
    }
}
