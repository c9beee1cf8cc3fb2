/*
 * Runs a background loop that announces this component over the manager's communication socket and
 * prunes peers that have gone silent. Each cycle sends a discovery message, removes failed
 * components, sends statistics when a supplier exists, sends discovery again, and then sleeps for
 * MilliSecondsToSendDiscovery. Pruning works together with the receiver, which resets a known
 * component's LastCheckedTick and FailedCount whenever its discovery message arrives. mSerializer
 * is only created inside DoProcess, so the send methods depend on it having started.
 */
using System;
using System.Threading;
using APILibrary;
using ApplicationModel.Serializer;
using ApplicationModel;
using System.Net;
using System.Net.Sockets;

namespace ApplicationModel
{
    public class clsComponentDiscoverySender : AbstractCoreProcessor
    {
        #region Private

        private ComponentManager mCompManager;
        private DataSerializer<clsComponentMessageBase> mSerializer;
        private clsComponentMessage mMessage;

        #region Run
        /// <summary>
        /// The inner try logs a failed cycle and continues, while the outer try ends the processor
        /// after logging a setup failure. The final call throws only if the token is cancelled;
        /// otherwise the method simply returns.
        /// </summary>
        protected override void DoProcess(CancellationToken piclCancellationToken)
        {
            try
            {
                mSerializer = new DataSerializer<clsComponentMessageBase>();
                mMessage.ComponentId = mCompManager.ComponentId;
                mMessage.Identifier = mCompManager.CurrentId;
                // Stores the start time as seconds, as computed by
                // APILibrary.Utils.DateTimeToSecs, truncated to uint.
                mMessage.ComponentStartDateTime = (uint)(APILibrary.Utils.DateTimeToSecs(DateTime.Now));
                mMessage.IsComponentShutdown = false;
                IComponentManagerInternals mManager = mCompManager;
                IComponentStatisticsSupplier mStatProvider = mCompManager.StatisticsSupplier;
                while (!piclCancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        DoSendDiscovery(mManager);
                        RemoveFailedComponents(mManager);
                        DoSendStatistics(mManager, mStatProvider);
                        DoSendDiscovery(mManager);
                        if (mStatProvider != null)
                        {
                            clsComponentMessage TempVar = mStatProvider.ProvideStatistics();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(this.ToString() + ex.Message, CoreFrameworkLibrary.Interfaces.LogType.Exception);
                    }
                    // The sleep sits outside the inner try, so it also runs after a failed cycle.
                    // Cancellation is only noticed once the sleep has finished.
                    Thread.Sleep(mCompManager.Properties.MilliSecondsToSendDiscovery);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(this.ToString() + ex.Message, CoreFrameworkLibrary.Interfaces.LogType.Exception);
            }
            piclCancellationToken.ThrowIfCancellationRequested();
        }

        #endregion

        #region DoSendStatistics
        /// <summary>
        /// The supplier builds the message, and this method stamps the endpoint and the Statistics
        /// type so that receivers send it down their statistics branch. It does nothing when there
        /// is no supplier.
        /// </summary>
        private void DoSendStatistics(IComponentManagerInternals pclsManager, IComponentStatisticsSupplier pclsSupplier)
        {
            if (pclsSupplier != null)
            {
                clsComponentMessage message = pclsSupplier.ProvideStatistics();
                message.IPAddress = mCompManager.Properties.ApplicationIP;
                message.PortNo = mCompManager.Properties.ApplicationPort;
                message.IdentificationType = tyeIdentificationType.Statistics;
                byte[] dataArray = mSerializer.SerializeData(message);
                int total = pclsManager.CommunicationSocket.Send(dataArray, dataArray.Length);
                if (total < 0)
                    Logger.WriteLog(this.ToString() + "Unable to send Statistics.", CoreFrameworkLibrary.Interfaces.LogType.Error);
            }
        }
        #endregion

        #region RemoveFailedComponents
        /// <summary>
        /// Walks every container and counts a failure for each component silent for at least the
        /// interval plus 1000 ms. With a 2000 ms interval the threshold is 3000 ms, so a silent
        /// component gains at most one failure per 3000 ms and is removed on its tenth.
        /// </summary>
        private void RemoveFailedComponents(IComponentManagerInternals pclsManager)
        {
            var cont = pclsManager.Containers.Values.GetEnumerator();
            while (cont.MoveNext())
            {
                if (cont.Current != null)
                {
                    for (int i = 0; i < cont.Current.ComponentCount; i++)
                    {
                        var com = cont.Current[i];
                        if ((Environment.TickCount - com.LastCheckedTick) >= (mCompManager.Properties.MilliSecondsToSendDiscovery + 1000))
                        {
                            com.FailedCount++;
                            if (com.FailedCount >= 10)
                            {
                                Logger.WriteLog("Unable to Contact to " + com.Identifier + " " + com.ComponentId,CoreFrameworkLibrary.Interfaces.LogType.Error);
                                // The failure handler is called before RemoveComponent.
                                if (mCompManager.OnComponentFailure != null)
                                    mCompManager.OnComponentFailure(mCompManager, com);
                                cont.Current.RemoveComponent(com.ComponentId);
                            }
                            else
                            {
                                // Resetting the tick restarts the window, so one stretch of
                                // silence counts only once.
                                com.LastCheckedTick = Environment.TickCount;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region DoSendDiscovery
        /// <summary>
        /// Builds a fresh message each time. Receivers match its Identifier to a container and its
        /// ComponentId to a component, and use the IP address and port to create the connection.
        /// </summary>
        private void DoSendDiscovery(IComponentManagerInternals pclsManager)
        {
            clsComponentMessage message = new clsComponentMessage();
            message.IdentificationType = tyeIdentificationType.Discovery;
            message.ComponentId = mCompManager.ComponentId;
            message.Identifier = mCompManager.CurrentId;
            message.IPAddress = mCompManager.Properties.ApplicationIP;
            message.PortNo = mCompManager.Properties.ApplicationPort;
            byte[] dataArray = mSerializer.SerializeData(message);
            int total = pclsManager.CommunicationSocket.Send(dataArray, dataArray.Length);
            if (total < 0)
                Logger.WriteLog(this.ToString() + "Unable to send discovery.", CoreFrameworkLibrary.Interfaces.LogType.Error);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only keeps the manager; the serializer is created when DoProcess starts.
        /// </summary>
        public clsComponentDiscoverySender(ComponentManager piclManager):base()
        {
            mMessage = new clsComponentMessage();
            mCompManager = piclManager;
        }
        #endregion
        #endregion
    }
}
