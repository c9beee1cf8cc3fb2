/*
 * Assigns names to numeric result codes for trading requests, and gives each name a short readable
 * text in a DescriptionAttribute. The type holds no logic. A caller casts an integer code to
 * tyeBSEFOErrorCodes to name it, then reads the attribute through reflection on the matching field
 * to get the text. Every value is set explicitly and the members are not listed in numeric order,
 * so their position in the listing carries no meaning. Some values are shared by two members and
 * some texts repeat, so neither a value-to-name lookup nor a text-to-value lookup is unique.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Net.Mail;
using System.Timers;
using System.Xml.Serialization;
using Oracle.DataAccess.Client;
using System.Messaging;
using Microsoft.VisualBasic;
using RestSharp;

namespace APILibrary
{
    /// <summary>
    /// No underlying type is given, so it is int and a cast from any int compiles, even for a value
    /// no member declares. Example: 169 and 171 are declared but 170 is not.
    /// (tyeBSEFOErrorCodes)170 is still legal, Enum.IsDefined reports false for it, and ToString
    /// returns "170" instead of a name.
    /// </summary>
    public enum tyeBSEFOErrorCodes
    {
        /// <summary>
        /// The first members are 100, 200, 800 to 807, 900 and 947, declared ahead of 0 even though
        /// many smaller values follow. Because every value is explicit, this order affects nothing.
        /// Enum.GetValues returns members sorted by value, not in listing order.
        /// </summary>
        [Description("Invalid Message type")]
        ErrorCodes_InvalidMessagetype = 100,
        [Description("Invalid Message length")]
        ErrorCodes_InvalidMessagelength = 200,
        /// <summary>
        /// The text is stored with the lowercase "connection" exactly as written. Default string
        /// equality is case sensitive, so matching a received text against these descriptions must
        /// use the exact characters.
        /// </summary>
        [Description("connection Refused")]
        ErrorCodes_RefusedConnection = 800,
        /// <summary>
        /// 801 and 804 carry the identical text "No slot Free". Any caller that must treat them
        /// differently has to branch on the value or member name, because the description alone
        /// cannot tell them apart.
        /// </summary>
        [Description("No slot Free")]
        ErrorCodes_SlotFull = 801,
        [Description("Application error")]
        ErrorCodes_ApplicationError = 802,
        [Description("Invalid Access")]
        ErrorCodes_InvalidAccess = 803,
        [Description("No slot Free")]
        ErrorCodes_SlotNotFree = 804,
        [Description("Invalid slot")]
        ErrorCodes_InvalidSlot = 805,
        /// <summary>
        /// The CTE1 and CTE2 texts differ only in that suffix. The two are separate values, 806 and
        /// 807, and must be compared by value.
        /// </summary>
        [Description("Connection closed by CTE1")]
        ErrorCodes_ConnectionClosedByCTE1 = 806,
        /// <summary>
        /// 807 is also assigned further down to ErrorCodes_NOT_ALLOWED_FOR_ODDLOT, so both names
        /// are the same constant. Comparing a code to either member matches both cases. ToString,
        /// or a reflection lookup of the field for 807, may yield either member and therefore
        /// either description.
        /// </summary>
        [Description("Connection closed by CTE2")]
        ErrorCodes_ConnectionClosedByCTE2 = 807,
        /// <summary>
        /// 900 and 947 are two single members. The values between them are not covered by them; 902
        /// is declared separately as ErrorCodes_SCRIP_DOES_NOT_EXIST. Treating 900 to 947 as a span
        /// would need a numeric comparison written by the caller.
        /// </summary>
        [Description("Application problem Lower level")]
        ErrorCodes_ApplicationProblemLowerLevel = 900,
        [Description("Application problem Upper level")]
        ErrorCodes_ApplicationProblemUpperLevel = 947,
        /// <summary>
        /// 0 is both the success code and default(tyeBSEFOErrorCodes). An unassigned field or a
        /// freshly allocated array element of this type therefore compares equal to this member
        /// without ever being set.
        /// </summary>
        [Description("Success")]
        ErrorCodes_SUCCESS = 0,
        /// <summary>
        /// 0 to 14 concern the scrip named in a request. Each text is stored exactly as shown, so
        /// anything that displays or matches a description gets these characters unchanged.
        /// </summary>
        [Description("Scrip Code is not val")]
        ErrorCodes_SCRIP_CODE_IS_NOT_VAL = 1,
        [Description("Scrip is Suspended")]
        ErrorCodes_SCRIP_IS_SUSPENDED = 2,
        [Description("Scrip is not active")]
        ErrorCodes_SCRIP_IS_NOT_ACTIVE = 3,
        /// <summary>
        /// Several texts in this block end with a space, as in "Lim Order Not Allowed For Scrip ".
        /// The space belongs to the attribute string. An exact comparison against a trimmed copy
        /// fails, and anything concatenated directly after the text is separated by that space.
        /// </summary>
        [Description("Lim Order Not Allowed For Scrip ")]
        ErrorCodes_LIM_ORDER_NOT_ALLOWED_FOR_SCRIP = 4,
        [Description("Mkt Order Not Allowed For Scrip ")]
        ErrorCodes_MKT_ORDER_NOT_ALLOWED_FOR_SCRIP = 5,
        [Description("Hit Order Not Allowed For Scrip ")]
        ErrorCodes_HIT_ORDER_NOT_ALLOWED_FOR_SCRIP = 6,
        [Description("Take Order Not Allowed For Scrip ")]
        ErrorCodes_TAKE_ORDER_NOT_ALLOWED_FOR_SCRIP = 7,
        [Description("Quote Not Allowed For Scrip ")]
        ErrorCodes_QUOTE_NOT_ALLOWED_FOR_SCRIP = 8,
        [Description("X-Deal Not Allowed For Scrip ")]
        ErrorCodes_XDEAL_NOT_ALLOWED_FOR_SCRIP = 9,
        [Description("Block-Deal Not Allowed For Scrip ")]
        ErrorCodes_BLOCK_DEAL_NOT_ALLOWED_FOR_SCRIP = 10,
        [Description("All None Not Allowed For Scrip ")]
        ErrorCodes_ALL_NONE_NOT_ALLOWED_FOR_SCRIP = 11,
        [Description("Stop loss not allowed for scrip ")]
        ErrorCodes_STOP_LOSS_NOT_ALLOWED_FOR_SCRIP = 12,
        [Description("No. Of ScripCodes less than 0")]
        ErrorCodes_NO_OF_SCRIPCODES_LESS_THAN_0 = 13,
        [Description("NoOfScrips Should be equal to1.")]
        ErrorCodes_NOOFSCRIPS_SHOULD_BE_EQUAL_TO1 = 14,
        /// <summary>
        /// 51 to 53 repeat the scrip checks for a company code. No member has a value from 15 to
        /// 50, so casting one of those values produces an unnamed code whose ToString is just the
        /// number.
        /// </summary>
        [Description("Company Code is not valid")]
        ErrorCodes_COMPANY_CODE_IS_NOT_VALID = 51,
        [Description("Company is Suspended")]
        ErrorCodes_COMPANY_IS_SUSPENDED = 52,
        [Description("Company is not active")]
        ErrorCodes_COMPANY_IS_NOT_ACTIVE = 53,
        /// <summary>
        /// 101 and 102 concern session and market state. 102 "Market is Halted" and 363 "Market
        /// Halted" are distinct values with nearly the same words, so only the value separates
        /// them.
        /// </summary>
        [Description("not allowed in this session")]
        ErrorCodes_NOT_ALLOWED_IN_THIS_SESSION = 101,
        [Description("Market is Halted")]
        ErrorCodes_MARKET_IS_HALTED = 102,
        /// <summary>
        /// The member name ends in an underscore, and its text "Member is Suspended ,Can't Trade"
        /// is attached to 103 alone. The next member, CANT_TRADE, is a separate value, 151, and
        /// does not share this attribute.
        /// </summary>
        [Description("Member is Suspended ,Can't Trade")]
        ErrorCodes_MEMBER_IS_SUSPENDED_ = 103,
        /// <summary>
        /// CANT_TRADE is the only member without the ErrorCodes_ prefix and without a
        /// DescriptionAttribute. A reflection lookup of the attribute on its field finds none. A
        /// caller reading texts must handle that case for 151, for example by falling back to the
        /// member name. Code that strips or expects the prefix will also see this name differently.
        /// </summary>
        CANT_TRADE = 151,
        [Description("User is Suspended ,Can't Trade")]
        ErrorCodes_USER_IS_SUSPENDED_CANT_TRADE = 152,
        [Description("Member is Expelled ,Can't Trade")]
        ErrorCodes_MEMBER_IS_EXPELLED_CANT_TRADE = 153,
        [Description("User is Expelled ,Can't Trade")]
        ErrorCodes_USER_IS_EXPELLED_CANT_TRADE = 154,
        [Description("Permission Denied")]
        ErrorCodes_PERMISSION_DENIED = 155,
        [Description("You Can't Update this ")]
        ErrorCodes_YOU_CANT_UPDATE_THIS = 156,
        [Description("You Cant Trade From this Terminal")]
        ErrorCodes_YOU_CANT_TRADE_FROM_THIS_TERMINAL = 157,
        /// <summary>
        /// 158 and 184 use the same words, differing only in capital letters. They are unequal as
        /// strings under default comparison but read alike to a user, so a text-based reverse
        /// lookup cannot reliably recover which value was meant.
        /// </summary>
        [Description("System does not recognize you ")]
        ErrorCodes_SYSTEM_DOES_NOT_RECOGNIZE_YOU_2 = 158,
        /// <summary>
        /// 159 and 712 share the text "Logon Successful". Member names must be unique in C#, so the
        /// two are told apart by the _2 and _1 suffixes, while their values differ as well.
        /// </summary>
        [Description("Logon Successful")]
        ErrorCodes_LOGON_SUCCESSFUL_2 = 159,
        [Description("Logoff Successful")]
        ErrorCodes_LOGOFF_SUCCESSFUL = 160,
        [Description("BOLT does not know your member ")]
        ErrorCodes_BOLT_DOES_NOT_KNOW_YOUR_MEMBER = 161,
        [Description("BOLT does not know your Rep member ")]
        ErrorCodes_BOLT_DOES_NOT_KNOW_YOUR_REP_MEMBER = 162,
        [Description("Rep Member is Suspended ,Can't Trade")]
        ErrorCodes_REP_MEMBER_IS_SUSPENDED_CANT_TRADE = 163,
        [Description("User has logged on term ")]
        ErrorCodes_USER_HAS_LOGGED_ON_TERM = 164,
        [Description("User has logoff from term ")]
        ErrorCodes_USER_HAS_LOGOFF_FROM_TERM = 165,
        [Description("Unknown Workstation")]
        ErrorCodes_UNKNOWN_WORKSTATION = 166,
        [Description("Rep member expelled")]
        ErrorCodes_REP_MEMBER_EXPELLED = 167,
        /// <summary>
        /// A C# identifier cannot contain %, so the name spells it as "percent" while the text
        /// keeps the symbol. Later names follow the same pattern, writing greaterthan, lessthan,
        /// dollar, and, or, and FandO where the text holds a symbol.
        /// </summary>
        [Description("Rate not within 1%")]
        ErrorCodes_RATE_NOT_WITHIN_1percent = 168,
        [Description("Revl. Qty should be same as Tot Qty")]
        ErrorCodes_REVL_QTY_SHOULD_BE_SAME_AS_TOT_QTY = 169,
        [Description("Error same password")]
        ErrorCodes_ERROR_SAME_PASSWORD = 171,
        /// <summary>
        /// A non-zero value does not always describe a failure. The texts for 159, 160, 172, 185,
        /// 235, 261, 451, 453 to 455, 712 and -784 describe success, acceptance or reactivation.
        /// Deciding between accepted and rejected therefore cannot rest on comparing a code with 0.
        /// </summary>
        [Description("Update successful")]
        ErrorCodes_UPDATE_SUCCESSFUL = 172,
        [Description("Operation not allowed")]
        ErrorCodes_OPERATION_NOT_ALLOWED = 173,
        [Description("Invalid Member")]
        ErrorCodes_INVALID_MEMBER = 174,
        [Description("Error in Report Generation")]
        ErrorCodes_ERROR_IN_REPORT_GENERATION = 175,
        [Description("Rejected..Qty<OR Value<crores")]
        ErrorCodes_REJECTEDQTY_VALUE_CRORES = 178,
        [Description("Invalid Delivery Status Indicator")]
        ErrorCodes_INVALID_DELIVERY_STATUS_INDICATOR = 180,
        /// <summary>
        /// "[XX]" is literal text inside the attribute string. Attribute arguments must be
        /// compile-time constants, so this type cannot put a limit there. Replacing the bracketed
        /// part with a number has to happen in whatever code reads the text.
        /// </summary>
        [Description("Ord Val should be < Rs/L [XX]")]
        ErrorCodes_ORD_VAL_SHOULD_BE_RSXX = 182,
        [Description("Please Restart the Application.")]
        ErrorCodes_PLEASE_RESTART_THE_APPLICATION = 183,
        [Description("System Does not Recognize You ")]
        ErrorCodes_SYSTEM_DOES_NOT_RECOGNIZE_YOU_1 = 184,
        [Description("Member Reactivated")]
        ErrorCodes_MEMBER_REACTIVATED = 185,
        /// <summary>
        /// 207 to 214 each refuse one kind of entry for the user. They parallel the per-scrip
        /// refusals 4 to 10 by order kind but are separate values, so handling one group does not
        /// cover the other.
        /// </summary>
        [Description("You Cant Enter AllNone Orders")]
        ErrorCodes_YOU_CANT_ENTER_ALLNONE_ORDERS = 207,
        [Description("You Cant Enter Limit Orders")]
        ErrorCodes_YOU_CANT_ENTER_LIMIT_ORDERS = 208,
        [Description("You Cant Enter Market Orders")]
        ErrorCodes_YOU_CANT_ENTER_MARKET_ORDERS = 209,
        [Description("You Cant Enter Take Orders")]
        ErrorCodes_YOU_CANT_ENTER_TAKE_ORDERS = 210,
        [Description("You Cant Enter Hit Orders")]
        ErrorCodes_YOU_CANT_ENTER_HIT_ORDERS = 211,
        [Description("You Cant Enter Quotes")]
        ErrorCodes_YOU_CANT_ENTER_QUOTES = 212,

        [Description("You Can't Enter Cross Deals")]
        ErrorCodes_YOU_CANT_ENTER_CROSS_DEALS = 213,
        [Description("You Can't Enter Block Deals")]
        ErrorCodes_YOU_CANT_ENTER_BLOCK_DEALS = 214,
        [Description("RepMember is Inactive,Can't trade")]
        ErrorCodes_REPMEMBER_IS_INACTIVE_CANT_TRADE = 215,
        [Description("Member is Inactive,Can't trade")]
        ErrorCodes_MEMBER_IS_INACTIVE_CANT_TRADE = 216,
        [Description("User is Inactive,Can't trade")]
        ErrorCodes_USER_IS_INACTIVE_CANT_TRADE = 217,
        [Description("Your Password Has Expired")]
        ErrorCodes_YOUR_PASSWORD_HAS_EXPIRED = 218,
        [Description("Stop loss not allowed for Trader ")]
        ErrorCodes_STOP_LOSS_NOT_ALLOWED_FOR_TRADER = 219,
        [Description("User not allowed for rectification.")]
        ErrorCodes_USER_NOT_ALLOWED_FOR_RECTIFICATION = 220,
        [Description("Invalid Qty for DMA users")]
        ErrorCodes_INVALID_QTY_FOR_DMA_USERS = 221,
        /// <summary>
        /// After 222 this block stops. However, 226, 235, 239 and 243 are declared near the end of
        /// the enum, so searching only this region for a value in 223 to 250 misses them.
        /// </summary>
        [Description("No Future Mkt Trading Rights")]
        ErrorCodes_NO_FUTURE_MKT_TRADING_RIGHTS = 222,

        /// <summary>
        /// 251 to 286 reject details of an order or quote: missing ids, lot and tick size, quantity
        /// limits, retention, and rate limits. 271, 277 and 285 are absent here; 285 is declared
        /// near the end.
        /// </summary>
        [Description("No Quote With The Id ")]
        ErrorCodes_NO_QUOTE_WITH_THE_ID = 251,
        [Description("No Order With The Id ")]
        ErrorCodes_NO_ORDER_WITH_THE_ID = 252,
        [Description("No Block-Deal With The Id ")]
        ErrorCodes_NO_BLOCKDEAL_WITH_THE_ID = 253,
        [Description("No X-Deal With The Id ")]
        ErrorCodes_NO_XDEAL_WITH_THE_ID = 254,
        [Description("Qty Not OK. Market Lot ")]
        ErrorCodes_QTY_NOT_OK_MARKET_LOT = 255,
        [Description("Rate Not OK. Tick is ")]
        ErrorCodes_RATE_NOT_OK_TICK_IS = 256,
        [Description("Qty is Less Than Floor Limit ")]
        ErrorCodes_QTY_IS_LESS_THAN_FLOOR_LIMIT = 257,
        [Description("Qty is Greater Than Ceiling Limit ")]
        ErrorCodes_QTY_IS_GREATER_THAN_CEILING_LIMIT = 258,
        [Description("Invalid retention")]
        ErrorCodes_INVALID_RETENTION = 259,
        [Description("Negative or no spread in quote")]
        ErrorCodes_NEGATIVE_OR_NO_SPREAD_IN_QUOTE = 260,
        /// <summary>
        /// 261 is worded as an acceptance that carries a warning, not a rejection. Like the other
        /// success texts, it is still a non-zero value.
        /// </summary>
        [Description("Accepted. Warning! Rate Beyond ")]
        ErrorCodes_ACCEPTED_WARNING_RATE_BEYOND = 261,
        [Description("Ckt Lt!Rate Exceeds")]
        ErrorCodes_CKT_LTRATE_EXCEEDS = 262,
        [Description("Circuit breaker warning")]
        ErrorCodes_CIRCUIT_BREAKER_WARNING = 263,
        [Description("Circuit breaker limit")]
        ErrorCodes_CIRCUIT_BREAKER_LIMIT = 264,
        [Description("Update deleted order with qty ")]
        ErrorCodes_UPDATE_DELETED_ORDER_WITH_QTY = 265,
        [Description("Invalid selection of Buy or Sell")]
        ErrorCodes_INVALID_SELECTION_OF_BUY_OR_SELL = 266,
        [Description("Quote already exists")]
        ErrorCodes_QUOTE_ALREADY_EXISTS = 267,
        [Description("Rate Not Equal To Close Rate ")]
        ErrorCodes_RATE_NOT_EQUAL_TO_CLOSE_RATE = 268,
        [Description("Only EOSESS Retention Valid")]
        ErrorCodes_ONLY_EOSESS_RETENTION_VALID = 269,
        [Description("Spread Cannot Exceed Times Tick")]
        ErrorCodes_SPREAD_CANNOT_EXCEED_TIMES_TICK = 270,
        [Description("MinQty Not In MktLot")]
        ErrorCodes_MINQTY_NOT_IN_MKTLOT = 272,
        [Description("MinQty > Total Qty")]
        ErrorCodes_MINQTY_TOTAL_QTY = 273,
        [Description("MinQty Less Than 0")]
        ErrorCodes_MINQTY_LESS_THAN_0 = 274,
        /// <summary>
        /// 275 and its twin 281 below carry the identical text "EOSCktLt Rt. Exceeds" and differ
        /// only in the _1 and _2 name suffixes.
        /// </summary>
        [Description("EOSCktLt Rt. Exceeds")]
        ErrorCodes_EOSCKTLT_RT_EXCEEDS_1 = 275,
        [Description("No All None Order With The Id ")]
        ErrorCodes_NO_ALL_NONE_ORDER_WITH_THE_ID = 276,
        /// <summary>
        /// 278 and 279 state mirror conditions. A buy whose trigger rate is above its limit rate
        /// matches 278, for example trigger 101 with limit 100. A sell whose limit rate is above
        /// its trigger rate matches 279.
        /// </summary>
        [Description("Trig. Rate is > Limit Rate for Buy Ord")]
        ErrorCodes_TRIG_RATE_IS_greaterthan_LIMIT_RATE_FOR_BUY_ORD = 278,
        [Description("Limit Rate is > Trig. Rate for Sell Ord")]
        ErrorCodes_LIMIT_RATE_IS_greaterthan_TRIG_RATE_FOR_SELL_ORD = 279,
        [Description("Rate Not Within Circuits Limits")]
        ErrorCodes_RATE_NOT_WITHIN_CIRCUITS_LIMITS = 280,
        /// <summary>
        /// This is the second member with the text also used by 275. A reverse lookup from this
        /// text can land on either value.
        /// </summary>
        [Description("EOSCktLt Rt. Exceeds")]
        ErrorCodes_EOSCKTLT_RT_EXCEEDS_2 = 281,
        [Description("Min. Revld qty: % of Total qty or #")]
        ErrorCodes_MIN_REVLD_QTY_percent_OF_TOTAL_QTY_OR = 282,
        [Description("Invalid Revealed Qty")]
        ErrorCodes_INVALID_REVEALED_QTY = 283,
        [Description("Drip not Allowed.Qty<Val<L")]
        ErrorCodes_DRIP_NOT_ALLOWEDQTY_VAL = 284,
        [Description("Order Under Process")]
        ErrorCodes_ORDER_UNDER_PROCESS = 286,

        [Description("Breakup not allowed for scripcode ")]
        ErrorCodes_BREAKUP_NOT_ALLOWED_FOR_SCRIPCODE = 300,
        [Description("Trader not allowed for breakup")]
        ErrorCodes_TRADER_NOT_ALLOWED_FOR_BREAKUP = 301,
        /// <summary>
        /// The question marks in texts such as "Previous Day?s" are stored characters and appear
        /// exactly as written wherever the description is shown.
        /// </summary>
        [Description("Purchase Delivery < Previous Day?s")]
        ErrorCodes_PURCHASE_DELIVERY_lessthan_PREVIOUS_DAYS = 302,
        [Description("Sell Delivery < Previous Day?s")]
        ErrorCodes_SELL_DELIVERY_lessthan_PREVIOUS_DAYS = 303,
        [Description("Share Badla > Previous Day?s")]
        ErrorCodes_SHARE_BADLA_greaterthan_PREVIOUS_DAYS = 304,
        [Description("Net Position Mismatch")]
        ErrorCodes_NET_POSITION_MISMATCH = 305,
        [Description("Vyaj Badla cannot be changed")]
        ErrorCodes_VYAJ_BADLA_CANNOT_BE_CHANGED = 306,
        [Description("Error in client code")]
        ErrorCodes_ERROR_IN_CLIENT_CODE = 307,
        [Description("Share Badla not editable")]
        ErrorCodes_SHARE_BADLA_NOT_EDITABLE = 308,
        [Description("Carry forward not allowed")]
        ErrorCodes_CARRY_FORWARD_NOT_ALLOWED = 309,
        [Description("Purchase Delivery < Today?s")]
        ErrorCodes_PURCHASE_DELIVERY_lessthan_TODAYS = 310,
        [Description("Sell Delivery < Today?s")]
        ErrorCodes_SELL_DELIVERY_lessthan_TODAYS = 311,
        [Description("Carry Forward not allowed for FI")]
        ErrorCodes_CARRY_FORWARD_NOT_ALLOWED_FOR_FI = 312,
        [Description("ErrInNb_C")]
        ErrorCodes_ERRINNB_C = 314,
        [Description("Share Badla Position Mismatch")]
        ErrorCodes_SHARE_BADLA_POSITION_MISMATCH = 315,
        [Description("Purchase Delivery < Yesterday?s")]
        ErrorCodes_PURCHASE_DELIVERY_lessthan_YESTERDAYS = 316,
        [Description("Sell Delivery < Yesterday?s")]
        ErrorCodes_SELL_DELIVERY_lessthan_YESTERDAYS = 317,
        [Description("Net Position Exceeds Gross Position")]
        ErrorCodes_NET_POSITION_EXCEEDS_GROSS_POSITION = 318,
        [Description("Phy Component Not Allowed in Fully DMAT")]
        ErrorCodes_PHY_COMPONENT_NOT_ALLOWED_IN_FULLY_DMAT = 319,
        [Description("Quantity Cannot be Equal To MktLot")]
        ErrorCodes_QUANTITY_CANNOT_BE_EQUAL_TO_MKTLOT = 320,
        [Description("Quantity Exceeds Ceiling ")]
        ErrorCodes_QUANTITY_EXCEEDS_CEILING = 321,

        /// <summary>
        /// 351 has the same words as 100, "Invalid Message type", apart from capital letters. It is
        /// a different value, so the two cannot be merged by comparing texts case-insensitively.
        /// </summary>
        [Description("Invalid message type")]
        ErrorCodes_INVALID_MESSAGE_TYPE = 351,
        [Description("Unknown error")]
        ErrorCodes_UNKNOWN_ERROR = 352,
        [Description("Error in Acc table")]
        ErrorCodes_ERROR_IN_ACC_TABLE = 353,
        [Description("Query failed try again")]
        ErrorCodes_QUERY_FAILED_TRY_AGAIN = 354,
        [Description("Invalid user")]
        ErrorCodes_INVALID_USER = 361,
        [Description("Invalid session")]
        ErrorCodes_INVALID_SESSION = 362,
        [Description("Market Halted")]
        ErrorCodes_MARKET_HALTED = 363,
        [Description("Invalid Newsid")]
        ErrorCodes_INVALID_NEWSID = 364,
        [Description("Unauthorised member")]
        ErrorCodes_UNAUTHORISED_MEMBER = 365,
        [Description("Scrip is present on BroadCast.")]
        ErrorCodes_SCRIP_IS_PRESENT_ON_BROADCAST = 366,
        [Description("Invalid News Category")]
        ErrorCodes_INVALID_NEWS_CATEGORY = 368,
        [Description("Invalid Request time")]
        ErrorCodes_INVALID_REQUEST_TIME = 371,
        [Description("Invalid Request Count")]
        ErrorCodes_INVALID_REQUEST_COUNT = 372,
        [Description("Invalid Request")]
        ErrorCodes_INVALID_REQUEST = 373,
        [Description("opening session return error")]
        ErrorCodes_OPENING_SESSION_RETURN_ERROR = 401,
        [Description("Accepted crossed deal")]
        ErrorCodes_ACCEPTED_CROSSED_DEAL = 451,
        [Description("AllNone Order Added Successfully")]
        ErrorCodes_ALLNONE_ORDER_ADDED_SUCCESSFULLY = 453,
        [Description("AllNone Order Updated Successfully")]
        ErrorCodes_ALLNONE_ORDER_UPDATED_SUCCESSFULLY = 454,
        [Description("AllNone Order Deleted Successfully")]
        ErrorCodes_ALLNONE_ORDER_DELETED_SUCCESSFULLY = 455,

        /// <summary>
        /// 500 to 541 cover buyer, defaulter, settlement, bank code and offer checks. The gaps at
        /// 519 to 522, 524 to 530 and 538 hold no member, so those values cast to unnamed codes.
        /// </summary>
        [Description("Buyer And Defaulter Are Equal")]
        ErrorCodes_BUYER_AND_DEFAULTER_ARE_EQUAL = 500,
        [Description("Buyer Not Valid")]
        ErrorCodes_BUYER_NOT_VALID = 501,
        [Description("Defaulter Invalid")]
        ErrorCodes_DEFAULTER_INVALID = 502,
        [Description("Scripcode is Invalid")]
        ErrorCodes_SCRIPCODE_IS_INVALID = 503,
        [Description("Qty. Not Multiple Of MktLot")]
        ErrorCodes_QTY_NOT_MULTIPLE_OF_MKTLOT = 504,
        [Description("Buyer And Defaulter Are Invalid")]
        ErrorCodes_BUYER_AND_DEFAULTER_ARE_INVALID = 505,
        [Description("Incorrect Settlement No Specified")]
        ErrorCodes_INCORRECT_SETTLEMENT_NO_SPECIFIED = 506,
        [Description("Invalid Hawalarate Specified")]
        ErrorCodes_INVALID_HAWALARATE_SPECIFIED = 507,
        [Description("Group Name Mismatch")]
        ErrorCodes_GROUP_NAME_MISMATCH = 508,
        [Description("Settlement No Not Valid")]
        ErrorCodes_SETTLEMENT_NO_NOT_VALID = 509,
        [Description("Duplicate entry for exits")]
        ErrorCodes_DUPLICATE_ENTRY_FOR_EXITS = 510,
        [Description("Inconsistent Hawalarate")]
        ErrorCodes_INCONSISTENT_HAWALARATE = 511,
        [Description("Buy Bankcode Invalid")]
        ErrorCodes_BUY_BANKCODE_INVALID = 512,
        [Description("Sell Bankcode Invalid")]
        ErrorCodes_SELL_BANKCODE_INVALID = 513,
        [Description("Group Name Not Up For Auction")]
        ErrorCodes_GROUP_NAME_NOT_UP_FOR_AUCTION = 514,
        [Description("No match in HIGHRATE for code")]
        ErrorCodes_NO_MATCH_IN_HIGHRATE_FOR_CODE = 515,
        [Description("Invalid BDC Number for code")]
        ErrorCodes_INVALID_BDC_NUMBER_FOR_CODE = 516,
        [Description("Invalid Entitlement type")]
        ErrorCodes_INVALID_ENTITLEMENT_TYPE = 517,
        [Description("Invalid Entitlement rate")]
        ErrorCodes_INVALID_ENTITLEMENT_RATE = 518,
        [Description("Error in reading Auction session")]
        ErrorCodes_ERROR_IN_READING_AUCTION_SESSION = 523,
        [Description("Quantity Exceeds Auction Qty ")]
        ErrorCodes_QUANTITY_EXCEEDS_AUCTION_QTY = 531,
        [Description("Rate Exceeds Cut Off Rate ")]
        ErrorCodes_RATE_EXCEEDS_CUT_OFF_RATE = 532,
        [Description("You Can't Enter Offers")]
        ErrorCodes_YOU_CANT_ENTER_OFFERS = 533,
        [Description("Defaulter Can't Enter Offers")]
        ErrorCodes_DEFAULTER_CANT_ENTER_OFFERS = 534,
        [Description("No Offer With The Id ")]
        ErrorCodes_NO_OFFER_WITH_THE_ID = 535,
        [Description("Invalid Notice Number")]
        ErrorCodes_INVALID_NOTICE_NUMBER = 536,
        [Description("Offer Rate Not Within Permissible Limit")]
        ErrorCodes_OFFER_RATE_NOT_WITHIN_PERMISSIBLE_LIMIT = 537,
        [Description("Invalid delivery Type")]
        ErrorCodes_INVALID_DELIVERY_TYPE = 539,
        [Description("ClientId cannot be blank for CDS")]
        ErrorCodes_CLIENTID_CANNOT_BE_BLANK_FOR_CDS = 540,
        /// <summary>
        /// 540 and 541 both concern a blank client id. 540 is narrower, limited by its text to one
        /// case, while 541 has no such limit. A caller matching either needs both values.
        /// </summary>
        [Description("ClientId cannot Be Null/Blank")]
        ErrorCodes_CLIENTID_CANNOT_BE_NULL_or_BLANK = 541,
        /// <summary>
        /// 600 to 613 concern odd-lot and grab requests. 601 and 611 both refuse a scrip for a kind
        /// of trading, but the values differ.
        /// </summary>
        [Description("You Can't enter Odd-Lot Orders")]
        ErrorCodes_YOU_CANT_ENTER_ODDLOT_ORDERS = 600,
        [Description("Scrip not allowed for oddlot trading")]
        ErrorCodes_SCRIP_NOT_ALLOWED_FOR_ODDLOT_TRADING = 601,
        [Description("Quantity or Rate mismatch")]
        ErrorCodes_QUANTITY_OR_RATE_MISMATCH = 602,
        [Description("Invalid rate entered")]
        ErrorCodes_INVALID_RATE_ENTERED = 603,
        [Description("Invalid qty entered")]
        ErrorCodes_INVALID_QTY_ENTERED = 604,
        [Description("Grab Unsuccessful")]
        ErrorCodes_GRAB_UNSUCCESSFUL = 605,
        [Description("Mktlot not allowed in Oddlot trading")]
        ErrorCodes_MKTLOT_NOT_ALLOWED_IN_ODDLOT_TRADING = 606,
        [Description("Trader not allowed for Sunshine")]
        ErrorCodes_TRADER_NOT_ALLOWED_FOR_SUNSHINE = 607,
        [Description("Scrip not allowed for Sunshine")]
        ErrorCodes_SCRIP_NOT_ALLOWED_FOR_SUNSHINE = 608,
        [Description("SunShine Grab not Successful")]
        ErrorCodes_SUNSHINE_GRAB_NOT_SUCCESSFUL = 609,
        [Description("SunShine ID not Valid")]
        ErrorCodes_SUNSHINE_ID_NOT_VALID = 610,
        [Description("Scrip not allowed for sunshine tradin")]
        ErrorCodes_SCRIP_NOT_ALLOWED_FOR_SUNSHINE_TRADIN = 611,
        [Description("Min Qty cannot exceed MaxLimit")]
        ErrorCodes_MIN_QTY_CANNOT_EXCEED_MAXLIMIT = 612,
        [Description("MinGrbQty greater than actual Order Qty")]
        ErrorCodes_MINGRBQTY_GREATER_THAN_ACTUAL_ORDER_QTY = 613,

        /// <summary>
        /// 651 to 677 cover record confirmation, limit downloads and scrip list rules. "Limit of 50
        /// scrip exceeded" is the text of 669; nothing in this type enforces that count.
        /// </summary>
        [Description("Bank code is invalid")]
        ErrorCodes_BANK_CODE_IS_INVALID = 651,
        [Description("Record Already Confirmed")]
        ErrorCodes_RECORD_ALREADY_CONFIRMED = 652,
        [Description("Record is of last settlement")]
        ErrorCodes_RECORD_IS_OF_LAST_SETTLEMENT = 653,
        [Description("Record with id not found")]
        ErrorCodes_RECORD_WITH_ID_NOT_FOUND = 654,
        [Description("Date is invalid")]
        ErrorCodes_DATE_IS_INVALID = 655,
        [Description("Invalid character in Buy or Sell")]
        ErrorCodes_INVALID_CHARACTER_IN_BUY_OR_SELL = 656,
        [Description("User Not Allowed for this transaction")]
        ErrorCodes_USER_NOT_ALLOWED_FOR_THIS_TRANSACTION = 657,
        [Description("Trading Limit Download Failed")]
        ErrorCodes_TRADING_LIMIT_DOWNLOAD_FAILED = 658,
        [Description("Trading Limit Update Failed")]
        ErrorCodes_TRADING_LIMIT_UPDATE_FAILED = 659,
        [Description("Auction Update Failed")]
        ErrorCodes_AUCTION_UPDATE_FAILED = 660,
        [Description("Badla Update Failed")]
        ErrorCodes_BADLA_UPDATE_FAILED = 661,
        [Description("Unauthorized Trader! Trader 1 allowed")]
        ErrorCodes_UNAUTHORIZED_TRADER_TRADER_1_ALLOWED = 662,
        /// <summary>
        /// The name writes "_or_" where the text holds "6A/7A", because "/" is not allowed in an
        /// identifier. 781 and 862 follow the same pattern.
        /// </summary>
        [Description("Scrip not allowed for 6A/7A")]
        ErrorCodes_SCRIP_NOT_ALLOWED_FOR_6A_or_7A = 666,
        [Description("Duplicate scrip")]
        ErrorCodes_DUPLICATE_SCRIP = 667,
        [Description("Scrip not present")]
        ErrorCodes_SCRIP_NOT_PRESENT = 668,
        [Description("Limit of 50 scrip exceeded")]
        ErrorCodes_LIMIT_OF_50_SCRIP_EXCEEDED = 669,
        [Description("Transaction not allowed")]
        ErrorCodes_TRANSACTION_NOT_ALLOWED = 670,
        [Description("not allowed for BUY ")]
        ErrorCodes_NOT_ALLOWED_FOR_BUY = 671,
        [Description("not allowed for SELL ")]
        ErrorCodes_NOT_ALLOWED_FOR_SELL = 672,
        [Description("Error! Current Settlement not Scheduled")]
        ErrorCodes_ERROR_CURRENT_SETTLEMENT_NOT_SCHEDULED = 677,

        /// <summary>
        /// 712 shares "Logon Successful" with 159. Code that checks only one of the two values for
        /// a successful logon misses the other.
        /// </summary>
        [Description("Logon Successful")]
        ErrorCodes_LOGON_SUCCESSFUL_1 = 712,
        /// <summary>
        /// 740 to 748 concern basket orders. 745 and 746 report work still in progress, not a final
        /// outcome.
        /// </summary>
        [Description("No Basket Order with the Id.")]
        ErrorCodes_NO_BASKET_ORDER_WITH_THE_ID = 740,
        [Description("Basket Order Already Deleted.")]
        ErrorCodes_BASKET_ORDER_ALREADY_DELETED = 741,
        [Description("Bskt Ord was not Added Successfully.")]
        ErrorCodes_BSKT_ORD_WAS_NOT_ADDED_SUCCESSFULLY = 742,
        [Description("Bskt Ord Already Marked for Deletion")]
        ErrorCodes_BSKT_ORD_ALREADY_MARKED_FOR_DELETION = 743,
        [Description("Basket Code not found in Master.")]
        ErrorCodes_BASKET_CODE_NOT_FOUND_IN_MASTER = 744,
        [Description("Basket Order Addition in Progress.")]
        ErrorCodes_BASKET_ORDER_ADDITION_IN_PROGRESS = 745,
        [Description("Basket Order Deletion in Progress.")]
        ErrorCodes_BASKET_ORDER_DELETION_IN_PROGRESS = 746,
        [Description("Less scrip in Packet than Required.")]
        ErrorCodes_LESS_SCRIP_IN_PACKET_THAN_REQUIRED = 747,
        [Description("Total scrips do not match NumShares")]
        ErrorCodes_TOTAL_SCRIPS_DO_NOT_MATCH_NUMSHARES = 748,

        [Description("Relisted Scrip - Not Traded Today")]
        ErrorCodes_RELISTED_SCRIP_NOT_TRADED_TODAY = 760,
        [Description("Not Allowed - Not Traded Today")]
        ErrorCodes_NOT_ALLOWED_NOT_TRADED_TODAY = 768,

        /// <summary>
        /// 771 and 772 are also assigned further down, to
        /// ErrorCodes_EXERCISE_ALLOWED_ONLY_ON_EXPIRY_DAY and
        /// ErrorCodes_NOT_VALID_FOR_OPTION_EXERCISE. Each value therefore names two members with
        /// unrelated texts. A switch cannot have case labels for both members of a pair because
        /// they are the same constant. ToString and description lookups for 771 or 772 may return
        /// either member.
        /// </summary>
        [Description("Invalid CaClass for BUY FI.")]
        ErrorCodes_INVALID_CACLASS_FOR_BUY_FI = 771,
        [Description("Invalid CaClass for SELL FI.")]
        ErrorCodes_INVALID_CACLASS_FOR_SELL_FI = 772,
        [Description("Invalid CaClass For Buy ")]
        ErrorCodes_INVALID_CACLASS_FOR_BUY = 775,
        [Description("Invalid CaClass For Sell ")]
        ErrorCodes_INVALID_CACLASS_FOR_SELL = 776,
        [Description("Invalid Client Type")]
        ErrorCodes_INVALID_CLIENT_TYPE = 777,
        [Description("Trade already converted")]
        ErrorCodes_TRADE_ALREADY_CONVERTED = 780,
        [Description("6A/7A Entry not allowed for this Scrip")]
        ErrorCodes_6A_or_7A_ENTRY_NOT_ALLOWED_FOR_THIS_SCRIP = 781,
        [Description("Client not Registered.")]
        ErrorCodes_CLIENT_NOT_REGISTERED = 791,
        /// <summary>
        /// This second 807 aliases ErrorCodes_ConnectionClosedByCTE2. A check written against
        /// either name matches both the connection case and the odd-lot case.
        /// </summary>
        [Description("not allowed for Oddlot")]
        ErrorCodes_NOT_ALLOWED_FOR_ODDLOT = 807,

        /// <summary>
        /// 816 stands alone between 807 and 818. Values in between cast to unnamed codes.
        /// </summary>
        [Description("Tws Locked Contact admin.")]
        ErrorCodes_TWS_LOCKED_CONTACT_ADMIN = 816,

        [Description("For OWN, Invalid Client Code/ID")]
        ErrorCodes_FOR_OWN_INVALID_CLIENT_CODE_ID = 818,
        [Description("Trader not allowed to Trade on group")]
        ErrorCodes_TRADER_NOT_ALLOWED_TO_TRADE_ON_GROUP = 820,
        [Description("Not a Valid Terminal")]
        ErrorCodes_NOT_A_VALID_TERMINAL = 826,

        [Description("Disallowed within Non-INST type")]
        ErrorCodes_DISALLOWED_WITHIN_NONINST_TYPE = 840,
        [Description("Sell not allowed for this Institution")]
        ErrorCodes_SELL_NOT_ALLOWED_FOR_THIS_INSTITUTION = 841,
        [Description("No OWN trading rights for the Trader")]
        ErrorCodes_NO_OWN_TRADING_RIGHTS_FOR_THE_TRADER = 842,
        [Description("No Attributes updated")]
        ErrorCodes_NO_ATTRIBUTES_UPDATED = 843,
        [Description("Non-INST to INST disallowed")]
        ErrorCodes_NONINST_TO_INST_DISALLOWED = 845,
        [Description("Rectification Within NONFI disallowed")]
        ErrorCodes_RECTIFICATION_WITHIN_NONFI_DISALLOWED = 846,
        [Description("Invalid Market Protection")]
        ErrorCodes_INVALID_MARKET_PROTECTION = 847,
        [Description("Invalid LocationId")]
        ErrorCodes_INVALID_LOCATIONID = 848,

        /// <summary>
        /// 849's text ends in "for " with a trailing space, while 850 is the bare word "Debarred".
        /// The two are separate values.
        /// </summary>
        [Description("Debarred for ")]
        ErrorCodes_DEBARRED_FOR = 849,
        [Description("Debarred")]
        ErrorCodes_DEBARRED = 850,

        [Description("Trader & Scrip should not be blank")]
        ErrorCodes_TRADER_SCRIP_SHOULD_NOT_BE_BLANK = 851,
        [Description("Invalid character in ")]
        ErrorCodes_INVALID_CHARACTER_IN = 889,
        [Description("Invalid Program Trading")]
        ErrorCodes_INVALID_PROGRAM_TRADING = 890,
        /// <summary>
        /// 902 lies numerically between the 900 and 947 members but is its own member with its own
        /// text.
        /// </summary>
        [Description("Scrip Does not Exist")]
        ErrorCodes_SCRIP_DOES_NOT_EXIST = 902,

        /// <summary>
        /// 888 is declared after 902 even though it is smaller. Its position has no effect, because
        /// every value is explicit.
        /// </summary>
        [Description("Change disallowed for deleted terminal")]
        ErrorCodes_CHANGE_DISALLOWED_FOR_DELETED_TERMINAL = 888,

        /// <summary>
        /// From here on, values are no longer grouped in rising blocks. 226, 235, 769 to 772, 243,
        /// 796, 239 and 542 are interleaved, and later 783, 852 to 857, 985 and 592 to 599 are
        /// mixed in too. Finding whether a value is already used means searching the whole enum. A
        /// new member given an existing value compiles without error and silently adds another
        /// alias, as happened with 771.
        /// </summary>
        [Description("F&O Trading Facility Unavailable")]
        ErrorCodes_FandO_TRADING_FACILITY_UNAVAILABLE = 226,
        [Description("Apply Successful Except Derivatives")]
        ErrorCodes_APPLY_SUCCESSFUL_EXCEPT_DERIVATIVES = 235,

        /// <summary>
        /// 769 and 770 concern exercise of an open position. They fall next to 768 numerically
        /// although they are declared here.
        /// </summary>
        [Description("Exercise Qty Greater Than Position Qty")]
        ErrorCodes_EXERCISE_QTY_GREATER_THAN_POSITION_QTY = 769,
        [Description("Open Postion Does Not Exists")]
        ErrorCodes_OPEN_POSTION_DOES_NOT_EXISTS = 770,
        /// <summary>
        /// This member has the same value, 771, as ErrorCodes_INVALID_CACLASS_FOR_BUY_FI declared
        /// earlier. Casting 771 cannot say which of the two was meant.
        /// </summary>
        [Description("Exercise Allowed Only On Expiry Day")]
        ErrorCodes_EXERCISE_ALLOWED_ONLY_ON_EXPIRY_DAY = 771,
        [Description("Not Valid For Option Exercise")]
        ErrorCodes_NOT_VALID_FOR_OPTION_EXERCISE = 772,
        /// <summary>
        /// 243 belongs numerically in the gap after 222 and is declared here instead. 239, two
        /// members below, is in the same position.
        /// </summary>
        [Description("Hidden Qty Not Allowed For Call Auction.")]
        ErrorCodes_HIDDEN_QTY_NOT_ALLOWED_FOR_CALL_AUCTION = 243,
        [Description("Scrip Not Part Of Call Auction.")]
        ErrorCodes_SCRIP_NOT_PART_OF_CALL_AUCTION = 796,
        [Description("Order Value exceeding the avaialbe capital")]
        ErrorCodes_ORDER_VALUE_EXCEEDING_THE_AVAIALBE_CAPITAL = 239,
        [Description("Incorrect ClientID or ClientType")]
        ErrorCodes_INCORRECT_CLIENTID_OR_CLIENTTYPE = 542,

        [Description("Transaction Could not Completed")]
        ErrorCodes_TRANSACTION_COULD_NOT_COMPLETED = 783,
        [Description("NRI Client OWN Cannot Be Changed")]
        ErrorCodes_NRI_CLIENT_OWN_CANNOT_BE_CHANGED = 852,
        [Description("Disallowed for NRI OWN CLIENT")]
        ErrorCodes_DISALLOWED_FOR_NRI_OWN_CLIENT = 853,
        [Description("Selling allowed for QFI only")]
        ErrorCodes_SELLING_ALLOWED_FOR_QFI_ONLY = 854,
        [Description("QFI not allowed for FandO & DEBT")]
        ErrorCodes_QFI_NOT_ALLOWED_FOR_FandO_and_DEBT = 855,
        [Description("Client type cant be QFI for FandO & DEBT")]
        ErrorCodes_CLIENT_TYPE_CANT_BE_QFI_FOR_FandO_and_DEBT = 856,
        [Description("FI to NON-FI not allowed")]
        ErrorCodes_FI_TO_NON_FI_NOT_ALLOWED = 857,
        /// <summary>
        /// 985 is declared in the middle of the 852 to 857 run. 986 to 992 are spread over the
        /// remaining members.
        /// </summary>
        [Description("Cant modify Client. Partially Traded")]
        ErrorCodes_CANT_MODIFY_CLIENT_PARTIALLY_TRADED = 985,

        /// <summary>
        /// 592 to 599 are declared out of order (592, 598, 593, -784, 595, 594, 599), so scanning
        /// neighbours is no guide to which values in that range are taken.
        /// </summary>
        [Description("Only Limit or Market Order Allowed for RRM")]
        ErrorCodes_ONLY_LIMIT_OR_MARKET_ORDER_ALLOWED_FOR_RRM = 592,
        [Description("Update Not allowed before confirmation")]
        ErrorCodes_UPDATE_NOT_ALLOWED_BEFORE_CONFIRMATION = 598,
        [Description("RRM orders not allowed on T-T securities")]
        ErrorCodes_RRM_ORDERS_NOT_ALLOWED_ON_TT_SECURITIES = 593,
        /// <summary>
        /// -784 is the only negative value. Enum.GetValues orders members by unsigned magnitude,
        /// and -784 as unsigned is 0xFFFFFCF0, so it is listed after 10001 as the last element. A
        /// test such as code &lt; 0 or code &gt; 0 singles out this member, even though its text
        /// reports an acceptance.
        /// </summary>
        [Description("RRM order accepted successfully for check")]
        ErrorCodes_RRM_ORDER_ACCEPTED_SUCCESSFULLY_FOR_CHECK = -784,
        [Description("Only single RRM order accepted for scrip or client")]
        ErrorCodes_ONLY_SINGLE_RRM_ORDER_ACCEPTED_FOR_SCRIP_OR_CLIENT = 595,
        /// <summary>
        /// "Not a risk reducing order" is the text of 594 here and also of 599 and 986. Only the
        /// values and the _1 and _2 suffixes distinguish the three.
        /// </summary>
        [Description("Not a risk reducing order")]
        ErrorCodes_NOT_A_RISK_REDUCING_ORDER = 594,
        [Description("Not a risk reducing order")]
        ErrorCodes_NOT_A_RISK_REDUCING_ORDER_1 = 599,
        [Description("Not Allowed for Registartion")]
        ErrorCodes_NOT_ALLOWED_FOR_REGISTARTION = 831,
        /// <summary>
        /// 860 to 862 restrict one group of scrips by client type and by the 6A/7A process.
        /// </summary>
        [Description("Only FIIs allowed to Trade in I group")]
        ErrorCodes_ONLY_FIIS_ALLOWED_TO_TRADE_IN_I_GROUP = 860,
        [Description("ClientType mod. Not allowed for I group")]
        ErrorCodes_CLIENTTYPE_MOD_NOT_ALLOWED_FOR_I_GROUP = 861,
        [Description("6A or 7A process not allowed for I group")]
        ErrorCodes_6A_OR_7A_PROCESS_NOT_ALLOWED_FOR_I_GROUP = 862,
        [Description("Not a risk reducing order")]
        ErrorCodes_NOT_A_RISK_REDUCING_ORDER_2 = 986,
        /// <summary>
        /// 987 to 989 repeat the checks of 595, 592 and 598 for the MWPL case, with different
        /// values and longer texts.
        /// </summary>
        [Description("Only single RRM order accepted for scrip/client for MWPL RRM.")]
        ErrorCodes_ONLY_SINGLE_RRM_ORDER_ACCEPTED_FOR_SCRIP_or_CLIENT_FOR_MWPL_RRM = 987,
        [Description("Only Limit or Market Order Allowed for MWPL RRM")]
        ErrorCodes_ONLY_LIMIT_OR_MARKET_ORDER_ALLOWED_FOR_MWPL_RRM = 988,
        [Description("Update Not allowed before confirmation for MWPL order")]
        ErrorCodes_UPDATE_NOT_ALLOWED_BEFORE_CONFIRMATION_FOR_MWPL_ORDER = 989,
        /// <summary>
        /// 891 to 893 concern RRM mode and spread trade rectification. They sit just above 890,
        /// which is declared earlier.
        /// </summary>
        [Description("Not allowed in RRM mode of Equity")]
        ErrorCodes_NOT_ALLOWED_IN_RRM_MODE_OF_EQUITY = 891,
        [Description("Not allowed in RRM mode of FandO")]
        ErrorCodes_NOT_ALLOWED_IN_RRM_MODE_OF_FandO = 892,
        [Description("Spread Trade rectification disallowed")]
        ErrorCodes_SPREAD_TRADE_RECTIFICATION_DISALLOWED = 893,


        /// <summary>
        /// The name contains "dollar" but the text does not include that word or a symbol. The name
        /// and the text are independent strings.
        /// </summary>
        [Description("Ord Value Exceeds Lakh")]
        ErrorCodes_ORD_VALUE_EXCEEDS_dollar_LAKH = 186,

        [Description("Not an IOC Order")]
        ErrorCodes_NOT_AN_IOC_ORDER = 285,
        /// <summary>
        /// 990 holds the literal placeholders "[Rs/L]" and "[XX]", like 182. Any substitution must
        /// happen where the text is read.
        /// </summary>
        [Description("OrdVal should be < [Rs/L] [XX]")]
        ErrorCodes_ORDVAL_SHOULD_BE_less_than_Rs_XX = 990,
        [Description("Non margined order not allowed in RRM")]
        ErrorCodes_NON_MARGINED_ORDER_NOT_ALLOWED_IN_RRM = 991,
        [Description("Unlimited not allowed")]
        ErrorCodes_UNLIMITED_NOT_ALLOWED = 863,
        /// <summary>
        /// "[Fieldname]" is literal text. It is shown as-is unless the reading code replaces it.
        /// </summary>
        [Description("Unlimited not allowed for [Fieldname]")]
        ErrorCodes_UNLIMITED_NOT_ALLOWED_FOR_FIELDNAME = 864,
        [Description("Not a Square Off Order")]
        ErrorCodes_NOT_A_SQUARE_OFF_ORDER = 992,

        /// <summary>
        /// 10001 is the largest value and the last member, with no comma after it. A new member
        /// placed after it needs a comma added to this line.
        /// </summary>
        [Description("Price reasonability check failed.")]
        ErrorCodes_PRICE_REASONABILITY_CHECK_FAILED = 10001

    }
}
