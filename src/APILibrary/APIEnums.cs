/*
 * Defines the integer codes the library uses for brokerage modes, order book types, internal and
 * exchange rejection reasons, margin-calculation choices, rule checks, database-writer packet
 * kinds and exchanges. Many members carry a DescriptionAttribute from System.ComponentModel, which
 * this using brings in. That attribute lets a readable label be fetched by reflection on the enum
 * field instead of using the member name. None of these types hold state or behaviour; each member
 * is only a value. Anything that stores or sends these values as integers depends on the numbers
 * staying exactly as written.
 */
using System.ComponentModel;

namespace APILibrary
{
    /// <summary>
    /// Three brokerage modes with explicit values 0, 1 and 2. Because the numbers are written out,
    /// reordering the members would not change what a stored integer means. The member named
    /// Exception is only a value of this enum and is unrelated to System.Exception.
    /// </summary>
    public enum tyeBrokerageType
    {
        Maximum = 0,
        Minimum = 1,
        Exception = 2
    }

    /// <summary>
    /// Order book types with explicit values 0, 1 and 2, each paired with a display label through
    /// its Description.
    /// </summary>
    public enum tyeBookType
    {
        [Description("Limit")]
        Limit = 0,
        [Description("Market")]
        Market = 1,
        /// <summary>
        /// The label adds a space, so "Stop Loss" differs from the member name StopLoss. Enum.Parse
        /// matches member names, not descriptions, so parsing the label text back would fail unless
        /// it is first mapped to the name.
        /// </summary>
        [Description("Stop Loss")]
        StopLoss = 2
    }

    /// <summary>
    /// Library-level rejection reasons, each carrying the user-facing message in its Description.
    /// Every value is written explicitly, so the integer identifies a reason, not its position in
    /// the list. An integer with no matching member can still be cast to this type, but it has no
    /// name and no description, and ToString returns just the digits.
    /// </summary>
    public enum tyeInternalErrors
    {
        #region ExchangeErrors

        /// <summary>
        /// The first reason code. Lookups by value must use these exact integers, such as 100001
        /// for MemberNotFound.
        /// </summary>
        [Description("Client/Dealer Code Not Found. Kindly Recheck The Code Entered")]
        MemberNotFound = 100001,

        [Description("You Are Not Authorised To Access Client Code Entered")]
        ClientNotMapped = 100002,

        [Description("Version Mismatch.Kindly Download New Version To Login")]
        VersionMismatch = 100003,

        /// <summary>
        /// The message says the system is unavailable, while the member name points to a component
        /// error. Callers telling reasons apart should compare the value, not the text.
        /// </summary>
        [Description("System Unavailable, Inconvenience regretted. Please Try After Some Time")]
        ComponentError = 100004,

        [Description("Data Not Found For Requested Order No.")]
        OrderNotFound = 100005,

        [Description("Internal System Failure, Please Try Again")]
        InternalFailure = 100006,

        [Description("Client/Dealer Code Is Suspended. Please Get In Touch With Your CSE Desk")]
        MemberSuspended = 100007,

        [Description("You Are Not Authorised To Access This Product. Get Intouch With Your CSE Desk")]
        ProductRightsNotAvailable = 100008,

        [Description("Max Order Qty Exceeded.")]
        MaxOrderQtyExceeded = 100009,

        [Description("Max order Value Exceeded")]
        MaxOrderValueExceeded = 100010,

        [Description("Memberwise scripwise Buy/Sell quantity/value limit exceeded. Get in touch with Your cse desk for clarification")]
        ClientScripLimitViolated = 100011,

        [Description("Scrip Entered Is suspended for Trading.")]
        InstrumentSuspended = 100012,

        [Description("F&O Contract Entered Is Invalid. Kindly Check The Expiry Date")]
        ContractExpired = 100013,

        [Description("Trade-To-Trade Scrip, Restricted From Selling Using Delivery Product. Please use Sell from DP.")]
        T2TNotAllowedIntraday = 100014,

        [Description("Price Of Requested Scrip Is Unavailable")]
        PriceNotAvailable = 100015,

        [Description("Only Square Off Order Allowed For The Requested Scrip")]
        SquareOffModeEnabled = 100016,

        [Description("global scripwise Buy/Sell quantity/value limit exceeded. Get in touch with Your cse desk for clarification")]
        InstrumentGlobalLimitViolated = 100017,

