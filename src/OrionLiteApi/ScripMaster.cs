/*
 * Holds one scrip's master record: exchange, names, contract terms (expiry, strike, option type,
 * lot size), price limits and segment flags. Values come either through the public setters after
 * the parameterless constructor or through the positional constructor. That constructor copies its
 * arguments, turns "N"-style text flags into booleans and derives Expiry from a seconds count. The
 * constructor logs failures instead of throwing, so a caller can receive a partly filled object.
 */
using System;
using System.ComponentModel;
using APILibrary;

namespace OrionLiteApi
{
    public class ScripMaster
    {
        private APILibrary.tyeExchange _ExchangeCode;  /* Exchange Code */
		/// <summary>
		/// DefaultValue only informs designers and serializers and assigns nothing, so a new
		/// instance still starts from default(T) for every field.
		/// </summary>
		[DefaultValue(0)]
		public APILibrary.tyeExchange ExchangeCode
		{
			get { return _ExchangeCode; }
			set { _ExchangeCode = value; }
		}
        /// <summary>
        /// Raw byte form of the exchange. Its setter is independent of ExchangeCode, so changing
        /// one after construction leaves the other stale.
        /// </summary>
        private byte _ExchangeCodeByt;
        [DefaultValue((byte)0)]
        public byte ExchangeCodeByt
        {
            get { return _ExchangeCodeByt; }
            set { _ExchangeCodeByt = value; }
        }
        private string _ScripName;
        /// <summary>
        /// Despite the attribute, the parameterless constructor leaves this null, not "", and the
        /// same holds for the other string properties.
        /// </summary>
        [DefaultValue("")]
        public string ScripName
        {
            get { return _ScripName; }
            set { _ScripName = value; }
        }
        private string _ScripShortName;
        [DefaultValue("")]
        public string ScripShortName
        {
            get { return _ScripShortName; }
            set { _ScripShortName = value; }
        }
        private string _InstrumentName;
        public string InstrumentName
        {
            get { return _InstrumentName; }
            set { _InstrumentName = value; }
        }
        /// <summary>
        /// Seconds value the constructor turns into Expiry. Setting it later does not recompute
        /// Expiry.
        /// </summary>
        private int _ExpiryDate;
		[DefaultValue(0)]
		public int ExpiryDate
        {
            get { return _ExpiryDate; }
            set { _ExpiryDate = value; }
        }
        /// <summary>
        /// Stays null unless the constructor received an ExpiryDate above zero and the conversion
        /// succeeded.
        /// </summary>
        private DateTime? _Expiry;
        public DateTime? Expiry
        {
            get { return _Expiry; }
            set { _Expiry = value; }
        }
        private string _OptionType;
        [DefaultValue("")]
        public string OptionType
        {
            get { return _OptionType; }
            set { _OptionType = value; }
        }
        private double _StrikePrice;
		[DefaultValue(0)]
		public double StrikePrice
        {
            get { return _StrikePrice; }
            set { _StrikePrice = value; }
        }
        private int _ScripCode;
		[DefaultValue(0)]
		public int ScripCode
        {
            get { return _ScripCode; }
            set { _ScripCode = value; }
        }
        private double _XWeekHigh;
		[DefaultValue(0)]
		public double XWeekHigh
        {
            get { return _XWeekHigh; }
            set { _XWeekHigh = value; }
        }
        private double _XWeekLow;
		[DefaultValue(0)]
		public double XWeekLow
        {
            get { return _XWeekLow; }
            set { _XWeekLow = value; }
        }
        private double _TickSize;
		[DefaultValue(0)]
		public double TickSize
        {
            get { return _TickSize; }
            set { _TickSize = value; }
        }
        private double _ClosePrice;
		[DefaultValue(0)]
		public double ClosePrice
        {
            get { return _ClosePrice; }
            set { _ClosePrice = value; }
        }
        private bool _IsTradeForTradeSegment;
        public bool IsTradeForTradeSegment
        {
            get { return _IsTradeForTradeSegment; }
            set { _IsTradeForTradeSegment = value; }
        }
        private Boolean _IsCommodityScrip;
        public Boolean IsCommodityScrip
        {
            get { return _IsCommodityScrip; }
            set { _IsCommodityScrip = value; }
        }
        /// <summary>
        /// Filled from the constructor's pMarketLot argument.
        /// </summary>
        private uint _LotSize;
		[DefaultValue(0)]
		public uint LotSize
        {
            get { return _LotSize; }
            set { _LotSize = value; }
        }
        /// <summary>
        /// Public field, unlike the surrounding properties, and the only member the full
        /// constructor never assigns, so it stays 0 until set elsewhere.
        /// </summary>
        public decimal LTP;
        private double _LowerCircuitPrice;
		[DefaultValue(0)]
		public double LowerCircuitPrice
        {
            get { return _LowerCircuitPrice; }
            set { _LowerCircuitPrice = value; }
        }
        private double _UpperCircuitPrice;
		[DefaultValue(0)]
		public double UpperCircuitPrice
        {
            get { return _UpperCircuitPrice; }
            set { _UpperCircuitPrice = value; }
        }
        private bool _IsFOScrip;
        public bool IsFOScrip
        {
            get { return _IsFOScrip; }
            set { _IsFOScrip = value; }
        }
        private ushort _CALevel;
        public ushort CALevel
        {
            get { return _CALevel; }
            set { _CALevel = value; }
        }
        private string _Isin;
        public string Isin
        {
            get { return _Isin; }
            set { _Isin = value; }
        }
        private int _Multiplier;
        public int Multiplier
        {
            get { return _Multiplier; }
            set { _Multiplier = value; }
        }
        /// <summary>
        /// Public field, set directly by the full constructor.
        /// </summary>
        public long IndicesIdentifier;
        private string m_ScripFullName;
        public string ScripFullName
        {
            get { return m_ScripFullName; }
            set { m_ScripFullName = value; }
        }
        private int _FaceValue;
        public int FaceValue
        {
            get { return _FaceValue; }
            set { _FaceValue = value; }
        }
        private int _SpScripCode1;
        public int SpScripCode1
        {
            get { return _SpScripCode1; }
            set { _SpScripCode1 = value; }
        }
        private int _SpScripCode2;
        public int SpScripCode2
        {
            get { return _SpScripCode2; }
            set { _SpScripCode2 = value; }
        }
        private string _Sector;
        public string Sector
        {
            get { return _Sector; }
            set { _Sector = value; }
        }
        private char _IsTGSDefault;
        public char IsTGSDefault
        {
            get { return _IsTGSDefault; }
            set { _IsTGSDefault = value; }
        }
        private char _CA;
        public char CA
        {
            get { return _CA; }
            set { _CA = value; }
        }
        private int _ULToken;
        public int ULToken
        {
            get { return _ULToken; }
            set { _ULToken = value; }
        }
        /// <summary>
        /// Backing field name differs from the property name, so search for _isCurrency when
        /// tracing assignments.
        /// </summary>
        private bool _isCurrency;
        public bool IsCurrencyScrip
        {
            get { return _isCurrency; }
            set { _isCurrency = value; }
        }
        private char _IsGSMScrip;
        public char IsGSMScrip
        {
            get { return _IsGSMScrip; }
            set { _IsGSMScrip = value; }
        }

