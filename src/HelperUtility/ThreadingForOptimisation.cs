/*
 * Runs study-load records through a fixed set of background threads that share one FIFO queue
 * guarded by a single monitor lock. EnqueueItem adds a record and wakes one waiting worker. The
 * worker writes the record's comma-separated optimisation values into the matching sub-study
 * fields, summarises the load, and passes the summary to a delegate run on the owning control's
 * thread. The constructor starts every worker at once, so items may be queued straight away.
 * Shutdown then queues one stop record per worker behind any pending work and can wait for each
 * thread to exit.
 */
namespace HelperUtility
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class ThreadingForOptimisation
    {
        /// <summary>
        /// Single monitor object for the queue: EnqueueItem and WorkerLoop take it with lock, and
        /// Monitor.Wait and Monitor.Pulse must be called on this same object while it is held.
        /// </summary>
        private readonly object syncLock;
        private Thread[] workers;
        /// <summary>
        /// FIFO of records waiting for a worker. Real items and the stop records queued by Shutdown
        /// share it, so a stop record is only reached after everything queued before it.
        /// </summary>
        private Queue<StudyLoadDefRec> workQueue;
        private int threadNo;
        /// <summary>
        /// One state for the whole pool, not per worker. It becomes Running on every enqueue and
        /// Suspended whenever any worker finds the queue empty or catches an exception, so it shows
        /// the last transition made by any thread.
        /// </summary>
        private TThreadStates threadState;
        /// <summary>
        /// Control whose thread runs terminationHandler; WorkerLoop marshals each result to it with
        /// a synchronous Invoke.
        /// </summary>
        private Control invoker;
        /// <summary>
        /// Called once for each record processed without an exception, with the summary and this
        /// pool as arguments. A record that throws produces no call.
        /// </summary>
        private ThreadTerminationReplyDelegate terminationHandler;
        private int retryLimit;
        private int batchLimit;
        private float[][] valueBuffers = new float[2][];
        private bool acceptingItems;
        private bool isActive;

        /// <summary>
        /// Number of records queued but not yet taken by a worker, including any stop records
        /// queued by Shutdown.
        /// </summary>
        public int PendingCount
        {
            get
            {
                return workQueue.Count;
            }
        }

        /// <summary>
        /// Exposes the shared pool state; EnqueueItem and WorkerLoop also change it, so a value set
        /// here can be replaced by the next enqueue or idle worker.
        /// </summary>
        public TThreadStates ThreadState
        {
            get
            {
                return threadState;
            }

            set
            {
                threadState = value;
            }
        }

        /// <summary>
        /// Identifier supplied by the creator; the pool passes itself to terminationHandler, so a
        /// handler serving several pools can read this to tell them apart.
        /// </summary>
        public int ThreadNo
        {
            get
            {
                return threadNo;
            }
        }

        /// <summary>
        /// workerCount sets how many threads are created and also how many stop records Shutdown
        /// queues; zero creates no workers, so queued items would never be processed.
        /// </summary>
        public ThreadingForOptimisation(int workerCount, Control Invoker, ThreadTerminationReplyDelegate ThreadTerminationEvent, int No)
        {
            syncLock = new object();

            workQueue = new Queue<StudyLoadDefRec>();
            retryLimit = 4;
            batchLimit = 5;
            acceptingItems = true;
            isActive = true;
            workers = new Thread[workerCount];
            threadNo = No;
            // Starts as Suspended because no item has been queued yet; the first EnqueueItem
            // switches it to Running.
            threadState = TThreadStates.Suspended;
            invoker = Invoker;
            // controll invoker is the one who will invoke the termination eventhandle
            // invoker is the form that call this thread
            terminationHandler = ThreadTerminationEvent;

            // Threads start before the constructor returns and go straight into Monitor.Wait on
            // the empty queue, so every field they read is assigned above this loop.
            for (int count = 0; count < workerCount; count++)
            {
                workers[count] = new Thread(WorkerLoop);
                workers[count].Start();
            }
        }

        /// <summary>
        /// Stops the workers by queueing stop records rather than interrupting them, so records
        /// already queued are still processed first. With waitForWorkers false it returns at once
        /// and the threads finish on their own.
        /// </summary>
        public void Shutdown(bool waitForWorkers)
        {
            // One stop record per worker: each worker returns after taking one, so exactly
            // workerCount of them are needed to end every thread.
            foreach (Thread worker in workers)
            {
                StudyLoadDefRec fakeTask;
                fakeTask = default(StudyLoadDefRec);
                // Goes through the normal EnqueueItem path so a sleeping worker is pulsed; this
                // also sets the pool state to Running until the workers drain the queue.
                EnqueueItem(fakeTask);
            }
            // Optionally wait for them to exit
            if (waitForWorkers)
                foreach (Thread worker in workers)
                {
                    // Join blocks until that worker has taken its empty job and returned. A worker
                    // can still be waiting on invoker.Invoke for its current job, so on the
                    // invoker's own thread messages are pumped while waiting to run that handler.
                    if (invoker.InvokeRequired)
                        worker.Join();
                    else
                        while (!worker.Join(10))
                            Application.DoEvents();
                }
        }

        /// <summary>
        /// May be called from any thread. Each call wakes at most one waiting worker; if all are
        /// busy, the item waits in the queue and the next worker to loop back finds it without a
        /// pulse.
        /// </summary>
        public void EnqueueItem(StudyLoadDefRec item)
        {
            // We always need to lock the shared state before accessing
            lock (syncLock)
            {
                // Set inside the lock so the change is ordered with the enqueue and with the
                // Suspended writes workers make while holding the same lock.
                threadState = TThreadStates.Running;
                // Queue the new item
                workQueue.Enqueue(item);
                // And signal a waiting thread that there's a new
                // item available
                Monitor.Pulse(syncLock);
            }
        }

        /// <summary>
        /// Body of each pool thread: take a record under the lock, process it outside the lock so
        /// other workers can dequeue meanwhile, hand the result to the control's thread, and repeat
        /// until a stop record arrives.
        /// </summary>
        private void WorkerLoop()
        {
            while (true)
            {
                StudyLoadDefRec Task;
                ProSummaryRec ResultData;
                bool SigalChange;
                // Only the queue access is locked; ProcessItem and the Invoke run unlocked, so a
                // slow handler never blocks EnqueueItem.
                lock (syncLock)
                {
                    // A while loop rather than an if: another worker may take the item between the
                    // pulse and this thread getting the lock back, so the count is checked again
                    // after every wake-up.
                    while (workQueue.Count == 0)
                    {
                        threadState = TThreadStates.Suspended;
                        // Monitor.Wait releases syncLock while sleeping and takes it back before
                        // returning, which is what lets EnqueueItem take the lock and pulse.
                        Monitor.Wait(syncLock);
                    }
                    // Get the next item off the queue
                    Task = workQueue.Dequeue();
                }
                // A record with no ScripInfo is the stop signal from Shutdown; the thread leaves
                // the loop and ends without touching the queue again.
                if (Task.ScripInfo == null)
                {
                    // Program execution is over
                    return;
                }

                // The try keeps the thread alive: a failure in one record is logged and the worker
                // goes back for the next record instead of ending.
                try
                {
                    // ProcessItem runs on this worker thread; its out flag is not read here.
                    ResultData = ProcessItem(Task, out SigalChange);
                    // Invoke blocks this worker until the handler finishes on the control's
                    // thread, so handler calls from all workers run one at a time on that thread.
                    invoker.Invoke(terminationHandler, ResultData, this);
                }
                catch (Exception ex)
                {
                    // Covers parse errors and bad indexes from ProcessItem as well as exceptions
                    // thrown by the handler through Invoke; in both cases no further handler call
                    // is made for this record.
                    threadState = TThreadStates.Suspended;
                    ex.Log();
                }
            }
        }

        /// <summary>
        /// Writes one optimisation trial into the study load and summarises it. OptiRec.LastParam
        /// holds the trial values in order, and OptiRec.Parts says where each value goes. A study
        /// type the switch does not list, or a parameter number a case does not handle, leaves that
        /// study unchanged and consumes no value.
        /// </summary>
        private ProSummaryRec ProcessItem(StudyLoadDefRec studyLoad, out bool signalChange)
        {
            // Cursor into values; it moves forward only when a value is stored, so values are
            // matched to parts in order, counting only the parts that take one.
            int valueIndex = 0;
            signalChange = true;
            ProSummaryRec returnValue;
            // Example: LastParam "14,0.5" with Parts "a|0|1" and "a|0|2" for an EMA at sub-study 0
            // sets Gen.Value1 to 14 and Gen.Single1 to 0.5, leaving valueIndex at 2.
            string[] values = studyLoad.OptiRec.LastParam.Split(',');
            // If values has fewer entries than the parts that consume one, values[valueIndex]
            // throws IndexOutOfRangeException, which WorkerLoop catches and logs.
            for (int partIndex = 0; partIndex < studyLoad.OptiRec.Parts.Length; partIndex++)
            {
                // Each part is pipe-separated: field 1 is the index into SubStudies, field 2 is
                // the parameter number for studies with more than one tunable value, and field 0
                // is compared only for Strategy_Pro.
                string[] partFields = studyLoad.OptiRec.Parts[partIndex].Split('|');
                // Convert.ToInt32 uses the current culture and throws FormatException on a
                // non-integer field; the index must also be within SubStudies.
                int subStudyIndex = Convert.ToInt32(partFields[1]);
                int paramNo;
                // Chooses the target field from the sub-study's UID. Single-value cases ignore
                // field 2; multi-value cases read it as an integer, so for them a part without
                // field 2 throws.
                switch ((TNewStudies)studyLoad.SubStudies[subStudyIndex].SubStudy.UID)
                {
                    // Both overbought/oversold studies take their single value as a float into
                    // Per.OB2.
                    case TNewStudies.Algo_Stochastics_Crossover_with_OB_OS:
                    case TNewStudies.Algo_RSI_Signal_With_OB_OS:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Per.OB2 = Convert.ToSingle(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Single float stored in Gen.Price.
                    case TNewStudies.ALGO_EMA_S_LOWERCUT_PRC:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Price = Convert.ToSingle(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Single integer stored in Per.Value4.
                    case TNewStudies.ALGO_SIGNAL_HULL_MA:
                    case TNewStudies.Price_minus_MA_for_Big_Deviations:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Per.Value4 = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Each study in this group takes one integer, its SMA.AvgPeriod;
                    // Convert.ToInt32 rejects a value written with a fraction, such as "14.0".
                    case TNewStudies.Algo_Eoc:
                    case TNewStudies.Algo_RSI:
                    case TNewStudies.Algo_ROC:
                    case TNewStudies.Algo_William_R:
                    case TNewStudies.Algo_MACD_Cross:
                    case TNewStudies.Line_Multiple_Qty:
                    case TNewStudies.Plot_Signals_Based_on_the_Lines:
                    case TNewStudies.Algo_Linear_Regression:
                    case TNewStudies.Lukac_Green_Red_v42:
                    case TNewStudies.Algo_Volume_Oscillator:
                    case TNewStudies.Algo_Volume_Oscillator_Positive:
                    case TNewStudies.Algo_Volume_Oscillator_Negative:
                    case TNewStudies.Chande_Momentum_Oscillator:
                    case TNewStudies.Commodity_Channel_Index:
                    case TNewStudies.Detrended_Price_Osillator:
                    case TNewStudies.Algo_ROCP:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // These two also take one integer for SMA.AvgPeriod, exactly like the group
                    // above.
                    case TNewStudies.Twiggs_Momentum:
                    case TNewStudies.Algo_MFI_Signvector_With_OB_OS:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Parameter 1 goes to Per.Value1 and parameter 2 to Per.Value2, both integers;
                    // any other number stores nothing and keeps the value for the next part.
                    case TNewStudies.Algo_MFI_Signvector:
                    case TNewStudies.Signal_Overbought_Sold:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Per.Value1 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Per.Value2 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Single integer stored in Per.Value2, the same field as the following group.
                    case TNewStudies.Percentage_of_Line:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Per.Value2 = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Single integer stored in Per.Value2.
                    case TNewStudies.Algo_Wilders:
                    case TNewStudies.Cmma_Indicator:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Per.Value2 = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Every band study here takes one integer for Per.Value4.
                    case TNewStudies.Algo_BBand:
                    case TNewStudies.double_bollinger_bands:
                    case TNewStudies.Bollinger_Bandwith:
                    case TNewStudies.Algo_BBandW_On_Price:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Per.Value4 = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Parameters 1 and 2 go to Gen.Single1 and Gen.Single2 as floats, parsed with
                    // the current culture's decimal separator.
                    case TNewStudies.Composite_Line:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single1 = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single2 = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Same mapping as Composite_Line: parameters 1 and 2 go to Gen.Single1 and
                    // Gen.Single2 as floats.
                    case TNewStudies.ALGO_SUPPORT_RESISTANCE_Max_Min:
                    case TNewStudies.Parabolic_SAR:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single1 = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single2 = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Each study here takes one float into Gen.Single1, with no parameter number
                    // read.
                    case TNewStudies.Demark_Indicators:
                    case TNewStudies.Algo_Watson_Demark_Setup:
                    case TNewStudies.PSAR:
                    case TNewStudies.AlGO_PSAR:
                    case TNewStudies.Absolute_With_Action:
                    case TNewStudies.Algo_Stop_Limit_Reverse_with_Alert:
                    case TNewStudies.Xtreme_Bands_Close_Price_Reverser:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single1 = Convert.ToSingle(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Parameter 1 is a float stored in Gen.Price; parameter 2 is an integer stored
                    // in Gen.Value2.
                    case TNewStudies.Triple_Smoothed_EMA:
                    case TNewStudies.Triple_Smoothed_MA:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Price = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value2 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is the integer BBand.AvgPeriod; parameter 2 is BBand.StdDev
                    // parsed as a float, so a fractional value such as "2.5" is accepted here.
                    case TNewStudies.Super_Channel_Strategy:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.BBand.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.BBand.StdDev = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Three parameters: 1 is the integer Gen.Value1, and 2 and 3 are floats stored
                    // in Gen.Single1 and Gen.Single2.
                    case TNewStudies.EMA:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value1 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single1 = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single2 = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 sets Stoch.DPeriod and 2 sets Stoch.KPeriod as integers;
                    // parameter 3 is the float Stoch.OB2.
                    case TNewStudies.Algo_STOCHASTICS:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.OB2 = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // All three parameters are integers: 1 is Stoch.DPeriod, 2 is Stoch.KPeriod
                    // and 3 is Stoch.KSlow.
                    case TNewStudies.LUKAC_ENHANCED_STOCHATICS:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.KSlow = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is BBand.AvgPeriod. Parameter 2 also goes to BBand.StdDev, but
                    // here it is parsed with Convert.ToInt32, so a value like "2.5" throws instead
                    // of being stored.
                    case TNewStudies.Mass_Index:
                    case TNewStudies.Fractal_Chaos_Bands:
                    case TNewStudies.NR4_and_ID:
                    case TNewStudies.BBand_Percentb:
                    case TNewStudies.Algo_Bollinger_Band_Signal:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.BBand.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.BBand.StdDev = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Single integer stored in Gen.Value3 for each study in this group.
                    case TNewStudies.Moving_Average_Volume:
                    case TNewStudies.Typical_Price:
                    case TNewStudies.Arithmetic_Operation_Between_2_Indicators:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value3 = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Parameters 1 to 3 go to Gen.Value1, Gen.Value2 and Gen.Value3 in that order,
                    // all integers.
                    case TNewStudies.MA_Ribbon:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value1 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value2 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value3 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // No parameter number is read: the part's first field decides whether it
                    // carries a value.
                    case TNewStudies.Strategy_Pro:
                        // Only a part whose trimmed first field equals this resource string stores
                        // SRecord.EntryStop as a float and consumes a value; any other part is
                        // skipped and the same value stays for the next part.
                        if ((partFields[0].Trim() == StringResources.Strings.GetString(109536)))
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.SRecord.EntryStop = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is the integer SMA.AvgPeriod; parameter 2 is the integer ShiftBy
                    // held directly on the sub-study.
                    case TNewStudies.HILO_Activator:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ShiftBy = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // The order differs from Algo_STOCHASTICS: here parameter 1 is Stoch.KPeriod,
                    // 2 is Stoch.DPeriod and 3 is Stoch.KSlow, all integers.
                    case TNewStudies.Algo_Stochastics_On_RSI:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.KSlow = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is MACD.ShortPeriod and 2 is MACD.LongPeriod, both integers.
                    case TNewStudies.Correlation_Analysis:
                    case TNewStudies.Chande_Range_Action_Verification_Index:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameters 1 to 3 go to MACD.ShortPeriod, MACD.LongPeriod and MACD.AvgPeriod
                    // as integers, for every study listed here.
                    case TNewStudies.Algo_MACD:
                    case TNewStudies.Heiken_Ashi:
                    case TNewStudies.LSMA:
                    case TNewStudies.Quadratic_Regression:
                    case TNewStudies.Algo_Stochastics:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is ROC.ROCPeriod and 2 is ROC.AvgPeriod, both integers.
                    case TNewStudies.Rate_of_Change:
                    case TNewStudies.Tushar_Chande_s_Momentum_Oscillator:
                    case TNewStudies.Detrended_Price_Oscillator:
                    case TNewStudies.Net_Sum:
                    case TNewStudies.Day_of_the_Week_Indicator:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // These start at LongPeriod: parameter 1 is MACD.LongPeriod and 2 is
                    // MACD.AvgPeriod.
                    case TNewStudies.Algo_MACD_Signal:
                    case TNewStudies.Polynomical_Regresrion_Indicator:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is Stoch.KPeriod, 2 is Stoch.KSlow and 3 is Stoch.DPeriod, all
                    // integers.
                    case TNewStudies.Algo_RSI_SmoothOut:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.KSlow = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is ROC.ROCPeriod, 2 is ROC.RSIPeriod and 3 is ROC.AvgPeriod, all
                    // integers.
                    case TNewStudies.Algo_RSI_Embedded_MA:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.RSIPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Single integer stored in ROC.ROCPeriod.
                    case TNewStudies.If_Above_Else_Indicator:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Single integer stored in Per.Value5.
                    case TNewStudies.If_Above_Limits_Then_Buy_Sell_None_Or_Tendency_Indicator:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.Per.Value5 = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Parameters 1 and 2 are the integers Gen.Value1 and Gen.Value2; parameter 3
                    // is a float stored in Gen.Price.
                    case TNewStudies.Signal_Line_Reverser:
                    case TNewStudies.Hull_MA:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value1 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value2 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Price = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // As the second pool (ThreadingForOptimisation1) sets it: param 1 is the
                    // average's period, param 2 its percent.
                    case TNewStudies.Average_CrossOver:
                    // MACD.Percent is parsed with Convert.ToInt32, so the percent must be a whole
                    // number such as "3".
                    case TNewStudies.ALGO_PERCENTABLE_ENVELOPE:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.Percent = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Four parameters, the only case here with a fourth: 1 to 3 are
                    // MACD.ShortPeriod, MACD.LongPeriod and MACD.AvgPeriod, and 4 is MACD.Percent,
                    // all integers.
                    case TNewStudies.Algo_Stochastics_Crossover:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 4)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.Percent = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 3 goes to MACD.Percent rather than MACD.AvgPeriod; 1 and 2 are
                    // MACD.ShortPeriod and MACD.LongPeriod.
                    case TNewStudies.Algo_MFI:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.MACD.Percent = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is ROC.ROCPeriod, 2 is ROC.AvgPeriod and 3 is ROC.Percent, all
                    // integers.
                    case TNewStudies.Algo_MFI_Embedded_MA:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.Percent = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 1 is the integer ROC.ROCPeriod; parameters 2 and 3 are the float
                    // overbought and oversold levels held directly on the sub-study.
                    case TNewStudies.Normalized_Indicator:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.OverboughtLevel = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.OversoldLevel = Convert.ToSingle(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Parameter 2 is stored in the float Gen.Single1 but parsed with
                    // Convert.ToInt32, so it must be written without a fraction; parameters 1 and
                    // 3 are the integers Gen.Value1 and Gen.Value2.
                    case TNewStudies.Fishers:
                    case TNewStudies.Intraday_Position:
                        paramNo = Convert.ToInt32(partFields[2]);
                        if (paramNo == 1)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value1 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 2)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Single1 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        else if (paramNo == 3)
                        {
                            studyLoad.SubStudies[subStudyIndex].SubStudy.Gen.Value2 = Convert.ToInt32(values[valueIndex]);
                            valueIndex = (valueIndex + 1);
                        }
                        break;
                    // Single float stored in BBand.StdDev.
                    case TNewStudies.Noise_Percent_Free_Rate:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.BBand.StdDev = Convert.ToSingle(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                    // Single integer stored in SMA.AvgPeriod.
                    case TNewStudies.Historical_Volatility:
                        studyLoad.SubStudies[subStudyIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(values[valueIndex]);
                        valueIndex = (valueIndex + 1);
                        break;
                }
            }
            // Summarises the load after every part has been applied, so the summary reflects the
            // whole trial rather than any one parameter.
            returnValue = SummariseStudyLoad(studyLoad, 0);
            // Attaches the updated load to the summary so the handler can see which parameter
            // values produced it.
            returnValue.StudyLoad = studyLoad;
            return returnValue;
        }
    }
}