        [Description("Request Cannot Be Processed Due To Insuffficient Margin")]
        MarginNotAvailable = 100018,

        [Description("Product is not allowed for requested Scrip. Get Intouch With Your CSE Desk For Clarification")]
        BasketInstrumentNotAllowed = 100019,

        [Description("Risk Parameter Not Set For Selected Contract/Scrip")]
        SpanNotAvailable = 100020,

        [Description("Option Premium Exceeds The Set Limit")]
        OptionPremiumChargeExceeded = 100021,

        [Description("Minimum Difference between Limit  & Trigger Price Insufficient")]
        MPlusPriceTPGapViolated = 100022,

        [Description("Difference from close price failed")]
        MPlusClosePriceDifferenceViolated = 100023,

        [Description("After Mkt Order (AMO) Is Not Started. Please Try After Some Time")]
        AMONotStarted = 100024,

        /// <summary>
        /// This member and AdapterNotConnected carry identical description text. A user sees the
        /// same message for both, and only the integer value tells them apart.
        /// </summary>
        [Description("Exchange Connectivity Failed, Please Try Again")]
        AdapterNotLoggedIntoExchange = 100025,

        [Description("Exchange Connectivity Failed, Please Try Again")]
        AdapterNotConnected = 100026,

        [Description("Exchange Order Queue Full, Order Request Rejected")]
        NoInvitationPacket = 100027,

        [Description("Exchange Branch Code Information Cannot Be Blank. Check With Your  CSE Desk ")]
        UserRefTextNull = 100028,

        [Description("You Have Not Authorised To Access This Segment")]
        SeqmentRightsNotAvailable = 100029,

        [Description("Data Not Found For Requested Scrip")]
        InstrumentNotFound = 100030,

        [Description("Short Selling Not Allowed in requested product")]
        ShortSellNotAllowed = 100031,

        /// <summary>
        /// The figure of 10 attempts is part of the message text only. Nothing in this enum counts
        /// or enforces attempts.
        /// </summary>
        [Description("Password Incorrect. Password Gets Locked After 10 Attempt")]
        LoginPwdIncorrect = 100032,

        [Description("PAN / DOB Incorrect. Please Try Again")]
        LoginPANOrDOBIncorrect = 100033,

        [Description("Login ID Freezed. Get Intouch With Your CSE Desk For Clarification")]
        UserIDPwdLocked = 100034,

        /// <summary>
        /// Companion to the lock messages above. Lockout logic itself is not encoded here; only the
        /// reason and its wording are.
        /// </summary>
        [Description("Maximum Login Attempt Exceeded. Use Forgot Password Link to Unfreeze Your Login ID")]
        MaxLoginAttemptExceeded = 100035,

        [Description("New & Old Password Cannot Be Same. Please Try Again")]
        NewPwdSameAsoldPwd = 100036,

        /// <summary>
        /// The "last 3 passwords" rule appears only in the message. Any change to the real history
        /// depth elsewhere would leave this text out of step unless it is edited too.
        /// </summary>
        [Description("New Password Cannot Be Same As Last 3 Passwords")]
        NewPwdSameAsLastPwds = 100037,

        [Description("Password Is Not As Per Password Policy. Refer Password Policy For More Details")]
        PwdNotAsPerPwdPolicy = 100038,

        [Description("Email ID / Mobile No. Incorrect. Pls Try Again")]
        EMailOrMobileIncorrect = 100039,

        [Description("Not Authorised To Access Terminal Via This 'IP / Mac Adress'. Kindly Get This Mapped Before Login ")]
        IPAddressMacIncorrect = 100040,

        [Description("Max Qty Per Order Exceeds. Kindly Check Allowed Qty Per Order Before Placing Order")]
        InstrumentMaxQtyPerOrderExceed = 100041,

        [Description("Please check the conversion Qty. Requested Qty is greater than available Qty.")]
        ProductConversionQtyExceed = 100042,

        [Description("Market Orders Not Allowed In After Mkt Order (AMO)")]
        MarketAMONotAllowed = 100043,

        [Description("Price Entered Is Outside The Price Range. Please Try Again By Putting Price Within Range")]
        AMOPriceRangeViolated = 100044,

        [Description("AMO Orders Cannot be Modified / Cancelled In This Session")]
        AMOModCanNotAllowed = 100045,

