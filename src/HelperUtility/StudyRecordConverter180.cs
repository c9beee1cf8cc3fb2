
/*
 * Turns a byte buffer holding a study definition in one of two older "180" layouts into a new
 * TStudyDefinitionRecord. The global Constants.CallLimitedIntraData flag picks the layout: when
 * true the bytes are read as TStudyDefinitionRecord_180_TWS, otherwise as
 * TStudyDefinitionRecord_180_Indigo. Each branch then copies the top-level study settings and the
 * nested SRecord settings, field by field, into the new record. The branches differ only at the
 * end of SRecord: the Indigo branch copies the last six SRecord members from the buffer, while the
 * TWS branch writes zero into those same members. No state is kept between calls, so the flag's
 * value at call time alone decides how the bytes are read.
 */
namespace HelperUtility
{
    /// <summary>
    /// Has one conversion method and no fields, so an instance carries no state and can be reused
    /// for any number of buffers.
    /// </summary>
    class StudyRecordConverter180
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, and internal virtual
        /// lets a subclass in the same assembly replace the conversion. ByttoDecode must hold the
        /// bytes of whichever 180 layout the flag selects. The method makes no length or version
        /// check of its own and leaves that to ToStructure and to the caller. A new
        /// TStudyDefinitionRecord is built on each call, so any member that neither branch assigns
        /// keeps its constructor default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual TStudyDefinitionRecord ConvertToCurrentStudy(byte[] ByttoDecode)
        {
            // Because the result starts from a fresh record, a field added to
            // TStudyDefinitionRecord gets no value from old data unless both branches below also
            // assign it.
            TStudyDefinitionRecord TF_New = new TStudyDefinitionRecord();
            // The layout is chosen from a process-wide flag and not from anything read out of the
            // buffer, so the same bytes decode differently depending on it. The caller must keep
            // the flag matching the layout the bytes were written in. For example, with the flag
            // true the bytes go into the TWS struct and the six trailing SRecord members come out
            // as 0; with it false those members come from the buffer.
            if (Constants.CallLimitedIntraData == true)   //added for Tws look up
            {
                // ToStructure lays the raw bytes over the TWS variant of the 180 layout. The
                // resulting TF_Old is only read: its values are copied into TF_New below, and it
                // is not returned.
                TStudyDefinitionRecord_180_TWS TF_Old = ByttoDecode.ToStructure<TStudyDefinitionRecord_180_TWS>();
                // Top-level members are copied one to one under matching names in this layout. A
                // rename in either struct has to be mirrored on both sides of each assignment
                // here.
                TF_New.BBand = TF_Old.BBand;
                TF_New.Bottom = TF_Old.Bottom;
                TF_New.ChartType = TF_Old.ChartType;
                TF_New.CName = TF_Old.CName;
                TF_New.Codename = TF_Old.Codename;
                TF_New.CodeNameLength = TF_Old.CodeNameLength;
                // Down and up colors are stored as separate R, G and B components in both records,
                // so each channel is copied on its own rather than as one packed value.
                TF_New.DownColorB = TF_Old.DownColorB;
                TF_New.DownColorG = TF_Old.DownColorG;
                TF_New.DownColorR = TF_Old.DownColorR;
                TF_New.Gen = TF_Old.Gen;
                TF_New.InputCount = TF_Old.InputCount;
                // InputRec, InputTypeRec and SubInputRec are assigned as whole members. How deep
                // that copy goes depends on their declared types, which this method does not
                // alter.
                TF_New.InputRec = TF_Old.InputRec;
                TF_New.InputTypeRec = TF_Old.InputTypeRec;
                TF_New.isAssigned = TF_Old.isAssigned;
                TF_New.isInput = TF_Old.isInput;
                TF_New.isInputCnt = TF_Old.isInputCnt;
                TF_New.IsLocked = TF_Old.IsLocked;
                TF_New.isVisible = TF_Old.isVisible;
                TF_New.Left = TF_Old.Left;
                TF_New.MACD = TF_Old.MACD;
                TF_New.MainCatagory = TF_Old.MainCatagory;
                // In this layout the overbought and oversold levels already have the same names as
                // in the current record, so they copy straight across.
                TF_New.OverboughtLevel = TF_Old.OverboughtLevel;
                TF_New.OversoldLevel = TF_Old.OversoldLevel;
                TF_New.OutputType = TF_Old.OutputType;
                // The password and its length are copied as a pair, as Codename and CodeNameLength
                // are above. If only one of a pair were copied, the length would no longer
                // describe the text.
                TF_New.PassWord = TF_Old.PassWord;
                TF_New.PasswordLength = TF_Old.PasswordLength;
                TF_New.Per = TF_Old.Per;
                // The reserved slots are carried over as well, so whatever they held in the buffer
                // is kept in the new record.
                TF_New.Reserved2 = TF_Old.Reserved2;
                TF_New.Reserved3 = TF_Old.Reserved3;
                TF_New.Reserved5 = TF_Old.Reserved5;

                TF_New.Right = TF_Old.Right;
                TF_New.ROC = TF_Old.ROC;
                TF_New.SGNo = TF_Old.SGNo;
                TF_New.ShiftBy = TF_Old.ShiftBy;
                TF_New.ShowOBOS = TF_Old.ShowOBOS;
                TF_New.SMA = TF_Old.SMA;
                TF_New.SName = TF_Old.SName;
                TF_New.Stoch = TF_Old.Stoch;
                TF_New.SubInputRec = TF_Old.SubInputRec;
                TF_New.ShowOBOS = TF_Old.ShowOBOS;
                TF_New.Top = TF_Old.Top;
                TF_New.UID = TF_Old.UID;
                TF_New.UpColorB = TF_Old.UpColorB;
                TF_New.UpColorG = TF_Old.UpColorG;
                TF_New.UpColorR = TF_Old.UpColorR;
                // From here the nested SRecord block is copied member by member into
                // TF_New.SRecord. Names match one to one up to ReentryRate, so this stretch needs
                // no mapping logic.
                TF_New.SRecord.StopType = TF_Old.SRecord.StopType;
                TF_New.SRecord.Target = TF_Old.SRecord.Target;
                TF_New.SRecord.EntryStop = TF_Old.SRecord.EntryStop;
                TF_New.SRecord.TrailTrigger = TF_Old.SRecord.TrailTrigger;
                TF_New.SRecord.TrailStop = TF_Old.SRecord.TrailStop;
                TF_New.SRecord.Volatility = TF_Old.SRecord.Volatility;
                TF_New.SRecord.EntryDelay = TF_Old.SRecord.EntryDelay;
                TF_New.SRecord.ExitDelay = TF_Old.SRecord.ExitDelay;
                TF_New.SRecord.LongAmount = TF_Old.SRecord.LongAmount;
                TF_New.SRecord.ShortAmount = TF_Old.SRecord.ShortAmount;
                TF_New.SRecord.NearQty = TF_Old.SRecord.NearQty;
                TF_New.SRecord.StartBar = TF_Old.SRecord.StartBar;
                TF_New.SRecord.EndBar = TF_Old.SRecord.EndBar;
                TF_New.SRecord.TakeOnlySignal = TF_Old.SRecord.TakeOnlySignal;
                TF_New.SRecord.ShowPosition = TF_Old.SRecord.ShowPosition;
                TF_New.SRecord.RiskPos = TF_Old.SRecord.RiskPos;
                TF_New.SRecord.LongPosRisk = TF_Old.SRecord.LongPosRisk;
                TF_New.SRecord.ShortPosRisk = TF_Old.SRecord.ShortPosRisk;
                TF_New.SRecord.FixdQty = TF_Old.SRecord.FixdQty;
                TF_New.SRecord.AddPL = TF_Old.SRecord.AddPL;
                TF_New.SRecord.StopAfterLossTrades = TF_Old.SRecord.StopAfterLossTrades;
                TF_New.SRecord.StopAfterLossTradesVal = TF_Old.SRecord.StopAfterLossTradesVal;
                TF_New.SRecord.Aggressive = TF_Old.SRecord.Aggressive;
                TF_New.SRecord.StopOppSignal = TF_Old.SRecord.StopOppSignal;
                TF_New.SRecord.RemAndApplyOppSignal = TF_Old.SRecord.RemAndApplyOppSignal;
                TF_New.SRecord.AddBreakEven = TF_Old.SRecord.AddBreakEven;
                // BreakEvenTrigger, BreakEvenStop and AddTrialStopAfterBreakeven are copied next
                // to AddBreakEven, so a record keeps the switch together with the values that go
                // with it.
                TF_New.SRecord.BreakEvenTrigger = TF_Old.SRecord.BreakEvenTrigger;
                TF_New.SRecord.BreakEvenStop = TF_Old.SRecord.BreakEvenStop;
                TF_New.SRecord.AddTrialStopAfterBreakeven = TF_Old.SRecord.AddTrialStopAfterBreakeven;
                TF_New.SRecord.IgnoreIndicatorStop = TF_Old.SRecord.IgnoreIndicatorStop;
                TF_New.SRecord.NetLossCheck = TF_Old.SRecord.NetLossCheck;
                TF_New.SRecord.NetLoss = TF_Old.SRecord.NetLoss;
                TF_New.SRecord.MaxHoldBars = TF_Old.SRecord.MaxHoldBars;
                TF_New.SRecord.ProfitType = TF_Old.SRecord.ProfitType;
                TF_New.SRecord.Slippage = TF_Old.SRecord.Slippage;
                TF_New.SRecord.StopIncr = TF_Old.SRecord.StopIncr;
                TF_New.SRecord.Qty = TF_Old.SRecord.Qty;
                TF_New.SRecord.RoundTripCost = TF_Old.SRecord.RoundTripCost;
                TF_New.SRecord.EntryRate = TF_Old.SRecord.EntryRate;
                TF_New.SRecord.SignalRate = TF_Old.SRecord.SignalRate;
                TF_New.SRecord.MentalStoploss = TF_Old.SRecord.MentalStoploss;
                TF_New.SRecord.SettingsLow_Combo = TF_Old.SRecord.SettingsLow_Combo;
                TF_New.SRecord.SettingsHigh_Combo = TF_Old.SRecord.SettingsHigh_Combo;
                TF_New.SRecord.AgressiveStop = TF_Old.SRecord.AgressiveStop;
                // The NoNewPosBfr, NoNewPosAftr and CloseAllPos switches are copied here, and
                // their matching time values a few lines down. Each switch therefore keeps the
                // time it was stored with.
                TF_New.SRecord.NoNewPosBfr = TF_Old.SRecord.NoNewPosBfr;
                TF_New.SRecord.NoNewPosAftr = TF_Old.SRecord.NoNewPosAftr;
                TF_New.SRecord.CloseAllPos = TF_Old.SRecord.CloseAllPos;
                TF_New.SRecord.CloseAllPos_Dialy = TF_Old.SRecord.CloseAllPos_Dialy;
                TF_New.SRecord.IgnoreSat = TF_Old.SRecord.IgnoreSat;
                TF_New.SRecord.NoNewPosBfrTime = TF_Old.SRecord.NoNewPosBfrTime;
                TF_New.SRecord.NoNewPosAftrTime = TF_Old.SRecord.NoNewPosAftrTime;
                TF_New.SRecord.CloseAtTime = TF_Old.SRecord.CloseAtTime;
                TF_New.SRecord.CloseAt_DialyTime = TF_Old.SRecord.CloseAt_DialyTime;
                // reentry, RsReentry, PcntReentry and ReentryRate are copied exactly as stored. No
                // check is made on how they combine.
                TF_New.SRecord.reentry = TF_Old.SRecord.reentry;
                TF_New.SRecord.RsReentry = TF_Old.SRecord.RsReentry;
                TF_New.SRecord.PcntReentry = TF_Old.SRecord.PcntReentry;
                TF_New.SRecord.ReentryRate = TF_Old.SRecord.ReentryRate;
                // This branch does not read these six members from TF_Old; it writes 0 into each
                // of them, whatever the buffer held at that point. The Indigo branch below reads
                // the same six from the buffer instead.
                TF_New.SRecord.IgnorebetweenTime = 0;
                TF_New.SRecord.IgnorebetweenfromTime =  0;
                TF_New.SRecord.IgnorebetweentoTime =  0;
                TF_New.SRecord.TrailTillBe = 0;
                TF_New.SRecord.TrailStopBE = 0;
                TF_New.SRecord.Target_Trend = 0;

            }
            else
            {
                // When the flag is false, the same bytes are read as the Indigo variant of the 180
                // layout.
                TStudyDefinitionRecord_180_Indigo TF_Old = ByttoDecode.ToStructure<TStudyDefinitionRecord_180_Indigo>();
                // The top-level copy matches the TWS branch member for member and in the same
                // order, so the two lists can be compared directly when a field is added.
                TF_New.BBand = TF_Old.BBand;
                TF_New.Bottom = TF_Old.Bottom;
                TF_New.ChartType = TF_Old.ChartType;
                TF_New.CName = TF_Old.CName;
                TF_New.Codename = TF_Old.Codename;
                TF_New.CodeNameLength = TF_Old.CodeNameLength;
                TF_New.DownColorB = TF_Old.DownColorB;
                TF_New.DownColorG = TF_Old.DownColorG;
                TF_New.DownColorR = TF_Old.DownColorR;
                TF_New.Gen = TF_Old.Gen;
                TF_New.InputCount = TF_Old.InputCount;
                TF_New.InputRec = TF_Old.InputRec;
                TF_New.InputTypeRec = TF_Old.InputTypeRec;
                TF_New.isAssigned = TF_Old.isAssigned;
                TF_New.isInput = TF_Old.isInput;
                TF_New.isInputCnt = TF_Old.isInputCnt;
                TF_New.IsLocked = TF_Old.IsLocked;
                TF_New.isVisible = TF_Old.isVisible;
                TF_New.Left = TF_Old.Left;
                TF_New.MACD = TF_Old.MACD;
                TF_New.MainCatagory = TF_Old.MainCatagory;
                TF_New.OverboughtLevel = TF_Old.OverboughtLevel;
                TF_New.OversoldLevel = TF_Old.OversoldLevel;
                TF_New.OutputType = TF_Old.OutputType;
                TF_New.PassWord = TF_Old.PassWord;
                TF_New.PasswordLength = TF_Old.PasswordLength;
                TF_New.Per = TF_Old.Per;
                TF_New.Reserved2 = TF_Old.Reserved2;
                TF_New.Reserved3 = TF_Old.Reserved3;
                TF_New.Reserved5 = TF_Old.Reserved5;

                TF_New.Right = TF_Old.Right;
                TF_New.ROC = TF_Old.ROC;
                TF_New.SGNo = TF_Old.SGNo;
                TF_New.ShiftBy = TF_Old.ShiftBy;
                TF_New.ShowOBOS = TF_Old.ShowOBOS;
                TF_New.SMA = TF_Old.SMA;
                TF_New.SName = TF_Old.SName;
                TF_New.Stoch = TF_Old.Stoch;
                TF_New.SubInputRec = TF_Old.SubInputRec;
                TF_New.ShowOBOS = TF_Old.ShowOBOS;
                TF_New.Top = TF_Old.Top;
                TF_New.UID = TF_Old.UID;
                TF_New.UpColorB = TF_Old.UpColorB;
                TF_New.UpColorG = TF_Old.UpColorG;
                TF_New.UpColorR = TF_Old.UpColorR;
                // The nested SRecord fields are copied the same way as in the TWS branch, down to
                // ReentryRate.
                TF_New.SRecord.StopType = TF_Old.SRecord.StopType;
                TF_New.SRecord.Target = TF_Old.SRecord.Target;
                TF_New.SRecord.EntryStop = TF_Old.SRecord.EntryStop;
                TF_New.SRecord.TrailTrigger = TF_Old.SRecord.TrailTrigger;
                TF_New.SRecord.TrailStop = TF_Old.SRecord.TrailStop;
                TF_New.SRecord.Volatility = TF_Old.SRecord.Volatility;
                TF_New.SRecord.EntryDelay = TF_Old.SRecord.EntryDelay;
                TF_New.SRecord.ExitDelay = TF_Old.SRecord.ExitDelay;
                TF_New.SRecord.LongAmount = TF_Old.SRecord.LongAmount;
                TF_New.SRecord.ShortAmount = TF_Old.SRecord.ShortAmount;
                TF_New.SRecord.NearQty = TF_Old.SRecord.NearQty;
                TF_New.SRecord.StartBar = TF_Old.SRecord.StartBar;
                TF_New.SRecord.EndBar = TF_Old.SRecord.EndBar;
                TF_New.SRecord.TakeOnlySignal = TF_Old.SRecord.TakeOnlySignal;
                TF_New.SRecord.ShowPosition = TF_Old.SRecord.ShowPosition;
                TF_New.SRecord.RiskPos = TF_Old.SRecord.RiskPos;
                TF_New.SRecord.LongPosRisk = TF_Old.SRecord.LongPosRisk;
                TF_New.SRecord.ShortPosRisk = TF_Old.SRecord.ShortPosRisk;
                TF_New.SRecord.FixdQty = TF_Old.SRecord.FixdQty;
                TF_New.SRecord.AddPL = TF_Old.SRecord.AddPL;
                TF_New.SRecord.StopAfterLossTrades = TF_Old.SRecord.StopAfterLossTrades;
                TF_New.SRecord.StopAfterLossTradesVal = TF_Old.SRecord.StopAfterLossTradesVal;
                TF_New.SRecord.Aggressive = TF_Old.SRecord.Aggressive;
                TF_New.SRecord.StopOppSignal = TF_Old.SRecord.StopOppSignal;
                TF_New.SRecord.RemAndApplyOppSignal = TF_Old.SRecord.RemAndApplyOppSignal;
                TF_New.SRecord.AddBreakEven = TF_Old.SRecord.AddBreakEven;
                TF_New.SRecord.BreakEvenTrigger = TF_Old.SRecord.BreakEvenTrigger;
                TF_New.SRecord.BreakEvenStop = TF_Old.SRecord.BreakEvenStop;
                TF_New.SRecord.AddTrialStopAfterBreakeven = TF_Old.SRecord.AddTrialStopAfterBreakeven;
                TF_New.SRecord.IgnoreIndicatorStop = TF_Old.SRecord.IgnoreIndicatorStop;
                TF_New.SRecord.NetLossCheck = TF_Old.SRecord.NetLossCheck;
                TF_New.SRecord.NetLoss = TF_Old.SRecord.NetLoss;
                TF_New.SRecord.MaxHoldBars = TF_Old.SRecord.MaxHoldBars;
                TF_New.SRecord.ProfitType = TF_Old.SRecord.ProfitType;
                TF_New.SRecord.Slippage = TF_Old.SRecord.Slippage;
                TF_New.SRecord.StopIncr = TF_Old.SRecord.StopIncr;
                TF_New.SRecord.Qty = TF_Old.SRecord.Qty;
                TF_New.SRecord.RoundTripCost = TF_Old.SRecord.RoundTripCost;
                TF_New.SRecord.EntryRate = TF_Old.SRecord.EntryRate;
                TF_New.SRecord.SignalRate = TF_Old.SRecord.SignalRate;
                TF_New.SRecord.MentalStoploss = TF_Old.SRecord.MentalStoploss;
                TF_New.SRecord.SettingsLow_Combo = TF_Old.SRecord.SettingsLow_Combo;
                TF_New.SRecord.SettingsHigh_Combo = TF_Old.SRecord.SettingsHigh_Combo;
                TF_New.SRecord.AgressiveStop = TF_Old.SRecord.AgressiveStop;
                TF_New.SRecord.NoNewPosBfr = TF_Old.SRecord.NoNewPosBfr;
                TF_New.SRecord.NoNewPosAftr = TF_Old.SRecord.NoNewPosAftr;
                TF_New.SRecord.CloseAllPos = TF_Old.SRecord.CloseAllPos;
                TF_New.SRecord.CloseAllPos_Dialy = TF_Old.SRecord.CloseAllPos_Dialy;
                TF_New.SRecord.IgnoreSat = TF_Old.SRecord.IgnoreSat;
                TF_New.SRecord.NoNewPosBfrTime = TF_Old.SRecord.NoNewPosBfrTime;
                TF_New.SRecord.NoNewPosAftrTime = TF_Old.SRecord.NoNewPosAftrTime;
                TF_New.SRecord.CloseAtTime = TF_Old.SRecord.CloseAtTime;
                TF_New.SRecord.CloseAt_DialyTime = TF_Old.SRecord.CloseAt_DialyTime;
                TF_New.SRecord.reentry = TF_Old.SRecord.reentry;
                TF_New.SRecord.RsReentry = TF_Old.SRecord.RsReentry;
                TF_New.SRecord.PcntReentry = TF_Old.SRecord.PcntReentry;
                TF_New.SRecord.ReentryRate = TF_Old.SRecord.ReentryRate;
                // These are the six members the TWS branch sets to 0. Here they take their stored
                // values. For example, a stored IgnorebetweenTime of 1 with IgnorebetweenfromTime
                // 930 and IgnorebetweentoTime 1500 comes out as 1, 930 and 1500.
                TF_New.SRecord.IgnorebetweenTime = TF_Old.SRecord.IgnorebetweenTime;
                TF_New.SRecord.IgnorebetweenfromTime = TF_Old.SRecord.IgnorebetweenfromTime;
                TF_New.SRecord.IgnorebetweentoTime = TF_Old.SRecord.IgnorebetweentoTime;
                TF_New.SRecord.TrailTillBe = TF_Old.SRecord.TrailTillBe;
                TF_New.SRecord.TrailStopBE = TF_Old.SRecord.TrailStopBE;
                TF_New.SRecord.Target_Trend = TF_Old.SRecord.Target_Trend;
            }
            // Both branches meet here, so callers receive a TStudyDefinitionRecord whichever 180
            // layout was decoded.
            return TF_New;
        }
    }
}
