/*
 * Turns strategy trade records for one scrip of a study into TradeGuideSignalRecord messages and
 * sends them out. PublishSignal handles a single signal of a given type: it sets buy or sell and
 * the trade's extremes, picks the time and rate for that signal type, may trigger an end-of-day
 * snapshot, then sends the record to the EOD server, to the helper event, or nowhere, and always
 * ends with a log line. PublishSignalList replays a whole array of trades, publishing those that
 * fall on or after today, then falls back to one helper event for the last trade if nothing
 * reached the server. Both methods read StudyRecords by Index and SIndex and append to
 * LogFilePath.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using WeifenLuo.WinFormsUI.Docking;
using CommonTypes.EOD;


namespace HelperUtility
{
    public partial class StrategyForm: DockContent
    {
        /// <summary>
        /// Publishes one signal of type SType built from SignalRecord for scrip SIndex of study
        /// Index; an exit whose reason is "N/A" is only logged and nothing is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PublishSignal(int Index, int SIndex, byte SType, StrategySignalRecords SignalRecord)
        {
            // A fresh record per call; any field not set below keeps the value the new record
            // starts with, for example Reserved1 for plain entry and exit signals.
            TradeGuideSignalRecord SignalData = new TradeGuideSignalRecord();

            SignalData.Exch = (byte)StudyRecords[Index].ScripInfo[SIndex].CurExch;
            SignalData.Code = StudyRecords[Index].ScripInfo[SIndex].CurCode;

            // TradeType 0 is treated as a buy. For a sell the extremes are swapped, so a sell with
            // high 105 and low 98 gets PeakPrice 98 and LowPrice 105.
            if (SignalRecord.TradeType == 0)
            {
                SignalData.Action = 'B';
                SignalData.PeakPrice = SignalRecord.HighOfTrade;
                SignalData.LowPrice = SignalRecord.LowOfTrade;
            }
            else
            {
                SignalData.Action = 'S';
                SignalData.PeakPrice = SignalRecord.LowOfTrade;
                SignalData.LowPrice = SignalRecord.HighOfTrade;
            }

            // An SType that matches no case leaves SignalTime and SignalRate unset but the record
            // is still published below.
            switch (SType)
            {
                case (byte)TSignalType.esEntry:
                    {
                        SignalData.SignalTime = SignalRecord.EntryDate;
                        SignalData.SignalRate = SignalRecord.EntryRate;
                        break;
                    }
                case (byte)TSignalType.esExit:
                    {
                        // Only the first ReasonLength chars are compared, so "N/A" must match
                        // exactly. PublishSignalList treats the same reason as a trade with no
                        // exit yet, and here such an exit returns before any snapshot, send or
                        // status handling.
                        if (new string(SignalRecord.Reason, 0, SignalRecord.ReasonLength) == "N/A")
                        {
                            System.IO.File.AppendAllText(LogFilePath, "[" + DateTime.Now + "] " + "Signal Received:" + "  Exch:" + (char)SignalData.Exch + "  Code:" + SignalData.Code + "  Scrip:" + StudyRecords[Index].ScripInfo[0].CurScName
                                + "  Action:" + SignalData.Action + "  Reason:" + new string(SignalRecord.Reason, 0, SignalRecord.ReasonLength) + "  SignalType:" + SType
                                + "  StrategyType:" + StudyRecords[Index].StrategyType.GetStrategyName());
                            return;
                        }

                        SignalData.SignalTime = SignalRecord.ExitDate;
                        SignalData.SignalRate = SignalRecord.ExitRate;
                        break;
                    }
                // Entry cancelling pairs the exit date with the entry rate, and Reserved1 carries
                // the function code that tells the receiver which action this is.
                case (byte)TSignalType.esEntryCancelling:
                    {
                        SignalData.SignalTime = SignalRecord.ExitDate;
                        SignalData.SignalRate = SignalRecord.EntryRate;
                        SignalData.Reserved1 = (byte)SignalFunctions.sfEntryCancel;
                        break;
                    }
                // Exit cancelling and the three trailing cases below all pair the entry date with
                // the exit rate; only Reserved1 differs between them.
                case (byte)TSignalType.esExitCancelling:
                    {
                        SignalData.SignalTime = SignalRecord.EntryDate;
                        SignalData.SignalRate = SignalRecord.ExitRate;
                        SignalData.Reserved1 = (byte)SignalFunctions.sfExitCancel;
                        break;
                    }
                case (byte)TSignalType.esTrailExitOpenForTrade:
                    {
                        SignalData.SignalTime = SignalRecord.EntryDate;
                        SignalData.SignalRate = SignalRecord.ExitRate;
                        SignalData.Reserved1 = (byte)SignalFunctions.sfModifyExitOpenForTrade;
                        break;
                    }
                case (byte)TSignalType.esTrailExitOpenForClose:
                    {
                        SignalData.SignalTime = SignalRecord.EntryDate;
                        SignalData.SignalRate = SignalRecord.ExitRate;
                        SignalData.Reserved1 = (byte)SignalFunctions.sfModifyExitOpenForClose;
                        break;
                    }
                case (byte)TSignalType.esTrailExitClose:
                    {
                        SignalData.SignalTime = SignalRecord.EntryDate;
                        SignalData.SignalRate = SignalRecord.ExitRate;
                        SignalData.Reserved1 = (byte)SignalFunctions.sfModifyExitClose;
                        break;
                    }
            }

            // StatusLength keeps the true reason length, while Status is padded to at least 20
            // chars, so readers of the record must cut it with StatusLength as the log line does.
            SignalData.StatusLength = SignalRecord.ReasonLength;
            SignalData.Status = new string(SignalRecord.Reason).PadRight(20).ToCharArray();

            // Any entry cancel reason other than "N/A", for example "Stop hit" with length 8, is
            // replaced by "N/A" with length 3, which also makes the snapshot check below true.
            if (SType == (byte)TSignalType.esEntryCancelling && new string(SignalData.Status, 0, SignalData.StatusLength) != "N/A")
            {
                SignalData.Status = "N/A".PadRight(20).ToCharArray();
                SignalData.StatusLength = Convert.ToByte("N/A".Length);
            }

            SignalData.StopLoss = SignalRecord.CurrStopLoss;
            SignalData.EntryStopLoss = SignalRecord.EntryStop;

            // The whole padded array is trimmed, so "N/A" followed by 17 spaces matches; this
            // holds for entries still open and for every entry cancel, and the snapshot is
            // requested before the record is routed.
            if (new string(SignalData.Status).Trim() == "N/A")
            {
                SendEodSnapshot(Index);
            }

            // Reserved2 carries the study's strategy type and StrikeRate comes from the scrip,
            // both read after the status logic so they are set on every published record.
            SignalData.Reserved2 = StudyRecords[Index].StrategyType;
            SignalData.StrikeRate = StudyRecords[Index].ScripInfo[SIndex].StrikeRate;

            // Routing order matters. When publishSignalsCheckBox is checked, the record always goes to the
            // EOD server. Otherwise shift mode decides: scrips with ManualPublish go to the
            // server, and the rest go to the local helper. Outside shift mode with the box
            // unchecked, nothing is sent, but the record is still logged below.
            if (publishSignalsCheckBox.Checked)
            {
                broadcastConverter.SendRequestToEODServer(StudyRecords[Index].StrategyType, SignalData.ToByteArray(), "44", 0);
            }
            else if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && StudyRecords[Index].ScripInfo[SIndex].ManualPublish)
            {
                broadcastConverter.SendRequestToEODServer(StudyRecords[Index].StrategyType, SignalData.ToByteArray(), "44", 0);
            }
            else if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && !StudyRecords[Index].ScripInfo[SIndex].ManualPublish)
            {
                broadcastConverter.RaiseOutSignalEventForHelper(SignalData);
            }

            // Reached on every path except the early "N/A" exit, including the case where no send
            // happened; the scrip name is read from ScripInfo[0], not from SIndex.
            System.IO.File.AppendAllText(LogFilePath, "[" + DateTime.Now + "] " + "Signal Received To Eod Server:" + "  Exch:" + (char)SignalData.Exch + "  Code:" + SignalData.Code + "  Scrip:" + StudyRecords[Index].ScripInfo[0].CurScName
                + "  Action:" + SignalData.Action + "  SignalRate:" + SignalData.SignalRate + "  Reason:" + new string(SignalData.Status, 0, SignalData.StatusLength) + "  SignalType:" + SType
                + "  SL:" + SignalData.StopLoss + "  Peek:" + SignalData.PeakPrice + "  Low:" + SignalData.LowPrice + "  SignalTime:" + SignalData.SignalTime
                + "  StrategyType:" + StudyRecords[Index].StrategyType.GetStrategyName());
        }

        /// <summary>
        /// Replays an array of trades for one scrip: open trades become entry signals, trades
        /// exited today become an entry plus an exit signal, and a helper fallback may follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PublishSignalList(int Index, int SIndex, StrategySignalRecords[] EndOfDayTrades)
        {
            // One record is reused for every trade and for the fallback; Exch and Code are set
            // once, the other fields are overwritten each time, and Reserved1 is never set.
            TradeGuideSignalRecord SignalData = new TradeGuideSignalRecord();

            SignalData.Exch = (byte)StudyRecords[Index].ScripInfo[SIndex].CurExch;
            SignalData.Code = StudyRecords[Index].ScripInfo[SIndex].CurCode;
            // Seconds value of today's midnight, compared directly with EntryDate and ExitDate.
            // With midnight at T, an entry at T+3600 passes and one at T-60 from yesterday is
            // skipped.
            int iCurrentSec = (int)IntellectExtensions.ToTotalSeconds(DateTime.Today);
            // Set only when the publishSignalsCheckBox path sends something. Helper events do not count, so
            // the fallback below still runs after them.
            bool isSend = false;

            // An empty array skips the loop, and the fallback also needs Length > 0, so nothing is
            // sent or logged.
            for (int i = 0; i < EndOfDayTrades.Length; i++)
            {
                // Reason "N/A" marks a trade with no exit yet, so only its entry is published.
                if (new string(EndOfDayTrades[i].Reason, 0, EndOfDayTrades[i].ReasonLength) == "N/A")
                {
                    // Entries from before today are skipped unless includeAllCheckBox asks for
                    // every open trade.
                    if (iCurrentSec <= EndOfDayTrades[i].EntryDate || includeAllCheckBox.Checked)
                    {
                        if (EndOfDayTrades[i].TradeType == 0)
                        {
                            SignalData.Action = 'B';
                            SignalData.PeakPrice = EndOfDayTrades[i].HighOfTrade;
                            SignalData.LowPrice = EndOfDayTrades[i].LowOfTrade;
                        }
                        else
                        {
                            SignalData.Action = 'S';
                            SignalData.PeakPrice = EndOfDayTrades[i].LowOfTrade;
                            SignalData.LowPrice = EndOfDayTrades[i].HighOfTrade;
                        }

                        SignalData.SignalTime = EndOfDayTrades[i].EntryDate;
                        SignalData.SignalRate = EndOfDayTrades[i].EntryRate;
                        SignalData.StatusLength = EndOfDayTrades[i].ReasonLength;
                        SignalData.Status = new string(EndOfDayTrades[i].Reason).PadRight(20).ToCharArray();
                        SignalData.StopLoss = EndOfDayTrades[i].CurrStopLoss;
                        SignalData.EntryStopLoss = EndOfDayTrades[i].EntryStop;
                        SignalData.Reserved2 = StudyRecords[Index].StrategyType;
                        SignalData.StrikeRate = StudyRecords[Index].ScripInfo[SIndex].StrikeRate;

                        // Unlike PublishSignal, the server send and the helper event are
                        // independent here, so with the box checked in shift mode and
                        // ManualPublish off, the same record goes to both.
                        if (publishSignalsCheckBox.Checked)
                        {
                            broadcastConverter.SendRequestToEODServer(StudyRecords[Index].StrategyType, SignalData.ToByteArray(), "44", 0);
                            isSend = true;
                        }

                        if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && !StudyRecords[Index].ScripInfo[SIndex].ManualPublish)
                        {
                            broadcastConverter.RaiseOutSignalEventForHelper(SignalData);
                        }

                        System.IO.File.AppendAllText(LogFilePath, "[" + DateTime.Now + "] " + "Signal Received To Eod Server:" + "  Exch:" + (char)SignalData.Exch + "  Code:" + SignalData.Code + "  Scrip:" + StudyRecords[Index].ScripInfo[SIndex].CurScName
                        + "  Action:" + SignalData.Action + "  StopLoss:" + SignalData.StopLoss + "  Peek:" + SignalData.PeakPrice + "  Low:" + SignalData.LowPrice + "  SignalRate:" + SignalData.SignalRate + "  Reason:" + new string(SignalData.Status, 0, SignalData.StatusLength) + "  SignalTime:" + IntellectExtensions.ToDateTime(SignalData.SignalTime)
                        + "  StrategyType:" + StudyRecords[Index].StrategyType.GetStrategyName());
                    }
                }
                else if (iCurrentSec <= EndOfDayTrades[i].ExitDate)
                {
                    // Trade exited on or after today's midnight: two records follow, first the
                    // entry with status forced to "N/A", then the exit with the trade's own
                    // reason. The entry date is not checked, so an entry from an earlier day is
                    // still republished.
                    if (EndOfDayTrades[i].TradeType == 0)
                    {
                        SignalData.Action = 'B';
                        SignalData.PeakPrice = EndOfDayTrades[i].HighOfTrade;
                        SignalData.LowPrice = EndOfDayTrades[i].LowOfTrade;
                    }
                    else
                    {
                        SignalData.Action = 'S';
                        SignalData.PeakPrice = EndOfDayTrades[i].LowOfTrade;
                        SignalData.LowPrice = EndOfDayTrades[i].HighOfTrade;
                    }

                    SignalData.SignalTime = EndOfDayTrades[i].EntryDate;
                    SignalData.SignalRate = EndOfDayTrades[i].EntryRate;
                    // Forcing "N/A" makes this record look like the open-entry signal from the
                    // branch above, rather than carrying the exit reason.
                    SignalData.StatusLength = Convert.ToByte("N/A".Length);
                    SignalData.Status = "N/A".PadRight(20).ToCharArray();
                    SignalData.StopLoss = EndOfDayTrades[i].CurrStopLoss;
                    SignalData.EntryStopLoss = EndOfDayTrades[i].EntryStop;
                    SignalData.Reserved2 = StudyRecords[Index].StrategyType;
                    SignalData.StrikeRate = StudyRecords[Index].ScripInfo[SIndex].StrikeRate;

                    if (publishSignalsCheckBox.Checked)
                    {
                        broadcastConverter.SendRequestToEODServer(StudyRecords[Index].StrategyType, SignalData.ToByteArray(), "44", 0);
                        isSend = true;
                    }

                    if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && !StudyRecords[Index].ScripInfo[SIndex].ManualPublish)
                    {
                        broadcastConverter.RaiseOutSignalEventForHelper(SignalData);
                    }

                    System.IO.File.AppendAllText(LogFilePath, "[" + DateTime.Now + "] " + "Signal Received To Eod Server:" + "  Exch:" + (char)SignalData.Exch + "  Code:" + SignalData.Code + "  Scrip:" + StudyRecords[Index].ScripInfo[SIndex].CurScName
                        + "  Action:" + SignalData.Action + "  StopLoss:" + SignalData.StopLoss + "  Peek:" + SignalData.PeakPrice + "  Low:" + SignalData.LowPrice + "  SignalRate:" + SignalData.SignalRate + "  Reason:" + new string(SignalData.Status, 0, SignalData.StatusLength) + "  SignalTime:" + IntellectExtensions.ToDateTime(SignalData.SignalTime)
                        + "  StrategyType:" + StudyRecords[Index].StrategyType.GetStrategyName());

                    // Second record for the same trade: the exit, with exit date and rate and the
                    // real reason, routed and logged the same way.
                    if (EndOfDayTrades[i].TradeType == 0)
                    {
                        SignalData.Action = 'B';
                        SignalData.PeakPrice = EndOfDayTrades[i].HighOfTrade;
                        SignalData.LowPrice = EndOfDayTrades[i].LowOfTrade;
                    }
                    else
                    {
                        SignalData.Action = 'S';
                        SignalData.PeakPrice = EndOfDayTrades[i].LowOfTrade;
                        SignalData.LowPrice = EndOfDayTrades[i].HighOfTrade;
                    }

                    SignalData.SignalTime = EndOfDayTrades[i].ExitDate;
                    SignalData.SignalRate = EndOfDayTrades[i].ExitRate;
                    SignalData.StatusLength = EndOfDayTrades[i].ReasonLength;
                    SignalData.Status = new string(EndOfDayTrades[i].Reason).PadRight(20).ToCharArray();
                    SignalData.StopLoss = EndOfDayTrades[i].CurrStopLoss;
                    SignalData.EntryStopLoss = EndOfDayTrades[i].EntryStop;
                    SignalData.Reserved2 = StudyRecords[Index].StrategyType;
                    SignalData.StrikeRate = StudyRecords[Index].ScripInfo[SIndex].StrikeRate;

                    if (publishSignalsCheckBox.Checked)
                    {
                        broadcastConverter.SendRequestToEODServer(StudyRecords[Index].StrategyType, SignalData.ToByteArray(), "44", 0);
                        isSend = true;
                    }

                    if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && !StudyRecords[Index].ScripInfo[SIndex].ManualPublish)
                    {
                        broadcastConverter.RaiseOutSignalEventForHelper(SignalData);
                    }

                    System.IO.File.AppendAllText(LogFilePath, "[" + DateTime.Now + "] " + "Signal Received To Eod Server:" + "  Exch:" + (char)SignalData.Exch + "  Code:" + SignalData.Code + "  Scrip:" + StudyRecords[Index].ScripInfo[SIndex].CurScName
                    + "  Action:" + SignalData.Action + "  StopLoss:" + SignalData.StopLoss + "  Peek:" + SignalData.PeakPrice + "  Low:" + SignalData.LowPrice + "  SignalRate:" + SignalData.SignalRate + "  Reason:" + new string(SignalData.Status, 0, SignalData.StatusLength) + "  SignalTime:" + IntellectExtensions.ToDateTime(SignalData.SignalTime)
                    + "  StrategyType:" + StudyRecords[Index].StrategyType.GetStrategyName());
                }
            }

            // Runs when no server send happened in the loop, even if helper events were already
            // raised, so the helper then gets one more record.
            if (!isSend && broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && !StudyRecords[Index].ScripInfo[SIndex].ManualPublish && EndOfDayTrades.Length > 0)
            {
                // Always the last element, and it always uses the exit fields and reason whatever
                // state that trade is in, so an open last trade sends its ExitDate and ExitRate as
                // stored.
                int i = EndOfDayTrades.Length - 1;
                if (EndOfDayTrades[i].TradeType == 0)
                {
                    SignalData.Action = 'B';
                    SignalData.PeakPrice = EndOfDayTrades[i].HighOfTrade;
                    SignalData.LowPrice = EndOfDayTrades[i].LowOfTrade;
                }
                else
                {
                    SignalData.Action = 'S';
                    SignalData.PeakPrice = EndOfDayTrades[i].LowOfTrade;
                    SignalData.LowPrice = EndOfDayTrades[i].HighOfTrade;
                }

                SignalData.SignalTime = EndOfDayTrades[i].ExitDate;
                SignalData.SignalRate = EndOfDayTrades[i].ExitRate;
                SignalData.StatusLength = EndOfDayTrades[i].ReasonLength;
                SignalData.Status = new string(EndOfDayTrades[i].Reason).PadRight(20).ToCharArray();
                SignalData.StopLoss = EndOfDayTrades[i].CurrStopLoss;
                SignalData.EntryStopLoss = EndOfDayTrades[i].EntryStop;
                SignalData.Reserved2 = StudyRecords[Index].StrategyType;
                SignalData.StrikeRate = StudyRecords[Index].ScripInfo[SIndex].StrikeRate;

                // This fallback goes only to the helper and writes no log line.
                broadcastConverter.RaiseOutSignalEventForHelper(SignalData);
            }
        }
    }
}
