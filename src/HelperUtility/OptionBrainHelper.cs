using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    /// <summary>
    /// One option call of OptionBrain. The grids bind its properties by name, and a call read from
    /// the advice server fills each property from the column of the same name.
    /// </summary>
    public partial class TGSOBSignalBase : INotifyPropertyChanged
    {
        private float _ltp;
        private bool _flagTargetHit;
        private bool _flagCustomSLHit;

        public event PropertyChangedEventHandler PropertyChanged;

        public string CallId { get; set; }
        public char Exch { get; set; }
        public int ScripCode { get; set; }
        public string ScripName { get; set; }
        public string CALLNAME { get; set; }
        public char Action { get; set; }
        public string Status { get; set; }
        public string Time { get; set; }
        public string ExitDateTime { get; set; }
        public int LOT { get; set; }
        public float CMP { get; set; }
        public float SL { get; set; }
        public float Target { get; set; }
        public float CHG { get; set; }
        public float Upside { get; set; }
        public float SlipPg { get; set; }
        public float BlockDiff { get; set; }
        public string ZZSLHit { get; set; }
        public string TraderInfo { get; set; }

        public float LTP
        {
            get { return _ltp; }
            set { _ltp = value; OnPropertyChanged(); }
        }

        public bool FlagTargetHit
        {
            get { return _flagTargetHit; }
            set { _flagTargetHit = value; OnPropertyChanged(); }
        }

        public bool FlagCustomSLHit
        {
            get { return _flagCustomSLHit; }
            set { _flagCustomSLHit = value; OnPropertyChanged(); }
        }

        private void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Keeps OptionBrain's calls: builds them from the advice server's rows, subscribes their
    /// scrips to the feed and moves each call's LTP and hit flags with the ticks.
    /// </summary>
    internal partial class OptionBrainHelper
    {
        private readonly HashSet<Tuple<char, int>> subscribedScrips = new HashSet<Tuple<char, int>>();
        private string traderId = "";

        internal BindingList<TGSOBSignalBase> TGSOBSignalMasterList = new BindingList<TGSOBSignalBase>();

        internal void SetTraderId(string value)
        {
            traderId = value;
        }

        /// <summary>
        /// Reads row RowIndex of the table into a call, adds it to the list (or refreshes the call
        /// with the same CallId already there) and to the master list, and subscribes its scrip.
        /// </summary>
        internal void AddOrUpdateSignalToOptionBrain(ref DataTable Table, int RowIndex, ref BindingList<TGSOBSignalBase> Signals, out TGSOBSignalBase Signal)
        {
            DataRow row = Table.Rows[RowIndex];
            string callId = Table.Columns.Contains("CallId") ? Convert.ToString(row["CallId"]) : null;
            Signal = null;
            foreach (TGSOBSignalBase existing in Signals)
            {
                if (callId != null && existing.CallId == callId)
                {
                    Signal = existing;
                    break;
                }
            }
            bool isNew = Signal == null;
            if (isNew)
                Signal = new TGSOBSignalBase();
            foreach (DataColumn column in Table.Columns)
            {
                PropertyInfo property = typeof(TGSOBSignalBase).GetProperty(column.ColumnName);
                string text = Convert.ToString(row[column]);
                if (property == null || !property.CanWrite || text.Length == 0)
                    continue;
                // Texts like "BUY" give the call's action as their first letter.
                object value = property.PropertyType == typeof(char)
                    ? (object)char.ToUpperInvariant(text[0])
                    : Convert.ChangeType(text, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
                property.SetValue(Signal, value, null);
            }
            if (Signal.TraderInfo == null)
                Signal.TraderInfo = traderId;
            if (isNew)
            {
                Signals.Add(Signal);
                TGSOBSignalMasterList.Add(Signal);
            }
            var key = new Tuple<char, int>(Signal.Exch, Signal.ScripCode);
            if (Signal.ScripCode > 0 && subscribedScrips.Add(key))
                broadCastConverter.SendScripCodeToIQSIfSelective(Signal.Exch, Signal.ScripCode, true);
        }

        /// <summary>
        /// True when a call's scrip is subscribed, so the tick concerns OptionBrain.
        /// </summary>
        internal bool IsBCastSubscribed(IBcastCompleteRec Rec)
        {
            return subscribedScrips.Contains(new Tuple<char, int>(Rec.ExchChar, Rec.ScripCode));
        }

        /// <summary>
        /// Gives the tick's LTP to every call on its scrip and marks whether the target or the
        /// stop loss has been reached (above the level for a buy, below it for a sell).
        /// </summary>
        internal void UpdateLTPToOptionBrain(IBcastCompleteRec Rec, ref BindingList<TGSOBSignalBase> Signals)
        {
            foreach (TGSOBSignalBase signal in Signals)
            {
                if (signal.Exch != Rec.ExchChar || signal.ScripCode != Rec.ScripCode)
                    continue;
                signal.LTP = Rec.LTP;
                bool isBuy = signal.Action == 'B';
                if (signal.Target > 0 && (isBuy ? Rec.LTP >= signal.Target : Rec.LTP <= signal.Target))
                    signal.FlagTargetHit = true;
                if (signal.SL > 0 && (isBuy ? Rec.LTP <= signal.SL : Rec.LTP >= signal.SL))
                    signal.FlagCustomSLHit = true;
            }
        }
    }
}
