/*
 * Runs a background loop that reads from the manager's communication socket into a reused
 * 8192-byte buffer, deserializes each read and handles it according to its type. A discovery
 * message from another component registers that component in the matching container when it is
 * new. If the component is already known, the message instead resets its failure counters, which
 * is what keeps the sender's pruning from dropping it. Dispatcher statistics are merged into a
 * DataTable keyed by port, and DBWriter statistics go to the manager's OnStatisticsReceive
 * callback. Initialize must run before any receive, because it creates the deserializer and the
 * interface view of the manager.
 */
using System;
using System.Linq;
using System.Threading;
using APILibrary;
using ApplicationModel;
using System.Net;
using ApplicationModel.Serializer;
using System.Data;

namespace ApplicationModel
{
    public class clsComponentDiscoveryReceiver : AbstractCoreProcessor
    {
        #region Private

        private DataSerializer<clsComponentMessageBase> mDeserializer;
        /// <summary>
        /// This is the same object as mCompManager, seen through IComponentManagerInternals. It is
        /// only assigned in Initialize, so it stays null until DoProcess starts.
        /// </summary>
        private IComponentManagerInternals mComponentManager;
        private ComponentManager mCompManager;
        /// <summary>
        /// Shared by every read; its 8192-byte length caps what a single Receive call returns.
        /// </summary>
        private byte[] mvarBuffer;
        /// <summary>
        /// Holds one row per dispatcher. The intPortNo key is filled from the statistics message's
        /// ComponentId, not from a port.
        /// </summary>
        internal DataTable DispatcherStatisticsInfo;

        #region Initialize

        private void Initialize()
        {
            mDeserializer = new DataSerializer<clsComponentMessageBase>();
            mComponentManager = mCompManager;
        }

        #endregion

        #region Run
        /// <summary>
        /// Any exception from one receive is logged and the loop goes on, so a malformed message
        /// never stops the processor. Once the token is cancelled, the final call throws
        /// OperationCanceledException.
        /// </summary>
        protected override void DoProcess(CancellationToken piclCancellationToken)
        {
            Initialize();
            while (!piclCancellationToken.IsCancellationRequested)
            {
                try
                {
                    DoReceive();
                }
                catch (Exception ex)
                {
                    Logger.WriteLog(this.ToString() + ex.Message, CoreFrameworkLibrary.Interfaces.LogType.Exception);
                }
            }
            piclCancellationToken.ThrowIfCancellationRequested();
        }

        #endregion

        #region DoReceive
        private void DoReceive()
        {
            // When there is no socket, total stays 0 and that pass does nothing.
            int total = 0;
            if (mComponentManager.CommunicationSocket != null)
                total = mComponentManager.CommunicationSocket.Receive(mvarBuffer);
            if (total > 0)
            {
                // Only the bytes received in this read are copied, so the deserializer never sees
                // leftover data from an earlier, longer read.
                byte[] dataArray = new byte[total];
                Array.Copy(mvarBuffer, 0, dataArray, 0, dataArray.Length);
                // This is a direct cast, so an object of another type throws InvalidCastException,
                // which DoProcess then logs.
                clsComponentMessage message = (clsComponentMessage)mDeserializer.DeSerializeData(dataArray);
                if (message != null && message.IdentificationType == tyeIdentificationType.Discovery)
                {
                    // Skips the component's own broadcasts by comparing its own ComponentId.
                    if (message.ComponentId != mCompManager.ComponentId)
                    {
                        // Only identifiers that already have a container are tracked; discovery
                        // messages for other kinds are dropped.
                        var cont = mComponentManager.Containers.GetContainer(message.Identifier);
                        if (cont != null)
                        {
                            var com = cont.GetComponent(message.ComponentId);
                            if (com == null)
                            {
                                // IPAddress.Parse throws on malformed text, and the new component
                                // is then never added. The connection info is built before the
                                // component goes into the container and before listeners are told
                                // about it.
                                com = new Component();
                                com.Address = IPAddress.Parse(message.IPAddress);
                                com.ComponentId = message.ComponentId;
                                com.DiscoveredTime = DateTime.Now;
                                com.Identifier = message.Identifier;
                                com.PortNo = message.PortNo;
                                com.CreateConnectionInfo();
                                cont.AddComponent(com);
                                if (mCompManager.OnComponentDiscovery != null)
                                    mCompManager.OnComponentDiscovery(mCompManager, com);
                            }
                            else
                            {
                                // Clearing these two fields restarts the sender's silence check,
                                // so a component that keeps announcing itself never reaches the
                                // removal threshold.
                                com.FailedCount = 0;
                                com.LastCheckedTick = Environment.TickCount;
                            }
                        }
                    }
                }
                else if (message != null && message.IdentificationType == tyeIdentificationType.Statistics && message.Identifier == ComponentIdentifier.Dispatcher)
                {
                    FillClientInfo(message);
                }
                else if (message != null && message.IdentificationType == tyeIdentificationType.Statistics && message.Identifier == ComponentIdentifier.DBWriter)
                {
                    // Other combinations of message type and identifier fall through every branch
                    // and are ignored.
                    if (mCompManager.OnStatisticsReceive != null)
                        mCompManager.OnStatisticsReceive(message);
                }
            }
        }