        [Description("Normal Orders Not Allowed In This Session")]
        IntradayOrdersNotAllowed = 100046,

        [Description("MarginPlus Orders Not Allowed In This Session")]
        MPlusOrdersNotAllowed = 100047,

        [Description("ValuePlus Orders Not Allowed In This Session")]
        VPlusOrdersNotAllowed = 100048,

        [Description("You Are Not Authorised To Place Order. Only Viewing Rights Assigned")]
        MarketViewTerminal = 100049,

        [Description("You Are Not Logged Into The Terminal. Please Login")]
        UserNotLoggedIn = 100050,

        /// <summary>
        /// Shares its description with LoginServerNotavailable below. The two reasons display
        /// identically, and only the numeric code separates them.
        /// </summary>
        [Description("System Unavailable, Inconvenience regretted. Please Try Again")]
        ReportServerNotavailable = 100051,

        [Description("System Unavailable, Inconvenience regretted. Please Try Again")]
        LoginServerNotavailable = 100052,

        [Description("You Are Not Authorised To Place AMO Order. Get Intouch With Your CSE Desk For Clarification")]
        AMORightsNotSet = 100053,

        [Description(" MCX Error, Inconvenience regretted. Please Try Again")]
        McxError = 100054,

        /// <summary>
        /// The message states the rule that a price must be a whole multiple of the tick size. The
        /// check itself is performed outside this enum.
        /// </summary>
        [Description("Incorrect Tick Size. Price Entered Needs To Be In Multiple of Tick Size")]
        Invalidticksize = 100055,

        [Description("New Password cannot be blank")]
        NewPwdBlank = 100056,

        [Description("New Password cannot be same as Login ID")]
        NewPwdSameAsLoginID = 100057,

        [Description("New Password length is not as per length mentioned in password policy")]
        NewPwdInvalidLength = 100058,

        [Description("New Password must be Alpha-Numeric.")]
        NewPwdNotAlphaNumeric = 100059,

        [Description("Price not in Daily Price Range.")]
        McxDailyPriceRangeError = 100060,

        [Description("Order has been modified. Please try again")]
        OrderAlreadyModified = 100061,

        [Description("MarginPlus order not allowed in preopen session")]
        MPlusPreOpenOrdersNotAllowed = 100062,

        [Description("AMO Order allowed only for normal orders")]
        AMONotAllowedForSpecialOrders = 100063,

        /// <summary>
        /// Ban-scrip reasons come in two forms: this one for exceeding net open quantity, and
        /// BanScripSquareoffViolation further down for non-square-off orders.
        /// </summary>
        [Description("Order place in Ban Scrip Exceeds net open quantity. Get Intouch With Your CSE Desk For Clarification")]
        BanScripQtyLimitViolated = 100064,

        [Description("Instrument Order Type Violated as per Risk Department. Get Intouch With Your CSE Desk For Clarification")]
        InstrumentOrderTypeViolated = 100065,

        [Description("Client Order Type Violated as per Risk Department. Get Intouch With Your CSE Desk For Clarification")]
        ClientOrderTypeViolated = 100066,

        [Description("RMS has blocked the rights for this Segment at global level")]
        SeqmentRightsNotAvailableAtGlobal = 100067,

        [Description("Kindly remove pending reverse orders -  illiquid scrip. Get in touch with your cse desk for clarification")]
        IlLiquidOrderTypeViolated = 100068,

        [Description("NRI Client Order Type Violated as per Risk Department. Get Intouch With Your CSE Desk For Clarification")]
        NriClientOrderTypeViolated = 100069,

        [Description("Not a square off order.")]
        NotSquareOffOrder = 100070,

        [Description("Only Limit Order Accepted for Scrip Entered for Trading.")]
        OnlyLimitOrderAllowed = 100071,

        [Description("This scrip is not allowed on additional capital.Get Intouch With Your CSE Desk For Clarification")]
        ExcludeAdditionalMargin = 100072,

        [Description("This scrip is allowed on cash & carry.Get Intouch With Your CSE Desk For Clarification")]
        CashandCarry = 100073,

        [Description("Only Future Options scrips allowed in Option Plus.Get Intouch With Your CSE Desk For Clarification")]
        ExpiryPlusOnlyNfoOptionAllowed = 100074,

