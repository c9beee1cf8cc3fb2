using System;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    #region DataRepeaterItemEventArgs
    /// <summary>
    /// Provides data for the <see cref="DataRepeater.DataRepeaterItemAdded"/>, 
    /// <see cref="DataRepeater.DataRepeaterItemRemoved"/>, 
    /// <see cref="DataRepeater.CurrentDataRepeaterItemChanged"/>, and 
    /// <see cref="DataRepeater.ItemTemplateChanged"/> events.
    /// </summary>
    public class DataRepeaterItemEventArgs : EventArgs
    {
        #region Member variables

        /// <summary>
        /// The related <see cref="DataRepeaterItem"/>.
        /// </summary>
        private DataRepeaterItem m_Item;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the DataRepeaterItemEventArgs class.
        /// </summary>
        public DataRepeaterItemEventArgs(DataRepeaterItem item)
        {
            // The item is stored as given with no null check, so handlers may see a null
            // DataRepeaterItem if the raiser passes one.
            m_Item = item;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the related <see cref="DataRepeaterItem"/>.
        /// </summary>
        public DataRepeaterItem DataRepeaterItem
        {
            // Read-only, so a handler cannot swap the item the event reports on.
            get { return m_Item; }
        }

        #endregion
    }
    #endregion

    #region DataRepeaterAddRemoveItemsEventArgs
    /// <summary>
    /// Provides data for the <see cref="DataRepeater.AddedDataRepeaterItems"/> and 
    /// <see cref="DataRepeater.RemovedDataRepeaterItems"/> events.
    /// </summary>
    public class DataRepeaterAddRemoveItemsEventArgs : EventArgs
    {
        #region Member variables

        /// <summary>
        /// The start index of the added or removed <see cref="DataRepeaterItem"/> objects.
        /// </summary>
        private int m_Index;

        /// <summary>
        /// The number of repeater items that are added or removed.
        /// </summary>
        private int m_Count;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="DataRepeaterAddRemoveItemsEventArgs"/> class.
        /// </summary>
        public DataRepeaterAddRemoveItemsEventArgs(int index, int count)
        {
            // Index and count are stored unchecked; a negative or out-of-range pair reaches
            // handlers unchanged.
            m_Index = index;
            // A count of zero is accepted and reported as is.
            m_Count = count;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The start index of the added or removed <see cref="DataRepeaterItem"/>.
        /// </summary>
        public int ItemIndex
        {
            // This is the first affected position, so the affected range runs from ItemIndex to
            // ItemIndex + ItemCount - 1, e.g. index 3 and count 2 cover items 3 and 4.
            get { return m_Index; }
        }

        /// <summary>
        /// The number of repeater items that are added or removed.
        /// </summary>
        public int ItemCount
        {
            // Read-only, so a handler cannot change how many items the event covers.
            get { return m_Count; }
        }

        #endregion
    }

    /// <summary>
    /// Provides data for the <see cref="DataRepeater.AddingDataRepeaterItems"/> and 
    /// <see cref="DataRepeater.RemovingDataRepeaterItems"/> events.
    /// </summary>
    public class DataRepeaterAddRemoveItemsCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Member variables

        /// <summary>
        /// The start index of the added or removed <see cref="DataRepeaterItem"/> objects.
        /// </summary>
        private int m_Index;

        /// <summary>
        /// The number of repeater items that are added or removed.
        /// </summary>
        private int m_Count;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="DataRepeaterAddRemoveItemsCancelEventArgs"/> class.
        /// </summary>
        public DataRepeaterAddRemoveItemsCancelEventArgs(int index, int count)
        {
            // The same unchecked storage as the non-cancel variant; the only difference is the
            // inherited Cancel flag a handler can set.
            m_Index = index;
            // Index and count cannot be changed by a handler, only Cancel can.
            m_Count = count;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The start index of the adding or removing items.
        /// </summary>
        public int ItemIndex
        {
            // Handlers can veto this range through Cancel but cannot narrow or move it.
            get { return m_Index; }
        }

        /// <summary>
        /// The number of repeater items that are being added or removed.
        /// </summary>
        public int ItemCount
        {
            // Read-only; to affect fewer items a handler must cancel rather than shrink the count.
            get { return m_Count; }
        }

        #endregion
    }
    #endregion

    #region DataRepeaterItemValueEventArgs
    /// <summary>
    /// Provides data for the <see cref="DataRepeater.ItemValueNeeded"/> and 
    /// <see cref="DataRepeater.ItemValuePushed"/> events.
    /// </summary>
    public class DataRepeaterItemValueEventArgs : EventArgs
    {
        #region Member variables

        /// <summary>
        /// The index of the repeater item the value belongs to.
        /// </summary>
        private int m_Index;

        /// <summary>
        /// The control the binding belongs to.
        /// </summary>
        private Control m_Control;

        /// <summary>
        /// The property name of the control.
        /// </summary>
        private string m_PropertyName;

        /// <summary>
        /// The (default) value of the binding.
        /// </summary>
        private object m_Value;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="DataRepeaterItemValueEventArgs"/> class.
        /// </summary>
        public DataRepeaterItemValueEventArgs(int itemIndex, Control control, string propertyName, object value)
        {
            // The index is the repeater item's position, not a control index, so one item holding
            // several bound controls produces several events with the same index.
            m_Index = itemIndex;
            m_Control = control;
            m_PropertyName = propertyName;
            // For ItemValueNeeded this starts as the default value and a handler overwrites it;
            // for ItemValuePushed it carries the value read from the control.
            m_Value = value;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the index of the repeater item the value belongs to.
        /// </summary>
        public int ItemIndex
        {
            // Read-only, so a handler cannot redirect the value to another item.
            get { return m_Index; }
        }

        /// <summary>
        /// Returns the control the binding belongs to.
        /// </summary>
        public Control Control
        {
            get { return m_Control; }
        }

        /// <summary>
        /// Returns the property name of the control.
        /// </summary>
        public string PropertyName
        {
            get { return m_PropertyName; }
        }

        /// <summary>
        /// Returns or sets the (default) value of the binding.
        /// </summary>
        public object Value
        {
            // The raiser reads this back after the event, so whatever the last handler leaves here
            // is what gets displayed.
            get { return m_Value; }
            // Settable so ItemValueNeeded handlers can supply the value; if no handler sets it,
            // the default passed in stays.
            set { m_Value = value; }
        }
        #endregion
    }
    #endregion

    #region DataRepeaterDataErrorEventArgs
    /// <summary>
    /// Provides data for the <see cref="DataRepeater.DataError"/> events.
    /// </summary>
    public class DataRepeaterDataErrorEventArgs : EventArgs
    {
        #region Member variables

        /// <summary>
        /// The <see cref="DataRepeaterItem"/> containing the control.
        /// </summary>
        private DataRepeaterItem m_Item;

        /// <summary>
        /// The control the binding belongs to.
        /// </summary>
        private Control m_Control;

        /// <summary>
        /// The property name of the control.
        /// </summary>
        private string m_PropertyName;

        /// <summary>
        /// The exception that occured.
        /// </summary>
        private Exception m_Exception;

        /// <summary>
        /// A boolean indicating whether the exception need to be rethrown.
        /// </summary>
        private bool m_ThrowException = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="DataRepeaterDataErrorEventArgs"/> class.
        /// </summary>
        public DataRepeaterDataErrorEventArgs(DataRepeaterItem item, Control control, string prop, Exception ex)
        {
            // Any of these may be null; they are stored as given for the handler to inspect.
            m_Item = item;
            m_Control = control;
            m_PropertyName = prop;
            // The exception is kept so a handler can inspect it, or rethrow it through
            // ThrowException.
            m_Exception = ex;
        }

        #endregion

        #region Public properties
        /// <summary>
        /// The <see cref="DataRepeaterItem"/> containing the control.
        /// </summary>
        public DataRepeaterItem DataRepeaterItem
        {
            // The item holding the failing control, so a handler can tell which row went wrong.
            get { return m_Item; }
        }

        /// <summary>
        /// Returns the control the binding belongs to.
        /// </summary>
        public Control Control
        {
            get { return m_Control; }
        }

        /// <summary>
        /// Returns the property name of the control.
        /// </summary>
        public string PropertyName
        {
            get { return m_PropertyName; }
        }

        /// <summary>
        /// Returns the exception that occured.
        /// </summary>
        public Exception Exception
        {
            // The original exception from reading, writing, formatting or parsing, not wrapped.
            get { return m_Exception; }
        }

        /// <summary>
        /// Returns or sets a boolean indicating whether the exception need to be rethrown.
        /// </summary>
        public bool ThrowException
        {
            // Defaults to false, so an error counts as handled unless a handler asks for it to be
            // rethrown.
            get { return m_ThrowException; }
            // Only a flag here; whether the exception is actually rethrown depends on the code
            // that raises DataError.
            set { m_ThrowException = value; }
        }
        #endregion
    }
    #endregion

    #region DataRepeaterItemCloneEventArgs
    /// <summary>
    /// Provides data for the <see cref="DataRepeater.CloningItemTemplate"/>, and 
    /// <see cref="DataRepeater.CloningDataRepeaterItem"/> events.
    /// </summary>
    public class DataRepeaterItemCloneEventArgs : EventArgs
    {
        #region Member variables

        /// <summary>
        /// The template to clone (only in case of the ItemTemplateCloning event).
        /// </summary>
        private DataRepeaterItem m_OrigItemTemplate;

        /// <summary>
        /// The target item to fill.
        /// </summary>
        private DataRepeaterItem m_TargetItem;

        /// <summary>
        /// A boolean indicating whether the cloning has been handled.
        /// </summary>
        private bool m_Handled = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the DataRepeaterItemCloneEventArgs class.
        /// </summary>
        public DataRepeaterItemCloneEventArgs(DataRepeaterItem source)
        {
            // Target is not set here; it stays null until a handler supplies the cloned item.
            m_OrigItemTemplate = source;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Returns the source to clone (only for ItemTemplateCloning event).
        /// </summary>
        public DataRepeaterItem Source
        {
            // Set only through the constructor.
            get { return m_OrigItemTemplate; }
        }

        /// <summary>
        /// The target to clone to.
        /// </summary>
        public DataRepeaterItem Target
        {
            // Null until a handler assigns it.
            get { return m_TargetItem; }
            // A handler that builds the clone puts it here and should also set Handled.
            set { m_TargetItem = value; }
        }

        /// <summary>
        /// Returns or sets a boolean indicating whether the cloning has been handled.
        /// </summary>
        public bool Handled
        {
            // Defaults to false, so the raiser does its own cloning unless a handler claims the
            // work.
            get { return m_Handled; }
            // Setting this without assigning Target leaves Target null for the raiser to read.
            set { m_Handled = value; }
        }
        #endregion
    }
    #endregion
}
