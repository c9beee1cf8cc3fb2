/*
 * Typed list of queue statistics records, carried in general statistics.
 */
using System.Collections.Generic;

namespace ApplicationModel
{
    public class clsQueueStatisticsCollection : List<clsQueueStatistics>
    {
    }
}
