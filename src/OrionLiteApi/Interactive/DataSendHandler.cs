/*
 * Runs a polling worker that sends queued byte messages over the interactive connection,
 * connecting on demand. It also turns incoming data into decrypted messages on a second queue.
 * ReadData is registered as the read callback when the worker connects, so replies flow from the
 * connection into the receive queue the constructor was given.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using StructLayoutAttribute = System.Runtime.InteropServices.StructLayoutAttribute;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Networking;
using APILibrary;
using ApplicationModel;
using CoreFrameworkLibrary.Interfaces;

namespace OrionLiteApi.Interactive
{
    class DataSendHandler : AbstractCoreProcessor
    {
        #region Declarations
        private static ConcurrentQueue<byte[]> _DataToSend;
        /// <summary>
        /// Static, like the send queue, so the queues of the most recently constructed handler are
        /// used by every instance.
        /// </summary>
        private static ConcurrentQueue<byte[]> _DataToReceived;
        #endregion

        #region Constructor
        public DataSendHandler(ref ConcurrentQueue<byte[]> pDataToSend, ref ConcurrentQueue<byte[]> pDataToReceive)
        {
            _DataToSend = pDataToSend;
            _DataToReceived = pDataToReceive;
        }
        #endregion

        protected override void DoProcess(System.Threading.CancellationToken piclCancellationToken)
        {
            while (!piclCancellationToken.IsCancellationRequested)
            {
                while (_DataToSend.Count > 0)
                {
                    try
                    {
                        byte[] dataToSend;
                        if (_DataToSend.TryDequeue(out dataToSend))
                        {
                            // Connects lazily before each send. If the connection still fails, the
                            // dequeued message is not put back and is lost.
                            if (!InteractiveController.Instance.IsConnected) InteractiveController.Instance.Connect(ReadData, new APICommonIntercept());
                            if (InteractiveController.Instance.IsConnected) InteractiveController.Instance.ConnectedContext.Write(dataToSend, dataToSend.Length);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(this.ToString() + " Exception in DoProcess() " + ex.Message, LogType.Exception);
                    }
                }
                System.Threading.Thread.Sleep(1);
            }
            // Reached only after cancellation, so it always throws OperationCanceledException.
            piclCancellationToken.ThrowIfCancellationRequested();
        }

        public void ReadData(byte[] Data, uint DataLength, TcpClientContext Context)
        {
            // Each callback's buffer is decrypted as a whole and then queued for the receive side.
            byte[] decrypt = Utils.Decrypt(Data);
            
            _DataToReceived.Enqueue(decrypt);
        }
    }
}
