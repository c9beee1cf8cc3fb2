/*
 * Drains a shared queue of "code,name" strings on a worker loop and passes each one to the
 * handler's AddScrip while BroadCastConverterObj reports a connection. The creator supplies the
 * queue and fills it; this class only dequeues from it. Calls are paced by pausing
 * sleepTimeInMilliseconds after every maxSubscribesPerBatch additions, and both values are read
 * once from app settings in the constructor. DoProcess runs until its cancellation token is set,
 * polling every millisecond while the queue is empty.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using ApplicationModel;
using System.Configuration;

namespace HelperUtility
{
    public class FensatixAddScripProcessor : AbstractCoreProcessor
    {
        ConcurrentQueue<string> scripQueue;
        private Fensatix.QuickClient.Services.Handler fensatixHandler;
        private int sleepTimeInMilliseconds;
        private int maxSubscribesPerBatch;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FensatixAddScripProcessor(ref ConcurrentQueue<string> GetQ, ref Fensatix.QuickClient.Services.Handler Fensatixhandler)
        {
            // Default batch size, kept unless the setting parses to a positive number, which also
            // keeps the modulo in DoProcess from dividing by zero.
            maxSubscribesPerBatch = 10;
            scripQueue = GetQ;
            fensatixHandler = Fensatixhandler;
            // If the setting is missing or not a number, TryParse leaves 0, so each batch pause
            // becomes Sleep(0).
            int.TryParse(ConfigurationManager.AppSettings["SleepTimeInMilliSeconds"], out sleepTimeInMilliseconds);  //SleepTimeInMilliSeconds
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
                            // An entry dequeued while disconnected is dropped here, not put back.
                            // An exception from AddScrip has no per-entry catch and leaves the
                            // loop through the outer catch.
                            if (BroadCastConverterObj.IsFensatixConnected)
                            {
                                // Each entry must be "number,text". An entry with a bad number or
                                // missing comma is logged and skipped.
                                string[] string_Arr = xScrip.Split(',');
                                int scripCode;
                                if (string_Arr.Length < 2 || !int.TryParse(string_Arr[0], out scripCode))
                                {
                                    IntellectExtensions.Log("Invalid scrip entry: " + xScrip);
                                    continue;
                                }
                                fensatixHandler.AddScrip(scripCode, (string_Arr[1]));
                                lcnt = lcnt + 1;
                                // With a batch size of 10, the 10th add makes lcnt 10, so it
                                // resets to 0 and the thread pauses before the 11th.
                                if (lcnt % maxSubscribesPerBatch == 0)
                                {
                                    lcnt = 0; //ResetCounter
                                    System.Threading.Thread.Sleep(sleepTimeInMilliseconds);
                                }
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(1);
                }
                // The loop only ends once cancellation is set, so this throws and the catch below
                // logs that exception.
                piclCancellationToken.ThrowIfCancellationRequested();
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex.ToString() + "MAIN:" + ex.Message);
            }
        }
    }
}
