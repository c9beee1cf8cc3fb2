using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// A scrollable list of <see cref="DataRepeaterItem"/> panels, one per row of its data source.
    /// Each item is cloned from <see cref="ItemTemplate"/>; a template control that holds a Binding
    /// gets a <see cref="DataRepeaterBinding"/> on its copy in every item, which reads and writes
    /// that item's row through <see cref="DataManager"/>.
    /// </summary>
    [DataRepeaterSRDescription("DescriptionDataRepeater")]
    public class DataRepeater : ContainerControl
    {
        #region Event keys

        private static readonly object EVENT_ADDINGITEMS = new object();
        private static readonly object EVENT_ADDEDITEMS = new object();
        private static readonly object EVENT_REMOVINGITEMS = new object();
        private static readonly object EVENT_REMOVEDITEMS = new object();
        private static readonly object EVENT_ITEMADDED = new object();
        private static readonly object EVENT_ITEMREMOVED = new object();
        private static readonly object EVENT_CURRENTITEMCHANGED = new object();
        private static readonly object EVENT_ITEMTEMPLATECHANGED = new object();
        private static readonly object EVENT_DATAERROR = new object();
        private static readonly object EVENT_ITEMVALUENEEDED = new object();
        private static readonly object EVENT_ITEMVALUEPUSHED = new object();

        #endregion

        #region Member variables

        /// <summary>
        /// The items in row order: the item at position i shows row i and has ItemIndex i.
        /// </summary>
        private readonly List<DataRepeaterItem> m_Items = new List<DataRepeaterItem>();

        private DataRepeaterItem m_ItemTemplate;
        private Size m_ItemSize;
        private object m_DataSource;
        private string m_DataMember = string.Empty;
        private DataManager m_DataManager;
        private IBindingList m_BoundList;
        private DataRepeaterLayoutStyles m_LayoutStyle = DataRepeaterLayoutStyles.Vertical;
        private bool m_ItemHeaderVisible = true;
        private int m_ItemHeaderSize = 15;
        private Color m_SelectionColor = SystemColors.Highlight;
        private int m_CurrentItemIndex = -1;

        /// <summary>
        /// The current item last reported through CurrentDataRepeaterItemChanged.
        /// </summary>
        private DataRepeaterItem m_ReportedCurrentItem;

        private bool m_Displaying;

        #endregion

        public DataRepeater()
        {
            AutoScroll = true;
            // Owned by this repeater, so resizing the template resizes every item.
            m_ItemTemplate = new DataRepeaterItem(this);
            m_ItemSize = m_ItemTemplate.Size;
        }

        /// <summary>
        /// Only DataRepeaterItem controls may be added to a repeater.
        /// </summary>
        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new DataRepeaterControlCollection(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_BoundList != null)
            {
                m_BoundList.ListChanged -= OnListChanged;
                m_BoundList = null;
            }
            base.Dispose(disposing);
        }

        #region Public properties

        /// <summary>
        /// The item whose controls and bindings every item copies. Setting it rebuilds the items.
        /// </summary>
        public DataRepeaterItem ItemTemplate
        {
            get { return m_ItemTemplate; }
            set
            {
                m_ItemTemplate = value;
                ItemSize = value.Size;
                ResetItems();
                Raise(EVENT_ITEMTEMPLATECHANGED, new DataRepeaterItemEventArgs(value));
            }
        }

        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                SetDataConnection();
            }
        }

        public string DataMember
        {
            get { return m_DataMember; }
            set
            {
                m_DataMember = value ?? string.Empty;
                SetDataConnection();
            }
        }

        /// <summary>
        /// The size shared by the template and every item.
        /// </summary>
        public Size ItemSize
        {
            get { return m_ItemSize; }
            set
            {
                if (m_ItemSize == value)
                {
                    return;
                }
                m_ItemSize = value;
                m_ItemTemplate.Size = value;
                LayoutItems();
            }
        }

        public DataRepeaterLayoutStyles LayoutStyle
        {
            get { return m_LayoutStyle; }
            set
            {
                m_LayoutStyle = value;
                LayoutItems();
                RepaintHeaders();
            }
        }

        public bool ItemHeaderVisible
        {
            get { return m_ItemHeaderVisible; }
            set
            {
                m_ItemHeaderVisible = value;
                RepaintHeaders();
            }
        }

        public int ItemHeaderSize
        {
            get { return m_ItemHeaderSize; }
            set
            {
                m_ItemHeaderSize = value;
                RepaintHeaders();
            }
        }

        public Color SelectionColor
        {
            get { return m_SelectionColor; }
            set
            {
                m_SelectionColor = value;
                RepaintHeaders();
            }
        }

        /// <summary>
        /// The index of the current item, -1 when there is none. Setting it moves the data
        /// source's position with it and scrolls the item into view.
        /// </summary>
        public int CurrentItemIndex
        {
            get { return m_CurrentItemIndex; }
            set
            {
                if (value < -1 || value >= m_Items.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                m_CurrentItemIndex = value;
                if (m_DataManager != null && value >= 0)
                {
                    m_DataManager.CurrencyManager.Position = value;
                }
                DataRepeaterItem current = CurrentItem;
                if (current == m_ReportedCurrentItem)
                {
                    return;
                }
                RepaintHeader(m_ReportedCurrentItem);
                m_ReportedCurrentItem = current;
                if (current != null)
                {
                    ScrollControlIntoView(current);
                    RepaintHeader(current);
                }
                Raise(EVENT_CURRENTITEMCHANGED, new DataRepeaterItemEventArgs(current));
            }
        }

        public DataRepeaterItem CurrentItem
        {
            get { return (m_CurrentItemIndex >= 0 && m_CurrentItemIndex < m_Items.Count) ? m_Items[m_CurrentItemIndex] : null; }
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// The rows of the data source; null while no DataSource is set.
        /// </summary>
        internal DataManager DataManager
        {
            get { return m_DataManager; }
        }

        /// <summary>
        /// True while the bindings put row values into the items' controls.
        /// </summary>
        internal bool Displaying
        {
            get { return m_Displaying; }
        }

        #endregion

        #region Events

        /// <summary>Before items are added for new rows; Cancel leaves them out.</summary>
        public event EventHandler<DataRepeaterAddRemoveItemsCancelEventArgs> AddingDataRepeaterItems
        {
            add { Events.AddHandler(EVENT_ADDINGITEMS, value); }
            remove { Events.RemoveHandler(EVENT_ADDINGITEMS, value); }
        }

        public event EventHandler<DataRepeaterAddRemoveItemsEventArgs> AddedDataRepeaterItems
        {
            add { Events.AddHandler(EVENT_ADDEDITEMS, value); }
            remove { Events.RemoveHandler(EVENT_ADDEDITEMS, value); }
        }

        /// <summary>Before RemoveAt deletes a row; Cancel keeps it.</summary>
        public event EventHandler<DataRepeaterAddRemoveItemsCancelEventArgs> RemovingDataRepeaterItems
        {
            add { Events.AddHandler(EVENT_REMOVINGITEMS, value); }
            remove { Events.RemoveHandler(EVENT_REMOVINGITEMS, value); }
        }

        public event EventHandler<DataRepeaterAddRemoveItemsEventArgs> RemovedDataRepeaterItems
        {
            add { Events.AddHandler(EVENT_REMOVEDITEMS, value); }
            remove { Events.RemoveHandler(EVENT_REMOVEDITEMS, value); }
        }

        /// <summary>An item panel has entered the repeater.</summary>
        public event EventHandler<DataRepeaterItemEventArgs> DataRepeaterItemAdded
        {
            add { Events.AddHandler(EVENT_ITEMADDED, value); }
            remove { Events.RemoveHandler(EVENT_ITEMADDED, value); }
        }

        /// <summary>An item panel has left the repeater.</summary>
        public event EventHandler<DataRepeaterItemEventArgs> DataRepeaterItemRemoved
        {
            add { Events.AddHandler(EVENT_ITEMREMOVED, value); }
            remove { Events.RemoveHandler(EVENT_ITEMREMOVED, value); }
        }

        public event EventHandler<DataRepeaterItemEventArgs> CurrentDataRepeaterItemChanged
        {
            add { Events.AddHandler(EVENT_CURRENTITEMCHANGED, value); }
            remove { Events.RemoveHandler(EVENT_CURRENTITEMCHANGED, value); }
        }

        public event EventHandler<DataRepeaterItemEventArgs> ItemTemplateChanged
        {
            add { Events.AddHandler(EVENT_ITEMTEMPLATECHANGED, value); }
            remove { Events.RemoveHandler(EVENT_ITEMTEMPLATECHANGED, value); }
        }

        public event EventHandler<DataRepeaterDataErrorEventArgs> DataError
        {
            add { Events.AddHandler(EVENT_DATAERROR, value); }
            remove { Events.RemoveHandler(EVENT_DATAERROR, value); }
        }

        public event EventHandler<DataRepeaterItemValueEventArgs> ItemValueNeeded
        {
            add { Events.AddHandler(EVENT_ITEMVALUENEEDED, value); }
            remove { Events.RemoveHandler(EVENT_ITEMVALUENEEDED, value); }
        }

        public event EventHandler<DataRepeaterItemValueEventArgs> ItemValuePushed
        {
            add { Events.AddHandler(EVENT_ITEMVALUEPUSHED, value); }
            remove { Events.RemoveHandler(EVENT_ITEMVALUEPUSHED, value); }
        }

        private void Raise<T>(object key, T e) where T : EventArgs
        {
            EventHandler<T> handler = (EventHandler<T>)Events[key];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Reports a failed read or write of a bound value; the exception is rethrown only when a
        /// handler sets ThrowException.
        /// </summary>
        internal void RaiseDataError(DataRepeaterDataErrorEventArgs e)
        {
            Raise(EVENT_DATAERROR, e);
            if (e.ThrowException)
            {
                throw e.Exception;
            }
        }

        internal void RaiseItemValueNeeded(DataRepeaterItemValueEventArgs e)
        {
            Raise(EVENT_ITEMVALUENEEDED, e);
        }

        internal void RaiseItemValuePushed(DataRepeaterItemValueEventArgs e)
        {
            Raise(EVENT_ITEMVALUEPUSHED, e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Raise(EVENT_ITEMADDED, new DataRepeaterItemEventArgs((DataRepeaterItem)e.Control));
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            Raise(EVENT_ITEMREMOVED, new DataRepeaterItemEventArgs((DataRepeaterItem)e.Control));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Where the item with this index sits in the repeater's client area, scrolling included.
        /// </summary>
        public Point GetItemLocation(int index)
        {
            Point origin = AutoScrollPosition;
            if (m_LayoutStyle == DataRepeaterLayoutStyles.Horizontal)
            {
                return new Point(origin.X + index * m_ItemSize.Width, origin.Y);
            }
            return new Point(origin.X, origin.Y + index * m_ItemSize.Height);
        }

        /// <summary>
        /// Deletes the row with this index from the data source, and its item, unless a
        /// RemovingDataRepeaterItems handler cancels.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_Items.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            DataRepeaterAddRemoveItemsCancelEventArgs removing = new DataRepeaterAddRemoveItemsCancelEventArgs(index, 1);
            Raise(EVENT_REMOVINGITEMS, removing);
            if (removing.Cancel)
            {
                return;
            }
            // The item goes first, so that the list's own change notice finds items and rows
            // already matching.
            RemoveItem(index);
            m_DataManager.CurrencyManager.RemoveAt(index);
            if (m_BoundList == null)
            {
                // The manager learns of a change to a list that does not report its changes
                // only when refreshed.
                m_DataManager.CurrencyManager.Refresh();
            }
            SyncItems();
            Raise(EVENT_REMOVEDITEMS, new DataRepeaterAddRemoveItemsEventArgs(index, 1));
        }

        #endregion

        #region Items

        private void SetDataConnection()
        {
            if (m_BoundList != null)
            {
                m_BoundList.ListChanged -= OnListChanged;
            }
            m_DataManager = null;
            m_BoundList = null;
            if (m_DataSource != null)
            {
                m_DataManager = new DataManager((CurrencyManager)BindingContext[m_DataSource, m_DataMember]);
                // A list that reports its changes keeps the items in step with its rows.
                m_BoundList = m_DataManager.CurrencyManager.List as IBindingList;
                if (m_BoundList != null)
                {
                    m_BoundList.ListChanged += OnListChanged;
                }
            }
            ResetItems();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            SyncItems();
        }

        private void ResetItems()
        {
            while (m_Items.Count > 0)
            {
                RemoveItem(m_Items.Count - 1);
            }
            SyncItems();
        }

        /// <summary>
        /// Makes one item per row, renumbers the items, places them and shows each row's values.
        /// </summary>
        private void SyncItems()
        {
            int rows = (m_DataManager == null) ? 0 : m_DataManager.Count;
            while (m_Items.Count > rows)
            {
                RemoveItem(m_Items.Count - 1);
            }
            if (m_Items.Count < rows)
            {
                int first = m_Items.Count;
                DataRepeaterAddRemoveItemsCancelEventArgs adding = new DataRepeaterAddRemoveItemsCancelEventArgs(first, rows - first);
                Raise(EVENT_ADDINGITEMS, adding);
                if (!adding.Cancel)
                {
                    while (m_Items.Count < rows)
                    {
                        AddItem();
                    }
                    Raise(EVENT_ADDEDITEMS, new DataRepeaterAddRemoveItemsEventArgs(first, rows - first));
                }
            }
            NumberItems();
            LayoutItems();
            ReadValues();
            CurrentItemIndex = Math.Min(Math.Max(m_CurrentItemIndex, 0), m_Items.Count - 1);
        }

        private void AddItem()
        {
            DataRepeaterItem item = new DataRepeaterItem(this);
            CopyProperties(m_ItemTemplate, item);
            foreach (Control control in m_ItemTemplate.Controls)
            {
                item.Controls.Add(CloneControl(control, item));
            }
            item.SetItemIndex(m_Items.Count);
            // Entering an item, or a mouse press on one of its controls, makes it current.
            item.Enter += OnItemActivated;
            item.ChildMouseDown += OnItemActivated;
            m_Items.Add(item);
            Controls.Add(item);
        }

        private void RemoveItem(int index)
        {
            DataRepeaterItem item = m_Items[index];
            m_Items.RemoveAt(index);
            if (index < m_CurrentItemIndex)
            {
                // The current item keeps its row.
                m_CurrentItemIndex--;
            }
            // Renumbered first: removing a focused item moves the focus to another, which then
            // becomes current by its index.
            NumberItems();
            Controls.Remove(item);
            item.Dispose();
        }

        private void NumberItems()
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                m_Items[i].SetItemIndex(i);
            }
        }

        private void OnItemActivated(object sender, EventArgs e)
        {
            CurrentItemIndex = ((DataRepeaterItem)sender).ItemIndex;
        }

        /// <summary>
        /// A new control of the template control's type with its set properties; the children are
        /// cloned too unless the new control made its own. Each Binding of the template control
        /// becomes a binding of the copy to the item's row.
        /// </summary>
        private Control CloneControl(Control source, DataRepeaterItem item)
        {
            Control copy = (Control)Activator.CreateInstance(source.GetType());
            CopyProperties(source, copy);
            if (copy.Controls.Count == 0)
            {
                foreach (Control child in source.Controls)
                {
                    copy.Controls.Add(CloneControl(child, item));
                }
            }
            foreach (Binding binding in source.DataBindings)
            {
                DataRepeaterBindingInfo info = new DataRepeaterBindingInfo();
                info.Control = copy;
                info.PropertyName = binding.PropertyName;
                info.BindingField = binding.BindingMemberInfo.BindingField;
                info.DataRepeater = this;
                info.DataRepeaterItem = item;
                item.DataRepeaterBindings.Add(new DataRepeaterBinding(info, binding));
            }
            return copy;
        }

        /// <summary>
        /// Copies the properties a designer would write for the source: browsable, writable,
        /// serialized and not at their default.
        /// </summary>
        private static void CopyProperties(Control source, Control target)
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(source, new Attribute[] { BrowsableAttribute.Yes }))
            {
                if (!property.IsReadOnly && property.SerializationVisibility == DesignerSerializationVisibility.Visible && property.ShouldSerializeValue(source))
                {
                    property.SetValue(target, property.GetValue(source));
                }
            }
        }

        private void LayoutItems()
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                m_Items[i].Bounds = new Rectangle(GetItemLocation(i), m_ItemSize);
            }
        }

        private void ReadValues()
        {
            m_Displaying = true;
            try
            {
                foreach (DataRepeaterItem item in m_Items)
                {
                    foreach (DataRepeaterBindingBase binding in item.DataRepeaterBindings)
                    {
                        binding.ReadValue();
                    }
                }
            }
            finally
            {
                m_Displaying = false;
            }
        }

        /// <summary>
        /// The header, border and selection are drawn in the items' non-client area.
        /// </summary>
        private void RepaintHeaders()
        {
            foreach (DataRepeaterItem item in m_Items)
            {
                RepaintHeader(item);
            }
        }

        private static void RepaintHeader(DataRepeaterItem item)
        {
            if (item != null && item.IsHandleCreated && !item.IsDisposed)
            {
                item.InvalidateNC();
            }
        }

        #endregion
    }
}
