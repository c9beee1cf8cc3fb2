using System;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// A specialized ControlCollection that only allows <see cref="DataRepeaterItem"/> controls to be added.
    /// </summary>
    internal class DataRepeaterControlCollection : Control.ControlCollection
    {
        /// <summary>
        /// Creates a new instance of the DataRepeaterControlCollection class.
        /// </summary>
        /// <param name="owner">Control on which the collection exists.</param>
        public DataRepeaterControlCollection(Control owner) : base(owner)
        {
        }

        /// <summary>
        /// Adds a control with a constraint on the type of control (has to be a <see cref="DataRepeaterItem"/>).
        /// </summary>
        public override void Add(Control value)
        {
            // The check runs before base.Add, so nothing is attached to the owner when the type is
            // wrong; a null value also fails the type test and throws here.
            if (!(value is DataRepeaterItem))
            {
                throw new ArgumentException(DataRepeaterSR.GetString("DataRepeater_InvalidType"));
            }

            // Only reached for DataRepeaterItem instances, so this collection never holds any
            // other control type.
            base.Add(value);
        }
    }
}
