/*
 * Maps numeric exchange error codes to readable messages, and defines the small enums that
 * describe order life, order status, order units, product flags, product types and user roles.
 * Each error member carries its code as an explicit constant. Its message sits in a
 * DescriptionAttribute, which can only be read by reflection on the enum field, not from the
 * numeric value. The enums are independent of each other, and only some of them give explicit
 * values, so their defaults and numeric ranges differ as noted on each.
 */
using System.ComponentModel;
using System.Linq;
using System.Media;

using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Networking;

namespace APILibrary
{
    #region enums

    /// <summary>
    /// Members are keyed by explicit code, not by position, and declaration order is not ascending
    /// (16197 comes after 16426, and 16015 after 16534), so nothing may rely on member order. Codes
    /// run from 16000 to 17142. Casting an int that matches no member still gives a
    /// tyeNSESLBErrorCodes value, but one with no name and no Description; Enum.IsDefined tells the
    /// two cases apart.
    /// </summary>
    public enum tyeNSESLBErrorCodes
    {
        /// <summary>
        /// Codes 16000 to 16007 cover market availability, transaction codes and sign-on; 16000 is
        /// the lowest value in the table.
        /// </summary>
        [Description("The trading system is not available for trading.")]
        ErrMarketNotOpen = 16000,
        /// <summary>
        /// Shares its Description text with ErrBadTransactionCode (16003), so the message alone
        /// cannot tell 16001 from 16003; keep the numeric code alongside the text.
        /// </summary>
        [Description("Erroneous transaction code received.")]
        ErrInvalidBranchTransactionCode = 16001,
        [Description("Erroneous transaction code received.")]
        ErrBadTransactionCode = 16003,
        [Description("User already signed on.")]
        ErrUserAlreadySignedOn = 16004,
        [Description("Invalid Box/User sign-on, Please try again.")]
        ErrInvalidSignon = 16006,
        [Description("Signing on to the trading system is restricted. Please try later on.")]
        ErrSignonNotPossible = 16007,
        [Description("Invalid symbol/series.")]
        ErrInvalidSymbol = 16012,
        [Description("Security is unavailable for trading at this time. Please try later.")]
        ErrSecurityNotAvailable = 16035,
        [Description("Trading Member does not exist in the system.")]
        ErrInvalidBrokerOrBranch = 16041,
        [Description("Dealer does not exist in the system.")]
        ErrUserNotFound = 16042,
        [Description("Your password has expired, must be changed.")]
        ErrPasswordHasExpired = 16053,
        [Description("Branch does not exist in the system.")]
        ErrInvalidBranch = 16054,
        [Description("Program error.")]
        ErrProgramError = 16056,
        /// <summary>
        /// 16098 and 16099 differ only by side, buyer versus seller, as their texts show.
        /// </summary>
        [Description("Invalid trader ID for buyer.")]
        ErrInvalidBuyerUserId = 16098,
        [Description("Invalid trader ID for seller.")]
        ErrInvalidSellerUserId = 16099,
        [Description("Your system version has not been updated.")]
        ErrInvalidSystemVersion = 16100,
        [Description("System could not complete your transaction - ADMIN notified.")]
        ErrSystemError = 16104,
        [Description("System not able to complete your request. Please try again.")]
        ErrCantCompleteYourRequest = 16123,
        [Description("This Dealer is disabled. Please call the Exchange.")]
        ErrUserIsDisabled = 16134,
        [Description("Invalid Dealer ID entered.")]
        ErrInvalidUserId = 16148,
        [Description("Invalid Trader ID entered.")]
        ErrInvalidTraderId = 16154,
        [Description("Order priced ATO cannot be entered when a security is open.")]
        ErrAtoInOpen = 16169,
        [Description("Trade modification with different quantities is received.")]
        ErrTradeModDiffVol = 16251,
        [Description("Does not exist.")]
        ErrNotFound = 16273,
        /// <summary>
        /// 16278 to 16285 report market and security state (closed, not admitted, matured,
        /// expelled), then quantity against issued capital, tick-size, day price range and broker
        /// activity checks.
        /// </summary>
        [Description("The markets have not been opened for trading.")]
        ErrMarketsClosed = 16278,
        [Description("The security has not yet been admitted for trading.")]
        ErrSecurityNotAdmitted = 16279,
        [Description("The security has matured.")]
        ErrSecurityMatured = 16280,
        [Description("The security has been expelled.")]
        ErrSecurityExpelled = 16281,
        [Description("The order quantity is greater than the issued capital.")]
        ErrQuantityExceedsIssuedCapital = 16282,
        [Description("The order price is not multiple of the tick size.")]
        ErrPriceNotMultTickSize = 16283,
        [Description("The order price is out of the day’s price range.")]
        ErrPriceExceedsDayMinMax = 16284,
        [Description("The broker is not active.")]
        ErrBrokerNotActive = 16285,
        /// <summary>
        /// 16303 to 16314 relate to auctions and freezes; several use an Oe prefix instead of Err,
        /// so the prefix does not mark a category.
        /// </summary>
        [Description("Request denied. Pending auctions.")]
        OeAuctionPending = 16303,
        [Description("The order is canceled due to quantity freeze.")]
        ErrQuantityFreezeCancelled = 16307,
        [Description("The order is canceled due to price freeze.")]
        ErrPriceFreezeCancelled = 16308,
        [Description("The Solicitor period for the Auction is over.")]
        ErrSolicitorPeriodOver = 16311,
        [Description("The Competitor period for the Auction is over.")]
        ErrCompetitiorPeriodOver = 16312,
        [Description("The Auction period will cross Market Close time.")]
        OeAucPeriodGreater = 16313,
        [Description("The Auction cannot be cancelled.")]
        OeAucNotCan = 16314,
        /// <summary>
        /// 16315 to 16328 validate trigger price, MF, AON, disclosed quantity and lot multiples. By
        /// their texts, MF must not exceed disclosed quantity, and disclosed quantity must not
        /// exceed original quantity; for example, an order of 100 with disclosed 150 matches 16324.
        /// </summary>
        [Description("The limit price is worse than the trigger price.")]
        ErrLimitWorseTrigger = 16315,
        [Description("The trigger price is not a multiple of tick size.")]
        ErrTrgPriceNotMultTickSize = 16316,
        [Description("AON attribute not allowed.")]
        ErrNoAonInLimits = 16317,
        [Description("MF attribute not allowed.")]
        ErrNoMfInLimits = 16318,
        [Description("AON attribute not allowed at security level.")]
        ErrNoAonInSecurity = 16319,
        [Description("MF attribute not allowed at security level.")]
        ErrNoMfInSecurity = 16320,
        [Description("MF quantity is greater than Disclosed quantity.")]
        ErrMfExceedsDq = 16321,
        [Description("MF quantity is not a multiple of regular lot.")]
        ErrMfNotMultBoardLot = 16322,
        [Description("MF quantity is greater than Original quantity.")]
        ErrMfExceedsOriginalQuantity = 16323,
        [Description("Disclosed quantity is greater than Original quantity.")]
        ErrDqExceedsOriginalQuantity = 16324,
        [Description("Disclosed quantity is not a multiple of regular lot.")]
        ErrDqNotMultBoardLot = 16325,
        [Description("GTD is greater than that specified at System.")]
        ErrGtdExceedsLimit = 16326,
        [Description("Quantity is greater than Regular lot size.")]
        OeQuantityGeraterRl = 16327,
        [Description("Quantity is not a multiple of regular lot.")]
        ErrQuantityNotMultBoardLot = 16328,
        [Description("Trading Member not permitted in the market.")]
        ErrBrokerNotPermittedInMkt = 16329,
        [Description("Security is suspended.")]
        ErrSecurityIsSuspended = 16330,
        [Description("Remaining passive order has to be cancelled.")]
        CxlRemainActiveOrder = 16332,
        [Description("Branch Order Value Limit is exceeded.")]
        ErrBranchLimitExceeded = 16333,
        [Description("The order to be cancelled has changed.")]
        OeOrdCanChanged = 16343,
        [Description("The order cannot be cancelled.")]
        OeOrdCannotCancel = 16344,
        [Description("Initiator order cannot be cancelled.")]
        OeInitOrdCancel = 16345,
        [Description("Order cannot be modified.")]
        OeOrdCannotModify = 16346,
        [Description("Trading is not allowed in this market.")]
        ErrTradingNotAllowed = 16348,
        [Description("Order entered for negotiated trade is cancelled.")]
        OeNtRejected = 16357,
        [Description("New status requested should not be same as existing one.")]
        ChgStExists = 16363,
        [Description("The security status is preopen.")]
        OeSecurityInPreopen = 16369,
        [Description("Order entry not allowed for user as it is of inquiry type.")]
        ErrUserTypeInquiry = 16372,
        [Description("The broker is not allowed to enter soliciting orders.")]
        ErrSolicitionNotAllowed = 16379,
        [Description("Trading in this auction is finished.")]
        ErrAuctionFinished = 16383,
        [Description("Security is not allowed to trade in this market.")]
        ErrNoTradingInSecurity = 16387,
        [Description("Turnover limit not provided. Please contact Exchange.")]
        ErrTurnoverLimitNotSet = 16392,
        /// <summary>
        /// 16400 to 16426 are mostly rejections of fields in the order message itself, such as a
        /// book type outside 1 to 7, the pro-client value, the buy/sell indicator and the message
        /// length.
        /// </summary>
        [Description("DQ has exceeded limit set in control.")]
        ErrDqExceedsLimit = 16400,
        [Description("You are trying to sign on from a different location. Sign on is not allowed.")]
        ErrWrongLoginAddress = 16403,
        [Description("Order is cancelled due to freeze admin suspension.")]
        ErrAdminSuspCancelled = 16404,
        [Description("Pro-client can be either Pro or Client only.")]
        ErrInvalidProClient = 16411,
        [Description("New volume should be less than the traded volume.")]
        ErrInvalidNewVolume = 16412,
        [Description("Requested by can be BUY or SELL or BOTH.")]
        ErrInvalidBuySell = 16413,
        [Description("Invalid combination of book type and instructions (order_type).")]
        ErrInvalidInst = 16414,
        [Description("Invalid combination of MF / AON / Disclosed Volume.")]
        ErrInvalidOrderParam = 16415,
        [Description("Invalid counter broker Id.")]
        ErrInvalidCpId = 16416,
        [Description("Number of NNF requests exceeded.")]
        ErrNnfReqExceeded = 16417,
        [Description("Order entered has invalid data.")]
        ErrInvalidOrder = 16418,
        [Description("Cancelled trade cancel request.")]
        ErrCxledTradeCxlReq = 16419,
        [Description("Alpha char must be the same as first two chars of symbol.")]
        ErrInvalidAlphaChar = 16420,
        [Description("Only control can initiate auctions, not trader.")]
        ErrTraderCantInitAuction = 16421,
        [Description("Book type should be between 1(RL) and 7(AU).")]
        ErrInvalidBookType = 16422,
        [Description("Invalid trigger price entered.")]
        ErrInvalidTriggerPrice = 16423,
        [Description("Message length is invalid.")]
        ErrInvalidMsgLength = 16424,
        [Description("Participant does not exist.")]
        ErrInvalidParticipant = 16425,
        [Description("Participant and volume cannot be changed simultaneously.")]
        ErrParticipantAndVolumeChanged = 16426,
        /// <summary>
        /// From here the members are not in numeric order: 16197, then the preopen restrictions
        /// 16441 before 16439 and 16440.
        /// </summary>
        [Description("Order Entry or Modification not allowed in preopen.")]
        OrdNotAllowedInPreopen = 16197,
        [Description("ST Orders are not allowed in preopen.")]
        StNotAllowedInPreopen = 16441,
        [Description("DQ Orders are not allowed in preopen.")]
        DqNotAllowedInPreopen = 16439,
        [Description("Order Entry is not allowed in preopen for the series.")]
        SeriesNotAllowedInPreopen = 16440,
        [Description("Cancelled the trade modify request.")]
        CxldTradeModRequest = 16252,
        [Description("Invalid price in the price field.")]
        InvalidPrice = 16247,
        /// <summary>
        /// Has the same value as ErrNnfReqExceeded, 16417, so the two compare equal, and converting
        /// 16417 back to a name or Description gives only one of the two texts.
        /// </summary>
        [Description("Number of NNF requests within a given time has exceeded.")]
        NnfRequestsExceeded = 16417,
        [Description("Invalid auction inquiry request.")]
        InvalidAuctionInquiry = 16430,
        [Description("No buyback running for that sercurity.")]
        NoBuyBackRunning = 16534,
        [Description("Invalid trade cancel request.")]
        NotYourFill = 16015,
        [Description("Modified/Cancelled order not found")]
        OrderNotFound = 16060,
        [Description("Account number is mandatory in Account field")]
        AccountMandatory = 16450,
        [Description("AON volume not enough")]
        AonVolumeNotEnough = 16310,
        /// <summary>
        /// 16530, 16531, 16436 and 16442 are value-limit rejections: buy side, sell side, a general
        /// limit, and a single order above the user's limit.
        /// </summary>
        [Description("Users buy order value limit has exceeded.")]
        BuyOrderValueLimitExceeded = 16530,
        [Description("The order value limit for the sell quantity has exceeded its limit")]
        SellOrderValueLimitExceeded = 16531,
        [Description("Invalid Account in the Account field")]
        InvalidAccount = 16431,
        [Description("The current placed order’s value is more than users order value limit")]
        OrderValueExceedsOrderValueLimit = 16442,
        [Description("Only board lot market orders are allowed")]
        OeBlMktOrdersInClosing = 16473,
        /// <summary>
        /// 16483 is declared before 16482; suspension of the participant and suspension of the
        /// security cancel orders under separate codes.
        /// </summary>
        [Description("The order has been cancelled as participant has been suspended")]
        OrderCanceledDueToParticipantSuspension = 16483,
        [Description("The order has been cancelled as security has been suspended")]
        OrderCanceledDueToSecuritySuspension = 16482,
        [Description("The order value limit has exceeded")]
        OrderValueLimitExceeded = 16436,
        [Description("The Negotiated trades cannot be cancelled")]
        CannotCancelNegotiatedTrades = 16395,
        /// <summary>
        /// 16535 and 16536 report a system-side rejection of a remaining quantity or of a quick
        /// cancel; the 16536 text asks for the request to be retried.
        /// </summary>
        [Description("Order partially rejected. Remaining order quantity specified rejected due to system error.")]
        PartialOrderRejected = 16535,
        [Description("Quick Cancel request rejected due to system error. Retry Quick Cancel Request")]
        QuickCxlRejected = 16536,
        /// <summary>
        /// 16567 to 16571 apply to close-out handling, including recall or repay orders that go
        /// into freeze.
        /// </summary>
        [Description("This error code will be returned when a Recall/Repay order goes into freeze (i.e. order price is out of operating range).")]
        ErrFrzRejectForCloseout = 16567,
        [Description("This error code is returned when a Close out order entry is not allowed.")]
        ErrCloseoutNotAllowed = 16568,
        [Description("This error code is returned when a Close out order is rejected by the system.")]
        ErrCloseoutOrderReject = 16569,
        [Description("This error code will be returned when a user under a broker in ‘Close out’ state tries to modifyl Trade.")]
        ErrCloseoutTrdmodReject = 16571,
        /// <summary>
        /// 17015 to 17024 cover recall, repay and rollover rejections and debarred accounts; the
        /// two insufficient-position cases for recall and repay use lower codes, 16407 and 16408.
        /// </summary>
        [Description("This error code will be returned when recall orders are not allowed for the security")]
        RecallOrderRejected = 17015,
        [Description("This error code will be returned when repay orders are not allowed for the security")]
        RepayOrderRejected = 17016,
        [Description("Recall and repay orders are not allowed in SLBM.")]
        RecallAndRepayOrdersNotAllowed = 17017,
        [Description("Recall order rejected by system.")]
        RecallOrderRejectedByTheSystem = 17019,
        [Description("Repay order rejected by system.")]
        RepayOrderRejectedByTheSystem = 17020,
        [Description("Recall order rejected due to insufficient positions.")]
        RecallRejectDueToInsufficientPosition = 16407,
        [Description("Repay order rejected due to insufficient positions.")]
        RepayRejectDueToInsufficientPosition = 16408,
        [Description("Rollover order rejected due to insufficient Position.")]
        RolloverOrderRejectedDueToInsufficientPosition = 17022,
        [Description("Rollover order rejected by system.")]
        RolloverOrderRejectedBySystem = 17023,
        [Description("The Account is Debarred by Exchange.")]
        TheAccountIsDebarredByExchange = 17024,
        /// <summary>
        /// Carries the same text as ErrInvalidMsgLength (16424) under a different code.
        /// </summary>
        [Description("Message length is invalid.")]
        InvalidMsgLength = 16573,
        /// <summary>
        /// 17101 to 17142 concern the connection and box layer (heartbeat, box id, sequence
        /// numbers, box rate, logins per box) rather than order content; 17142 is the highest value
        /// in the table.
        /// </summary>
        [Description("Heart Beat not received")]
        ErrHeartbeatNotReceived = 17102,
        [Description("Invalid Box Id")]
        ErrInvalidBoxId = 17104,
        [Description("Sequence number mismatch found")]
        ErrSeqNumMismatch = 17105,
        [Description("Box Rate has been exceeded by the Member")]
        ErrorNetBoxRateExceeded = 17106,
        [Description("The packet has invalid transaction code")]
        ErrorInvalidPacket = 17101,
        [Description("Maximum user login allowed per box has been excceded")]
        ErrMaxUsrLoginExceeded = 17142
    }