        /// <summary>
        /// Leaves every member at its type default: numbers 0, strings and Expiry null, chars '\0',
        /// booleans false.
        /// </summary>
        public ScripMaster()
        {
        }

        /// <summary>
        /// Takes 32 positional arguments, several of them adjacent doubles, ints or strings, so a
        /// swapped argument still compiles and is stored silently. Keep call sites in step with
        /// this order.
        /// </summary>
        public ScripMaster(double pXWeekHigh, double pXWeekLow, double pTickSize, string pInstrumentName,
            byte pExchangeCode, int pScripCode, string pScripName, string pScripShortName, double pClosePrice,
            int pExpiryDate, double pStrikePrice, string pOptionType, string pIsTradeForTradeSegment, uint pMarketLot,
            double pLowerExchCircuitPrice, double pUpperExchCircuitPrice, string pIsFOScrip,
            ushort pCALevel, string pIsin, bool pIsCommodityScrip, int pMultplier, long pIndicesIdentifier, string pScripFullName, int pFaceValue, int pSPScripCode1, int pSPScripCode2, string pSector, char pIsTGSDefault, char pCA, int pULToken, bool pIsCurrency, char pIsGSMScrip)
        {
            // No exception escapes. A failure stops assignment at the failing line, and every
            // later property keeps its default.
            try
            {
                this.XWeekHigh = pXWeekHigh;
                this.XWeekLow = pXWeekLow;
                this.TickSize = pTickSize;
                this.InstrumentName = pInstrumentName;
                // Casting a byte to the enum performs no range check, so an undefined code is
                // stored as a bare numeric enum value.
                this.ExchangeCode = (APILibrary.tyeExchange)pExchangeCode;
                this.ExchangeCodeByt = pExchangeCode;
                this.ScripCode = pScripCode;
                this.ScripName = pScripName;
                this.ScripShortName = pScripShortName;
                this.ClosePrice = pClosePrice;
                this.ExpiryDate = pExpiryDate;
                this.StrikePrice = pStrikePrice;
                this.OptionType = pOptionType;
                // Only "N", after trimming and upper-casing, gives false. For example " n "
                // becomes "N" and yields false, while "Y", "" or any other text yields true. A
                // null argument throws, the catch logs it, and the remaining fields stay unset.
                this.IsTradeForTradeSegment = (pIsTradeForTradeSegment.Trim().ToUpper().Equals("N")) ? false : true;
                this.LotSize = pMarketLot;
                this.LowerCircuitPrice = pLowerExchCircuitPrice;
                this.UpperCircuitPrice = pUpperExchCircuitPrice;
                // Same "N"-means-false rule as the trade-for-trade flag.
                this.IsFOScrip = (pIsFOScrip.Trim().ToUpper().Equals("N")) ? false : true;
                this.CALevel = pCALevel;
                this.Isin = pIsin;
                // Zero or negative ExpiryDate is treated as having no expiry, so Expiry stays
                // null.
                if (ExpiryDate > 0)
                {
                    // Round-trips through a string: CommonUtils formats the seconds, then
                    // Convert.ToDateTime parses the text with the current thread culture. If that
                    // culture cannot read the text, the FormatException lands in the catch, and
                    // IsCommodityScrip and everything after it keep their defaults.
                    Expiry = System.Convert.ToDateTime(OrionLiteApi.CommonUtils.SecondsToDateTimeString(ExpiryDate));
                }
                IsCommodityScrip = pIsCommodityScrip;
                Multiplier = pMultplier;
                IndicesIdentifier = pIndicesIdentifier;
                ScripFullName = pScripFullName;
                FaceValue = pFaceValue;
                SpScripCode1 = pSPScripCode1;
                SpScripCode2 = pSPScripCode2;
                Sector = pSector;
                IsTGSDefault = pIsTGSDefault;
                CA = pCA;
                ULToken = pULToken;
                IsCurrencyScrip = pIsCurrency;
                IsGSMScrip = pIsGSMScrip;
            }
            catch (Exception ex)
            {
                // The log entry names the failing spot as the object's ToString text followed by
                // the constructor label. Execution then returns normally with whatever was
                // assigned before the failure.
                OrionLiteApi.CommonUtils.WriteErrorLog(ex, ToString() + " ScripMaster Constructor ");
            }
        }

    }
}
