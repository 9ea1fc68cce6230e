using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PresentationControls
{
    /// <summary>
    /// ComboBox, у которого вместо списка выпадает окно (dropDown) с флажком на каждый элемент.
    /// В поле показываются отмеченные элементы через запятую. С DataSource = ListSelectionWrapper
    /// флажок элемента связан с ObjectSelectionWrapper.Selected.
    /// </summary>
    public class CheckBoxComboBox : ComboBox
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONDBLCLK = 0x0203;

        private readonly CheckBoxComboBoxListControlContainer _Container;
        private readonly CheckBoxComboBoxListControl _CheckBoxComboBoxListControl;
        private CheckBoxProperties _CheckBoxProperties = new CheckBoxProperties();
        private string _DisplayMemberSingleItem;
        private bool _SyncNeeded;
        private DateTime _DropDownClosed = DateTime.MinValue;

        /// <summary>
        /// У DropDownList без DataSource первым идет скрытый элемент с текстом отмеченных; true - его еще нужно добавить
        /// </summary>
        internal bool _MustAddHiddenItem;

        /// <summary>
        /// Флажок элемента изменился
        /// </summary>
        public event EventHandler CheckBoxCheckedChanged;

        public CheckBoxComboBox()
        {
            _Container = new CheckBoxComboBoxListControlContainer();
            _CheckBoxComboBoxListControl = new CheckBoxComboBoxListControl(this);
            _CheckBoxComboBoxListControl.Dock = DockStyle.Fill;
            _Container.Controls.Add(_CheckBoxComboBoxListControl);
            dropDown = new Popup(_Container);
            dropDown.Resizable = true;
            dropDown.Closed += delegate { _DropDownClosed = DateTime.Now; };
        }

        /// <summary>
        /// Выпадающее окно с флажками
        /// </summary>
        [Browsable(false)]
        public Popup dropDown { get; private set; }

        /// <summary>
        /// Флажки элементов, в порядке Items
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CheckBoxComboBoxItemList CheckBoxItems
        {
            get
            {
                if (_SyncNeeded || _CheckBoxComboBoxListControl.Items.Count != Items.Count)
                {
                    _SyncNeeded = false;
                    _CheckBoxComboBoxListControl.SynchroniseControlsWithComboBoxItems();
                }
                return _CheckBoxComboBoxListControl.Items;
            }
        }

        /// <summary>
        /// Свойство элемента, которое выводится у флажка (пусто - ToString() элемента)
        /// </summary>
        public string DisplayMemberSingleItem
        {
            get { return _DisplayMemberSingleItem; }
            set
            {
                _DisplayMemberSingleItem = value;
                foreach (CheckBoxComboBoxItem item in _CheckBoxComboBoxListControl.Items)
                    item.Text = GetSingleItemText(item.ComboBoxItem);
            }
        }

        /// <summary>
        /// Вид флажков
        /// </summary>
        public CheckBoxProperties CheckBoxProperties
        {
            get { return _CheckBoxProperties; }
            set
            {
                _CheckBoxProperties = value ?? new CheckBoxProperties();
                foreach (CheckBoxComboBoxItem item in _CheckBoxComboBoxListControl.Items)
                    item.ApplyProperties(_CheckBoxProperties);
            }
        }

        /// <summary>
        /// Тексты отмеченных флажков через запятую; skipFirstItem - без первого (скрытого) элемента
        /// </summary>
        public string GetCSVText(bool skipFirstItem)
        {
            List<string> names = new List<string>();
            CheckBoxComboBoxItemList items = _CheckBoxComboBoxListControl.Items;
            for (int i = skipFirstItem ? 1 : 0; i < items.Count; i++)
                if (items[i].Checked)
                    names.Add(items[i].Text);
            return string.Join(", ", names.ToArray());
        }

        internal string GetSingleItemText(object item)
        {
            if (item != null && !string.IsNullOrEmpty(_DisplayMemberSingleItem) && _DisplayMemberSingleItem.Trim().Length > 0)
            {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(_DisplayMemberSingleItem.Trim(), true);
                if (pd != null)
                    return Convert.ToString(pd.GetValue(item));
            }
            return Convert.ToString(item);
        }

        internal void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            UpdateText();
            if (CheckBoxCheckedChanged != null)
                CheckBoxCheckedChanged(sender, e);
        }

        /// <summary>
        /// Показывает в поле отмеченные элементы
        /// </summary>
        private void UpdateText()
        {
            if (DropDownStyle != ComboBoxStyle.DropDownList)
                Text = GetCSVText(false);
            else if (DataSource == null)
            {
                if (!_MustAddHiddenItem && Items.Count > 0 && _CheckBoxComboBoxListControl.Items.Count > 0)
                {
                    string text = GetCSVText(true);
                    _CheckBoxComboBoxListControl.Items[0].ComboBoxItem = text;
                    Items[0] = text;
                    SelectedIndex = 0;
                }
            }
            else if (SelectedIndex >= 0)
            {
                // У DisplayMember = NameConcatenated текст элемента уже новый, его нужно перечитать
                RefreshItem(SelectedIndex);
                Invalidate();
            }
        }

        private void ShowDropDown()
        {
            int count = CheckBoxItems.Count;
            if (DropDownStyle == ComboBoxStyle.DropDownList && DataSource == null && count > 0)
                count--;
            int itemHeight = CheckBoxItems.Count > 0 ? CheckBoxItems[CheckBoxItems.Count - 1].Height : Height;
            dropDown.Height = Math.Max(1, Math.Min(count, MaxDropDownItems)) * itemHeight + 2;
            if (dropDown.Width < Width)
                dropDown.Width = Width;
            dropDown.Show(this, new Point(0, Height));
        }

        protected override void WndProc(ref Message m)
        {
            // Нажатие мыши открывает окно с флажками вместо списка
            if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK) && !DesignMode)
            {
                if (dropDown.Visible)
                    dropDown.Close();
                // Нажатие, которое закрыло окно, не открывает его снова
                else if ((DateTime.Now - _DropDownClosed).TotalMilliseconds > 300)
                    ShowDropDown();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Список открыт с клавиатуры: вместо него открывается окно с флажками
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke(new MethodInvoker(delegate
            {
                DroppedDown = false;
                ShowDropDown();
            }));
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            _SyncNeeded = true;
            // Элементы дает DataSource, скрытый элемент не нужен
            if (DataSource != null)
                _MustAddHiddenItem = false;
            base.OnDataSourceChanged(e);
        }

        protected override void OnDropDownStyleChanged(EventArgs e)
        {
            if (DropDownStyle == ComboBoxStyle.DropDownList && DataSource == null && Items.Count == 0)
                _MustAddHiddenItem = true;
            base.OnDropDownStyleChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Окна флажков уничтожаются, пока они еще внутри dropDown (их WndProc обращается к нему)
                _Container.Dispose();
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Флажки CheckBoxComboBox
    /// </summary>
    public class CheckBoxComboBoxItemList : List<CheckBoxComboBoxItem>
    {
        /// <param name="owner">CheckBoxComboBox, чьи это флажки</param>
        public CheckBoxComboBoxItemList(CheckBoxComboBox owner)
        {
        }
    }

    /// <summary>
    /// Флажок одного элемента CheckBoxComboBox
    /// </summary>
    [ToolboxItem(false)]
    public class CheckBoxComboBoxItem : CheckBox
    {
        private readonly CheckBoxComboBox _CheckBoxComboBox;

        public CheckBoxComboBoxItem(CheckBoxComboBox owner, object comboBoxItem)
        {
            AutoSize = false;
            Height = 20;
            Padding = new Padding(3, 0, 0, 0);
            ComboBoxItem = comboBoxItem;
            Text = owner.GetSingleItemText(comboBoxItem);
            ISelectionWrapper wrapper = comboBoxItem as ISelectionWrapper;
            if (wrapper != null)
                Checked = wrapper.Selected;
            // Владелец запоминается после начального Checked, чтобы оно не считалось изменением
            _CheckBoxComboBox = owner;
        }

        /// <summary>
        /// Элемент CheckBoxComboBox.Items этого флажка
        /// </summary>
        public object ComboBoxItem { get; internal set; }

        public void ApplyProperties(CheckBoxProperties properties)
        {
            ForeColor = properties.ForeColor;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            ISelectionWrapper wrapper = ComboBoxItem as ISelectionWrapper;
            if (wrapper != null)
                wrapper.Selected = Checked;
            base.OnCheckedChanged(e);
            if (_CheckBoxComboBox != null)
                _CheckBoxComboBox.OnCheckBoxCheckedChanged(this, e);
        }
    }

    /// <summary>
    /// Вид флажков CheckBoxComboBox
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CheckBoxProperties
    {
        private Color _ForeColor = SystemColors.ControlText;

        public Color ForeColor
        {
            get { return _ForeColor; }
            set { _ForeColor = value; }
        }
    }
}
