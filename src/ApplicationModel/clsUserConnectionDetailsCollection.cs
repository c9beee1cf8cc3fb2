/*
 * Typed list of user connection detail records for general statistics.
 */
using System.Collections.Generic;

namespace ApplicationModel
{
    public class clsUserConnectionDetailsCollection : List<clsUserConnectionDetails>
    {
    }
}
