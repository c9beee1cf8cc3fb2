/*
 * Maps the numeric failure codes that a transaction reply can carry to named constants. Each
 * constant has a DescriptionAttribute that holds readable text for that code. The enum uses the
 * default int underlying type, and every member sets its value explicitly. A received integer
 * therefore converts with a plain cast, and reordering or inserting members never shifts existing
 * numbers. The values are distinct and ascend from 16000 to 17177 with gaps. Reflection reads the
 * text from the member's field through System.ComponentModel's DescriptionAttribute.
 */
using System;
using System.ComponentModel;

namespace APILibrary
{
    /// <summary>
    /// Specifies error codes that may be set when a transaction failed.
    /// </summary> 
    public enum tyeNSEErrorCodes
    {
        /// <summary>
        /// This is the lowest value in the set, and the numbering is not contiguous. Casting 16002
        /// gives an unnamed value: its ToString returns "16002", Enum.IsDefined returns false, and
        /// no field exists to carry a Description. A text lookup must handle that case instead of
        /// assuming every received code has a member.
        /// </summary>
        [Description("The trading system is not available for trading")]
        ERR_MARKET_NOT_OPEN = 16000,
        [Description("Invalid User Type")]
        ERR_INVALID_USER_TYPE = 16001,
        [Description("Erroneous transaction code received.")]
        ERR_BAD_TRANSACTION_CODE = 16003,
        [Description("User already signed on.")]
        ERR_USER_ALREADY_SIGNED_ON = 16004,
        /// <summary>
        /// Sign-on failures sit at non-adjacent values (16004, 16006, 16007, 16053 and 16403). Code
        /// that classifies failures by kind cannot test numeric ranges and has to match the named
        /// members.
        /// </summary>
        [Description("Invalid sign-on, Please try again.")]
        ERR_INVALID_SIGNON = 16006,
        [Description("Signing on to the trading system is restricted. Please try later on.")]
        ERR_SIGNON_NOT_POSSIBLE = 16007,
        [Description("Invalid symbol/series.")]
        ERR_INVALID_SYMBOL = 16012,
        /// <summary>
        /// The member name and the Description text are independent of each other. ToString yields
        /// "NOT_YOUR_FILL", while a description lookup yields the trade-cancel sentence. Renaming
        /// the member changes the first and leaves the second as it is.
        /// </summary>
        [Description("Invalid trade cancel request.")]
        NOT_YOUR_FILL = 16015,
        [Description("Security is unavailable for trading at this time. Please try later.")]
        ERR_SECURITY_NOT_AVAILABLE = 16035,
        [Description("Trading Member does not exist in the system.")]
        ERR_INVALID_BROKER_OR_BRANCH = 16041,
        [Description("Dealer does not exist in the system.")]
        ERR_USER_NOT_FOUND = 16042,
        [Description("When Preopen trade cancel request is rejected")]
        FUNCTION_NOT_AVAILABLE = 16052,
        [Description("Your Password Expired. Kindly Change The Password")]
        ERR_PASSWORD_HAS_EXPIRED = 16053,
        [Description("Branch does not exist in the system.")]
        ERR_INVALID_BRANCH = 16054,
        [Description("Oops! Internal System Failure, Please Try Again")]
        ERR_PROGRAM_ERROR = 16056,
        /// <summary>
        /// ORDER_NOT_FOUND (16060) and ERR_NOT_FOUND (16273) are separate values with different
        /// texts. A handler that matches one does not catch the other.
        /// </summary>
        [Description("Modified/Cancelled order not found")]
        ORDER_NOT_FOUND = 16060,
        [Description("Invalid trader ID for buyer.")]
        ERR_INVALID_BUYER_USER_ID = 16098,
        [Description("Invalid trader ID for seller.")]
        ERR_INVALID_SELLER_USER_ID = 16099,
        [Description("System could not complete your transaction - ADMIN notified.")]
        ERR_SYSTEM_ERROR = 16104,
        [Description("Order Modification/ Cancellation rejected by the system.")]
        ERR_MOD_CAN_REJECT = 16115,
        [Description("System not able to complete your request. Please try again.")]
        ERR_CANT_COMPLETE_YOUR_REQUEST = 16123,
        [Description("This Dealer is disabled. Please call the Exchange.")]
        ERR_USER_IS_DISABLED = 16134,
        [Description("Scrip Is Not Eligible To Trade in Preopening Session")]
        OE_INVALID_STOCK_STATUS = 16145,
        [Description("Invalid Dealer ID entered.")]
        ERR_INVALID_USER_ID = 16148,
        [Description("Invalid Trader ID entered.")]
        ERR_INVALID_TRADER_ID = 16154,
        [Description("Order priced ATO cannot be entered when a security is open.")]
        ERR_ATO_IN_OPEN = 16169,
        [Description("Order Entry or Modification not allowed in preopen.")]
        ORD_NOT_ALLOWED_IN_PREOPEN = 16197,
        [Description("Invalid price in the price field.")]
        INVALID_PRICE = 16247,
        [Description("Trade modification with different quantities is received.")]
        ERR_TRADE_MOD_DIFF_VOL = 16251,
        [Description("Cancelled the trade modify request.")]
        CXLD_TRADE_MOD_REQUEST = 16252,
        [Description("Record is there in master file but delete flag is set.")]
        OE_DELETED_BUT_EXISTS = 16260,
        /// <summary>
        /// This text names no subject. Shown on its own, it does not say what was not found, so
        /// callers that need context must add it themselves.
        /// </summary>
        [Description("Does not exist.")]
        ERR_NOT_FOUND = 16273,
        /// <summary>
        /// ERR_MARKET_NOT_OPEN (16000) and ERR_MARKETS_CLOSED (16278) have similar wording but are
        /// different numbers. A check for a closed market has to cover both.
        /// </summary>
        [Description("The markets have not been opened for trading.")]
        ERR_MARKETS_CLOSED = 16278,
        /// <summary>
        /// The values 16278 to 16285 form one of the few unbroken runs. For example, a cast of
        /// 16281 gives ERR_SECURITY_EXPELLED, and every integer in that span is defined.
        /// </summary>
        [Description("The security has not yet been admitted for trading.")]
        ERR_SECURITY_NOT_ADMITTED = 16279,
        [Description("The security has matured.")]
        ERR_SECURITY_MATURED = 16280,
        [Description("The security has been expelled.")]
        ERR_SECURITY_EXPELLED = 16281,
        [Description("The order quantity is greater than the issued capital.")]
        ERR_QUANTITY_EXCEEDS_ISSUED_CAPITAL = 16282,
        [Description("Incorrect Tick Size. Price Entered Needs To Be In Multiple of Tick Size")]
        ERR_PRICE_NOT_MULT_TICK_SIZE = 16283,
        /// <summary>
        /// The apostrophe here is a typographic character, not ASCII. The file's saved encoding has
        /// to keep it for the message to appear as written, and the same holds for the texts at
        /// 16442 and 16571.
        /// </summary>
        [Description("The order price is out of the day‘s price range.")]
        ERR_PRICE_EXCEEDS_DAY_MIN_MAX = 16284,
        [Description("The broker is not active.")]
        ERR_BROKER_NOT_ACTIVE = 16285,
        /// <summary>
        /// Auction-related failures use 16303 and the contiguous block 16310 to 16314, with 16383,
        /// 16421, 16425, 16426 and 16430 elsewhere. Grouping them needs an explicit list of
        /// members.
        /// </summary>
        [Description("Request denied. Pending auctions.")]
        OE_AUCTION_PENDING = 16303,
        [Description("The order is canceled due to quantity freeze.")]
        ERR_QUANTITY_FREEZE_CANCELLED = 16307,
        [Description("The order is canceled due to price freeze.")]
        ERR_PRICE_FREEZE_CANCELLED = 16308,
        [Description("AON volume not enough")]
        AON_VOLUME_NOT_ENOUGH = 16310,
        [Description("The Solicitor period for the Auction is over.")]
        ERR_SOLICITOR_PERIOD_OVER = 16311,
        [Description("The Competitor period for the Auction is over.")]
        ERR_COMPETITIOR_PERIOD_OVER = 16312,
        [Description("The Auction period will cross Market Close time.")]
        OE_AUC_PERIOD_GREATER = 16313,
        [Description("The Auction cannot be cancelled.")]
        OE_AUC_NOT_CAN = 16314,
        [Description("The limit price is worse than the trigger price.")]
        ERR_LIMIT_WORSE_TRIGGER = 16315,
        /// <summary>
        /// 16316 covers the trigger price, while 16283 covers the order price against tick size.
        /// Casting 16316 gives ERR_TRG_PRICE_NOT_MULT_TICK_SIZE, never the order-price member.
        /// </summary>
        [Description("The trigger price is not a multiple of tick size.")]
        ERR_TRG_PRICE_NOT_MULT_TICK_SIZE = 16316,
        [Description("AON attribute not allowed.")]
        ERR_NO_AON_IN_LIMITS = 16317,
        [Description("MF attribute not allowed.")]
        ERR_NO_MF_IN_LIMITS = 16318,
        [Description("AON attribute not allowed at security level.")]
        ERR_NO_AON_IN_SECURITY = 16319,
        [Description("MF attribute not allowed at security level.")]
        ERR_NO_MF_IN_SECURITY = 16320,
        /// <summary>
        /// 16321 to 16325 are consecutive checks. Each one relates MF or disclosed quantity to the
        /// disclosed quantity, the original quantity or the regular lot.
        /// </summary>
        [Description("MF quantity is greater than Disclosed quantity.")]
        ERR_MF_EXCEEDS_DQ = 16321,
        [Description("MF quantity is not a multiple of regular lot.")]
        ERR_MF_NOT_MULT_BOARD_LOT = 16322,
        [Description("MF quantity is greater than Original quantity.")]
        ERR_MF_EXCEEDS_ORIGINAL_QUANTITY = 16323,
        [Description("Disclosed quantity is greater than Original quantity.")]
        ERR_DQ_EXCEEDS_ORIGINAL_QUANTITY = 16324,
        [Description("Disclosed quantity is not a multiple of regular lot.")]
        ERR_DQ_NOT_MULT_BOARD_LOT = 16325,
        [Description("GTD is greater than that specified at System.")]
        ERR_GTD_EXCEEDS_LIMIT = 16326,
        /// <summary>
        /// 16327 (quantity above the regular lot) and 16328 (quantity not a multiple of it) are
        /// distinct codes. A reply names one specific rule, not a general lot error.
        /// </summary>
        [Description("Quantity is greater than Regular lot size.")]
        OE_QUANTITY_GERATER_RL = 16327,
        [Description("Quantity is not a multiple of regular lot.")]
        ERR_QUANTITY_NOT_MULT_BOARD_LOT = 16328,
        [Description("Trading Member not permitted in the market.")]
        ERR_BROKER_NOT_PERMITTED_IN_MKT = 16329,
        [Description("Scrip Is Suspended By The Exchange")]
        ERR_SECURITY_IS_SUSPENDED = 16330,
        /// <summary>
        /// 16331 has no member, so the run 16310 to 16330 breaks here before continuing at 16332
        /// and 16333.
        /// </summary>
        [Description("Remaining passive order has to be cancelled.")]
        CXL_REMAIN_ACTIVE_ORDER = 16332,
        [Description("Branch Order Value Limit is exceeded.")]
        ERR_BRANCH_LIMIT_EXCEEDED = 16333,
        [Description("The order to be cancelled has changed.")]
        OE_ORD_CAN_CHANGED = 16343,
        [Description("The order cannot be cancelled.")]
        OE_ORD_CANNOT_CANCEL = 16344,
        [Description("Initiator order cannot be cancelled.")]
        OE_INIT_ORD_CANCEL = 16345,
        [Description("Order cannot be modified.")]
        OE_ORD_CANNOT_MODIFY = 16346,
        [Description("Trading is not allowed in this market.")]
        ERR_TRADING_NOT_ALLOWED = 16348,
        [Description("Order entered for negotiated trade is cancelled.")]
        OE_NT_REJECTED = 16357,
        [Description("New status requested should not be same as existing one.")]
        CHG_ST_EXISTS = 16363,
        [Description("The security status is preopen.")]
        OE_SECURITY_IN_PREOPEN = 16369,
        [Description("Order entry not allowed for user as it is of inquiry type.")]
        ERR_USER_TYPE_INQUIRY = 16372,
        [Description("The broker is not allowed to enter soliciting orders.")]
        ERR_SOLICITION_NOT_ALLOWED = 16379,
        [Description("Trading in this auction is finished.")]
        ERR_AUCTION_FINISHED = 16383,
        [Description("Security is not allowed to trade in this market.")]
        ERR_NO_TRADING_IN_SECURITY = 16387,
        /// <summary>
        /// The stored text describes pre-open cancellation, while the name mentions FOK. A
        /// description lookup returns this sentence whatever the member is called.
        /// </summary>
        [Description("When Preopen unmatched orders are cancelled by the system after preopen session ends.")]
        ERR_FOK_ORDER_CANCELLED = 16388,
        [Description("Turnover limit not provided. Please contact Exchange.")]
        ERR_TURNOVER_LIMIT_NOT_SET = 16392,
        [Description("The Negotiated trades cannot be cancelled")]
        CANNOT_CANCEL_NEGOTIATED_TRADES = 16395,
        [Description("DQ has exceeded limit set in control.")]
        ERR_DQ_EXCEEDS_LIMIT = 16400,
        [Description("You are trying to sign on from a different location. Sign on is not allowed.")]
        ERR_WRONG_LOGIN_ADDRESS = 16403,
        [Description("Order is cancelled due to freeze admin suspension.")]
        ERR_ADMIN_SUSP_CANCELLED = 16404,
        /// <summary>
        /// 16411 to 16426 form a contiguous run of request-validation codes. Each integer in that
        /// span converts to a defined member.
        /// </summary>
        [Description("Pro-client can be either Pro or Client only.")]
        ERR_INVALID_PRO_CLIENT = 16411,
        [Description("New volume should be less than the traded volume.")]
        ERR_INVALID_NEW_VOLUME = 16412,
        [Description("Requested by can be BUY or SELL or BOTH.")]
        ERR_INVALID_BUY_SELL = 16413,
        [Description("Invalid combination of book type and instructions(order_type).")]
        ERR_INVALID_INST = 16414,
        [Description("Invalid combination of MF / AON / Disclosed Volume.")]
        ERR_INVALID_ORDER_PARAM = 16415,
        [Description("Invalid counter broker Id.")]
        ERR_INVALID_CP_ID = 16416,
        [Description("Number of NNF requests exceeded.")]
        ERR_NNF_REQ_EXCEEDED = 16417,
        [Description("Order entered has invalid data.")]
        ERR_INVALID_ORDER = 16418,
        [Description("Cancelled trade cancel request.")]
        ERR_CXLED_TRADE_CXL_REQ = 16419,
        [Description("Alpha char must be the same as first two chars of symbol.")]
        ERR_INVALID_ALPHA_CHAR = 16420,
        [Description("Only control can initiate auctions, not trader.")]
        ERR_TRADER_CANT_INIT_AUCTION = 16421,
        /// <summary>
        /// The range of 1 to 7 appears only inside this message text. Nothing in the enum defines
        /// book types or enforces that range.
        /// </summary>
        [Description("Book type should be between 1 (RL) and 7 (AU).")]
        ERR_INVALID_BOOK_TYPE = 16422,
        [Description("Invalid trigger price entered.")]
        ERR_INVALID_TRIGGER_PRICE = 16423,
        [Description("Message length is invalid.")]
        ERR_INVALID_MSG_LENGTH = 16424,
        [Description("Participant does not exist.")]
        ERR_INVALID_PARTICIPANT = 16425,
        [Description("Participant and volume cannot be changed simultaneously.")]
        ERR_PARTICIPANT_AND_VOLUME_CHANGED = 16426,
        [Description("Invalid auction inquiry request.")]
        INVALID_AUCTION_INQUIRY = 16430,
        [Description("Invalid Account in the Account field")]
        INVALID_ACCOUNT = 16431,
        [Description("The order value limit has exceeded")]
        ORDER_VALUE_LIMIT_EXCEEDED = 16436,
        /// <summary>
        /// 16439 to 16442 are consecutive. The first three are pre-open entry restrictions, and
        /// 16442 is a value-limit code.
        /// </summary>
        [Description("DQ Orders are not allowed in preopen.")]
        DQ_NOT_ALLOWED_IN_PREOPEN = 16439,
        [Description("Order Entry is not allowed in preopen for the series.")]
        SERIES_NOT_ALLOWED_IN_PREOPEN = 16440,
        [Description("ST Orders are not allowed in preopen.")]
        ST_NOT_ALLOWED_IN_PREOPEN = 16441,
        [Description("The current placed order‘s value is more than users order value limit")]
        ORDER_VALUE_EXCEEDS_ORDER_VALUE_LIMIT = 16442,
        [Description("Account number is mandatory in Account field")]
        ACCOUNT_MANDATORY = 16450,
        [Description("Only board lot market orders are allowed in Closing Session.")]
        OE_BL_MKT_ORDERS_IN_CLOSING = 16473,
        [Description("The order has been cancelled as security has been suspended.")]
        ORDER_CANCELED_DUE_TO_SECURITY_SUSPENSION = 16482,
        [Description("The order has been cancelled as participant has been suspended")]
        ORDER_CANCELED_DUE_TO_PARTICIPANT_SUSPENSION = 16483,
        /// <summary>
        /// Buy and sell value-limit failures have their own codes (16530 and 16531), apart from the
        /// general limits at 16436 and 16442. A handler that only tests the general codes misses
        /// these two.
        /// </summary>
        [Description("Users buy order value limit has exceeded.")]
        BUY_ORDER_VALUE_LIMIT_EXCEEDED = 16530,
        [Description("The order value limit for the sell quantity has exceeded its limit")]
        SELL_ORDER_VALUE_LIMIT_EXCEEDED = 16531,
        [Description("No buyback running for that sercurity.")]
        NO_BUY_BACK_RUNNING = 16534,
        [Description("Order partially rejected. Remaining order quantity specified rejected due to system error.")]
        PARTIAL_ORDER_REJECTED = 16535,
        [Description("Quick Cancel request rejected due to system error. Retry Quick Cancel Request")]
        QUICK_CXL_REJECTED = 16536,
        /// <summary>
        /// 16567 to 16569 are consecutive close-out codes, and 16571 follows after the missing
        /// 16570.
        /// </summary>
        [Description("This error code will be returned when a Close out order goes into freeze.")]
        ERR_FRZ_REJECT_FOR_CLOSEOUT = 16567,
        [Description("This error code is returned when a Close out order entry is not allowed.")]
        ERR_CLOSEOUT_NOT_ALLOWED = 16568,
        [Description("This error code is returned when a Close out order is rejected by the system.")]
        ERR_CLOSEOUT_ORDER_REJECT = 16569,
        [Description("This error code will be returned when a user under a broker in ‗Close out‘ state tries to modifyl Trade.")]
        ERR_CLOSEOUT_TRDMOD_REJECT = 16571,
        /// <summary>
        /// ERR_SYS_REJECT (16592) and ERR_SEC_REJECT (16598) carry identical Description text.
        /// Mapping text back to a code is therefore ambiguous, and callers must keep the enum
        /// value, not the string, when they need the code.
        /// </summary>
        [Description("Order Entry is not allowed")]
        ERR_SYS_REJECT = 16592,
        [Description("Order entry / Modification rejected by the Exchange")]
        RMS_ORDER_REJECT = 16597,
        /// <summary>
        /// This shares its text with 16592. A log that records only the description cannot tell the
        /// two rejections apart.
        /// </summary>
        [Description("Order Entry is not allowed")]
        ERR_SEC_REJECT = 16598,
        [Description("Request Rejected by the exchange")]
        ERR_PREOPEN_ORDER_REJECT = 16601,
        [Description("Market order not allowed in Block Trade session")]
        MARKET_ORDER_NOT_ALLOWED_IN_BT_SESSION = 16603,
        [Description("Disclosed Quantity (DQ) order not allowed in closing session")]
        DQ_ORDER_NOT_ALLOWED_IN_CLOSING = 16604,
        [Description("The account is debarred from trading")]
        ERR_ACCNT_DISABLE_TRADING = 16761,
        /// <summary>
        /// The values jump from 16761 to 17017 and continue into the 17000s. Any check that assumes
        /// every code lies between 16000 and 16999 excludes these four members.
        /// </summary>
        [Description("Order Cancelled due to Voluntary Closeout.")]
        ERR_VOLUNTARY_CLOSEOUT_ORDR_REJECT = 17017,
        [Description("The order could have resulted in self trade.")]
        ERR_ORD_COULD_RESULT_IN_SELF_TRADE = 17080,
        [Description("Heartbeat not received.")]
        ERR_HEARTBEAT_NOT_RECEIVED = 17102,
        /// <summary>
        /// This is the highest value and the final member. It has no trailing comma, so a member
        /// added after it needs a comma placed after 17177.
        /// </summary>
        [Description("Invalid PAN")]
        ERROR_INVALID_PAN = 17177
    }
}
