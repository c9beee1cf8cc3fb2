/*
 * Gives each numeric reject code a named enum member, with a readable message stored in a
 * DescriptionAttribute on that member. The type holds no logic. An int can be cast to the enum,
 * and the message is read back by reflecting over the member's field for its attribute. Values are
 * not unique. Groups of members share one number (1, 2, 5, 6, 9, 10, 11, 18 and 9200), so a value
 * maps back to only one of its names. Several other pairs carry identical text under different
 * numbers. No member is 0, so default(tyeNCDEXErrorCodes) has no name.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace APILibrary
{
    /// <summary>
    /// The underlying type is the default int, and the values run from 1 to 166893, so all of them
    /// fit. Declaration order does not follow numeric order, and Enum.GetValues returns members
    /// sorted by value. A zero-initialised field matches no member: Enum.IsDefined reports false
    /// for it and ToString returns "0". Any other integer without a member behaves the same way.
    /// For example, a cast from 10002 prints as "10002".
    /// </summary>
    public enum tyeNCDEXErrorCodes
    {
        /// <summary>
        /// Value 1 is shared by three members: this one, REQUIRED_TAG_MISSING and
        /// ORDER_NOT_FOUND_TOO_LATE_TO_CANCEL_OR_UNKNOWN_ORDER. A received 1 cast to the enum
        /// equals all three. ToString returns one of the three names, with no guarantee of which,
        /// so a message read through that name can be any of three unrelated texts.
        /// </summary>
        [Description("Invalid User ID or password")]
        INVALID_USER_ID_OR_PASSWORD = 1,

        /// <summary>
        /// This member equals INVALID_USER_ID_OR_PASSWORD, so a switch cannot list both as case
        /// labels; the compiler rejects the second as a duplicate label. For the same reason,
        /// Dictionary.Add with both as keys throws on the second call, because they are one key.
        /// </summary>
        [Description("Required tag missing")]
        REQUIRED_TAG_MISSING = 1,

        /// <summary>
        /// EXCHANGE_CLOSED further down is also 2, so the two compare equal and a switch can branch
        /// on only one of them.
        /// </summary>
        [Description("Tag not defined for this message type")]
        TAG_NOT_DEFINED_FOR_THIS_MESSAGE_TYPE = 2,

        /// <summary>
        /// Enum.Parse on this name yields 1, and ToString on that result may print
        /// INVALID_USER_ID_OR_PASSWORD or REQUIRED_TAG_MISSING instead, so this name does not
        /// survive a round trip through its value. The same text appears again on
        /// ORDER_NOT_FOUND_TOO_LATE_TO_CANCEL_OR_UNKNOWN__ORDER, which is the distinct value 2000.
        /// </summary>
        [Description("Order not found (too late to cancel or unknown order)")]
        ORDER_NOT_FOUND_TOO_LATE_TO_CANCEL_OR_UNKNOWN_ORDER = 1,

        /// <summary>
        /// No other member uses 4, so a cast from 4 always gives back this name and its text.
        /// </summary>
        [Description("Tag specified without a value")]
        TAG_SPECIFIED_WITHOUT_A_VALUE = 4,

        /// <summary>
        /// USER_FLAGGED_FOR_DELETE, declared among the flagged-for-delete members, is also 5, so
        /// the two cannot be told apart at run time.
        /// </summary>
        [Description("Value is incorrect (out of range) for this tag")]
        VALUE_IS_INCORRECT_OUT_OF_RANGE_FOR_THIS_TAG = 5,

        /// <summary>
        /// Value 6 has three members: this one, DUPLICATE_ORDER and FIRM_SUSPENDED. For example,
        /// (tyeNCDEXErrorCodes)6 == DUPLICATE_ORDER and (tyeNCDEXErrorCodes)6 == FIRM_SUSPENDED are
        /// both true.
        /// </summary>
        [Description("Incorrect data format for value")]
        INCORRECT_DATA_FORMAT_FOR_VALUE = 6,

        [Description("Duplicate order")]
        DUPLICATE_ORDER = 6,

        /// <summary>
        /// Value 9 has the most members: COMPID_PROBLEM, INVALID_SENDER_COMPID,
        /// INVALID_TARGET_COMPID and ACCOUNT_EXPIRED. Enum.GetNames lists all four names, but
        /// Enum.GetName for 9 returns just one of them. Enum.GetValues yields 9 four times, once
        /// per member.
        /// </summary>
        [Description("CompID problem")]
        COMPID_PROBLEM = 9,
        [Description("Invalid Sender CompID")]
        INVALID_SENDER_COMPID = 9,
        [Description("Invalid Target CompID")]
        INVALID_TARGET_COMPID = 9,
        /// <summary>
        /// This member shares 10 with INACCURATE_ORIGSENDINGTIME_VALUE and UNAUTHORIZED_MACHINE, so
        /// a test for any one of the three names also matches the other two.
        /// </summary>
        [Description("SendingTime accuracy problem")]
        SENDINGTIME_ACCURACY_PROBLEM = 10,
        [Description("Inaccurate OrigSendingTime value")]
        INACCURATE_ORIGSENDINGTIME_VALUE = 10,

        [Description("Unauthorized Machine")]
        UNAUTHORIZED_MACHINE = 10,

        /// <summary>
        /// The Description text ends with a space, and reading the attribute returns it unchanged.
        /// An exact comparison against the text without that space therefore fails unless the
        /// string is trimmed. Value 11 is also used by INVALID_MSGTYPE and
        /// UNSUPPORTED_ORDER_CHARACTERISTIC.
        /// </summary>
        [Description("Unauthorized User ")]
        UNAUTHORIZED_USER_ = 11,

        [Description("Invalid MsgType")]
        INVALID_MSGTYPE = 11,
        [Description("Unsupported order characteristic")]
        UNSUPPORTED_ORDER_CHARACTERISTIC = 11,

        /// <summary>
        /// This entry is declared ahead of 13 and 14 but holds the larger value 15. Enum.GetValues,
        /// which sorts by value, places it after TAG_SPECIFIED_OUT_OF_REQUIRED_ORDER.
        /// </summary>
        [Description("Repeating group fields out of order")]
        REPEATING_GROUP_FIELDS_OUT_OF_ORDER = 15,

        [Description("Tag appears more than once")]
        TAG_APPEARS_MORE_THAN_ONCE = 13,

        [Description("Tag specified out of required order")]
        TAG_SPECIFIED_OUT_OF_REQUIRED_ORDER = 14,

        /// <summary>
        /// INVALID_PRICE_INCREMENT is also 18, so one code carries two unrelated texts, and the
        /// number alone does not say which member was meant.
        /// </summary>
        [Description("Invalid or unsupported application version")]
        INVALID_OR_UNSUPPORTED_APPLICATION_VERSION = 18,
        [Description("Invalid price increment")]
        INVALID_PRICE_INCREMENT = 18,

        /// <summary>
        /// This member joins the value-9 group declared near the top, so it compares equal to
        /// COMPID_PROBLEM and to both CompID members.
        /// </summary>
        [Description("Account Expired")]
        ACCOUNT_EXPIRED = 9,
        /// <summary>
        /// No other member uses 3. The similarly worded
        /// ORDER_EXCEEDS_RISK_THRESHOLD_REJECTED_BY_RISK_SYSTEM is the separate value 9106 and does
        /// not compare equal to this one.
        /// </summary>
        [Description("Order exceeds limit (i.e. rejected by risk system)")]
        ORDER_EXCEEDS_LIMIT_IE_REJECTED_BY_RISK_SYSTEM = 3,
        /// <summary>
        /// This member equals TAG_NOT_DEFINED_FOR_THIS_MESSAGE_TYPE, since both are 2.
        /// </summary>
        [Description("Exchange closed")]
        EXCHANGE_CLOSED = 2,
        /// <summary>
        /// This is the third member with value 6, after INCORRECT_DATA_FORMAT_FOR_VALUE and
        /// DUPLICATE_ORDER.
        /// </summary>
        [Description("Firm Suspended")]
        FIRM_SUSPENDED = 6,

        /// <summary>
        /// This member is 5 again, equal to VALUE_IS_INCORRECT_OUT_OF_RANGE_FOR_THIS_TAG. The
        /// neighbouring flagged and suspended members use 53 to 57, once each, declared out of
        /// numeric order.
        /// </summary>
        [Description("User Flagged for Delete")]
        USER_FLAGGED_FOR_DELETE = 5,
        [Description("Role Flagged for Delete")]
        ROLE_FLAGGED_FOR_DELETE = 53,
        [Description("Node Flagged for Delete")]
        NODE_FLAGGED_FOR_DELETE = 56,
        [Description("Node Hierarchy Flagged for Delete")]
        NODE_HIERARCHY_FLAGGED_FOR_DELETE = 57,
        [Description("Node Hierarchy Suspended")]
        NODE_HIERARCHY_SUSPENDED = 55,
        [Description("Node Suspended")]
        NODE_SUSPENDED = 54,

        /// <summary>
        /// Values 50 and 99 here and 5001 below are each used once, so a cast from any of them
        /// names exactly one member.
        /// </summary>
        [Description("Staggered Start")]
        STAGGERED_START = 50,
        [Description("Other")]
        OTHER = 99,
        [Description("Cancellation")]
        CANCELLATION = 5001,

        [Description("User Inactivated")]
        USER_INACTIVATED = 628,
        [Description("System is in End of Day")]
        SYSTEM_IS_IN_END_OF_DAY = 630,

        /// <summary>
        /// Values 9001 to 9016 form an unbroken run of sixteen, one member each, declared in
        /// ascending order. A range test 9001 &lt;= (int)code &amp;&amp; (int)code &lt;= 9016
        /// therefore matches exactly these entries and no other member.
        /// </summary>
        [Description("Unknown Order Book")]
        UNKNOWN_ORDER_BOOK = 9001,
        [Description("Instrument Halted")]
        INSTRUMENT_HALTED = 9002,
        [Description("Instrument Halted or Suspended")]
        INSTRUMENT_HALTED_OR_SUSPENDED = 9003,
        [Description("Instrument halted (last trading day reached)")]
        INSTRUMENT_HALTED_LAST_TRADING_DAY_REACHED = 9004,
        [Description("Market is closed")]
        MARKET_IS_CLOSED = 9005,
        [Description("Instrument halted (market suspended)")]
        INSTRUMENT_HALTED_MARKET_SUSPENDED = 9006,
        [Description("Instrument halted (invalid trading session)")]
        INSTRUMENT_HALTED_INVALID_TRADING_SESSION = 9007,
        [Description("Session is closed")]
        SESSION_IS_CLOSED = 9008,
        [Description("Instrument halted (order book in invalid state)")]
        INSTRUMENT_HALTED_ORDER_BOOK_IN_INVALID_STATE = 9009,
        [Description("Instrument in Open session")]
        INSTRUMENT_IN_OPEN_SESSION = 9010,
        [Description("Instrument in Post-Close session")]
        INSTRUMENT_IN_POST_CLOSE_SESSION = 9011,
        [Description("Instrument halted (invalid set up)")]
        INSTRUMENT_HALTED_INVALID_SET_UP = 9012,
        [Description("Instrument halted (invalid order book set up)")]
        INSTRUMENT_HALTED_INVALID_ORDER_BOOK_SET_UP = 9013,
        [Description("Instrument in Pre-Trading session")]
        INSTRUMENT_IN_PRE_TRADING_SESSION = 9014,
        [Description("Instrument in Closing Price Publication session")]
        INSTRUMENT_IN_CLOSING_PRICE_PUBLICATION_SESSION = 9015,
        [Description("Instrument in Closing Price Cross session")]
        INSTRUMENT_IN_CLOSING_PRICE_CROSS_SESSION = 9016,

        /// <summary>
        /// These three values are declared in the order 100, 107, 105 rather than numerically; each
        /// is used once.
        /// </summary>
        [Description("Not logged into real-time channel")]
        NOT_LOGGED_INTO_REAL_TIME_CHANNEL = 100,
        [Description("Not logged in")]
        NOT_LOGGED_IN = 107,
        [Description("Login request being processed")]
        LOGIN_REQUEST_BEING_PROCESSED = 105,

        /// <summary>
        /// Values 9100 to 9106 are all taken, once each, by this group and the ones just below. The
        /// declaration order is 9104, 9105, 9102, 9100, 9103, 9101, then 9106.
        /// </summary>
        [Description("Invalid user (not attached to trading firm)")]
        INVALID_USER_NOT_ATTACHED_TO_TRADING_FIRM = 9104,
        [Description("Firm inactive")]
        FIRM_INACTIVE = 9105,

        [Description("User suspended")]
        USER_SUSPENDED = 9102,
        [Description("Unknown user (Owner ID)")]
        UNKNOWN_USER_OWNER_ID = 9100,
        [Description("User inactive")]
        USER_INACTIVE = 9103,
        [Description("Unknown user (Trader ID)")]
        UNKNOWN_USER_TRADER_ID = 9101,

        [Description("Order exceeds risk threshold (Rejected by risk system)")]
        ORDER_EXCEEDS_RISK_THRESHOLD_REJECTED_BY_RISK_SYSTEM = 9106,

        /// <summary>
        /// Values 9900, 9901 and 9990 sit here, while 9903 to 9906 appear later among the login and
        /// sponsored-access members. No member has 9902, so it prints as its digits.
        /// </summary>
        [Description("Required field missing")]
        REQUIRED_FIELD_MISSING = 9900,
        [Description("Invalid value in field")]
        INVALID_VALUE_IN_FIELD = 9901,
        [Description("Maximum message rate exceeded")]
        MAXIMUM_MESSAGE_RATE_EXCEEDED = 9990,

        /// <summary>
        /// The Description text matches that of
        /// INVALID_LIMIT_PRICE_LESS_THAN_EQUAL_TO_ZERO_OR_NO_LIMIT_PRICE, but the values are 11120
        /// and 1200. The two only read alike, and a search by Description text finds both members.
        /// </summary>
        [Description("Invalid limit price (= zero or no limit price)")]
        INVALID_LIMIT_PRICE__ZERO_OR_NO_LIMIT_PRICE = 11120,
        /// <summary>
        /// Values 1200 to 1207 are each used once across this limit-price group, declared in the
        /// order 1201, 1202, 1200, 1207, 1204, 1203, 1205, 1206.
        /// </summary>
        [Description("Invalid limit price (not multiple of tick)")]
        INVALID_LIMIT_PRICE_NOT_MULTIPLE_OF_TICK = 1201,


        [Description("Invalid limit price (price band breached)")]
        INVALID_LIMIT_PRICE_PRICE_BAND_BREACHED = 1202,
        [Description("Invalid limit price (= zero or no limit price)")]
        INVALID_LIMIT_PRICE_LESS_THAN_EQUAL_TO_ZERO_OR_NO_LIMIT_PRICE = 1200,

        [Description("Invalid limit price (current price not improved)")]
        INVALID_LIMIT_PRICE_CURRENT_PRICE_NOT_IMPROVED = 11117,
        [Description("Invalid limit price (block trade price band breached)")]
        INVALID_LIMIT_PRICE_BLOCK_TRADE_PRICE_BAND_BREACHED = 11113,
        [Description("Invalid limit price (not equal to closing price)")]
        INVALID_LIMIT_PRICE_NOT_EQUAL_TO_CLOSING_PRICE = 1207,

        [Description("Invalid limit price (< minimum price)")]
        INVALID_LIMIT_PRICE_LESS_THAN_MINIMUM_PRICE = 1204,
        [Description("Invalid limit price (> maximum price)")]
        INVALID_LIMIT_PRICE_GREATER_THAN_MAXIMUM_PRICE = 1203,

        [Description("Invalid limit price (short sale failed tick test)")]
        INVALID_LIMIT_PRICE_SHORT_SALE_FAILED_TICK_TEST = 1205,
        [Description("Invalid limit price (short sale failed bid test)")]
        INVALID_LIMIT_PRICE_SHORT_SALE_FAILED_BID_TEST = 1206,
        /// <summary>
        /// The value 166819 belongs to the six-digit 1668xx range used by many custodian, account
        /// and multi-leg members further down. It still fits comfortably in int.
        /// </summary>
        [Description("Invalid stop or limit price (price band breached)")]
        INVALID_STOP_OR_LIMIT_PRICE_PRICE_BAND_BREACHED = 166819,
        [Description("Invalid limit price (worse than min/max price)")]
        INVALID_LIMIT_PRICE_WORSE_THAN_MINMAX_PRICE = 11116,

        /// <summary>
        /// Values 1000 to 1014 are all taken, one member each. However, 1005 is declared far below
        /// as ORDER_EXCEEDS_MAXIMUM_ORDER_VALUE, so this block read alone looks as if it skips a
        /// number the enum does define.
        /// </summary>
        [Description("Invalid order size (= zero)")]
        INVALID_ORDER_SIZE_LESS_THAN_EQUAL_TO_ZERO = 1000,
        [Description("Invalid order size")]
        INVALID_ORDER_SIZE = 1004,

        /// <summary>
        /// The 3000 entry stands apart from the 1xxx order-size codes; 3001 and 3002 are declared
        /// further on among the amendment members.
        /// </summary>
        [Description("Invalid order size (< filled size)")]
        INVALID_ORDER_SIZE_LESS_THAN_FILLED_SIZE = 3000,

        [Description("Invalid order size (< minimum size)")]
        INVALID_ORDER_SIZE_LESS_THAN_MINIMUM_SIZE = 1001,
        [Description("Invalid order size (> maximum size)")]
        INVALID_ORDER_SIZE_GREATER_THAN_MAXIMUM_SIZE = 1003,
        [Description("Invalid order size (not multiple of lot size)")]
        INVALID_ORDER_SIZE_NOT_MULTIPLE_OF_LOT_SIZE = 1002,
        /// <summary>
        /// Values 11108 to 11120 are each used exactly once, scattered over the order-size and
        /// limit-price groups. For example, 11110 is here, 11111 and 11114 sit lower down, and
        /// 11120 is in the limit-price block above.
        /// </summary>
        [Description("Invalid order size (not multiple of one)")]
        INVALID_ORDER_SIZE_NOT_MULTIPLE_OF_ONE = 11110,

        [Description("Invalid order size (> permitted % of issued quantity)")]
        INVALID_ORDER_SIZE_GREATER_THAN_PERMITTED__OF_ISSUED_QUANTITY = 11108,
        [Description("Invalid order size (= issued quantity)")]
        INVALID_ORDER_SIZE_GREATER_THAN_EQUAL_TO_ISSUED_QUANTITY = 11109,
        [Description("Invalid order size (< minimum block trade size)")]
        INVALID_ORDER_SIZE_LESS_THAN_MINIMUM_BLOCK_TRADE_SIZE = 11112,

        [Description("Invalid order size (will breach maximum gross consideration)")]
        INVALID_ORDER_SIZE_WILL_BREACH_MAXIMUM_GROSS_CONSIDERATION = 1006,
        [Description("Invalid order size (< minimum reserve order value)")]
        INVALID_ORDER_SIZE_LESS_THAN_MINIMUM_RESERVE_ORDER_VALUE = 1007,
        [Description("Invalid order size (< minimum reserve order size)")]
        INVALID_ORDER_SIZE_LESS_THAN_MINIMUM_RESERVE_ORDER_SIZE = 1008,
        /// <summary>
        /// Values 11000 to 11004 are each used once, with 11000, 11003 and 11004 declared far
        /// below. The 11010 entry stands on its own.
        /// </summary>
        [Description("Quotes may not include customer or custodian accounts")]
        QUOTES_MAY_NOT_INCLUDE_CUSTOMER_OR_CUSTODIAN_ACCOUNTS = 11002,
        [Description("Account not associated with firm")]
        ACCOUNT_NOT_ASSOCIATED_WITH_FIRM = 11001,
        [Description("Invalid account type")]
        INVALID_ACCOUNT_TYPE = 11010,
        /// <summary>
        /// The attribute returns this lower-case text exactly as written, so displayed messages
        /// differ in capitalisation from their neighbours.
        /// </summary>
        [Description("invalid account")]
        INVALID_ACCOUNT = 166807,
        [Description("Order size greater than qty available to foreign investors")]
        ORDER_SIZE_GREATER_THAN_QTY_AVAILABLE_TO_FOREIGN_INVESTORS = 11101,
        [Description("Bid exceeds maximum order value")]
        BID_EXCEEDS_MAXIMUM_ORDER_VALUE = 1009,
        [Description("Offer exceeds maximum order value")]
        OFFER_EXCEEDS_MAXIMUM_ORDER_VALUE = 1010,
        [Description("Order exeeds maximum order size")]
        ORDER_EXEEDS_MAXIMUM_ORDER_SIZE = 1011,
        [Description("Order/Quote breaches the net consideration limit")]
        ORDERQUOTE_BREACHES_THE_NET_CONSIDERATION_LIMIT = 1014,
        [Description("Bid exceeds maximum order size")]
        BID_EXCEEDS_MAXIMUM_ORDER_SIZE = 1012,
        [Description("Offer exceeds maximum order size")]
        OFFER_EXCEEDS_MAXIMUM_ORDER_SIZE = 1013,
        /// <summary>
        /// Values 11100 to 11103 are each used once, with 11101 declared a few members above this
        /// one.
        /// </summary>
        [Description("Order size greater than available balance")]
        ORDER_SIZE_GREATER_THAN_AVAILABLE_BALANCE = 11100,
        [Description("Insufficient balance for trade cancellation")]
        INSUFFICIENT_BALANCE_FOR_TRADE_CANCELLATION = 11102,
        [Description("Insufficient balance for trade correction")]
        INSUFFICIENT_BALANCE_FOR_TRADE_CORRECTION = 11103,

        /// <summary>
        /// Values 1100 to 1109 are all used, once each, by the display-size, hidden-order and
        /// minimum-quantity members that follow, in mixed order.
        /// </summary>
        [Description("Invalid display size (< zero)")]
        INVALID_DISPLAY_SIZE_LESS_THAN_ZERO = 1100,
        [Description("Fully hidden orders disabled for instrument")]
        FULLY_HIDDEN_ORDERS_DISABLED_FOR_INSTRUMENT = 1106,
        [Description("Invalid display size (not multiple of lot size)")]
        INVALID_DISPLAY_SIZE_NOT_MULTIPLE_OF_LOT_SIZE = 1102,
        [Description("Invalid display size")]
        INVALID_DISPLAY_SIZE = 1103,
        [Description("Invalid display size (> order size)")]
        INVALID_DISPLAY_SIZE_GREATER_THAN_ORDER_SIZE = 1101,
        /// <summary>
        /// This member repeats the text of INVALID_DISPLAY_SIZE_GREATER_THAN_ORDER_SIZE but has
        /// value 3100 instead of 1101. Enum member names must be unique, and the two names differ
        /// only in ORDERSIZE. Which member applies is decided by the number, not the text.
        /// </summary>
        [Description("Invalid display size (> order size)")]
        INVALID_DISPLAY_SIZE_GREATER_THAN_ORDERSIZE = 3100,
        /// <summary>
        /// Values 3100 to 3104 form a complete run, one member each, beginning with the
        /// display-size entry just above.
        /// </summary>
        [Description("Conversion of fully hidden order to iceberg order prohibited")]
        CONVERSION_OF_FULLY_HIDDEN_ORDER_TO_ICEBERG_ORDER_PROHIBITED = 3101,
        [Description("Conversion of fully hidden order to fully visible prohibited")]
        CONVERSION_OF_FULLY_HIDDEN_ORDER_TO_FULLY_VISIBLE_PROHIBITED = 3102,
        [Description("Conversion of iceberg order to fully hidden order prohibited")]
        CONVERSION_OF_ICEBERG_ORDER_TO_FULLY_HIDDEN_ORDER_PROHIBITED = 3103,
        [Description("Conversion of fully visible order to fully hidden prohibited")]
        CONVERSION_OF_FULLY_VISIBLE_ORDER_TO_FULLY_HIDDEN_PROHIBITED = 3104,
        [Description("Orders with hidden size not permitted during auction call")]
        ORDERS_WITH_HIDDEN_SIZE_NOT_PERMITTED_DURING_AUCTION_CALL = 1104,
        [Description("New hidden orders not permitted during auction call")]
        NEW_HIDDEN_ORDERS_NOT_PERMITTED_DURING_AUCTION_CALL = 1107,
        [Description("Orders with hidden sizes not permitted for order book")]
        ORDERS_WITH_HIDDEN_SIZES_NOT_PERMITTED_FOR_ORDER_BOOK = 1108,
        [Description("Invalid Min Quantity (< zero)")]
        INVALID_MIN_QUANTITY_LESS_THAN_ZERO = 1109,
        [Description("Iceberg orders disabled for instrument")]
        ICEBERG_ORDERS_DISABLED_FOR_INSTRUMENT = 1105,
        /// <summary>
        /// Values 1150 to 1156 are all used once by the minimum-size group, with 1154 declared
        /// first.
        /// </summary>
        [Description("Minimum fill orders disabled for instrument")]
        MINIMUM_FILL_ORDERS_DISABLED_FOR_INSTRUMENT = 1154,
        [Description("Invalid minimum size (> order size)")]
        INVALID_MINIMUM_SIZE_GREATER_THAN_ORDER_SIZE = 1150,
        [Description("Invalid minimum size (not multiple of lot size)")]
        INVALID_MINIMUM_SIZE_NOT_MULTIPLE_OF_LOT_SIZE = 1151,
        [Description("Orders with minimum size not permitted during auction call")]
        ORDERS_WITH_MINIMUM_SIZE_NOT_PERMITTED_DURING_AUCTION_CALL = 1152,
        [Description("Orders with minimum size not permitted during Pause session")]
        ORDERS_WITH_MINIMUM_SIZE_NOT_PERMITTED_DURING_PAUSE_SESSION = 1153,
        [Description("Orders with minimum size not permitted for order book")]
        ORDERS_WITH_MINIMUM_SIZE_NOT_PERMITTED_FOR_ORDER_BOOK = 1155,
        [Description("Visible orders are not permitted to order book")]
        VISIBLE_ORDERS_ARE_NOT_PERMITTED_TO_ORDER_BOOK = 1156,
        /// <summary>
        /// Values 1900 to 1915 are each used once, but they are spread over many groups, for
        /// example 1906 and 1909 to 1911 among the short-sale members.
        /// </summary>
        [Description("Invalid side")]
        INVALID_SIDE = 1900,
        /// <summary>
        /// This member has the same text as the one below, but the values 8 and 16 differ, so they
        /// are separate members. Their names differ only by a doubled underscore.
        /// </summary>
        [Description("Price exceeds current price band")]
        PRICE_EXCEEDS_CURRENT_PRICE_BAND = 8,
        [Description("Price exceeds current price band")]
        PRICE_EXCEEDS_CURRENT_PRICE__BAND = 16,
        [Description("LTP/BBO is not available")]
        LTPBBO_IS_NOT_AVAILABLE = 1416,
        [Description("Price is outside the instrument ASR")]
        PRICE_IS_OUTSIDE_THE_INSTRUMENT_ASR = 166811,

        [Description("Invalid order type (unknown)")]
        INVALID_ORDER_TYPE_UNKNOWN = 1400,
        [Description("Invalid order type (market or limit order with a stop price)")]
        INVALID_ORDER_TYPE_MARKET_OR_LIMIT_ORDER_WITH_A_STOP_PRICE = 1402,
        /// <summary>
        /// The next member repeats this text apart from a capital letter, under 11252. Both names
        /// must be unique, so that one is spelled ORDERBOOK.
        /// </summary>
        [Description("Invalid order type (Not permitted for order book)")]
        INVALID_ORDER_TYPE_NOT_PERMITTED_FOR_ORDER_BOOK = 1417,
        /// <summary>
        /// Values 11252 to 11264 are each used once, spread over the order-book, contra-firm and
        /// AON members declared much further down.
        /// </summary>
        [Description("Invalid order type (not permitted for order book)")]
        INVALID_ORDER_TYPE_NOT_PERMITTED_FOR_ORDERBOOK = 11252,
        [Description("Invalid order type (market to limit order with limit price)")]
        INVALID_ORDER_TYPE_MARKET_TO_LIMIT_ORDER_WITH_LIMIT_PRICE = 1406,
        [Description("Invalid order type (market/stop/MIT order with limit price)")]
        INVALID_ORDER_TYPE_MARKETSTOPMIT_ORDER_WITH_LIMIT_PRICE = 1401,
        [Description("Invalid order type for sponsored user (market order)")]
        INVALID_ORDER_TYPE_FOR_SPONSORED_USER_MARKET_ORDER = 1802,
        [Description("Invalid order type for sponsored user (stop/MIT order)")]
        INVALID_ORDER_TYPE_FOR_SPONSORED_USER_STOPMIT_ORDER = 1803,
        [Description("Invalid order type for sponsored user (quote)")]
        INVALID_ORDER_TYPE_FOR_SPONSORED_USER_QUOTE = 1804,

        [Description("Invalid clearing details (details not provided or invalid)")]
        INVALID_CLEARING_DETAILS_DETAILS_NOT_PROVIDED_OR_INVALID = 1700,

        [Description("No time qualifier specified")]
        NO_TIME_QUALIFIER_SPECIFIED = 1509,

        /// <summary>
        /// The TIF codes span 1500 to 1533, with 1550 apart. A few numbers in that span, such as
        /// 1507, 1517 and 1520, have no member and print as plain digits.
        /// </summary>
        [Description("Invalid TIF (invalid date format)")]
        INVALID_TIF_INVALID_DATE_FORMAT = 1508,
        [Description("Invalid TIF (ATC stop orders not permitted)")]
        INVALID_TIF_ATC_STOP_ORDERS_NOT_PERMITTED = 1513,
        [Description("Invalid TIF (GFA market to limit orders not permitted)")]
        INVALID_TIF_GFA_MARKET_TO_LIMIT_ORDERS_NOT_PERMITTED = 1525,
        [Description("Invalid TIF (CPX stop orders not permitted)")]
        INVALID_TIF_CPX_STOP_ORDERS_NOT_PERMITTED = 1523,
        [Description("Invalid TIF (not permitted during this session)")]
        INVALID_TIF_NOT_PERMITTED_DURING_THIS_SESSION = 1524,
        [Description("Invalid TIF (opening auction not configured for instrument)")]
        INVALID_TIF_OPENING_AUCTION_NOT_CONFIGURED_FOR_INSTRUMENT = 1512,
        [Description("Invalid TIF (GFA orders not supported)")]
        INVALID_TIF_GFA_ORDERS_NOT_SUPPORTED = 1511,
        [Description("Invalid TIF (GTS orders not permitted during Pause session)")]
        INVALID_TIF_GTS_ORDERS_NOT_PERMITTED_DURING_PAUSE_SESSION = 1531,
        [Description("Invalid TIF (GTS Stop/Stop Limit orders not permitted)")]
        INVALID_TIF_GTS_STOPSTOP_LIMIT_ORDERS_NOT_PERMITTED = 1530,
        [Description("Invalid TIF (IOC & FOK not permitted during auction calls)")]
        INVALID_TIF_IOC__FOK_NOT_PERMITTED_DURING_AUCTION_CALLS = 1506,
        [Description("Invalid TIF (IOC & FOK not permitted during Pause session)")]
        INVALID_TIF_IOC__FOK_NOT_PERMITTED_DURING_PAUSE_SESSION = 1515,
        [Description("Invalid TIF (only Open market orders accepted in Pre-Open)")]
        INVALID_TIF_ONLY_OPEN_MARKET_ORDERS_ACCEPTED_IN_PRE_OPEN = 1504,
        [Description("Invalid TIF (closing auction not configured for instrument)")]
        INVALID_TIF_CLOSING_AUCTION_NOT_CONFIGURED_FOR_INSTRUMENT = 1510,
        [Description("Invalid TIF (GFA stop orders not permitted)")]
        INVALID_TIF_GFA_STOP_ORDERS_NOT_PERMITTED = 1514,
        [Description("Invalid TIF (OPG stop_MIT orders not permitted)")]
        INVALID_TIF_OPG_STOPMIT_ORDERS_NOT_PERMITTED = 1505,
        [Description("Invalid TIF (unknown)")]
        INVALID_TIF_UNKNOWN = 1500,
        [Description("Invalid TIF (Not permitted for MIT orders)")]
        INVALID_TIF_NOT_PERMITTED_FOR_MIT_ORDERS = 1532,
        /// <summary>
        /// This is the same pairing as the order-type entries above: the member below shares this
        /// text but is 11253, and its name must differ.
        /// </summary>
        [Description("Invalid TIF (Not permitted for order book)")]
        INVALID_TIF_NOT_PERMITTED_FOR_ORDER_BOOK = 1522,
        [Description("Invalid TIF (not permitted for order book)")]
        INVALID_TIF_NOT_PERMITTED_FOR_ORDERBOOK = 11253,
        [Description("Expired (end of day)")]
        EXPIRED_END_OF_DAY = 1550,
        [Description("GTD orders disabled for instrument")]
        GTD_ORDERS_DISABLED_FOR_INSTRUMENT = 1516,
        [Description("FOK orders disabled for instrument")]
        FOK_ORDERS_DISABLED_FOR_INSTRUMENT = 1518,
        [Description("GTC orders disabled for instrument")]
        GTC_ORDERS_DISABLED_FOR_INSTRUMENT = 1519,
        [Description("CPX orders disabled for instrument")]
        CPX_ORDERS_DISABLED_FOR_INSTRUMENT = 1526,
        [Description("IOC orders disabled for instrument")]
        IOC_ORDERS_DISABLED_FOR_INSTRUMENT = 1528,
        [Description("GTS orders disabled for instrument")]
        GTS_ORDERS_DISABLED_FOR_INSTRUMENT = 1529,

        /// <summary>
        /// Values 1300 to 1304 are each used once; 1302 to 1304 are declared much later among the
        /// trailing-stop members.
        /// </summary>
        [Description("Invalid trigger price (= zero)")]
        INVALID_TRIGGER_PRICE_LESS_THAN_EQUAL_TO_ZERO = 1300,
        [Description("Invalid trigger price (not multiple of tick)")]
        INVALID_TRIGGER_PRICE_NOT_MULTIPLE_OF_TICK = 1301,
        [Description("Trailing Stop/Stop limit orders disabled for instrument")]
        TRAILING_STOPSTOP_LIMIT_ORDERS_DISABLED_FOR_INSTRUMENT = 1413,

        [Description("Invalid order size (different from quantity being auctioned)")]
        INVALID_ORDER_SIZE_DIFFERENT_FROM_QUANTITY_BEING_AUCTIONED = 11115,

        [Description("Invalid type (only limit orders permitted for order book)")]
        INVALID_TYPE_ONLY_LIMIT_ORDERS_PERMITTED_FOR_ORDER_BOOK = 1409,
        /// <summary>
        /// Values 10000 to 10006 cover the order-download members, except 10002, which has no
        /// member.
        /// </summary>
        [Description("Not authorised to request an open order download")]
        NOT_AUTHORISED_TO_REQUEST_AN_OPEN_ORDER_DOWNLOAD = 10004,
        /// <summary>
        /// The Description text ends with a space, which the attribute returns unchanged. The same
        /// holds for the concurrent-login and disconnected entries below.
        /// </summary>
        [Description("Order download not permitted for specified Party ID ")]
        ORDER_DOWNLOAD_NOT_PERMITTED_FOR_SPECIFIED_PARTY_ID_ = 10003,
        [Description("Open order download not permitted at this time")]
        OPEN_ORDER_DOWNLOAD_NOT_PERMITTED_AT_THIS_TIME = 10005,
        [Description("No open orders for specified Party ID")]
        NO_OPEN_ORDERS_FOR_SPECIFIED_PARTY_ID = 10000,
        [Description("Request limit for day reached")]
        REQUEST_LIMIT_FOR_DAY_REACHED = 10001,
        [Description("Unknown Party ID")]
        UNKNOWN_PARTY_ID = 10006,
        [Description("Multi-leg orders are disabled")]
        MULTI_LEG_ORDERS_ARE_DISABLED = 166812,
        [Description("Multi-leg orders are not permitted when in risky state")]
        MULTI_LEG_ORDERS_ARE_NOT_PERMITTED_WHEN_IN_RISKY_STATE = 166815,
        [Description("Orders not permitted for underlying instruments")]
        ORDERS_NOT_PERMITTED_FOR_UNDERLYING_INSTRUMENTS = 166823,
        [Description("Calendar Spread order submissions are not permitted")]
        CALENDAR_SPREAD_ORDER_SUBMISSIONS_ARE_NOT_PERMITTED = 166817,
        [Description("Order on the corresponding leg instrument has been rejected")]
        ORDER_ON_THE_CORRESPONDING_LEG_INSTRUMENT_HAS_BEEN_REJECTED = 166832,
        [Description("Multi-leg orders cannot be placed these leg instruments")]
        MULTI_LEG_ORDERS_CANNOT_BE_PLACED_THESE_LEG_INSTRUMENTS = 166833,
        [Description("Requested spread price cannot be provided")]
        REQUESTED_SPREAD_PRICE_CANNOT_BE_PROVIDED = 166834,
        /// <summary>
        /// Values 9903 to 9906 are each used once, and they sit apart from 9900, 9901 and 9990
        /// declared earlier.
        /// </summary>
        [Description("Invalid gateway (not configured for sponsored access)")]
        INVALID_GATEWAY_NOT_CONFIGURED_FOR_SPONSORED_ACCESS = 9904,
        [Description("System unavailable (to sponsored users)")]
        SYSTEM_UNAVAILABLE_TO_SPONSORED_USERS = 9905,
        [Description("Concurrent login limit reached ")]
        CONCURRENT_LOGIN_LIMIT_REACHED_ = 9903,
        [Description("Logons not allowed at this time")]
        LOGONS_NOT_ALLOWED_AT_THIS_TIME = 9906,
        [Description("Monitoring user from sponsoring firm not connected")]
        MONITORING_USER_FROM_SPONSORING_FIRM_NOT_CONNECTED = 1912,
        [Description("Monitoring user from sponsoring firm disconnected ")]
        MONITORING_USER_FROM_SPONSORING_FIRM_DISCONNECTED_ = 1913,
        [Description("Invalid order source [Reserved for future use]")]
        INVALID_ORDER_SOURCE_RESERVED_FOR_FUTURE_USE = 1914,
        [Description("Invalid order for sponsored user (multi-legged instrument)")]
        INVALID_ORDER_FOR_SPONSORED_USER_MULTI_LEGGED_INSTRUMENT = 1808,
        [Description("Invalid order for sponsored user (market to limit order)")]
        INVALID_ORDER_FOR_SPONSORED_USER_MARKET_TO_LIMIT_ORDER = 1809,

        [Description("Invalid owner (different from original order)")]
        INVALID_OWNER_DIFFERENT_FROM_ORIGINAL_ORDER = 3700,

        [Description("Order type may not be amended")]
        ORDER_TYPE_MAY_NOT_BE_AMENDED = 3906,
        /// <summary>
        /// Value 2016 lies near 2000, which is declared further down as the second order-not-found
        /// member.
        /// </summary>
        [Description("Implied orders cannot be cancelled")]
        IMPLIED_ORDERS_CANNOT_BE_CANCELLED = 2016,
        [Description("Implied orders can not be amended")]
        IMPLIED_ORDERS_CAN_NOT_BE_AMENDED = 3912,
        [Description("Stop/MIT orders may not be amended during this session")]
        STOPMIT_ORDERS_MAY_NOT_BE_AMENDED_DURING_THIS_SESSION = 3903,
        [Description("MIT order electable on entry")]
        MIT_ORDER_ELECTABLE_ON_ENTRY = 3009,
        [Description("Stop/MIT order electable on entry")]
        STOPMIT_ORDER_ELECTABLE_ON_ENTRY = 3908,
        [Description("Trigger price of an elected stop/MIT order may not be amended")]
        TRIGGER_PRICE_OF_AN_ELECTED_STOPMIT_ORDER_MAY_NOT_BE_AMENDED = 3907,

        [Description("Firms cannot place orders during this session")]
        FIRMS_CANNOT_PLACE_ORDERS_DURING_THIS_SESSION = 11270,
        [Description("Invalid initiating order type")]
        INVALID_INITIATING_ORDER_TYPE = 11271,
        [Description("Limit orders should be at the same price")]
        LIMIT_ORDERS_SHOULD_BE_AT_THE_SAME_PRICE = 11272,

        [Description("Order type not permitted in this session")]
        ORDER_TYPE_NOT_PERMITTED_IN_THIS_SESSION = 11274,

        [Description("Orders cannot be placed on the auction initiating")]
        ORDERS_CANNOT_BE_PLACED_ON_THE_AUCTION_INITIATING = 11273,

        [Description("Invalid order value (Order rejected by Manager)")]
        INVALID_ORDER_VALUE_ORDER_REJECTED_BY_MANAGER = 11118,

        /// <summary>
        /// Values 9201 to 9209 and 9212 are each used once, in mixed declaration order. Value 9200
        /// belongs to two members near the end, and 9210 and 9211 have no member.
        /// </summary>
        [Description("Invalid new order message")]
        INVALID_NEW_ORDER_MESSAGE = 9201,
        [Description("Invalid amend order message")]
        INVALID_AMEND_ORDER_MESSAGE = 9202,
        [Description("Invalid cancel order message")]
        INVALID_CANCEL_ORDER_MESSAGE = 9203,
        [Description("Reserved by development.")]
        RESERVED_BY_DEVELOPMENT = 9204,
        [Description("Invalid order management request. (Not the active partition)")]
        INVALID_ORDER_MANAGEMENT_REQUEST_NOT_THE_ACTIVE_PARTITION = 9205,
        [Description("Orders are not allowed to be cancelled at this time")]
        ORDERS_ARE_NOT_ALLOWED_TO_BE_CANCELLED_AT_THIS_TIME = 9206,
        /// <summary>
        /// Values 3001 and 3002 continue from the 3000 order-size entry, which compares less than
        /// both despite sitting in a different group.
        /// </summary>
        [Description("Size amendment of this order is not allowed at this time")]
        SIZE_AMENDMENT_OF_THIS_ORDER_IS_NOT_ALLOWED_AT_THIS_TIME = 3001,
        [Description("Size reduction of this order is not allowed at this time")]
        SIZE_REDUCTION_OF_THIS_ORDER_IS_NOT_ALLOWED_AT_THIS_TIME = 3002,
        [Description("Sizes of orders can only be increased at this time")]
        SIZES_OF_ORDERS_CAN_ONLY_BE_INCREASED_AT_THIS_TIME = 9208,
        [Description("Price amendment prohibited (order eligible for CPX session)")]
        PRICE_AMENDMENT_PROHIBITED_ORDER_ELIGIBLE_FOR_CPX_SESSION = 3904,
        /// <summary>
        /// Values 1929 to 1936 are all used once, across the auction-side, imbalance and
        /// counterparty members.
        /// </summary>
        [Description("Invalid Price (worse than IAP)")]
        INVALID_PRICE_WORSE_THAN_IAP = 1931,
        [Description("Price amendment of this order is not allowed at this time")]
        PRICE_AMENDMENT_OF_THIS_ORDER_IS_NOT_ALLOWED_AT_THIS_TIME = 3911,
        [Description("Account may not be amended")]
        ACCOUNT_MAY_NOT_BE_AMENDED = 11003,
        [Description("Account type may not be amended")]
        ACCOUNT_TYPE_MAY_NOT_BE_AMENDED = 11004,

        [Description("Short sale market order failed tick test (invalid best bid)")]
        SHORT_SALE_MARKET_ORDER_FAILED_TICK_TEST_INVALID_BEST_BID = 1910,
        [Description("Short sale market orders disabled (bid test enabled)")]
        SHORT_SALE_MARKET_ORDERS_DISABLED_BID_TEST_ENABLED = 1911,
        [Description("Short sales disabled (reference price unavailable)")]
        SHORT_SALES_DISABLED_REFERENCE_PRICE_UNAVAILABLE = 1909,
        [Description("Short sales disabled for instrument")]
        SHORT_SALES_DISABLED_FOR_INSTRUMENT = 1906,
        [Description("Invalid side (side may not be amended to sell short)")]
        INVALID_SIDE_SIDE_MAY_NOT_BE_AMENDED_TO_SELL_SHORT = 3901,
        [Description("Invalid side (Sell short sales not permitted for order book)")]
        INVALID_SIDE_SELL_SHORT_SALES_NOT_PERMITTED_FOR_ORDER_BOOK = 1915,

        /// <summary>
        /// Amendment codes run 3900 to 3912. Of the numbers in that span, 3909 and 3910 have no
        /// member.
        /// </summary>
        [Description("Invalid side (different from original order)")]
        INVALID_SIDE_DIFFERENT_FROM_ORIGINAL_ORDER = 3900,
        [Description("Side may not be amended (order is a short sale)")]
        SIDE_MAY_NOT_BE_AMENDED_ORDER_IS_A_SHORT_SALE = 3902,

        [Description("Price amendments not permitted during this session")]
        PRICE_AMENDMENTS_NOT_PERMITTED_DURING_THIS_SESSION = 11280,

        [Description("Prices of orders can only be improved at this time")]
        PRICES_OF_ORDERS_CAN_ONLY_BE_IMPROVED_AT_THIS_TIME = 9207,

        /// <summary>
        /// Values 19100 to 19115 and 19120 to 19121 are spread over the custodian, block-trade and
        /// RMS members. Of the numbers in that span, 19114 has no member.
        /// </summary>
        [Description("Order cancelled due to suspension of custodian")]
        ORDER_CANCELLED_DUE_TO_SUSPENSION_OF_CUSTODIAN = 19105,
        [Description("Invalid order size (= lot size)")]
        INVALID_ORDER_SIZE_GREATER_THAN_EQUAL_TO_LOT_SIZE = 11111,
        [Description("Invalid order size (< minimum AON trade size)")]
        INVALID_ORDER_SIZE_LESS_THAN_MINIMUM_AON_TRADE_SIZE = 11114,
        [Description("AON orders cannot be cancelled by participants")]
        AON_ORDERS_CANNOT_BE_CANCELLED_BY_PARTICIPANTS = 11263,

        [Description("Auction call duration is already reached")]
        AUCTION_CALL_DURATION_IS_ALREADY_REACHED = 11284,
        [Description("Auction Cancelled")]
        AUCTION_CANCELLED = 11283,
        [Description("Auction initiated prior to the current date")]
        AUCTION_INITIATED_PRIOR_TO_THE_CURRENT_DATE = 11281,
        [Description("Auction is already initiated on the contra side")]
        AUCTION_IS_ALREADY_INITIATED_ON_THE_CONTRA_SIDE = 11275,
        [Description("Order breached price bands as Initiation price is amended")]
        ORDER_BREACHED_PRICE_BANDS_AS_INITIATION_PRICE_IS_AMENDED = 11282,

        [Description("Buying suspended. Firm prohibited from placing buy orders")]
        BUYING_SUSPENDED_FIRM_PROHIBITED_FROM_PLACING_BUY_ORDERS = 19100,
        [Description("Buying suspended. User prohibited from placing buy orders")]
        BUYING_SUSPENDED_USER_PROHIBITED_FROM_PLACING_BUY_ORDERS = 19101,
        [Description("Trading party suspended (Trade Cancels/Corrects not allowed)")]
        TRADING_PARTY_SUSPENDED_TRADE_CANCELSCORRECTS_NOT_ALLOWED = 19102,

        [Description("Custodian suspended (Order submission not allowed)")]
        CUSTODIAN_SUSPENDED_ORDER_SUBMISSION_NOT_ALLOWED = 19106,
        [Description("Amending crossing type is not allowed")]
        AMENDING_CROSSING_TYPE_IS_NOT_ALLOWED = 19107,
        [Description("Block Trades orders are NOT valid in session")]
        BLOCK_TRADES_ORDERS_ARE_NOT_VALID_IN_SESSION = 12000,
        [Description("AON orders cannot be amended")]
        AON_ORDERS_CANNOT_BE_AMENDED = 11262,
        [Description("TIF/Order Type amendments only allowed in Regular Trading")]
        TIFORDER_TYPE_AMENDMENTS_ONLY_ALLOWED_IN_REGULAR_TRADING = 166829,
        [Description("TIF amendments not allowed for order book")]
        TIF_AMENDMENTS_NOT_ALLOWED_FOR_ORDER_BOOK = 1533,
        [Description("Contra Firm not required for order book")]
        CONTRA_FIRM_NOT_REQUIRED_FOR_ORDER_BOOK = 19103,

        [Description("TIF amendments now allowed")]
        TIF_AMENDMENTS_NOW_ALLOWED = 11211,

        /// <summary>
        /// This member and the next share the same text, but they are distinct values, 11209 and
        /// 11210. Their names differ only by a doubled underscore.
        /// </summary>
        [Description("Order still in pending state (Manager approval pending)")]
        ORDER_STILL_IN_PENDING_STATE_MANAGER_APPROVAL_PENDING = 11209,
        [Description("Order still in pending state (Manager approval pending)")]
        ORDER_STILL_IN_PENDING_STATE_MANAGER_APPROVAL__PENDING = 11210,

        [Description("Invalid side (only sell orders are currently permitted)")]
        INVALID_SIDE_ONLY_SELL_ORDERS_ARE_CURRENTLY_PERMITTED = 11208,
        [Description("Sell orders are not allowed for the auction at this time")]
        SELL_ORDERS_ARE_NOT_ALLOWED_FOR_THE_AUCTION_AT_THIS_TIME = 1930,
        [Description("Invalid side (only buy orders are currently permitted)")]
        INVALID_SIDE_ONLY_BUY_ORDERS_ARE_CURRENTLY_PERMITTED = 11207,
        [Description("Buy orders are not allowed for the auction at this time")]
        BUY_ORDERS_ARE_NOT_ALLOWED_FOR_THE_AUCTION_AT_THIS_TIME = 1929,

        [Description("Invalid Price (not allowed at this time)")]
        INVALID_PRICE_NOT_ALLOWED_AT_THIS_TIME = 9212,
        [Description("Invalid order value (Amendment rejected by Manager)")]
        INVALID_ORDER_VALUE_AMENDMENT_REJECTED_BY_MANAGER = 11119,

        [Description("Orders cannot be removed from the auction call at this time")]
        ORDERS_CANNOT_BE_REMOVED_FROM_THE_AUCTION_CALL_AT_THIS_TIME = 9209,

        /// <summary>
        /// This member and the next are both 9200 and carry identical text, so they are fully
        /// interchangeable. Enum.GetName for 9200 returns one of the two names, and either leads to
        /// the same message.
        /// </summary>
        [Description("Invalid trading session (unknown)")]
        INVALID_TRADING_SESSION_UNKNOWN = 9200,
        [Description("Invalid trading session (unknown)")]
        INVALID_TRADING_SESSION__UNKNOWN = 9200,
        /// <summary>
        /// This member repeats the text of ORDER_NOT_FOUND_TOO_LATE_TO_CANCEL_OR_UNKNOWN_ORDER, but
        /// at 2000 rather than 1. Unlike that member, it shares its value with no other member, so
        /// a cast from 2000 names it alone.
        /// </summary>
        [Description("Order not found (too late to cancel or unknown order)")]
        ORDER_NOT_FOUND_TOO_LATE_TO_CANCEL_OR_UNKNOWN__ORDER = 2000,
        /// <summary>
        /// Values 11270 to 11287 are each used exactly once, across the auction and
        /// initiating-order members spread over this part of the enum.
        /// </summary>
        [Description("Firms cannot amend/cancel orders during this session")]
        FIRMS_CANNOT_AMENDCANCEL_ORDERS_DURING_THIS_SESSION = 11287,
        [Description("Initiating orders cannot be submitted during this session")]
        INITIATING_ORDERS_CANNOT_BE_SUBMITTED_DURING_THIS_SESSION = 11286,

        [Description("Initiating order(s) may not be amended during this session")]
        INITIATING_ORDERS_MAY_NOT_BE_AMENDED_DURING_THIS_SESSION = 11277,
        [Description("Initiating order(s) may not be cancelled during this session")]
        INITIATING_ORDERS_MAY_NOT_BE_CANCELLED_DURING_THIS_SESSION = 11278,
        [Description("No initiating order(s) available on the contra side")]
        NO_INITIATING_ORDERS_AVAILABLE_ON_THE_CONTRA_SIDE = 11276,
        [Description("Expired(pending order not confirmed)")]
        EXPIREDPENDING_ORDER_NOT_CONFIRMED = 11285,

        [Description("Instrument in AON Auction session")]
        INSTRUMENT_IN_AON_AUCTION_SESSION = 11264,

        [Description("Instrument in Execution session")]
        INSTRUMENT_IN_EXECUTION_SESSION = 11279,
        [Description("Invalid Order Type/TIF Type for Calendar Spreads")]
        INVALID_ORDER_TYPETIF_TYPE_FOR_CALENDAR_SPREADS = 166828,

        [Description("Leg 1 and 2 should belong to same underlying")]
        LEG_1_AND_2_SHOULD_BELONG_TO_SAME_UNDERLYING = 166831,
        [Description("Multi-leg orders are not permitted at this time")]
        MULTI_LEG_ORDERS_ARE_NOT_PERMITTED_AT_THIS_TIME = 166830,

        /// <summary>
        /// Values 11300 to 11304 are all used once, declared in the order 11301, 11300, 11304,
        /// 11302, 11303.
        /// </summary>
        [Description("Trading firm is risk suspended")]
        TRADING_FIRM_IS_RISK_SUSPENDED = 11301,
        [Description("Risk management system not available")]
        RISK_MANAGEMENT_SYSTEM_NOT_AVAILABLE = 11300,
        [Description("Trading firm breached the margin shortfall level")]
        TRADING_FIRM_BREACHED_THE_MARGIN_SHORTFALL_LEVEL = 11304,
        [Description("Risky firm breaching margin shortfall level")]
        RISKY_FIRM_BREACHING_MARGIN_SHORTFALL_LEVEL = 11302,
        [Description("Square off firm cannot increase open position")]
        SQUARE_OFF_FIRM_CANNOT_INCREASE_OPEN_POSITION = 11303,

        [Description("Counterparty group not allowed for order book")]
        COUNTERPARTY_GROUP_NOT_ALLOWED_FOR_ORDER_BOOK = 1936,
        [Description("Counterparty priority higher than the user priority")]
        COUNTERPARTY_PRIORITY_HIGHER_THAN_THE_USER_PRIORITY = 1934,
        [Description("Invalid counterparty group (Unknown)")]
        INVALID_COUNTERPARTY_GROUP_UNKNOWN = 1933,
        [Description("Counterparty group not allowed (User Priority disabled)")]
        COUNTERPARTY__GROUP_NOT_ALLOWED_USER_PRIORITY_DISABLED = 1935,
        [Description("Invalid Size (greater than imbalance size)")]
        INVALID_SIZE_GREATER_THAN_IMBALANCE_SIZE = 1932,
        [Description("Invalid price (price may not be better than closing price)")]
        INVALID_PRICE_PRICE_MAY_NOT_BE_BETTER_THAN_CLOSING_PRICE = 3905,

        [Description("Instrument has reached its Instrument Maturity Date")]
        INSTRUMENT_HAS_REACHED_ITS_INSTRUMENT_MATURITY_DATE = 166818,
        [Description("ATC orders disabled for instrument")]
        ATC_ORDERS_DISABLED_FOR_INSTRUMENT = 1521,

        [Description("MIT orders disabled for instrument")]
        MIT_ORDERS_DISABLED_FOR_INSTRUMENT = 1410,
        [Description("MIT orders are not permitted during this session")]
        MIT_ORDERS_ARE_NOT_PERMITTED_DURING_THIS_SESSION = 1411,

        [Description("Market orders are not permitted during an auction call")]
        MARKET_ORDERS_ARE_NOT_PERMITTED_DURING_AN_AUCTION_CALL = 1408,
        [Description("Market if Touch order with a Trailing Offset")]
        MARKET_IF_TOUCH_ORDER_WITH_A_TRAILING_OFFSET = 1415,
        [Description("Market or limit order with a Trailing Offset")]
        MARKET_OR_LIMIT_ORDER_WITH_A_TRAILING_OFFSET = 1414,
        [Description("Market orders disabled for instrument")]
        MARKET_ORDERS_DISABLED_FOR_INSTRUMENT = 1403,
        [Description("Market to limit orders disabled for instrument")]
        MARKET_TO_LIMIT_ORDERS_DISABLED_FOR_INSTRUMENT = 1405,
        [Description("Maximum parked order limit reached for instrument")]
        MAXIMUM_PARKED_ORDER_LIMIT_REACHED_FOR_INSTRUMENT = 1527,
        [Description("Maximum stop order limit reached for instrument")]
        MAXIMUM_STOP_ORDER_LIMIT_REACHED_FOR_INSTRUMENT = 1427,
        [Description("Order exceeds maximum order value")]
        ORDER_EXCEEDS_MAXIMUM_ORDER_VALUE = 1005,
        [Description("Trailing Offset cannot be added to Stop orders")]
        TRAILING_OFFSET_CANNOT_BE_ADDED_TO_STOP_ORDERS = 1304,
        [Description("Stop Price cannot be specified for Trailing Stop orders")]
        STOP_PRICE_CANNOT_BE_SPECIFIED_FOR_TRAILING_STOP_ORDERS = 1302,
        [Description("Stop Price cannot be amended in Trailing Stop orders")]
        STOP_PRICE_CANNOT_BE_AMENDED_IN_TRAILING_STOP_ORDERS = 1303,
        [Description("Stop orders are not permitted during this session")]
        STOP_ORDERS_ARE_NOT_PERMITTED_DURING_THIS_SESSION = 1407,

        [Description("Stop orders disabled for instrument")]
        STOP_ORDERS_DISABLED_FOR_INSTRUMENT = 1404,

        /// <summary>
        /// Values 166806 to 166834 are each used exactly once. The members are scattered across the
        /// enum, from 166819 among the limit-price entries to the custodian and account members
        /// here.
        /// </summary>
        [Description("Account not specified")]
        ACCOUNT_NOT_SPECIFIED = 11000,
        [Description("Invalid custodian and/or account")]
        INVALID_CUSTODIAN_ANDOR_ACCOUNT = 166806,
        [Description("Account Type 'House' cannot contain a 'CP Code' or Client ID")]
        ACCOUNT_TYPE_HOUSE_CANNOT_CONTAIN_A_CP_CODE_OR_CLIENT_ID = 166825,
        [Description("Account Type Invalid")]
        ACCOUNT_TYPE_INVALID = 166820,
        [Description("Account Type 'House' cannot contain an 'Account'")]
        ACCOUNT_TYPE_HOUSE_CANNOT_CONTAIN_AN_ACCOUNT = 166821,
        [Description("Invalid data in order entry")]
        INVALID_DATA_IN_ORDER_ENTRY = 166826,
        [Description("Invalid Order Type amendment")]
        INVALID_ORDER_TYPE_AMENDMENT = 166827,
        [Description("New orders/ amendments not permitted when leg is not trading")]
        NEW_ORDERS_AMENDMENTS_NOT_PERMITTED_WHEN_LEG_IS_NOT_TRADING = 166824,
        [Description("Order submission/amendment with a CP Code not allowed")]
        ORDER_SUBMISSIONAMENDMENT_WITH_A_CP_CODE_NOT_ALLOWED = 166822,
        [Description("Order submission not allowed for suspended custodian")]
        ORDER_SUBMISSION_NOT_ALLOWED_FOR_SUSPENDED_CUSTODIAN = 166808,
        [Description("Order submission/ amendment not allowed for specific custodian")]
        ORDER_SUBMISSION_AMENDMENT_NOT_ALLOWED_FOR_SPECIFIC_CUSTODIAN = 166816,
        [Description("Client ID is blacklisted")]
        CLIENT_ID_IS_BLACKLISTED = 166810,
        [Description("The trade is not eligible for cancellation")]
        THE_TRADE_IS_NOT_ELIGIBLE_FOR_CANCELLATION = 166809,
        [Description("Buy/Sell exposure limit breached")]
        BUYSELL_EXPOSURE_LIMIT_BREACHED = 166813,
        [Description("Order amendment rejected by RMS")]
        ORDER_AMENDMENT_REJECTED_BY_RMS = 166814,

        [Description("Last Trading Date of instrument elapsed")]
        LAST_TRADING_DATE_OF_INSTRUMENT_ELAPSED = 1903,
        [Description("Invalid expire date (elapsed)")]
        INVALID_EXPIRE_DATE_ELAPSED = 1503,
        [Description("Invalid expire time (elapsed)")]
        INVALID_EXPIRE_TIME_ELAPSED = 1501,
        [Description("Invalid expire time (time is for a future date)")]
        INVALID_EXPIRE_TIME_TIME_IS_FOR_A_FUTURE_DATE = 1502,
        [Description("Received Prior to First Trading Date of instrument")]
        RECEIVED_PRIOR_TO_FIRST_TRADING_DATE_OF_INSTRUMENT = 1902,
        /// <summary>
        /// The %d in this text is a C-style placeholder. .NET composite formatting such as
        /// string.Format substitutes only {0}-style items, so it leaves %d in place as literal
        /// characters.
        /// </summary>
        [Description("Invalid order status (%d)")]
        INVALID_ORDER_STATUS_D = 1901,
        [Description("Invalid order capacity")]
        INVALID_ORDER_CAPACITY = 1904,
        [Description("Invalid instrument set up (no tick structure)")]
        INVALID_INSTRUMENT_SET_UP_NO_TICK_STRUCTURE = 1905,
        [Description("Named orders disabled for instrument")]
        NAMED_ORDERS_DISABLED_FOR_INSTRUMENT = 1907,
        [Description("Only named orders permitted for order book")]
        ONLY_NAMED_ORDERS_PERMITTED_FOR_ORDER_BOOK = 1908,

        [Description("Order for account already present in order book")]
        ORDER_FOR_ACCOUNT_ALREADY_PRESENT_IN_ORDER_BOOK = 11261,
        [Description("Order does not include a Contra Firm")]
        ORDER_DOES_NOT_INCLUDE_A_CONTRA_FIRM = 11256,
        [Description("Order does not include a Trade ID")]
        ORDER_DOES_NOT_INCLUDE_A_TRADE_ID = 11255,
        [Description("Invalid Contra Firm")]
        INVALID_CONTRA_FIRM = 11259,
        [Description("Orders with hidden size not permitted for order book")]
        ORDERS_WITH_HIDDEN_SIZE_NOT_PERMITTED_FOR_ORDER_BOOK = 11257,
        [Description("Orders with minimum size not permitted for order book")]
        ORDERS_WITH_MINIMUM_SIZE_NOT_PERMITTED_FOR_ORDERBOOK = 11254,
        [Description("Invalid Trade ID (longer than 10 characters)")]
        INVALID_TRADE_ID_LONGER_THAN_10_CHARACTERS = 11260,
        [Description("Invalid system set up (AON Duration not specified)")]
        INVALID_SYSTEM_SET_UP_AON_DURATION_NOT_SPECIFIED = 11258,

        /// <summary>
        /// The %s here is not a composite-format item either, so string.Format returns it
        /// unchanged. The same applies to the two other %s texts below.
        /// </summary>
        [Description("User not registered to manage interest for %s")]
        USER_NOT_REGISTERED_TO_MANAGE_INTEREST_FOR_S = 3801,
        [Description("User not registered to manage interest for instrument")]
        USER_NOT_REGISTERED_TO_MANAGE_INTEREST_FOR_INSTRUMENT = 3800,
        [Description("User not registered to submit block trades for instrument")]
        USER_NOT_REGISTERED_TO_SUBMIT_BLOCK_TRADES_FOR_INSTRUMENT = 11800,
        [Description("User not registered to submit interest for %s")]
        USER_NOT_REGISTERED_TO_SUBMIT_INTEREST_FOR_S = 1801,
        [Description("User not registered to submit interest for instrument")]
        USER_NOT_REGISTERED_TO_SUBMIT_INTEREST_FOR_INSTRUMENT = 1800,
        [Description("User not registered to submit orders for other firms")]
        USER_NOT_REGISTERED_TO_SUBMIT_ORDERS_FOR_OTHER_FIRMS = 1805,
        [Description("%s not registered to submit orders for instrument")]
        S_NOT_REGISTERED_TO_SUBMIT_ORDERS_FOR_INSTRUMENT = 1806,
        [Description("% is not permitted to submit short sell orders")]
        _IS_NOT_PERMITTED_TO_SUBMIT_SHORT_SELL_ORDERS = 1810,
        [Description("Calendar spread orders are not currently permitted")]
        CALENDAR_SPREAD_ORDERS_ARE_NOT_CURRENTLY_PERMITTED = 19121,
        [Description("Order type or TIF is not currently permitted")]
        ORDER_TYPE_OR_TIF_IS_NOT_CURRENTLY_PERMITTED = 19120,
        [Description("Rate' and 'Term' not required for basic block trades")]
        RATE_AND_TERM_NOT_REQUIRED_FOR_BASIC_BLOCK_TRADES = 19109,
        [Description("Rate' and 'Term' are not required")]
        RATE_AND_TERM_ARE_NOT_REQUIRED = 19108,
        [Description("Interest Rate should be a positive value")]
        INTEREST_RATE_SHOULD_BE_A_POSITIVE_VALUE = 19112,
        [Description("Term should be a positive value")]
        TERM_SHOULD_BE_A_POSITIVE_VALUE = 19113,
        [Description("Settlement Cycle' not required")]
        SETTLEMENT_CYCLE_NOT_REQUIRED = 19110,
        [Description("Block order type is not mentioned")]
        BLOCK_ORDER_TYPE_IS_NOT_MENTIONED = 19111,
        [Description("Invalid user setup (User parameters not defined)")]
        INVALID_USER_SETUP_USER_PARAMETERS_NOT_DEFINED = 19104,
        [Description("Orders pending RMS approval cannot be amended")]
        ORDERS_PENDING_RMS_APPROVAL_CANNOT_BE_AMENDED = 19115,

        #region identified NCDEX errors
        /// <summary>
        /// The members in this region hold the highest values in the enum, 166888 to 166893, and no
        /// member has 166892. A test such as (int)code &gt;= 166888 therefore selects exactly these
        /// five members.
        /// </summary>
        [Description("The order could have resulted in self trade")]
        ORDER_CANCELLED_FOR_SELF_TRADE = 166888,
        [Description("Cancelled by service desk - Action initiated by Exchange")]
        ORDER_CANCELLED_BY_EXCHNAGE = 166889,
        [Description("Cancelled by Owner")]
        ORDER_CANCELLED_BY_OWNER = 166890,
        [Description("Client is not registered with firm")]
        CLIENT_IS_NOT_REGISTERED_WITH_FIRM = 166891,
        [Description("Matching partition suspended")]
        MATCHING_PARTITION_SUSPENDED = 166893,
        #endregion
    }
}
