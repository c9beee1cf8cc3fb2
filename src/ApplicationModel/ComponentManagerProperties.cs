using CoreFrameworkLibrary;

namespace ApplicationModel
{
    /// <summary>
    /// Component Manager Properties Data structure
    /// </summary>
    public class ComponentManagerProperties
    {
        /// <summary>
        /// Gets or Sets the Multicast Address
        /// </summary>
        public string MultiCastAddress { get; set; }

        /// <summary>
        /// Gets or Sets the Service Port
        /// </summary>
        public int ServicePort { get; set; }

        /// <summary>
        /// Gets or Sets the milli Seconds to Send Discovery
        /// </summary>
        public int MilliSecondsToSendDiscovery { get; set; }

        /// <summary>
        /// Gets or Sets the Application Port
        /// </summary>
        public int ApplicationPort { get; set; }

        /// <summary>
        /// Gets or Sets the Application IP
        /// </summary>
        public string ApplicationIP { get; set; }
    }
}
