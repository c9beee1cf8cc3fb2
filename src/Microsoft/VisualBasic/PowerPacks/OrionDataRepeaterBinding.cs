using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace Microsoft.VisualBasic.PowerPacks
{
    #region DataRepeaterBindingInfo

    /// <summary>
    /// A holder class for binding information.
    /// </summary>
    internal class DataRepeaterBindingInfo
    {
        #region Member variables

        /// <summary>
        /// The Control to bind.
        /// </summary>
        private Control m_Control;

        /// <summary>
        /// The property name of the control.
        /// </summary>
        private string m_PropertyName;

        /// <summary>
        /// The data field to bind to.
        /// </summary>
        private string m_BindingField;

        /// <summary>
        /// The data repeater owning the binding.
        /// </summary>
        private DataRepeater m_DataRepeater;

        /// <summary>
        /// The parent DataRepeaterItem.
        /// </summary>
        private DataRepeaterItem m_DataRepeaterItem;

        #endregion

        #region Construction and termination

        /// <summary>
        /// Every property starts null and is filled by the caller before the info is passed to a
        /// binding constructor.
        /// </summary>
        public DataRepeaterBindingInfo()
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the control associated with this binding object.
        /// </summary>
        public Control Control
        {
            get { return m_Control; }
            set { m_Control = value; }
        }

        /// <summary>
        /// Gets or sets the property to be bound to.
        /// </summary>
        public string PropertyName
        {
            get { return m_PropertyName; }
            set { m_PropertyName = value; }
        }

        /// <summary>
        /// Gets or sets the data member (data source specific) to bind to.
        /// </summary>
        public string BindingField
        {
            get { return m_BindingField; }
            set { m_BindingField = value; }
        }

        /// <summary>
        /// Gets or sets the DataRepeater owning the binding object.
        /// </summary>
        public DataRepeater DataRepeater
        {
            get { return m_DataRepeater; }
            set { m_DataRepeater = value; }
        }

        /// <summary>
        /// Gets or sets the parent DataRepeaterItem object.
        /// </summary>
        public DataRepeaterItem DataRepeaterItem
        {
            get { return m_DataRepeaterItem; }
            set { m_DataRepeaterItem = value; }
        }

        #endregion
    }
    #endregion

    #region DataRepeaterBindingBase

    /// <summary>
    /// Handles moving one control property to and from a data source; subclasses decide where the
    /// value comes from and where it goes.
    /// </summary>
    internal abstract class DataRepeaterBindingBase
    {
        #region Member variables

        /// <summary>
        /// The Control to bind.
        /// </summary>
        protected Control m_Control;

        /// <summary>
        /// The property name of the control.
        /// </summary>
        protected string m_PropertyName;

        /// <summary>
        /// The data field to bind to.
        /// </summary>
        protected string m_BindingField;

        /// <summary>
        /// The data repeater owning the binding.
        /// </summary>
        protected DataRepeater m_DataRepeater;

        /// <summary>
        /// The parent DataRepeaterItem.
        /// </summary>
        protected DataRepeaterItem m_DataRepeaterItem;
        #endregion

        /// <summary>
        /// Retrieves the current value to display.
        /// </summary>
        /// <returns>Returns the value.</returns>
        protected abstract object GetData();

        /// <summary>
        /// Set the current value.
        /// </summary>
        /// <param name="data">The new value.</param>
        protected abstract void SetData(object data);


        /// <summary>
        /// Creates a new instance of the DataRepeaterBindingBase.
        /// </summary>
        public DataRepeaterBindingBase(DataRepeaterBindingInfo bindingInfo)
        {
            // bindingInfo and its Control must not be null, because the control is used below for
            // property lookup and event wiring.
            m_Control = bindingInfo.Control;
            m_PropertyName = bindingInfo.PropertyName;
            m_BindingField = bindingInfo.BindingField;
            m_DataRepeater = bindingInfo.DataRepeater;
            m_DataRepeaterItem = bindingInfo.DataRepeaterItem;

            // The property name is matched case-sensitively; if no property is found, changes are
            // not tracked, but validation is still wired up.
            PropertyDescriptor inf = TypeDescriptor.GetProperties(m_Control).Find(PropertyName, false);
            if (inf != null)
            {
                // Property changes now call ControlPropertyChanged, which sends the value to the
                // data source outside display.
                inf.AddValueChanged(m_Control, new EventHandler(ControlPropertyChanged));
            }

            // A value edited while the control had focus is written when the control validates.
            m_Control.Validating += new CancelEventHandler(ControlValidating);
        }

        #region Public properties
        /// <summary>
        /// Returns the Control of this binding.
        /// </summary>
        public Control Control
        {
            get { return m_Control; }
        }

        /// <summary>
        /// Returns the property name of the Control.
        /// </summary>
        public string PropertyName
        {
            get { return m_PropertyName; }
        }

        /// <summary>
        /// Returns the data member (data source specific) of the binding.
        /// </summary>
        public string BindingField
        {
            get { return m_BindingField; }
        }


        #endregion

        #region Binding

        /// <summary>
        /// Read the current value and set it through the data binding.
        /// </summary>
        public void ReadValue()
        {
            // Exceptions from both the fetch and the assignment are reported through DataError
            // instead of propagating.
            object data = null;

            try
            {
                data = GetData();
                // Null and DBNull reset the property rather than assigning them.
                SetPropertyValue(m_Control, m_PropertyName, data);
            }
            catch (Exception ex)
            {
                DataRepeaterDataErrorEventArgs args;

                args = new DataRepeaterDataErrorEventArgs(m_DataRepeaterItem, m_Control, m_PropertyName, ex);
                m_DataRepeater.RaiseDataError(args);
            }
        }

        /// <summary>
        /// Update the datasource with the changed value.
        /// </summary>
        public void WriteValue()
        {
            try
            {
                // The property must exist; unlike SetPropertyValue there is no null check, and a
                // missing property throws and is reported as a data error.
                object data = GetPropertyValue(Control, PropertyName);
                SetData(data);
            }
            catch (Exception ex)
            {
                DataRepeaterDataErrorEventArgs args;

                args = new DataRepeaterDataErrorEventArgs(m_DataRepeaterItem, m_Control, m_PropertyName, ex);
                m_DataRepeater.RaiseDataError(args);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Put the updated value into the databinding through SetData().
        /// </summary>
        private void ControlPropertyChanged(object sender, EventArgs e)
        {
            // Ignored while the repeater is pushing values into controls, so display does not
            // write straight back to the source.
            if (!m_DataRepeater.Displaying)
            {
                // Only the current item writes back; changes on other items are dropped.
                if (!m_DataRepeaterItem.IsCurrent)
                {
                    return;
                }
                Control c = (Control)sender;
                // A focused control is only marked as edited; its value is written later on
                // Validating, not on every keystroke.
                if (c.Focused)
                {
                    // indicate changes
                    m_DataRepeaterItem.Editing = true;
                }
                else
                {
                    try
                    {
                        // Editing is set before the write and cleared afterward even if the write
                        // failed.
                        m_DataRepeaterItem.Editing = true;
                        WriteValue();
                    }
                    catch (Exception ex)
                    {
                        DataRepeaterDataErrorEventArgs args;

                        args = new DataRepeaterDataErrorEventArgs(m_DataRepeaterItem, m_Control, m_PropertyName, ex);
                        m_DataRepeater.RaiseDataError(args);
                    }
                    m_DataRepeaterItem.Editing = false;
                }
            }
        }

        /// <summary>
        /// Write the value when the control is validating.
        /// </summary>
        private void ControlValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only writes when a change is pending, so validation without edits does not touch the
            // source.
            if (m_DataRepeaterItem.Editing)
            {
                try
                {
                    SetData(GetPropertyValue(Control, PropertyName));
                    // Editing is cleared only after the write succeeds.
                    m_DataRepeaterItem.Editing = false;
                }
                catch (Exception ex)
                {
                    DataRepeaterDataErrorEventArgs args;

                    args = new DataRepeaterDataErrorEventArgs(m_DataRepeaterItem, m_Control, m_PropertyName, ex);

                    // Cancel is set before the error is raised, so focus stays on the control even
                    // if a handler rethrows.
                    e.Cancel = true;

                    m_DataRepeater.RaiseDataError(args);
                }
            }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Get the PropertyDescriptor from the given object and property name.
        /// </summary>
        private static PropertyDescriptor GetPropertyDescriptor(object o, string prop)
        {
            PropertyDescriptor d = TypeDescriptor.GetProperties(o).Find(prop, false);
            return d;
        }


        /// <summary>
        /// Sets a value through the use of TypeDescriptor.
        /// </summary>
        private static void SetPropertyValue(Control o, string prop, object value)
        {
            PropertyDescriptor d = GetPropertyDescriptor(o, prop);
            // An unknown property is skipped silently when reading into the control.
            if (d == null) return;

            // Null and DBNull both reset the property to its default.
            if (value == null || value == System.DBNull.Value)
            {
                d.ResetValue(o);
            }
            else
            {
                d.SetValue(o, value);
            }
        }

        /// <summary>
        /// Gets a value through the use of TypeDescriptor.
        /// </summary>
        private static object GetPropertyValue(Control o, string prop)
        {
            PropertyDescriptor d = GetPropertyDescriptor(o, prop);
            return d.GetValue(o);
        }
        #endregion
    }
    #endregion

    #region DataRepeaterBinding

    /// <summary>
    /// Reads and writes a row field through the repeater's data manager, using the Binding's format
    /// string, null value and Format/Parse handlers.
    /// </summary>
    internal class DataRepeaterBinding : DataRepeaterBindingBase
    {
        #region Member variables

        /// <summary>
        /// The original binding.
        /// </summary>
        private Binding m_Binding;

        /// <summary>
        /// The null value used.
        /// </summary>
        private object m_NullValue;

        /// <summary>
        /// The format string to use.
        /// </summary>
        private string m_FormatString;

        /// <summary>
        /// The datamanager stored in the binding.
        /// </summary>
        private DataManager m_DataManager;

        #endregion

        /// <summary>
        /// Creates a new instance of the DataRepeaterBinding.
        /// </summary>
        /// <param name="binding">Binding to copy from.</param>
        public DataRepeaterBinding(DataRepeaterBindingInfo bindingInfo, Binding binding)
            : base(bindingInfo) 
        {
            m_Binding = binding;
            m_NullValue = binding.NullValue;
            m_FormatString = binding.FormatString;
            // The repeater's DataManager must actually be a DataManager, or the cast throws while
            // the binding is being built.
            m_DataManager = (DataManager)m_DataRepeater.DataManager;
        }

        /// <summary>
        /// Retrieves the value from the datasource.
        /// </summary>
        protected override object GetData()
        {
            object data;

            // The row comes from the item's index, so each repeater item binds to a different row.
            object row = m_DataManager.GetRow(m_DataRepeaterItem.ItemIndex);
            PropertyDescriptor info = m_DataManager.GetField(BindingField);
            PropertyDescriptor pi = TypeDescriptor.GetProperties(Control).Find(PropertyName, false);

            if (info == null || pi == null)
            {
                // A missing field or control property displays as null, which resets the control
                // property.
                return null;
            }

            data = info.GetValue(row);
            object result = FormatValue(data, pi.PropertyType);
            return result;
        }


        /// <summary>
        /// Updates the data through the use of the binding manager.
        /// </summary>
        protected override void SetData(object data)
        {
            object row = m_DataManager.GetRow(m_DataRepeaterItem.ItemIndex);
            PropertyDescriptor info = m_DataManager.GetField(BindingField);
            if (info == null) return;

            object finalvalue = ParseValue(data, info.PropertyType);
            info.SetValue(row, finalvalue);
        }

        /// <summary>
        /// Format a value.
        /// </summary>
        /// <param name="value">Value to format.</param>
        /// <param name="targettype">Target type.</param>
        private object FormatValue(object value, Type targettype)
        {
            ConvertEventArgs cevent = new System.Windows.Forms.ConvertEventArgs(value, targettype);

            OnFormat(cevent);

            // Reference comparison: if a Format handler replaced the value, the default conversion
            // is skipped.
            if (cevent.Value != value)
            {
                return cevent.Value;
            }

            TypeConverter sourceconverter, destconverter;
            Type sourcetype;

            if (value == null)
            {
                // A null value has no type, so the target type's converter is used on both sides.
                sourcetype = targettype;
            }
            else
            {
                sourcetype = value.GetType();
            }

            sourceconverter = TypeDescriptor.GetConverter(sourcetype);
            destconverter = TypeDescriptor.GetConverter(targettype);

            object dbnull;

            dbnull = Formatter.GetDefaultDataSourceNullValue(null);
            return Formatter.FormatObject(value, targettype, sourceconverter, destconverter, m_FormatString, null, m_NullValue, dbnull);
        }


        /// <summary>
        /// Parse the value.
        /// </summary>
        /// <param name="value">Value to parse.</param>
        /// <param name="targettype">Target type.</param>
        private object ParseValue(object value, Type targettype)
        {
            ConvertEventArgs cevent = new ConvertEventArgs(value, targettype);
            OnParse(cevent);

            // Reference comparison, as in FormatValue: a Parse handler's value wins.
            if (cevent.Value != value)
            {
                return cevent.Value;
            }

            TypeConverter sourceconverter, destconverter;
            Type sourcetype;

            if (value == null)
            {
                sourcetype = targettype;
            }
            else
            {
                sourcetype = value.GetType();
            }

            sourceconverter = TypeDescriptor.GetConverter(sourcetype);
            destconverter = TypeDescriptor.GetConverter(targettype);

            object dbnull;

            dbnull = Formatter.GetDefaultDataSourceNullValue(null);

            // This mirrors FormatValue, but the converters here are passed destination first.
            return Formatter.ParseObject(value, targettype, sourcetype, destconverter, sourceconverter, null, m_NullValue, dbnull);
        }


        private void OnFormat(System.Windows.Forms.ConvertEventArgs e)
        {
            ReflectEvent("OnFormat", e);
        }

        private void OnParse(System.Windows.Forms.ConvertEventArgs e)
        {
            ReflectEvent("OnParse", e);
        }

        private delegate void ConvertEventDelegate(System.Windows.Forms.ConvertEventArgs e);

        private void ReflectEvent(string name, System.Windows.Forms.ConvertEventArgs e)
        {
            // Binding's Format/Parse raisers are not public, so they are found through reflection
            // to run the handlers attached to the original Binding.
            MethodInfo onEventMethod = typeof(Binding).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
            // The delegate is bound to m_Binding, so the handlers subscribed on that Binding are
            // the ones that run.
            ConvertEventDelegate onEvent = (ConvertEventDelegate)Delegate.CreateDelegate(typeof(ConvertEventDelegate),m_Binding, onEventMethod);
            onEvent(e);
        }
    }
    #endregion

    #region VirtualDataRepeaterBinding

    /// <summary>
    /// Binds a control to values the caller supplies through ItemValueNeeded and ItemValuePushed
    /// instead of a data source.
    /// </summary>
    internal class VirtualDataRepeaterBinding : DataRepeaterBindingBase
    {
        #region Member variables

        /// <summary>
        /// The default (initial) value.
        /// </summary>
        private object m_DefaultValue;
        #endregion

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="VirtualDataRepeaterBinding"/> class.
        /// </summary>
        /// <param name="bindingInfo">Class holding all binding information.</param>
        /// <param name="defaultValue">Default value to use.</param>
        public VirtualDataRepeaterBinding(DataRepeaterBindingInfo bindingInfo, 
                                          object defaultValue)
            : base(bindingInfo)
        {
            m_DefaultValue = defaultValue;
        }
        #region Method overrides

        /// <summary>
        /// Retrieves the value to display via an event.
        /// </summary>
        protected override object GetData()
        {
            DataRepeaterItemValueEventArgs d;

            // Handlers receive the default value and overwrite Value to supply the real one.
            d = new DataRepeaterItemValueEventArgs(m_DataRepeaterItem.ItemIndex, m_Control, m_PropertyName, m_DefaultValue);

            m_DataRepeater.RaiseItemValueNeeded(d);
            // If no handler sets a value, the default is shown.
            return d.Value;
        }

        /// <summary>
        /// Updates the value of the datasource through an event.
        /// </summary>
        protected override void SetData(object data)
        {
            DataRepeaterItemValueEventArgs d;

            // The event carries the value read from the control; any change a handler makes to
            // Value is ignored.
            d = new DataRepeaterItemValueEventArgs(m_DataRepeaterItem.ItemIndex, m_Control, m_PropertyName, data);

            m_DataRepeater.RaiseItemValuePushed(d);
        }
        #endregion
    }
    #endregion
}
