/*
 * Holds one trading signal's data as an object that can be bound to a view: instrument identity,
 * entry and exit prices and times, stop-loss and target levels, profit and risk measures, and
 * reference statistics such as yearly and all-time extremes and moving averages. Nearly every
 * value sits in a private field behind a property. That property's setter stores the value and
 * then calls NotifyPropertyChanged, which raises PropertyChanged with a name so that a subscriber
 * can refresh. A handful of public fields carry working state and raise no event. The two
 * signal-time properties are worked out on each read from the integer EntryTime and ExitTime
 * fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace HelperUtility

{
    /// <summary>
    /// Implements INotifyPropertyChanged. The only constructor needs an exchange character and a
    /// scrip code, so code that requires a parameterless constructor cannot create this type.
    /// </summary>
    public class TGSSignalBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at a blank char, empty strings and zero, so a newly built signal
        /// reads as empty until a caller fills it. The DefaultValue attributes below only describe
        /// starting values as metadata; they do not assign them.
        /// </summary>
        char _bSAction = ' ';
        string _displayAction = "";
        string _scripName = "";
        float _entryPrice = 0;
        float _stopLoss = 0;
        float _cMP = 0;
        float _target = 0;        
        float _peakProfitPer = 0;
        float _profitPer = 0;
        DateTime _signalEntryTimeNew;
        string _status = "";
        int _strikeTrend = 0;
        string _highConviction = "";
        string _sector = "";
        /// <summary>
        /// Starts as NEUTRAL, matching the DefaultValue on SectorTrend. The constructor assigns the
        /// same text again through the property.
        /// </summary>
        string _sectorTrend = "NEUTRAL";
        string _segment = "";
        string _tGSPick = "";
        float _stopLossPer = 0;
        DateTime _signalExitTimeNew;
        float _nearCMP = 0;
        float _nextCMP = 0;
        float _farCMP = 0;
        /// <summary>
        /// _peakPrice, _riskReward and _peakRiskReward have no initializer, so they start at the
        /// float default of zero, the same as the fields around them.
        /// </summary>
        float _peakPrice;
        float _riskReward;
        float _peakRiskReward;
        char _exch = ' ';
        int _scripCode = 0;
        int _nearScripCode = 0;
        int _nextScripCode = 0;
        int _farScripCode = 0;
        float _premiumDiscount = 0;
        int _strikeTarget = 0;
        float _lowPrice = 0;
        /// <summary>
        /// The public fields from here on are read and written directly, so changing them never
        /// raises PropertyChanged. A view bound to this object will not refresh on its own when
        /// they change.
        /// </summary>
        public int ExchPos = 0;
        public int ScripPos = 0;
        public int ULToken = 0;
        /// <summary>
        /// The target-hit and custom stop-loss-hit flags start false. Nothing in this class sets or
        /// reads them, so outside code owns both flags.
        /// </summary>
        public bool FlagTargetHit = false;
        public bool FlagCustomSLHit = false;
        /// <summary>
        /// Starts black. Because this is a plain field, a caller that changes it must refresh any
        /// display itself.
        /// </summary>
        public Color ActionColor = Color.Black;

        float _customSL = 0;
        float _customSLPer = 0;
        /// <summary>
        /// EntryTime and ExitTime are integer values passed to IntellectExtensions.ToDateTime by
        /// the time properties, and SignalExitTimeNew treats an ExitTime of zero as no exit yet.
        /// Writing these fields does not notify, so assign SignalEntryTimeNew or SignalExitTimeNew
        /// afterwards to raise the event.
        /// </summary>
        public int EntryTime = 0;
        public int ExitTime = 0;

        byte _productType = 0;
        string _strategy = "";
        /// <summary>
        /// Reference statistics use double, unlike the float price fields above, so arithmetic that
        /// mixes the two widens the float side to double.
        /// </summary>
        double _FiftyTwoWKHigh = 0;
        double _FiftyTwoWKLow = 0;
        double _AllTimeHigh = 0;
        double _AllTimeLow = 0;
        /// <summary>
        /// Date fields with no initializer hold default(DateTime), which is DateTime.MinValue,
        /// until they are assigned.
        /// </summary>
        DateTime _AllTimeHighDate;
        DateTime _AllTimeLowDate;
        DateTime _FiftyTwoWKHighDate;
        DateTime _FiftyTwoWKLowDate;
        /// <summary>
        /// The percentage-from-extreme and day-count pairs are plain stored values. Nothing in this
        /// class computes them from the highs, lows or dates.
        /// </summary>
        double _perNearATH;
        int _daysFromATH;
        double _perNearATL;
        int _daysFromATL;
        double _perNear52WH;
        int _daysFrom52WH;
        double _perNear52WL;
        int _daysFrom52WL;
        double _DMA50 = 0;
        double _DMA100 = 0;
        double _DMA200 = 0;
        /// <summary>
        /// These descriptive text fields start as a single dash rather than empty, matching their
        /// DefaultValue attributes.
        /// </summary>
        string _Valuation = "-";
        string _Quality = "-";
        string _FinTrend = "-";
        string _IndexName = "-";


        /// <summary>
        /// Each property below follows the same shape: the getter returns the backing field, and
        /// the setter stores the value and then passes a name to NotifyPropertyChanged. The setter
        /// notifies even when the new value equals the old one.
        /// </summary>
        [DefaultValue("")]
        public string ScripName
        {
            get
            {
                return _scripName;
            }

            set
            {
                _scripName = value;
                NotifyPropertyChanged("ScripName");
            }
        }

        /// <summary>
        /// Starts as a blank char and accepts any character. DisplayAction and ActionColor are
        /// separate values and are not updated from it.
        /// </summary>
        [DefaultValue(' ')]
        public char BSAction
        {
            get
            {
                return _bSAction;
            }

            set
            {
                _bSAction = value;
                NotifyPropertyChanged("BSAction");
            }
        }

        [DefaultValue("")]
        public string DisplayAction
        {
            get
            {
                return _displayAction;
            }

            set
            {
                _displayAction = value;
                NotifyPropertyChanged("DisplayAction");
            }
        }

        /// <summary>
        /// The entry price is stored as given. ProfitPer, StopLossPer and RiskReward are separate
        /// stored values and are not recalculated here when this changes.
        /// </summary>
        [DefaultValue(0f)]
        public float EntryPrice
        {
            get
            {
                return _entryPrice;
            }

            set
            {
                _entryPrice = value;
                NotifyPropertyChanged("EntryPrice");
            }
        }

        /// <summary>
        /// StopLoss, Target and StopLossPer are independent stored values. Setting one does not
        /// update the others or check which side of EntryPrice it lies on.
        /// </summary>
        [DefaultValue(0f)]
        public float StopLoss
        {
            get
            {
                return _stopLoss;
            }

            set
            {
                _stopLoss = value;
                NotifyPropertyChanged("StopLoss");
            }
        }

        /// <summary>
        /// Current price. Every assignment raises a notification, including a repeat of the same
        /// price, so a feed that updates often produces one event per update.
        /// </summary>
        [DefaultValue(0f)]
        public float CMP
        {
            get
            {
                return _cMP;
            }

            set
            {
                _cMP = value;
                NotifyPropertyChanged("CMP");
            }
        }



        [DefaultValue(0f)]
        public float Target
        {
            get
            {
                return _target;
            }

            set
            {
                _target = value;
                NotifyPropertyChanged("Target");
            }
        }



        /// <summary>
        /// PeakProfitPer and PeakPrice are kept as given. The class does not compare them with
        /// ProfitPer or CMP to track a maximum.
        /// </summary>
        [DefaultValue(0f)]
        public float PeakProfitPer
        {
            get
            {
                return _peakProfitPer;
            }

            set
            {
                _peakProfitPer = value;
                NotifyPropertyChanged("PeakProfitPer");
            }
        }


        [DefaultValue(0f)]
        public float ProfitPer
        {
            get
            {
                return _profitPer;
            }

            set
            {
                _profitPer = value;
                NotifyPropertyChanged("ProfitPer");
            }
        }

        /// <summary>
        /// Exposed as a nullable DateTime, but unlike SignalExitTimeNew the getter has no null
        /// branch.
        /// </summary>
        [DefaultValue(0)]
        public DateTime? SignalEntryTimeNew
        {
            get
            {
                // Reads EntryTime on every call, so changing EntryTime changes this result without
                // any event being raised.
                return IntellectExtensions.ToDateTime(EntryTime);
            }

            // The setter also takes its value from EntryTime and then raises the notification.
            // Assigning anything here therefore tells subscribers to re-read the entry time after
            // EntryTime has changed.
            set
            {
                _signalEntryTimeNew = IntellectExtensions.ToDateTime(EntryTime);
                NotifyPropertyChanged("SignalEntryTimeNew");
            }
        }


        [DefaultValue("")]
        public string Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
                NotifyPropertyChanged("Status");
            }
        }

        [DefaultValue(0)]
        public int StrikeTrend
        {
            get
            {
                return _strikeTrend;
            }

            set
            {
                _strikeTrend = value;
                NotifyPropertyChanged("StrikeTrend");
            }
        }

        [DefaultValue("")]
        public string HighConviction
        {
            get
            {
                return _highConviction;
            }

            set
            {
                _highConviction = value;
                NotifyPropertyChanged("HighConviction");
            }
        }



        [DefaultValue("")]
        public string Sector
        {
            get
            {
                return _sector;
            }

            set
            {
                _sector = value;
                NotifyPropertyChanged("Sector");
            }
        }

        /// <summary>
        /// The DefaultValue and the field initializer are both NEUTRAL, so code that resets a
        /// signal to its starting state should use that text rather than an empty string.
        /// </summary>
        [DefaultValue("NEUTRAL")]
        public string SectorTrend
        {
            get
            {
                return _sectorTrend;
            }

            set
            {
                _sectorTrend = value;
                NotifyPropertyChanged("SectorTrend");
            }
        }

        [DefaultValue("")]
        public string Segment
        {
            get
            {
                return _segment;
            }

            set
            {
                _segment = value;
                NotifyPropertyChanged("Segment");
            }
        }


        [DefaultValue("")]
        public string TGSPick
        {
            get
            {
                return _tGSPick;
            }

            set
            {
                _tGSPick = value;
                NotifyPropertyChanged("TGSPick");
            }
        }

        [DefaultValue(0f)]
        public float StopLossPer
        {
            get
            {
                return _stopLossPer;
            }

            set
            {
                _stopLossPer = value;
                NotifyPropertyChanged("StopLossPer");
            }
        }

        /// <summary>
        /// Returns null while ExitTime is zero, which gives an open signal an empty exit time. For
        /// example, an ExitTime of 0 yields null, while any nonzero ExitTime is converted through
        /// IntellectExtensions.ToDateTime.
        /// </summary>
        [DefaultValue(0)]
        public DateTime? SignalExitTimeNew
        {
            get
            {
               
                if (ExitTime != 0)
                {
                    return IntellectExtensions.ToDateTime(ExitTime);
                }
                else

                    return null;
            }

            set
            {
                // When ExitTime is zero the backing field keeps its previous content. The
                // notification is still raised, so subscribers re-read the getter and get null.
                if (ExitTime != 0)
                {
                    _signalExitTimeNew = IntellectExtensions.ToDateTime(ExitTime);
                }
                NotifyPropertyChanged("SignalExitTimeNew");
            }
        }

        /// <summary>
        /// NearCMP, NextCMP and FarCMP sit beside NearScripCode, NextScripCode and FarScripCode
        /// below. The class does not link each price to a code, so callers must keep each pair
        /// consistent.
        /// </summary>
        [DefaultValue(0f)]
        public float NearCMP
        {
            get
            {
                return _nearCMP;
            }

            set
            {
                _nearCMP = value;
                NotifyPropertyChanged("NearCMP");
            }
        }


        [DefaultValue(0f)]
        public float NextCMP
        {
            get
            {
                return _nextCMP;
            }

            set
            {
                _nextCMP = value;
                NotifyPropertyChanged("NextCMP");
            }
        }

        [DefaultValue(0f)]
        public float FarCMP
        {
            get
            {
                return _farCMP;
            }

            set
            {
                _farCMP = value;
                NotifyPropertyChanged("FarCMP");
            }
        }

        [DefaultValue(0f)]
        public float PeakPrice
        {
            get
            {
                return _peakPrice;
            }

            set
            {
                _peakPrice = value;
                NotifyPropertyChanged("PeakPrice");
            }
        }

        [DefaultValue(0f)]
        public float RiskReward
        {
            get
            {
                return _riskReward;
            }

            set
            {
                _riskReward = value;
                NotifyPropertyChanged("RiskReward");
            }
        }

        [DefaultValue(0f)]
        public float PeakRiskReward
        {
            get
            {
                return _peakRiskReward;
            }

            set
            {
                _peakRiskReward = value;
                NotifyPropertyChanged("PeakRiskReward");
            }
        }

        /// <summary>
        /// The constructor sets Exch and ScripCode together to identify the instrument. Both stay
        /// writable afterwards and notify on change like any other property.
        /// </summary>
        [DefaultValue(' ')]
        public char Exch
        {
            get
            {
                return _exch;
            }

            set
            {
                _exch = value;
                NotifyPropertyChanged("Exch");
            }
        }

        [DefaultValue(0)]
        public int ScripCode
        {
            get
            {
                return _scripCode;
            }

            set
            {
                _scripCode = value;
                NotifyPropertyChanged("ScripCode");
            }
        }

        [DefaultValue(0)]
        public int NearScripCode
        {
            get
            {
                return _nearScripCode;
            }

            set
            {
                _nearScripCode = value;
                NotifyPropertyChanged("NearScripCode");
            }
        }

        [DefaultValue(0)]
        public int NextScripCode
        {
            get
            {
                return _nextScripCode;
            }

            set
            {
                _nextScripCode = value;
                NotifyPropertyChanged("NextScripCode");
            }
        }


        [DefaultValue(0)]
        public int FarScripCode
        {
            get
            {
                return _farScripCode;
            }

            set
            {
                _farScripCode = value;
                NotifyPropertyChanged("FarScripCode");
            }
        }

        [DefaultValue(0f)]
        public float PremiumDiscount
        {
            get
            {
                return _premiumDiscount;
            }

            set
            {
                _premiumDiscount = value;
                NotifyPropertyChanged("PremiumDiscount");
            }
        }

        [DefaultValue(0)]
        public int StrikeTarget
        {
            get
            {
                return _strikeTarget;
            }

            set
            {
                _strikeTarget = value;
                NotifyPropertyChanged("StrikeTarget");
            }
        }

        [DefaultValue(0)]
        public float LowPrice
        {
            get
            {
                return _lowPrice;
            }

            set
            {
                _lowPrice = value;
                NotifyPropertyChanged("LowPrice");
            }
        }

        /// <summary>
        /// CustomSL and CustomSLPer are stored values only. FlagCustomSLHit is not set here when
        /// CMP crosses CustomSL.
        /// </summary>
        [DefaultValue(0)]
        public float CustomSL
        {
            get
            {
                return _customSL;
            }

            set
            {
                _customSL = value;
                NotifyPropertyChanged("CustomSL");
            }
        }

        [DefaultValue(0)]
        public float CustomSLPer
        {
            get
            {
                return _customSLPer;
            }

            set
            {
                _customSLPer = value;
                NotifyPropertyChanged("CustomSLPer");
            }
        }

        /// <summary>
        /// ProductType is a byte, so its range is 0 to 255, and assigning an int value needs an
        /// explicit cast at the call site.
        /// </summary>
        [DefaultValue(0)]
        public byte ProductType
        {
            get
            {
                return _productType;
            }

            set
            {
                _productType = value;
                NotifyPropertyChanged("ProductType");
            }
        }

        [DefaultValue("")]
        public string Strategy
        {
            get
            {
                return _strategy;
            }

            set
            {
                _strategy = value;
                NotifyPropertyChanged("Strategy");
            }
        }

        /// <summary>
        /// The 52-week and all-time figures are stored as given. The class neither checks that a
        /// high is at or above its low nor derives these figures from prices.
        /// </summary>
        [DefaultValue(0f)]
        public double F52WKHigh
        {
            get
            {
                return _FiftyTwoWKHigh;
            }

            set
            {
                _FiftyTwoWKHigh = value;
                NotifyPropertyChanged("52WKHigh");
            }
        }


        [DefaultValue(0f)]
        public double F52WKLow
        {
            get
            {
                return _FiftyTwoWKLow;
            }

            set
            {
                _FiftyTwoWKLow = value;
                NotifyPropertyChanged("52WKLow");
            }
        }


        [DefaultValue(0f)]
        public double AllTimeHigh
        {
            get
            {
                return _AllTimeHigh;
            }

            set
            {
                _AllTimeHigh = value;
                NotifyPropertyChanged("AllTimeHigh");
            }
        }


        [DefaultValue(0f)]
        public double AllTimeLow
        {
            get
            {
                return _AllTimeLow;
            }

            set
            {
                _AllTimeLow = value;
                NotifyPropertyChanged("AllTimeLow");
            }
        }


        /// <summary>
        /// These date properties use the one-line form but follow the same store-then-notify
        /// pattern.
        /// </summary>
        [DefaultValue("")]
        public DateTime AllTimeHighDate
        {
            get { return _AllTimeHighDate; }
            set { _AllTimeHighDate = value; NotifyPropertyChanged("AllTimeHighDate"); }

        }


        [DefaultValue("")]
        public DateTime AllTimeLowDate
        {
            get { return _AllTimeLowDate; }
            set { _AllTimeLowDate = value; NotifyPropertyChanged("AllTimeLowDate"); }
        }



        [DefaultValue("")]
        public DateTime F52WKHighDate
        {
            get { return _FiftyTwoWKHighDate; }

            set
            {
                _FiftyTwoWKHighDate = value;

                NotifyPropertyChanged("FiftyTwoWKHighDate");
            }
        }

        [DefaultValue("")]
        public DateTime F52WKLowDate
        {
            get
            {
                return _FiftyTwoWKLowDate;
            }

            set
            {
                _FiftyTwoWKLowDate = value;

                NotifyPropertyChanged("FiftyTwoWKLowDate");
            }
        }

        /// <summary>
        /// PerNearATH, PerNearATL, PerNear52WH and PerNear52WL have no range check, so negative
        /// values or values above 100 pass through unchanged.
        /// </summary>
        [DefaultValue(0f)]
        public double PerNearATH
        {
            get
            {
                return _perNearATH;
            }

            set
            {
                _perNearATH = value;
                NotifyPropertyChanged("PerNearATH");
            }
        }

        [DefaultValue(0)]
        public int DaysFromATH
        {
            get
            {
                return _daysFromATH;
            }

            set
            {
                _daysFromATH = value;
                NotifyPropertyChanged("DaysFromATH");
            }
        }

        [DefaultValue(0f)]
        public double PerNearATL
        {
            get
            {
                return _perNearATL;
            }

            set
            {
                _perNearATL = value;
                NotifyPropertyChanged("PerNearATL");
            }
        }

        [DefaultValue(0)]
        public int DaysFromATL
        {
            get
            {
                return _daysFromATL;
            }

            set
            {
                _daysFromATL = value;
                NotifyPropertyChanged("DaysFromATL");
            }
        }

        [DefaultValue(0f)]
        public double PerNear52WH
        {
            get
            {
                return _perNear52WH;
            }

            set
            {
                _perNear52WH = value;
                NotifyPropertyChanged("PerNear52WH");
            }
        }

        [DefaultValue(0)]
        public int DaysFrom52WH
        {
            get
            {
                return _daysFrom52WH;
            }

            set
            {
                _daysFrom52WH = value;
                NotifyPropertyChanged("DaysFrom52WH");
            }
        }

        [DefaultValue(0f)]
        public double PerNear52WL
        {
            get
            {
                return _perNear52WL;
            }

            set
            {
                _perNear52WL = value;
                NotifyPropertyChanged("PerNear52WL");
            }
        }

        [DefaultValue(0)]
        public int DaysFrom52WL
        {
            get
            {
                return _daysFrom52WL;
            }

            set
            {
                _daysFrom52WL = value;
                NotifyPropertyChanged("DaysFrom52WL");
            }
        }

        /// <summary>
        /// Moving-average values are stored as given and are not derived from any price history
        /// here.
        /// </summary>
        [DefaultValue(0f)]
        public double DMA50
        {
            get
            {
                return _DMA50;
            }

            set
            {
                _DMA50 = value;
                NotifyPropertyChanged("DMA50");
            }
        }

        [DefaultValue(0f)]
        public double DMA100
        {
            get
            {
                return _DMA100;
            }

            set
            {
                _DMA100 = value;
                NotifyPropertyChanged("DMA100");
            }
        }

        [DefaultValue(0f)]
        public double DMA200
        {
            get
            {
                return _DMA200;
            }

            set
            {
                _DMA200 = value;
                NotifyPropertyChanged("DMA200");
            }
        }

        /// <summary>
        /// Only the starting value is the dash. An assigned null or empty string is stored as it
        /// is.
        /// </summary>
        [DefaultValue("-")]
        public string Valuation
        {
            get
            {
                return _Valuation;
            }

            set
            {
                _Valuation = value;
                NotifyPropertyChanged("Valuation");
            }
        }

        [DefaultValue("-")]
        public string Quality
        {
            get
            {
                return _Quality;
            }

            set
            {
                _Quality = value;
                NotifyPropertyChanged("Quality");
            }
        }

        [DefaultValue("-")]
        public string FinTrend
        {
            get
            {
                return _FinTrend;
            }

            set
            {
                _FinTrend = value;
                NotifyPropertyChanged("FinTrend");
            }
        }

        [DefaultValue("-")]
        public string IndexName
        {
            get
            {
                return _IndexName;
            }
            set
            {
                _IndexName = value;
                NotifyPropertyChanged("IndexName");
            }
        }

        /// <summary>
        /// Raised by NotifyPropertyChanged after each property setter runs. With no subscriber
        /// attached the event is null, and setters only store their values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns through the properties, so each line calls NotifyPropertyChanged. No handler can
        /// be attached before the constructor runs, so these calls raise nothing.
        /// </summary>
        public TGSSignalBase(char ExchChar, int ScripCode)
        {
            this.Exch = ExchChar;
            this.ScripCode = ScripCode;
            // Repeats the field initializer's value, so the only effect is one more call to
            // NotifyPropertyChanged.
            this.SectorTrend = "NEUTRAL";
        }
        /// <summary>
        /// The single notification helper used by every property setter. It passes this object as
        /// the sender and wraps the given name in PropertyChangedEventArgs.
        /// </summary>
        private void NotifyPropertyChanged(string info = "")
        {
            // The null check skips raising the event when no handler is attached, which covers the
            // constructor's assignments and any object nobody has subscribed to.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
