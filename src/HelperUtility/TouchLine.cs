/*
 * Maintains bindable touch-line rows, one per exchange and scrip pair, filled from the exchange
 * data array held by a broadcast converter object. Each TGSTouchLineBase setter raises
 * PropertyChanged so bound views refresh. The helper must be built with the converter constructor
 * before rows are added, since adding reads ExData and BCastObj. New rows go into a caller list
 * and a shared master list, and incoming ticks update the price in the master list by exchange
 * character and scrip code. Save and Load round-trip the master list through a text file of
 * "exchange,code" lines, and Load re-adds each line through the same add path and its duplicate
 * checks.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    public class TGSTouchLineBase : INotifyPropertyChanged
    {
        #region Variables
        private string _ScripName;
        private string _TGSPosit;
        private string _TGSSwing;
        private string _TGSIntra;
        private string _TGSMomentum;
        private float _CMP;
        private string _Exch;
        private string _Symbol;
        #endregion

        #region Public Variables
        /// <summary>
        /// These are plain fields, so changing them raises no PropertyChanged;
        /// AddScripToTGSTouchLine sets them once, and they are later used for tick matching and for
        /// saving.
        /// </summary>
        public char ExchChar;
        public int ScripCode;
        public int ExchPos;
        public int ScripPos;

        public string OptionType;
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyPropertyChanged(string propertyName = "")
        {
            // With no subscribers the event is null, so no event arguments are built.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public Properties
        public string ScripName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ScripName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ScripName = value;
                NotifyPropertyChanged("ScripName");
            }
        }

        public string TGSPosit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TGSPosit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TGSPosit = value;
                NotifyPropertyChanged("TGSPosit");
            }
        }

        public string TGSSwing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TGSSwing; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TGSSwing = value;
                NotifyPropertyChanged(nameof(TGSSwing));
            }
        }

        public string TGSIntra
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TGSIntra; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TGSIntra = value;
                NotifyPropertyChanged(nameof(TGSIntra));
            }
        }

        public string TGSMomentum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TGSMomentum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TGSMomentum = value;
                NotifyPropertyChanged("TGSMomentum");
            }
        }

        /// <summary>
        /// Starts as the last tick, or the previous close when that is zero, and is then
        /// overwritten by each matching tick.
        /// </summary>
        public float CMP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CMP; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _CMP = value;
                NotifyPropertyChanged("CMP");
            }
        }

        public string Exch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Exch; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Exch = value;
                // Called with no name, so the event carries an empty property name, which
                // INotifyPropertyChanged treats as all properties changed.
                NotifyPropertyChanged();
            }
        }

        public string Symbol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Symbol; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Symbol = value;
                NotifyPropertyChanged();
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGSTouchLineBase(int ExchPos, int ScripPos)
        {
            this.ExchPos = ExchPos;
            this.ScripPos = ScripPos;
        }
    }

    public class TGSTouchLineHelper
    {
        #region Variables
        BroadCastConverterObj BCastObj;
        ExchDataForIQS[] ExData;
        /// <summary>
        /// Serialises adds to the master list with tick updates that walk it.
        /// </summary>
        private readonly object TouchLineLock = new object();
        #endregion

        #region Public Variables
        /// <summary>
        /// Holds every row added through this helper across all caller lists; it stays null until
        /// the first add creates it.
        /// </summary>
        public BindingList<TGSTouchLineBase> TouchLineMasterList;
        #endregion

        /// <summary>
        /// Leaves BCastObj and ExData null, so adding or loading rows needs the other constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGSTouchLineHelper()
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGSTouchLineHelper(BroadCastConverterObj BCastObj)
        {
            this.BCastObj = BCastObj;
            // Rows are later read as ExData[ExchPos].ScripData[ScripPos].
            this.ExData = BCastObj.ExchData;
            // This static DevExpress setting turns off that library's threading-problem detection
            // for the whole process, not just for these lists.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddScripToTGSTouchLine(int ExchPos, int ScripPos, ref BindingList<TGSTouchLineBase> childTouchLine)
        {
            if (TouchLineMasterList == null)
            {
                TouchLineMasterList = new BindingList<TGSTouchLineBase>();
            }

            // A row is added only when the pair is in neither the caller list nor the master list,
            // and ScripPos is not -1, so a pair already shown in another caller list is not added
            // again here.
            if (childTouchLine.Where(touchLineItem => touchLineItem.ExchPos == ExchPos && touchLineItem.ScripPos == ScripPos).FirstOrDefault() == null
                && ScripPos != -1
                && TouchLineMasterList.Where(touchLineItem => touchLineItem.ExchPos == ExchPos && touchLineItem.ScripPos == ScripPos).FirstOrDefault() == null)
            {
                TGSTouchLineBase TGSTouchLineItem = new TGSTouchLineBase(ExchPos, ScripPos);
                TGSTouchLineItem.ScripCode = this.ExData[ExchPos].ScripData[ScripPos].Code;
                TGSTouchLineItem.ExchChar = this.ExData[ExchPos].ScripData[ScripPos].Exch;
                // The CPType value, cast to int, indexes Constants.ArrayCPType.
                TGSTouchLineItem.OptionType = Constants.ArrayCPType[(int)this.ExData[ExchPos].ScripData[ScripPos].CPType];

                TGSTouchLineItem.Exch = this.ExData[ExchPos].ScripData[ScripPos].Exch.ToString();
                // Name and Desc are character buffers; only the first NameLength or DescLength
                // characters become the string.
                TGSTouchLineItem.Symbol = new string(this.ExData[ExchPos].ScripData[ScripPos].Name, 0, this.ExData[ExchPos].ScripData[ScripPos].NameLength);
                TGSTouchLineItem.ScripName = new string(this.ExData[ExchPos].ScripData[ScripPos].Desc, 0, this.ExData[ExchPos].ScripData[ScripPos].DescLength);

                float lastTickRate = this.ExData[ExchPos].ScripData[ScripPos].LastTickRate;
                // A zero last tick falls back to the previous close; for example, last tick 0 and
                // close 152.5 gives a CMP of 152.5.
                if (lastTickRate == 0)
                {
                    lastTickRate = this.ExData[ExchPos].ScripData[ScripPos].PrevDayClose;
                }
                TGSTouchLineItem.CMP = lastTickRate;

                // Signal indexes 0 to 3 fill Posit, Swing, Intra and Momentum in turn, each using
                // the exchange position converted through the TNewExchangesIntellect enum.
                TGSTouchLineItem.TGSPosit = this.BCastObj.ReturnTGSSignalStatus(0, ((TNewExchangesIntellect)ExchPos).ToMOExchange(), TGSTouchLineItem.ScripCode);
                TGSTouchLineItem.TGSSwing = this.BCastObj.ReturnTGSSignalStatus(1, ((TNewExchangesIntellect)ExchPos).ToMOExchange(), TGSTouchLineItem.ScripCode);
                TGSTouchLineItem.TGSIntra = this.BCastObj.ReturnTGSSignalStatus(2, ((TNewExchangesIntellect)ExchPos).ToMOExchange(), TGSTouchLineItem.ScripCode);
                TGSTouchLineItem.TGSMomentum = this.BCastObj.ReturnTGSSignalStatus(3, ((TNewExchangesIntellect)ExchPos).ToMOExchange(), TGSTouchLineItem.ScripCode);

                // The caller list is updated outside the lock; only the master list add is locked.
                childTouchLine.Add(TGSTouchLineItem);
                lock (TouchLineLock)
                {
                    TouchLineMasterList.Add(TGSTouchLineItem);
                }
                // Reached only for new rows, so a duplicate request sends nothing to the
                // converter.
                this.BCastObj.SendScripCodeToIQSIfSelective(this.ExData[ExchPos].ScripData[ScripPos].Exch, TGSTouchLineItem.ScripCode, true);
            }
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateNewTickToTGSTouchLine(IBcastCompleteRec Rec)
        {
            // Until a row has been added the master list is null, so ticks are ignored.
            if (this.TouchLineMasterList == null)
            {
                return;
            }
           
            float FLTP = Rec.LTP;
            try
            {
                lock (TouchLineLock)
                {
                    foreach (TGSTouchLineBase item in this.TouchLineMasterList)
                    {
                        // Matches on exchange character and code rather than on position, and
                        // stops at the first matching row.
                        if (item.ExchChar == Rec.ExchChar && item.ScripCode == Rec.ScripCode)
                        {
                            // The setter raises PropertyChanged while TouchLineLock is still held,
                            // so bound handlers run inside the lock.
                            item.CMP = FLTP;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveTouchLineScripsToFile(string FileName)
        {
            string ScripDetails = "";

            // The old file is removed because lines are appended one at a time; with an empty
            // master list no file is left.
            if (System.IO.File.Exists(FileName))
            {
                System.IO.File.Delete(FileName);
            }

            foreach (TGSTouchLineBase item in this.TouchLineMasterList)
            {
                // Writes one line per row; for example, exchange 'N' and code 2885 give "N,2885".
                ScripDetails = item.ExchChar.ToString() + "," + item.ScripCode.ToString() + Environment.NewLine;
                System.IO.File.AppendAllText(FileName, ScripDetails);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadTouchLineScripsFromFile(string FileName, ref BindingList<TGSTouchLineBase> childTouchLine)
        {
            if (System.IO.File.Exists(FileName) == false)
            {
                return;
            }
            string[] ScripDetails = System.IO.File.ReadAllLines(FileName);

            int ExchPos, ScripPos;
            char ExchChar;
            int ScripCode;
            for (int i = 0; i < ScripDetails.Length; i++)
            {
                try
                {
                    string[] Details = ScripDetails[i].Split(',');
                    // Only the first character of the first field and the second field are read;
                    // any further fields are ignored.
                    ExchChar = Details[0][0];
                    ScripCode = Convert.ToInt32(Details[1]);

                    // The position comes from the exchange character and code, and the scrip index
                    // comes from a lookup by code in that exchange.
                    ExchPos = ExchChar.GetExchPosOnCode(ScripCode);
                    ScripPos = this.BCastObj.ExchData[ExchPos].LocateScripByCode(ScripCode);

                    // Going through the add path applies its duplicate checks, so repeated lines
                    // and rows that are already present are skipped.
                    this.AddScripToTGSTouchLine(ExchPos, ScripPos, ref childTouchLine);
                }
                catch (Exception ex)
                {
                    // A bad line, such as an empty one, one with no comma or one with a
                    // non-numeric code, is logged and skipped, and the remaining lines still load.
                    ex.Log();
                }
            }
        }
    }
}