        [Description("Option Plus Quantity exceeds Max Allowed Quantity.Get Intouch With Your CSE Desk For Clarification")]
        ExpiryPlusMAxQuantityExceeds = 100075,

        /// <summary>
        /// "N times" is literal message text. The actual multiplier is not defined in this enum.
        /// </summary>
        [Description("Option Plus Sl Price Exceeds defined N times original order Price.Get Intouch With Your CSE Desk For Clarification")]
        ExpiryPlusSL4TimesError = 100076,

        [Description("Option Plus : Please call IT-helpdesk or CSE to activate this contract/Scrip")]
        ExpiryPlusPerLotMArginIsZero = 100077,

        [Description("OptionPlus Orders Not Allowed In This Session")]
        ExpiryPlusOrdersNotAllowed = 100078,

        [Description("Only Current Month Scrips allowed in OptionPlus")]
        ExpiryPlusOnlyCurrentMonthAllowed = 100079,

        [Description("Only MCX commodity Scrips allowed in MultiLeg")]
        MultiLegOnlyMCXAllowed = 100080,

        [Description("Max transactions allowed for the month has exceeded, contact RMS for details!!!")]
        StaffMaxTransaction = 100081,

        [Description("Transaction(s) done today are restricted for square off")]
        StaffSquareOff = 100082,

        [Description("Reverse order exists in Order Book, same day Buy/Sell not allowed")]
        StaffReverseOrder = 100083,

        [Description("Only square off order is allowed in this segment")]
        AllowOnlySqOffNotAllowed = 100084,

        [Description("scripwise Buy/Sell value limit exceeded. Get in touch with Your cse desk for clarification")]
        PerClientAmnt = 100085,

        [Description("scripwise Buy/Sell quantity limit exceeded. Get in touch with Your cse desk for clarification")]
        PerClientQty = 100086,

        /// <summary>
        /// A generic fallback message. Unlike most entries, it gives the user no guidance on what
        /// to change.
        /// </summary>
        [Description("INTERNAL ERROR")]
        InternalValidationFail = 100087,

        [Description("You are not authorised to access from Exe;Only Api Access available")]
        ApiValidation = 100088,

        [Description("Invalid combination of ScripCode and ScripName.")]
        InValidCombinationOfScrip = 100089,

        [Description("Scrip Is Suspended by Exchange.")]
        ScripSuspendedByExchange = 100090,

        [Description("Cancelled By Exchange")]
        ExchangeCancellation = 100091,

        [Description("scripwise Buy/Sell value/quantity limit exceeded. Get in touch with Your cse desk for clarification")]
        PerClientAmntAndQty = 100092,

        [Description("Cumulative Pending Order Amount Exceeded")]
        CumulativeAmountExceed = 100093,

        [Description("GTD Orders is blocked for this Segment at global level")]
        GTDRightsNotAvailableAtGlobal = 100094,

        [Description("GTD Orders not allowed for this Instrument")]
        CustomGTDNotAllowed = 100095,

        /// <summary>
        /// The 30-calendar-day limit for cash and the expiry limit for futures are stated only in
        /// the message text.
        /// </summary>
        [Description("GTD Orders not Allowed for more than 30 Calendar Days for Cash and not more than expiry for Futures")]
        GTDOrderMaxDays = 100096,

        [Description("GTD Orders not allowed other than Limit order")]
        GTDOrderLimittype = 100097,

        [Description("GTD Orders not allowed for this product")]
        GTDOrderProducttype = 100098,

        [Description("Invalid Combination of GTD Orders and Disclosed Quantity")]
        GTDOrderDiscQty = 100099,

        [Description("Trading session has stopped for the selected scrip")]
        McxScripGroupHalt = 100100,

        [Description("Future scrips are blocked for this Segment ")]
        FutureScripsBlocked = 100101,

        [Description("Option scrips are blocked for this Segment ")]
        OptionScripsBlocked = 100102,

        [Description("Incorrect order quantity. Order Quantity Entered Needs To Be Greater than Zero")]
        IncorrectOrderQuantity = 100103, 

        [Description("Absolute Qty exceeded")]
        AbsoluteQtyExceeded = 100104, 

        /// <summary>
        /// The SLBM reasons from here on cover same-day conflicts between lending and borrowing,
        /// and whether recall or repay is permitted against an existing record.
        /// </summary>
        [Description("SLBM Lend Record Present for same day, Borrow not allowed")]
        SLBMBorrowNotAllowedOnSameDay = 100105,
 
