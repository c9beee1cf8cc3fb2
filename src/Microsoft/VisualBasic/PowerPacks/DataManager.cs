using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// The rows and fields of a DataRepeater's data source, read through the CurrencyManager that
    /// the repeater's BindingContext gives for its DataSource and DataMember.
    /// </summary>
    internal sealed class DataManager
    {
        private readonly CurrencyManager m_CurrencyManager;

        public DataManager(CurrencyManager currencyManager)
        {
            m_CurrencyManager = currencyManager;
        }

        public CurrencyManager CurrencyManager
        {
            get { return m_CurrencyManager; }
        }

        public int Count
        {
            get { return m_CurrencyManager.Count; }
        }

        /// <summary>
        /// The row shown by the item with this index.
        /// </summary>
        public object GetRow(int index)
        {
            return m_CurrencyManager.List[index];
        }

        /// <summary>
        /// The field of the rows with this name, matched case-insensitively as a Binding's field
        /// is; null when the rows have no such field.
        /// </summary>
        public PropertyDescriptor GetField(string name)
        {
            return m_CurrencyManager.GetItemProperties().Find(name, true);
        }
    }
}
