/*
 * Sends each "code,name" entry from its queue to the handler's DeleteScrip, in the same way the
 * add processor sends entries to AddScrip. A worker loop dequeues while BroadCastConverterObj
 * reports a connection and pauses sleepTimeInMilliseconds after every maxSubscribesPerBatch
 * deletions, with both values read from app settings in the constructor. Each entry runs in its
 * own try, so a failing entry is logged with an ITEM tag and the loop continues. Errors outside
 * that block end DoProcess and are logged with MAIN.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using ApplicationModel;
using System.Configuration;

namespace HelperUtility
{
    public class FensatixDeleteScripProcessor : AbstractCoreProcessor
    {
        ConcurrentQueue<string> addQueue;
        ConcurrentQueue<string> scripQueue;
        private Fensatix.QuickClient.Services.Handler fensatixHandler;
        private int sleepTimeInMilliseconds;
        private int maxSubscribesPerBatch;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FensatixDeleteScripProcessor(ref ConcurrentQueue<string> GetQ, ref ConcurrentQueue<string> AddQ,ref Fensatix.QuickClient.Services.Handler Fensatixhandler)
        {
            // Replaced only by a positive configured value, so lcnt % maxSubscribesPerBatch never
            // divides by zero.
            maxSubscribesPerBatch = 10;
            scripQueue = GetQ;
            addQueue = AddQ;
            fensatixHandler = Fensatixhandler;
            // A missing or non-numeric setting leaves 0 here, so each batch pause becomes
            // Sleep(0).
            int.TryParse(ConfigurationManager.AppSettings["SleepTimeInMilliSeconds"], out sleepTimeInMilliseconds);   //SleepTimeInMilliSeconds
            int configuredBatch;
            if (int.TryParse(ConfigurationManager.AppSettings["NoOfSubescribePerBarbaritAPI"], out configuredBatch) && configuredBatch > 0)
            {
                maxSubscribesPerBatch = configuredBatch;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void DoProcess(CancellationToken piclCancellationToken)
        {
            string xScrip;
            int lcnt = 0;
            try
            {
                while (!piclCancellationToken.IsCancellationRequested)
                {
                    while (scripQueue.Count > 0)
                    {
                        if (scripQueue.TryDequeue(out xScrip))
                        {
                            // Entries taken off the queue while disconnected are discarded without
                            // a delete call.
                            if (BroadCastConverterObj.IsFensatixConnected)
                            {
                                try
                                {
                                // Each entry is expected as "number,text". A malformed entry
                                // throws, and the catch below logs it and moves on to the next entry.
                                string[] string_Arr = xScrip.Split(',');
                                // Convert.ToInt32 throws FormatException for a non-numeric code,
                                // and a missing comma makes string_Arr[1] throw
                                // IndexOutOfRangeException; both land in the item catch.
                                fensatixHandler.DeleteScrip(Convert.ToInt32(string_Arr[0]), (string_Arr[1]));
                                lcnt = lcnt + 1;
                                // Only successful deletes are counted. With the default of 10, the
                                // counter reaches 10, resets to 0 and pauses, so the pause comes
                                // after each tenth delete.
                                if (lcnt % maxSubscribesPerBatch == 0)
                                {
                                    lcnt = 0; //ResetCounter
                                    System.Threading.Thread.Sleep(sleepTimeInMilliseconds);
                                }
                                }
                                catch (Exception ex)
                                {
                                    IntellectExtensions.Log(ex.ToString() + "ITEM:" + ex.Message);
                                }
                            }
                        }
                    }
                    // Waits a millisecond between checks of an empty queue so the outer loop does
                    // not spin.
                    System.Threading.Thread.Sleep(1);
                }
                // Reached only once cancellation is set, so it throws and the outer catch logs
                // that exception.
                piclCancellationToken.ThrowIfCancellationRequested();
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex.ToString() + "MAIN:" + ex.Message);
            }
        }
    }
}
