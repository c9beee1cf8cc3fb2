/*
 * Runs a pool of worker threads that take study-load records from a shared queue, write each
 * record's parameter values into its sub-studies, backtest it and pass the resulting summary to a
 * callback on the thread behind a control. The constructor starts the threads, EnqueueItem adds a
 * record and wakes a worker, and WorkerLoop waits for, dequeues and processes records one at a
 * time. The queue is read and written under lockObject in EnqueueItem and WorkerLoop. Shutdown
 * queues one stop record per worker and can wait for them to finish. ComputeSummary and
 * BuildSignalWiseRecords turn arrays of trade records into totals and per-trade rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class ThreadingForOptimisation1
    {
        /// <summary>
        /// Monitor lock for itemQueue: EnqueueItem pulses on it and WorkerLoop waits on it, so both
        /// must use this same object.
        /// </summary>
        private readonly object lockObject = new object();
        /// <summary>
        /// One thread per worker, all running WorkerLoop; Shutdown uses the array's length to
        /// decide how many stop records to queue.
        /// </summary>
        private Thread[] workers;
        /// <summary>
        /// Records are handled first in, first out, so stop records queued by Shutdown are reached
        /// only after everything queued before them.
        /// </summary>
        private Queue<StudyLoadDefRec> itemQueue = new Queue<StudyLoadDefRec>();
        /// <summary>
        /// Identifier passed to the constructor and exposed through ThreadNo; the queue logic never
        /// reads it.
        /// </summary>
        private int workerNumber;
        /// <summary>
        /// One state value for the whole instance, not per thread: EnqueueItem sets Running, and
        /// any worker sets Suspended when it finds the queue empty or hits an exception, so the
        /// last writer wins.
        /// </summary>
        private TThreadStates1 workerState;
        /// <summary>
        /// Control whose thread runs terminationCallback through Invoke; Shutdown also checks
        /// InvokeRequired on it to choose how to wait.
        /// </summary>
        private Control invoker;
        private ThreadTerminationReplyDelegate1 terminationCallback;
        private int waitStep = 4;
        private int idleLimit = 5;
        private float[][] valueMatrix;
        private bool isActive = true;

        /// <summary>
        /// Read without taking lockObject, so the count is only a snapshot that workers and callers
        /// of EnqueueItem may change at once.
        /// </summary>
        public int PendingCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return itemQueue.Count;
            }
        }

        /// <summary>
        /// Outside code can overwrite the state through the setter; the workers and EnqueueItem
        /// write it again on their next transition.
        /// </summary>
        public TThreadStates1 ThreadState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return workerState;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                workerState = value;
            }
        }

        /// <summary>
        /// Because the callback receives this instance, the receiver can read ThreadNo to tell
        /// several instances apart.
        /// </summary>
        public int ThreadNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return workerNumber;
            }
        }

        /// <summary>
        /// The threads start before the constructor returns and block at once in WorkerLoop because
        /// the queue is empty. They are ordinary foreground threads, so they keep the process alive
        /// until Shutdown stops them. With a workerCount of zero no thread exists and enqueued
        /// records are never processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThreadingForOptimisation1(int workerCount, Control Invoker, ThreadTerminationReplyDelegate1 ThreadTerminationEvent, int No)
        {
            workers = new Thread[workerCount];
            workerNumber = No;
            workerState = TThreadStates1.Suspended;
            invoker = Invoker;
            terminationCallback = ThreadTerminationEvent;
            // Create and start a separate thread for each worker
            for (int i = 0; i < workerCount; i++)
                (workers[i] = new Thread(new ThreadStart(WorkerLoop))).Start();
        }

        /// <summary>
        /// Enqueue an empty item for each worker thread to stop.
        /// If waitForWorkers is true, wait until worker threads finish
        /// </summary>
        /// <param name="waitForWorkers"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown(bool waitForWorkers)
        {
            // A worker returns after taking its first stop record, so N stop records stop N
            // workers, as long as no real record with a null ScripInfo has already stopped one of
            // them.
            foreach (Thread worker in workers)
            {
                StudyLoadDefRec nl;
                // The default record has a null ScripInfo, which is exactly the stop test in
                // WorkerLoop.
                nl = default(StudyLoadDefRec);
                EnqueueItem(nl);

            }
            // Join blocks until each worker has drained the items queued ahead of its stop item.
            // Workers call Invoke on the thread behind invoker, so there messages are pumped
            // while waiting.
            if (waitForWorkers)
            {
                foreach (Thread worker in workers)
                {
                    // When the caller is on the invoker's own thread, a plain Join would wait
                    // forever on a worker blocked in Invoke, so that branch polls Join with a 10
                    // ms timeout and pumps messages between polls.
                    if (invoker.InvokeRequired)
                        worker.Join();
                    else
                        while (!worker.Join(10))
                            Application.DoEvents();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnqueueItem(StudyLoadDefRec item)
        {
            // Queue is not thread-safe, and Monitor.Pulse throws unless the caller holds the lock,
            // so both steps must stay inside this block.
            lock (lockObject)
            {
                // Set on every enqueue, stop records included, so the state reads Running even
                // while Shutdown is draining the workers.
                workerState = TThreadStates1.Running;
                itemQueue.Enqueue(item);
                // Wakes at most one waiting worker. If none is waiting the pulse is lost, but no
                // record is missed because a worker checks Count before it waits.
                Monitor.Pulse(lockObject);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WorkerLoop()
        {
            while (true)
            {
                // Get the next item in the queue. Wait if there are none.
                StudyLoadDefRec slr;
                lock (lockObject)
                {
                    // A while loop rather than an if: after waking, another worker may already
                    // have taken the record, so the count must be checked again before dequeuing.
                    while (itemQueue.Count == 0)
                    {
                        workerState = TThreadStates1.Suspended;
                        // Wait releases lockObject while blocked and takes it back before
                        // returning, which lets EnqueueItem get in.
                        Monitor.Wait(lockObject);
                    }
                    slr = itemQueue.Dequeue();
                }


                // Check for a poison pill
                if (slr.ScripInfo == null)
                    return;

                // Otherwise, process the item
                try
                {

                    // Process the item here
                    bool isexitproper;
                    // Runs outside the lock, so several workers can process records in parallel
                    // while others enqueue or dequeue.
                    ProSummaryRec DiffRec = ApplyOptimisedParameters(slr, out isexitproper);
                    // Invoke blocks this worker until the callback has finished on the control's
                    // thread; the argument array must match the delegate's parameters in order:
                    // the summary first, then this instance.
                    invoker.Invoke(terminationCallback, new Object[] { DiffRec, this });
                }
                catch (Exception e)
                {
                    // Exceptions from parsing, the backtest or the callback end up here: the
                    // record is dropped with no callback, the error is logged and the loop goes on
                    // to the next record.
                    workerState = TThreadStates1.Suspended;
                    IntellectExtensions.Log(e);
                }
            }
        }

        /// <summary>
        /// Writes one parameter set into the record's sub-studies and backtests it. Param holds the
        /// values from LastParam in order, and each entry of Parts names the sub-study and
        /// parameter slot that the next value fills. Example: Parts {"A|0|1", "B|0|2"}, LastParam
        /// "14,2.5" and SubStudies[0] a Bollinger_Band give AvgPeriod 14 and StdDev 2.5. Too few
        /// values, or text that Convert cannot parse, throws, and WorkerLoop logs it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProSummaryRec ApplyOptimisedParameters(StudyLoadDefRec studyLoad, out bool IsExitRuleOk)
        {
            IsExitRuleOk = true;

            // Index into Param; it moves forward only when a value is actually assigned, so a part
            // that matches no case leaves the next value for the following part.
            int Loop = 0;
            // Values are split on commas only, so a value must not contain a comma.
            string[] Param = studyLoad.OptiRec.LastParam.Split(new Char[] { ',' });

            for (int j = 0; j < studyLoad.OptiRec.Parts.Length; j++)
            {
                // pipes[0] is a label (only tested for Strategy_Pro), pipes[1] is the index into
                // SubStudies and pipes[2] is the parameter slot number.
                string[] pipes = studyLoad.OptiRec.Parts[j].Split(new Char[] { '|' });
                int Filter = Convert.ToInt32(pipes[1]);
                // The sub-study's UID is compared with TNewStudies values; a UID not listed below
                // changes nothing and uses no value.
                switch (Convert.ToInt32(studyLoad.SubStudies[Filter].SubStudy.UID))
                {
                    case (int)TNewStudies.MA_OscillatorProj:
                        // A slot number other than 1 to 3 matches no case, so it assigns nothing
                        // and uses no value.
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Stoch.DPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Stoch.KPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 3:
                                studyLoad.SubStudies[Filter].SubStudy.Stoch.OB2 = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    case (int)TNewStudies.Custom_HLineTrading:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Stoch.DPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Stoch.KPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 3:
                                studyLoad.SubStudies[Filter].SubStudy.Stoch.KSlow = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    // These four study kinds share the same two BBand fields, slot 1 for AvgPeriod
                    // and slot 2 for StdDev.
                    case (int)TNewStudies.Signal_Line_Trading:
                    case (int)TNewStudies.Signal_Crossover:
                    case (int)TNewStudies.C2_SingulL_Bands:
                    case (int)TNewStudies.Bollinger_Band:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.BBand.AvgPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.BBand.StdDev = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    // The slot number is not read here; every part that points at a Crossover
                    // sub-study takes one value into Gen.Value3.
                    case (int)TNewStudies.Crossover:
                        studyLoad.SubStudies[Filter].SubStudy.Gen.Value3 = Convert.ToInt32(Param[Loop]);
                        Loop++;
                        break;

                    case (int)TNewStudies.Turtle_Trading:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Value1 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Value2 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 3:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Value3 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    case (int)TNewStudies.MA_CrossoverRTrade:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.BBand.AvgPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.BBand.StdDev = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    // One value per part into Gen.Price, whatever the slot number.
                    case (int)TNewStudies.Custom_TrailingStop:
                        studyLoad.SubStudies[Filter].SubStudy.Gen.Price = Convert.ToSingle(Param[Loop]);
                        Loop++;
                        break;

                    case (int)TNewStudies.Custom_PivotTrading:
                    case (int)TNewStudies.W_R_MA_Trading:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Price = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Value2 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    // Both channel kinds take one value per part into Per.OB2, whatever the slot
                    // number.
                    case (int)TNewStudies.ChannelTrading:
                    case (int)TNewStudies.Channel_TradingACT:
                        studyLoad.SubStudies[Filter].SubStudy.Per.OB2 = Convert.ToSingle(Param[Loop]);
                        Loop++;
                        break;

                    // All of these kinds take a single integer into SMA.AvgPeriod per part,
                    // whatever the slot number.
                    case (int)TNewStudies.Volume_Weighted_Moving_Average:
                    case (int)TNewStudies.Inverse_Turtle:
                    case (int)TNewStudies.Directional_Movement:
                    case (int)TNewStudies.Volume_Accumulator:
                    case (int)TNewStudies.Volume_Price_Confirmation_Index:
                    case (int)TNewStudies.Donchian_Trading:
                    case (int)TNewStudies.Movement_of_Money_Flow:
                    case (int)TNewStudies.On_Multi_Qty:
                    case (int)TNewStudies.Option_Strike_Rounding_Up:
                    case (int)TNewStudies.Skew_Trading:
                    case (int)TNewStudies.Effective_Frequency:
                    case (int)TNewStudies.Line_Multiple_Qty:
                    case (int)TNewStudies.Option_Strike_Rounding_Down:
                    case (int)TNewStudies.C_Mini_Qty:
                    case (int)TNewStudies.Volume_Adjusted_Moving_Average:
                        studyLoad.SubStudies[Filter].SubStudy.SMA.AvgPeriod = Convert.ToInt32(Param[Loop]);
                        Loop++;
                        break;

                    case (int)TNewStudies.Average_Moving_Volume:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Per.Value1 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Per.Value2 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    case (int)TNewStudies.Composite_Line:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Single1 = (Convert.ToSingle(Param[Loop]));
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Single2 = (Convert.ToSingle(Param[Loop]));
                                Loop++;
                                break;
                        }
                        break;
                    case (int)TNewStudies.Percentage_of_Line:
                        studyLoad.SubStudies[Filter].SubStudy.Per.Value2 = Convert.ToInt32(Param[Loop]);
                        Loop++;
                        break;

                    // These four kinds take one integer per part into Per.Value4, whatever the
                    // slot number.
                    case (int)TNewStudies.Volume_Multi_Qty:
                    case (int)TNewStudies.Buy_Sell_MGs:
                    case (int)TNewStudies.Commodity_Channel_Index:
                    case (int)TNewStudies.William_PercentR:
                        studyLoad.SubStudies[Filter].SubStudy.Per.Value4 = Convert.ToInt32(Param[Loop]);
                        Loop++;
                        break;

                    case (int)TNewStudies.Super_Trend:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.BBand.AvgPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.BBand.StdDev = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    case (int)TNewStudies.Super_Trend_Buy_Sell_Lines:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Value1 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Single1 = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                            case 3:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Single2 = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    case (int)TNewStudies.Average_CrossOver:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.MACD.AvgPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.MACD.Percent = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    case (int)TNewStudies.Bollinger_BType1:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Single1 = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Single2 = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    // Slots 2 and 3 write OB and OS directly on SubStudy, not on a nested record.
                    case (int)TNewStudies.Trix_Trading:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.ROC.ROCPeriod = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.OB = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                            case 3:
                                studyLoad.SubStudies[Filter].SubStudy.OS = Convert.ToSingle(Param[Loop]);
                                Loop++;
                                break;
                        }

                        break;

                    case (int)TNewStudies.Direction_Vortex_Trading:
                    case (int)TNewStudies.Vortex_Indicator:
                    case (int)TNewStudies.Vortex_Trading:
                        switch (Convert.ToInt32(pipes[2]))
                        {
                            case 1:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Value1 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 2:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Single1 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                            case 3:
                                studyLoad.SubStudies[Filter].SubStudy.Gen.Value2 = Convert.ToInt32(Param[Loop]);
                                Loop++;
                                break;
                        }
                        break;

                    case (int)TNewStudies.D_Price_BDiff:
                    case (int)TNewStudies.D_Volume_VDiff:
                        studyLoad.SubStudies[Filter].SubStudy.Gen.Single1 = Convert.ToSingle(Param[Loop]);
                        Loop++;
                        break;
                    // Only a part whose trimmed label is exactly "Entry Stop" sets EntryStop; any
                    // other Strategy_Pro part uses no value.
                    case (int)TNewStudies.Strategy_Pro:
                        if (pipes[0].Trim() == "Entry Stop")
                        {
                            studyLoad.SubStudies[Filter].SubStudy.SRecord.EntryStop = (Convert.ToSingle(Param[Loop]));
                            Loop++;
                        }
                        break;
                    // Both Advance_Bollinger kinds take one integer per part into Per.Value4,
                    // whatever the slot number.
                    case (int)TNewStudies.Advance_Bollinger_BStop:
                    case (int)TNewStudies.Advance_Bollinger_BType1:
                        studyLoad.SubStudies[Filter].SubStudy.Per.Value4 = Convert.ToInt32(Param[Loop]);
                        Loop++;
                        break;
                }
            }

            // The backtest runs only after every part has been applied, so it sees the complete
            // parameter set.
            ProSummaryRec tdfs = DiffBacktest(studyLoad, 0);


            // The modified record goes back with the summary, so the callback receiver can see
            // which parameter values produced it.
            tdfs.StudyLoad = studyLoad;
            return tdfs;


        }

        /// <summary>
        /// Totals an array of trades into one summary record. Trades must not be null here, because
        /// Length is read without a check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProSummaryRec ComputeSummary(StudyLoadDefRec studyLoad, int Fltr, StrategySignalRecords[] Trades)
        {
            ProSummaryRec PerfRec = new ProSummaryRec();

            // By the code below, LT counts long trades, ST short trades, VC trades with a positive
            // rounded profit and UC the others. VL sums gross profit, NP net profit and TCost
            // costs, and MaxProfit keeps the best single gross profit.
            int LT = 0, ST = 0, VC = 0, UC = 0;
            float VL = 0, NP = 0, TCost = 0, MaxProfit = 0;
            for (int j = 0; j < Trades.Length; j++)
            {
                float Pcnt;
                // TradeType 0 is handled as a long trade (exit minus entry); every other value is
                // handled as a short trade (entry minus exit).
                if (Trades[j].TradeType == 0)
                {
                    LT++;
                    Pcnt = (Trades[j].ExitRate - Trades[j].EntryRate) * Trades[j].Qty;
                }
                else
                {
                    ST++;
                    Pcnt = (Trades[j].EntryRate - Trades[j].ExitRate) * Trades[j].Qty;
                }
                // Cost is a percentage of the entry value. Example: entry 100, quantity 10 and
                // RoundTripCost 0.5 give 100 × 10 × 0.5 × 0.01 = 5, so a gross profit of 100 nets
                // 95.
                float TransCost =Convert.ToSingle(Trades[j].EntryRate * Trades[j].Qty * studyLoad.SubStudies[Fltr].SubStudy.SRecord.RoundTripCost * 0.01);
                float NetProfit =  Pcnt - TransCost;
                // MaxProfit starts at 0, so when every trade loses it stays 0 rather than taking
                // the smallest loss.
                if (MaxProfit < Pcnt)
                    MaxProfit = Pcnt;

                // A gross profit of 0.004 rounds to 0.00 and counts as a losing trade, as does a
                // break-even trade.
                if ((Math.Round(Pcnt, 2)) > 0)
                    VC++;
                else
                    UC++;
                TCost = TCost + TransCost;
                NP = NP + NetProfit;
                VL = VL + Pcnt;
            }
            // These are fractions, not percentages: 3 winners out of 4 trades give 0.75. With no
            // trades, 0 divided by 0 in double gives NaN for both.
            float ProfPcnt = Convert.ToSingle((double)VC / Trades.Length);
            float LossPcnt = Convert.ToSingle((double)UC / Trades.Length);

            PerfRec.GrossProfit = VL;
            PerfRec.LongTradeCnt = LT;
            PerfRec.LossPcnt = LossPcnt;
            PerfRec.LossTradeCnt = UC;
            PerfRec.ProfitPcnt = ProfPcnt;
            PerfRec.ProfitTradeCnt = VC;
            PerfRec.ShortTradeCnt = ST;
            PerfRec.TempTradeProfit = MaxProfit;
            PerfRec.TotalNetProfit = NP;
            PerfRec.TotalTransCost = TCost;

            return PerfRec;

        }

        /// <summary>
        /// Builds one display row per trade, with money values rounded to two decimals. A null
        /// array returns null rather than an empty array. EntryRate must be non-zero, or the
        /// percentage fields become infinite or NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProSignalWiseRec[] BuildSignalWiseRecords(StudyLoadDefRec studyLoad, int Fltr, StrategySignalRecords[] Trades)
        {
            if (Trades == null)
            {
                return null;
            }
            float Pcnt, ShortPcnt;
            ProSignalWiseRec[] W1 = new ProSignalWiseRec[Trades.Length];
            for (int j = 0; j < Trades.Length; j++)
            {
                Pcnt = (Trades[j].ExitRate - Trades[j].EntryRate) * Trades[j].Qty;
                ShortPcnt = (Trades[j].EntryRate - Trades[j].ExitRate) * Trades[j].Qty;

                // Every row takes the name from the first ScripInfo entry, whatever trade it
                // belongs to.
                W1[j].Stock = studyLoad.ScripInfo[0].CurScName;
                W1[j].TradeNo = Trades[j].TradeNo;
                // TradeType is turned into display text by SelectTextByFlag.
                W1[j].TradeType = SelectTextByFlag(Trades[j].TradeType);
                W1[j].Qty = Trades[j].Qty;
                W1[j].EntryDate = Trades[j].EntryDate.ToDateTime();
                W1[j].EntryRate = Math.Round(Trades[j].EntryRate, 2);
                W1[j].ExitRate = Math.Round(Trades[j].ExitRate, 2);
                W1[j].ExitDate = Trades[j].ExitDate.ToDateTime();
                // Reason is a character buffer, and only its first ReasonLength characters form
                // the text.
                W1[j].Reason = new string(Trades[j].Reason, 0, Trades[j].ReasonLength);
                if (Trades[j].TradeType == 0)
                {
                    W1[j].Profit = Math.Round(Pcnt, 2);
                    // Example for a long trade: entry 200 and exit 210 give (10 / 200) × 100 =
                    // 5.00.
                    W1[j].ProfitPcnt = Math.Round((((Trades[j].ExitRate - Trades[j].EntryRate) / Trades[j].EntryRate) * 100), 2);
                    // Net profit here uses the same cost formula as ComputeSummary, rounded to two
                    // decimals.
                    W1[j].NetProfit = Math.Round(Pcnt - ((Trades[j].EntryRate * Trades[j].Qty) * studyLoad.SubStudies[Fltr].SubStudy.SRecord.RoundTripCost * 0.01), 2);
                }
                else
                {
                    W1[j].Profit = Math.Round(ShortPcnt, 2);
                    W1[j].ProfitPcnt = Math.Round((((Trades[j].EntryRate - Trades[j].ExitRate) / Trades[j].EntryRate) * 100), 2);
                    W1[j].NetProfit = Math.Round(ShortPcnt - ((Trades[j].EntryRate * Trades[j].Qty) * studyLoad.SubStudies[Fltr].SubStudy.SRecord.RoundTripCost * 0.01), 2);
                }

                // A negative bar span is shown as 1 day; a zero span stays 0. Example: start bar
                // 10 and end bar 8 give 1, while start 10 and end 10 give 0.
                if ((Trades[j].EndBarofTrade - Trades[j].StartBarofTrade) < 0)
                {
                    W1[j].Days = 1;
                }
                else
                {
                    W1[j].Days = (Trades[j].EndBarofTrade - Trades[j].StartBarofTrade);
                }
                // Peak profit uses the favourable move: HighOfTrade minus entry for longs, and
                // entry minus LowOfTrade for shorts.
                W1[j].PeakProfit = Trades[j].TradeType == 0
                    ? Math.Round((Trades[j].HighOfTrade - Trades[j].EntryRate) * Trades[j].Qty, 2)
                    : Math.Round((Trades[j].EntryRate - Trades[j].LowOfTrade) * Trades[j].Qty, 2);
                W1[j].PeakProfitPercent = Trades[j].TradeType == 0
                    ? Math.Round(((Trades[j].HighOfTrade - Trades[j].EntryRate) / Trades[j].EntryRate) * 100, 2)
                    : Math.Round(((Trades[j].EntryRate - Trades[j].LowOfTrade) / Trades[j].EntryRate) * 100, 2);
                if (Trades[j].TradeType == 0)
                {

                    // For a long trade, drawdown is entry minus the trade's low, positive when the
                    // price fell below entry. Example: entry 100, low 95 and quantity 10 give 50.
                    W1[j].DrawDown = Math.Round((Trades[j].EntryRate - Trades[j].LowOfTrade) * Trades[j].Qty, 2);

                    W1[j].DrawDownPercent = Math.Round(((Trades[j].EntryRate - Trades[j].LowOfTrade) / Trades[j].EntryRate) * 100, 2);
                }
                else
                {

                    // For a short trade, drawdown is entry minus the trade's high, so a high above
                    // entry gives a negative value. Example: entry 100, high 104 and quantity 10
                    // give -40.
                    W1[j].DrawDown = Math.Round((Trades[j].EntryRate - Trades[j].HighOfTrade) * Trades[j].Qty, 2);

                    W1[j].DrawDownPercent = Math.Round(((Trades[j].EntryRate - Trades[j].HighOfTrade) / Trades[j].EntryRate) * 100, 2);
                }
                // The same round-trip cost formula as in ComputeSummary, rounded to two decimals.
                W1[j].TransCost = Math.Round((Trades[j].EntryRate * Trades[j].Qty) * studyLoad.SubStudies[Fltr].SubStudy.SRecord.RoundTripCost * 0.01, 2);
                if (Trades[j].TradeType == 0)
                {
                    // For long trades, Low holds the trade's low, and LowPcnt equals
                    // DrawDownPercent.
                    W1[j].Low = Math.Round(Trades[j].LowOfTrade, 2);
                    W1[j].LowPcnt = Math.Round(((Trades[j].EntryRate - Trades[j].LowOfTrade) / Trades[j].EntryRate) * 100, 2);
                }
                else
                {
                    // For short trades, Low holds the trade's high, and LowPcnt is the high's rise
                    // above entry, positive when the price went against the trade.
                    W1[j].Low = Math.Round(Trades[j].HighOfTrade, 2);
                    W1[j].LowPcnt = Math.Round(((Trades[j].HighOfTrade - Trades[j].EntryRate) / Trades[j].EntryRate) * 100, 2);
                }

            }
            return W1;
        }
    }
}
