/*
 * Typed list of connection status records used by the general statistics.
 */
using System.Collections.Generic;

namespace ApplicationModel
{
    public class clsConnectionInfoCollection : List<clsComponentConnectionInfo>
    {
    }
}