        [Description("SLBM Borrow Record Present For Same Day, Lend Not Allowed, ")]
        SLBMLendingNotAllowedOnSameDay = 100106,
 
        [Description("SLBM Recall not allowed")]
        SLBMRecallNotAllowed = 100107,
 
        [Description("SLBM Repay not allowed")]
        SLBMRepayNotAllowed = 100108,
 
        [Description("SLBM Recall/Repay not allowed on same day of lending/borrowing")]
        SLBMRecallRepayNotAllowedOnSameDay = 100109,
 
        [Description("SLBM Holding Exceeded, Lending not allowed")]
        SLBMHoldingNotPresent = 100110,
 
        [Description("SLBM Borrow/Lend not present,Recall/Repay not allowed")]
        SLBMRecallRepayNotAllowed = 100111,
 
        [Description("SLBM Invalid Order Placed")]
        SLBMInvalidOrderPlaced = 100112,

        /// <summary>
        /// Reasons from here are still distinguished only by their explicit values. Anything
        /// persisting these codes must store the exact integer written on each member.
        /// </summary>
        [Description("Sell From DP does not accept Buy Order")]
        SellFromDPInvalidBuyOrder = 1000113,
 
        [Description("Your credit limit is exausted, Pl coordinate with RMS")]
        CreditLimitExausted = 1000114,
 
        [Description("Exposure percent Not Set, Please check with RMS")]
        FOExposureNotSet = 1000115,
 
        [Description("Buy Option Plus is disabled for the day")]
        ExpiryPlusDisabled = 1000116,
 
        [Description("The Price is out of the current execution range.")]
        TradeExecutionRange = 1000117,
 
        /// <summary>
        /// The message states the rule that quantity must divide evenly by the lot size; with a lot
        /// size of 50, for example, 100 passes and 120 does not.
        /// </summary>
        [Description("Quantity should be a multiple of Lotsize.")]
        OrderQtyNotMultipleOfLotSize = 1000118,
 
        [Description("Incorrect GTD GoodTillDate Value.")]
        IncorrectGTDGoodTillDate = 1000119,
 
        [Description("T2T instrument not allowed in BTST buy order")]
        BTSTInvalidBuyOrder = 1000120,
 
        [Description("Long Buying Not Allowed in requested product")]
        LongBuyingNotAllowed = 1000121,
 
        [Description("NRI Client Order, CP Code not found. Get Intouch With Your CSE Desk For Clarification")]
        NriClientOrderCPCodeError = 1000122,
 
        [Description("Order place in Ban Scrip, only squareoff allowed. Get Intouch With Your CSE Desk For Clarification")]
        BanScripSquareoffViolation = 1000123,
 
        [Description("You have entered wrong product type .Plese enter valid product type.")]
        WrongProductType = 1000124,
 
        [Description("Short-sell using Normal product isn't allowed before 15 mins of the market close")]
        NormalShortSellNotAllowed = 1000125,
 
        [Description("Roll over quantity exceeds client's position.Order can't be accepted")]
        AgeingClientOrderValueExceedsPosition = 1000126,
 
        /// <summary>
        /// Value is set explicitly like every other member, so its place between neighbours carries
        /// no meaning. Only the number is matched.
        /// </summary>
        [Description("Insufficient Quantity, Rollover can not be done!")]
        SLBMRollOverInsufficientQty = 100127,
 
        [Description("Traded Qty Mismatch. Please refresh and retry")]
        TradedQtyMismatch = 1000128,
 
        [Description("Maximum allowable limit in the scrip under this product has breached. No further exposure is allowed. You can place order in other products.")]
        ValuePlusPerClientAmt = 1000129,
 
        /// <summary>
        /// The display text is used as written, including its leading spaces, whenever the
        /// description is shown.
        /// </summary>
        [Description("   Margin required post square off is less than your available margin.")]
        MarginNotAvailableUnhedgeException = 1000130,
 
        [Description("Squareoff not allowed in case of ageing client")]
        AgeingSquareoffnotAllowed = 1000131,
 
        [Description("MTF Sell not allowed.")]
        MTFSellNotAllowed = 1000132,
 
        [Description("T2T instrument not allowed in MTF!")]
        T2TNotAllowedMTF = 1000133,
 
