/*
 * Bundles status data into one message: per-queue counts, per-component connection records, user
 * connection details and a last-updated tick. The three lists and the tick are filled and read by
 * callers; this class only stores them. Dispose empties and releases the queue and connection
 * lists and tells the runtime not to finalize the object.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ApplicationModel
{
    [Guid("5BAAA6FF-66A5-49C0-B9C8-8C9C8628EF9A")]
    public class clsGeneralStatistics : clsComponentMessage, IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private clsQueueStatisticsCollection _queuestatistic;

        public clsQueueStatisticsCollection QueueStatistics
        {
            get { return _queuestatistic; }
            set { _queuestatistic = value; }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private clsConnectionInfoCollection _connectioninfo;

        public clsConnectionInfoCollection ConnectionInformation
        {
            get { return _connectioninfo; }
            set { _connectioninfo = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private clsUserConnectionDetailsCollection _userconnection;

        /// <summary>
        /// Despite holding counts, this property carries a list of detail records rather than a
        /// single number.
        /// </summary>
        public clsUserConnectionDetailsCollection UserConnectionCount
        {
            get { return _userconnection; }
            set { _userconnection = value; }

        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _lastupdatedtick;

        /// <summary>
        /// Stored as given; nothing in this class sets or compares it.
        /// </summary>
        public int LastUpdatedTick
        {
            get { return _lastupdatedtick; }
            set { _lastupdatedtick = value; }
        }

        /// <summary>
        /// Clear runs before the field is nulled, so any other holder of the same list object also
        /// sees it emptied.
        /// </summary>
        public void Dispose()
        {   
            if (this.QueueStatistics != null)
            {
                this.QueueStatistics.Clear();
                this.QueueStatistics = null;
            }


            if (this.ConnectionInformation != null)
            {
                this.ConnectionInformation.Clear();
                this.ConnectionInformation = null;
            }

            System.GC.SuppressFinalize(this);
        }

    }
}