        #endregion

        #region FillClientInfo
        /// <summary>
        /// Expects the message to be a clsGeneralStatistics. Only connection entries that describe
        /// this component, matching both ComponentId and CurrentId, cause an upsert of the row for
        /// the sending dispatcher. For example, dispatcher 5 reporting PortNo 12 with a connected
        /// entry gives the row (5, identifier, 12, "&lt;CONNECTED&gt;"), and its next report
        /// overwrites that row.
        /// </summary>
        private void FillClientInfo(clsComponentMessage pclsMessage)
        {
            var stat = pclsMessage as clsGeneralStatistics;
            if (stat.ConnectionInformation != null)
            {
                for (int i = 0; i < stat.ConnectionInformation.Count; i++)
                {
                    if (stat.ConnectionInformation[i].ComponentId == mCompManager.ComponentId && stat.ConnectionInformation[i].Identifier == mCompManager.CurrentId)
                    {
                        // The filter is built from the numeric id, for example "intPortNo=5", and
                        // is checked before adding so the primary key is not violated.
                        var FindRow = DispatcherStatisticsInfo.Select("intPortNo=" + stat.ComponentId).FirstOrDefault();
                        if (FindRow != null)
                        {
                            FindRow["intPortNo"] = stat.ComponentId;
                            FindRow["strIdentifier"] = stat.Identifier;
                            FindRow["intClientCount"] = stat.PortNo;
                            FindRow["strConnectionStatus"] = TranslateConnectionInformation(stat.ConnectionInformation[i].IsConnected);
                        }
                        else
                        {
                            DispatcherStatisticsInfo.Rows.Add(stat.ComponentId, stat.Identifier, stat.PortNo, TranslateConnectionInformation(stat.ConnectionInformation[i].IsConnected));
                        }
                    }
                }
            }
        }

        #endregion

        #region TranslateConnectionInformation
        /// <summary>
        /// Turns the connection flag into the display text stored in strConnectionStatus.
        /// </summary>
        private string TranslateConnectionInformation(bool isConnected)
        {
            string Result;
            if (!isConnected)
                Result = "<DISCONNECTED>";
            else
                Result = "<CONNECTED>";

            return Result;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Creates the buffer and the statistics table with intPortNo as the primary key. The
        /// deserializer and mComponentManager are only set later, in Initialize.
        /// </summary>
        public clsComponentDiscoveryReceiver(ComponentManager piclManager):base()
        {
            mvarBuffer = new byte[8192];
            mCompManager = piclManager;
            DispatcherStatisticsInfo = new DataTable();
            DispatcherStatisticsInfo.Columns.Add(new DataColumn("intPortNo", typeof(int)));
            DispatcherStatisticsInfo.Columns.Add(new DataColumn("strIdentifier", typeof(string)));
            DispatcherStatisticsInfo.Columns.Add(new DataColumn("intClientCount", typeof(int)));
            DispatcherStatisticsInfo.Columns.Add(new DataColumn("strConnectionStatus", typeof(string)));
            DispatcherStatisticsInfo.PrimaryKey = new DataColumn[] { DispatcherStatisticsInfo.Columns["intPortNo"] };
        }

        #endregion

        #endregion
    }
}