        [Description("Only Cash segment allowed in MTF Product!")]
        ProductConversionMTFFOError = 1000134,
 
        [Description("Sell Position cannot be converted in MTF!")]
        ProductConversionMTFSellError = 1000135,
 
        [Description("Sell not Allowed for NONPOA, Use EDIS Option to Mark for Sell or Contact CSE Desk!")]
        NonPOAMTFSellError = 1000136,
 
        [Description("Product converssion failed. Free quantity not available!")]
        ProductConversionMTFQtyError = 1000137,
 
        [Description("GTD Orders are not allowed other than Limit or StopLoss")]
        GTDOrderStopLossLimitType = 1000138,
 
        /// <summary>
        /// Last internal reason code. New reasons need a value that no existing member already
        /// uses; a duplicate would make both names resolve to one value.
        /// </summary>
        [Description("Sufficient Cash margin ratio is not available")]
        CashClientMarginError = 1000139,

        #endregion
    }
    /// <summary>
    /// Error codes keyed by the numbers written on each member, each with a short Description. The
    /// values are sparse: 1, 5, 7, 11, 16, 99, 100 to 105, 152, 200, 210, 211, and 10000 to 10006
    /// without 10003. They therefore cannot be used as array indexes, and Enum.IsDefined is the way
    /// to tell whether a received integer has a member.
    /// </summary>
    public enum tyeBseETIErrorCodes
    {
        #region BSEBolt Error Codes
        [Description("Required Tag Missing")]
        ErrorCodes_ReqTagMissing = 1,
        [Description("Value Is Incorrect")]
        ErrorCodes_ValueIsIncorrect = 5,
        [Description("Decryption Problem")]
        ErrorCodes_DecryptionProblem = 7,
        [Description("Invalid Message ID")]
        ErrorCodes_InvalidMsgID = 11,
        [Description("Incorrect Number In Group Count")]
        ErrorCodes_IncorrectNuminGroupCount = 16,
        /// <summary>
        /// The catch-all "Other" code, 99, sits between the small tag and message codes and the
        /// 100-range service codes.
        /// </summary>
        [Description("Other")]
        ErrorCodes_Other = 99,
        [Description("Throttle Limit Exceeded")]
        ErrorCodes_ThrottleLimitExceeded = 100,
        [Description("Exposure Limit Exceeded")]
        ErrorCodes_ExposureLimitExceeded = 101,
        [Description("Service Temporarily Not Available")]
        ErrorCodes_ServiceTempNotAvailable = 102,
        [Description("Service Not Available")]
        ErrorCodes_ServiceNotAvailable = 103,
        [Description("Result Of Transaction Unknown")]
        ErrorCodes_TransactionResultUnknown = 104,
        [Description("Outbound Conversion Error")]
        ErrorCodes_OutboundConversionError = 105,
        [Description("Heartbeat Violation")]
        ErrorCodes_HeartbeatViolation = 152,
        [Description("Internal Technical Error")]
        ErrorCodes_InternalTechError = 200,
        [Description("Validation Error")]
        ErrorCodes_ValidationError = 210,
        [Description("User Already Logged In")]
        ErrorCodes_UserAlreadyLogin = 211,
        /// <summary>
        /// The order-level codes start at 10000. Casting 10003 to this type gives an unnamed value
        /// whose ToString is "10003", because no member covers it.
        /// </summary>
        [Description("Order Not Found")]
        ErrorCodes_OrderNotFound = 10000,
        [Description("Price Not Reasonable")]
        ErrorCodes_PriceNotReasonable = 10001,
        [Description("Client Order ID Not Unique")]
        ErrorCodes_ClientOrderIDNotUnique = 10002,
        [Description("BU Book Order Limit Exceeded")]
        ErrorCodes_BUBookOrderLimitExceeded = 10004,
        [Description("Session Book Order Limit Exceeded")]
        ErrorCodes_SessionBookOrderLimitExceeded = 10005,
        /// <summary>
        /// Last member; it has no trailing comma. Adding a member after it needs a comma placed
        /// here first.
        /// </summary>
        [Description("Activity Timestamp Not Matched")]
        ErrorCodes_ActivityTimestampNotMatched = 10006
        #endregion
    }

