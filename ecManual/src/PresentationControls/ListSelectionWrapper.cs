/*
 * Wraps each object of a source sequence with a Selected flag so that a CheckBoxComboBox can use
 * the list as its DataSource. Each checkbox item takes its initial state from Selected and writes
 * Selected back when it is toggled. Every wrapper keeps a reference to its list. The list supplies
 * the display property name for Name and the comma-joined names of the selected wrappers for
 * NameConcatenated, and that text is worked out again on each read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace PresentationControls
{
    /// <summary>
    /// Элемент, который можно отметить в CheckBoxComboBox
    /// </summary>
    internal interface ISelectionWrapper
    {
        bool Selected { get; set; }
    }

    /// <summary>
    /// Объект списка ListSelectionWrapper с признаком выбора.
    /// Name - значение свойства (или колонки DataRow) отображения, NameConcatenated - имена всех выбранных через запятую.
    /// </summary>
    public class ObjectSelectionWrapper<T> : ISelectionWrapper
    {
        private readonly ListSelectionWrapper<T> container;

        public ObjectSelectionWrapper(T item, ListSelectionWrapper<T> container)
        {
            Item = item;
            this.container = container;
        }

        public T Item { get; private set; }

        public bool Selected { get; set; }

        public string Name
        {
            get
            {
                object item = Item;
                string member = container.DisplayNameProperty;
                // A null item, or no property name, falls back to the item's own string form;
                // Convert.ToString turns null into an empty string.
                if (item == null || string.IsNullOrEmpty(member))
                    return Convert.ToString(item);
                DataRow row = item as DataRow;
                // For a DataRow the member is a column name, and the row indexer throws if there
                // is no such column.
                if (row != null)
                    return Convert.ToString(row[member]);
                // The property lookup ignores case, and an unknown name falls back to the item's
                // ToString.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(member, true);
                return pd == null ? Convert.ToString(item) : Convert.ToString(pd.GetValue(item));
            }
        }

        public string NameConcatenated
        {
            get { return container.SelectedNames; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Список объектов source, обернутых в ObjectSelectionWrapper, для DataSource у CheckBoxComboBox
    /// </summary>
    public class ListSelectionWrapper<T> : List<ObjectSelectionWrapper<T>>
    {
        public ListSelectionWrapper(IEnumerable source, string displayNameProperty)
        {
            DisplayNameProperty = displayNameProperty;
            // Each element is cast to T, so an element of another type throws InvalidCastException
            // here.
            foreach (object item in source)
                Add(new ObjectSelectionWrapper<T>((T)item, this));
        }

        internal string DisplayNameProperty { get; private set; }

        /// <summary>
        /// Имена выбранных объектов через запятую
        /// </summary>
        internal string SelectedNames
        {
            get
            {
                List<string> names = new List<string>();
                foreach (ObjectSelectionWrapper<T> w in this)
                    if (w.Selected)
                        names.Add(w.Name);
                // Example: wrappers A (selected), B and C (selected) give "A, C"; if none is
                // selected, the result is an empty string.
                return string.Join(", ", names.ToArray());
            }
        }
    }
}