    /// <summary>
    /// Each member's Description holds its display text. Values run 0 to 3, so a default
    /// tyeOrderLife is the member whose text is DAY.
    /// </summary>
    public enum tyeOrderLife
    {
        [Description("DAY")]
        D = 0,
        [Description("IOC")]
        I = 1,
        [Description("GTD")]
        G = 2,
        [Description("GTC")]
        C = 3
    }

    /// <summary>
    /// Values are implicit, from 0 for Unknown to 8 for Freezed, so a new or default status is
    /// Unknown. Inserting a member in the middle shifts every later value.
    /// </summary>
    public enum tyeOrderStatus
    {
        Unknown,
        Sent,
        Confirm,
        Cancel,
        Partial,
        Traded,
        Rejected,
        Error,
        Freezed
    }

    /// <summary>
    /// Lot is 0 and Qty is 1, so a default value is Lot.
    /// </summary>
    public enum tyeOrderUnit
    {
        Lot,
        Qty
    }

    /// <summary>
    /// All values are explicit and none is 0, so default(tyeProductFlag) matches no member; None
    /// has to be set explicitly as 32.
    /// </summary>
    public enum tyeProductFlag
    {
        None = 32,
        Recall = 88,
        Repay = 89
    }

    /// <summary>
    /// Apart from ALL, each value is a distinct power of two, declared out of order with 512, 256
    /// and 128 last. ALL is -1, which in two's complement has every bit set. There is no Flags
    /// attribute, and 0 matches no member, so a default tyeProductType has no name.
    /// </summary>
    public enum tyeProductType
    {
        [Description("ALL")]
        ALL = -1,
        [Description("NORMAL")]
        Normal = 1,
        [Description("DELIVERY")]
        Delivery = 2,
        [Description("SELLFROMDP")]
        SellFromDP = 4,
        [Description("MARGINPLUS")]
        MarginPlus = 8,
        [Description("VALUEPLUS")]
        ValuePlus = 16,
        [Description("OPTIONPLUS")]
        OptionPlus = 64,
        [Description("AGEING")]
        Ageing = 512,
        [Description("BTST")]
        BTST = 256,
        [Description("MTF")]
        MTF = 128
    }

    /// <summary>
    /// Implicit values: Client is 0, Delear is 1 and CallNTrade is 2, so the default is Client.
    /// </summary>
    public enum tyeRoleType
    {
        Client,
        Delear,
        CallNTrade
    }
    #endregion
}