    /// <summary>
    /// Margin calculation choices whose values are the character codes of single letters. A value
    /// cast back to char returns the letter, so (char)tyeByPassSpan.InitialMargin is 'N', and an
    /// incoming letter can be cast through int to the member.
    /// </summary>
    public enum tyeByPassSpan
    {
        InitialMargin = (int)'N', //78,
        /// <summary>
        /// 'B' is 66, as the trailing comment records. Each member's number equals its letter's
        /// code.
        /// </summary>
        CalculateBoth = (int)'B', //66,
        ExposureMargin = (int)'E', //69,
        SpanPlusAdditionalMargin = (int)'P', //80,
        BothPlusAdditionalMargin = (int)'O', //79,
        /// <summary>
        /// 'Y' is 89. An unlisted letter such as 'Z' still casts to this type but matches no
        /// member.
        /// </summary>
        BypassDIMM = (int)'Y'// 89
    }

    /// <summary>
    /// Only the first member has an explicit value, so the rest number upward by one:
    /// CheckSegmentRule 0, CheckSuspensionRule 1, CheckExchangeRule 2, CheckAllowedMarket 3,
    /// CheckAllowOnlySqOff 4. Inserting a member mid-list would renumber everything after it.
    /// </summary>
    public enum tyeCheckRulesTypes
    {
        CheckSegmentRule = 0,
        CheckSuspensionRule,
        CheckExchangeRule,
        CheckAllowedMarket,
        /// <summary>
        /// Implicitly 4, one more than CheckAllowedMarket.
        /// </summary>
        CheckAllowOnlySqOff
    }


    /// <summary>
    /// Packet kinds are distinct powers of two, so several can be combined into one integer with
    /// bitwise OR and tested with AND. For example, Order | Trade is 0x08 + 0x10 = 0x18, or 24. The
    /// enum lacks a [Flags] attribute, so ToString on such a combination returns "24" rather than a
    /// list of names.
    /// </summary>
    public enum tyeDBwriterPacket
    {
        Member = 0x01,
        Instrument = 0x02,
        MemberInstrument = 0x04,
        Order = 0x08,
        Trade = 0x10,
        Membersymbol = 0x20,
        MemberDPHolding = 0x40,
        /// <summary>
        /// 0x80 is 128. The next kind, 0x100, moves to the ninth bit, so the values no longer fit
        /// in one byte from here on.
        /// </summary>
        SpanExposurePercent = 0x80,
        ProductConversion = 0x100,
        /// <summary>
        /// 0x200 is 512, the highest bit used. All ten kinds OR'd together give 0x3FF, or 1023, so
        /// a new kind must take 0x400 to keep the bits separate.
        /// </summary>
        M2MUpdate = 0x200
    }

    /// <summary>
    /// Exchanges and segments, each with a display label. BOTH and NONE sit at -2 and -1, apart
    /// from the real entries that start at 0 and rise by one implicitly.
    /// </summary>
    public enum tyeExchange
    {
        /// <summary>
        /// The negative value keeps BOTH out of the 0-based run, so a range check such as value
        /// &gt;= 0 excludes both BOTH and NONE.
        /// </summary>
        [Description("BOTH")]
        BOTH = -2,
        [Description("NONE")]
        NONE = -1,
        [Description("NSE")]
        NSE = 0,
        /// <summary>
        /// BSE is implicitly 1, following NSE at 0. The later entries continue upward, so the order
        /// of these lines fixes every stored exchange number.
        /// </summary>
        [Description("BSE")]
        BSE,
        [Description("NSE FnO")]
        NSEFO,
        [Description("NSE CD")]
        NSECD,
        [Description("MCX SXCD")]
        MCXSXCD,
        [Description("NCDEX")]
        NCDEX,
        [Description("MCX")]
        MCX,
        [Description("NSE CO")]
        NSECO,
        [Description("BSE CO")]
        BSECO,
        /// <summary>
        /// Implicitly 9, after BSECO at 8. Inserting a new exchange above this line would shift
        /// this value and every one after it.
        /// </summary>
        [Description("BSE FnO")]
        BSEFO,
        [Description("BSE CD")]
        BSECD,
        /// <summary>
        /// NSESLB is implicitly 11, the highest value. Appending new exchanges after it is the only
        /// way to avoid renumbering existing ones.
        /// </summary>
        [Description("NSE SLB")]
        NSESLB
    }
}
