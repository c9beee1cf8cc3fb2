/*
 * Maps integer error codes to named members, each carrying a DescriptionAttribute with the message
 * text for that error. The enum holds no logic. A caller casts an integer to this type, then reads
 * the text by finding the member's field by name through reflection and taking its
 * DescriptionAttribute. An integer with no matching member still casts without error, but it has
 * no field, so that lookup finds nothing and the caller needs its own fallback text. Values are
 * written mostly in hexadecimal and a few in decimal, and members are not declared in numeric
 * order.
 */
namespace APILibrary
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// No base type is given, so the underlying type is int; every value here lies between 293
    /// (0x125) and 17177 (0x4319). Enum.GetValues returns members sorted by value, not in the order
    /// below. For example, ORD_CXL_INITIATOR_AUC_NOT_ALLOWED (0x1f71 = 8049) is declared after
    /// ERR_FUNCTION_NOT_AVAILABLE (0x3eb4 = 16052) but sorts before it.
    /// </summary>
    public enum tyeNSEFOErrorCodes
    {
        /// <summary>
        /// 0x125 is 293, the smallest value in the enum. ORDER_NUMBER_INVALID (509),
        /// ORD_CXL_INITIATOR_AUC_NOT_ALLOWED (8049) and AUCTION_NUMBER_INVALID (8485) are the only
        /// other members below 16000; everything else sits in the block from 16000 upward.
        /// </summary>
        [Description("Invalid instrument type")]
        INVALID_INSTRUMENT_TYPE = 0x125,
        [Description("Order does not exist")]
        ORDER_NUMBER_INVALID = 0x1fd,
        /// <summary>
        /// 0x3eb4 is 16052, so by value this member falls between STOCK_SUSPENDED (16049) and
        /// Err_change_password (16053), far from where it is declared.
        /// </summary>
        [Description("Function Not Available")]
        ERR_FUNCTION_NOT_AVAILABLE = 0x3eb4,
        [Description("Initiator is not allowed to cancel auction order")]
        ORD_CXL_INITIATOR_AUC_NOT_ALLOWED = 0x1f71,
        [Description("Auction number does not exist")]
        AUCTION_NUMBER_INVALID = 0x2125,
        /// <summary>
        /// 0x3e80 is 16000, the start of the main block. Following members step up mostly by one
        /// (16001, 16003, 16004 …), but 16002 has no member, so an incoming 16002 becomes an
        /// undefined value whose ToString is just "16002".
        /// </summary>
        [Description("The trading system is not available for trading")]
        MARKET_CLOSED = 0x3e80,
        [Description("Header user ID is not equal to user ID in the order packet")]
        Err_invalid_user = 0x3e81,
        [Description("System error was encountered. Please call the Exchange")]
        OE_BAD_TRANS_CODE = 0x3e83,
        [Description("The user is already signed on")]
        Err_user_already_signed_on = 0x3e84,
        [Description("System error while trying to sign-off. Please call the Exchange")]
        Err_invalid_signoff = 0x3e85,
        [Description("Invalid sign-on. Please try again")]
        Err_invalid_signon = 0x3e86,
        [Description("Signing onto the trading system is restricted. Please try later on")]
        Err_signon_not_possible = 0x3e87,
        [Description("Invalid contract descriptor")]
        ERR_INVALID_SYMBOL = 0x3e8c,
        /// <summary>
        /// 16014 is written in decimal and equals 0x3e8e. With 16015 below it, it fills the gap
        /// between ERR_INVALID_SYMBOL (0x3e8c = 16012) and Err_invalid_fill_number (0x3e90 =
        /// 16016); the mixed notation does not change the stored number.
        /// </summary>
        [Description("This order is not yours")]
        Err_not_your_order = 16014,
        [Description("This trade is not yours")]
        Err_not_your_fill = 16015,
        [Description("Invalid trade number")]
        Err_invalid_fill_number = 0x3e90,
        [Description("Stock not found")]
        Err_stock_not_found = 0x3e93,
        [Description("Security is unavailable for trading at this time. Please try later")]
        SECURITY_NOT_AVAILABLE = 0x3ea3,
        /// <summary>
        /// 0x3eb8 is 16056, yet it is declared before BROKER_NOT_FOUND (0x3ea9 = 16041).
        /// Declaration order therefore cannot be used to infer value order.
        /// </summary>
        [Description("Oops! Internal System Failure, Please Try Again")]
        OE_PROGRAM_ERROR = 0x3eb8,
        [Description("Trading member does not exist in the system")]
        BROKER_NOT_FOUND = 0x3ea9,
        [Description("Dealer does not exist in the system")]
        USER_NOT_FOUND = 0x3eaa,
        /// <summary>
        /// The description names a system by its own term; it is kept exactly as written because
        /// callers display it verbatim.
        /// </summary>
        [Description("This record already exist on the NEAT system")]
        DUPLICATE_RECORD = 0x3eab,
        [Description("Order has been modified. Please try again")]
        Err_order_modified = 0x3eac,
        [Description("Stock is suspended")]
        STOCK_SUSPENDED = 0x3eb1,
        /// <summary>
        /// 0x3eb6 (16054) is declared before Err_change_password at 0x3eb5 (16053), another spot
        /// where value order and declaration order disagree.
        /// </summary>
        [Description("Invalid branch for trading member")]
        ERR_INVALID_BRANCH = 0x3eb6,
        [Description("Your Password Expired. Kindly Change The Password")]
        Err_change_password = 0x3eb5,        
        [Description("Duplicate trade cancel request")]
        Err_dup_trd_cxl_request = 0x3ed6,
        /// <summary>
        /// Buyer (0x3ee2 = 16098) and seller (0x3ee3 = 16099) are consecutive values that differ
        /// only in the side named in their text.
        /// </summary>
        [Description("Invalid trader ID for buyer")]
        ERR_INVALID_BUYER_USER_ID = 0x3ee2,
        [Description("Invalid trader ID for seller")]
        ERR_INVALID_SELLER_USER_ID = 0x3ee3,
        [Description("Your system version has not been updated")]
        Err_invalid_version = 0x3ee4,
        [Description("System could not complete your transaction - Admin notified")]
        OE_SYSTEM_ERROR = 0x3ee8,
        [Description("Invalid Dealer ID entered")]
        ERR_INVALID_USER_ID = 0x3f14,
        [Description("Invalid Trader ID entered")]
        ERR_INVALID_TRADER_ID = 0x3f1a,
        [Description("Order priced ATO cannot be entered when a security is open")]
        OE_ATO_IN_OPEN = 0x3f29,
        [Description("Duplicate modification or cancellation request for the same trade has been encountered")]
        Err_dup_request = 0x3f46,
        /// <summary>
        /// 0x3f63, 0x3f64 and 0x3f65 are 16227, 16228 and 16229, a contiguous run of post-close
        /// order restrictions. OE_CONT_MOD_NOT_ALLOWED (16230) and TRD_CONT_MOD_NOT_ALLOWED (16231)
        /// follow directly after.
        /// </summary>
        [Description("Only market orders are allowed in postclose")]
        Err_only_cp_allowed = 0x3f63,
        [Description("SL, MIT or NT orders are not allowed during Post Close")]
        Err_sl_mit_nt_not_allowed_pclose = 0x3f64,
        [Description("GTC GTD or GTDays orders are Not Allowed during Post Close")]
        Err_gtc_gtd_ord_not_allowed_pclose = 0x3f65,
        [Description("Continuous session orders cannot be modified")]
        OE_CONT_MOD_NOT_ALLOWED = 0x3f66,
        [Description("Continuous session trades cannot be changed")]
        TRD_CONT_MOD_NOT_ALLOWED = 0x3f67,
        [Description("Proprietary requests cannot be made for participant")]
        STR_PRO_PARTIVIPANT_INVALID = 0x3f69,
        [Description("Invalid Price")]
        ERROR_INVALID_PRICE = 0x3f77,
        [Description("Trade modification with different quantities is received")]
        OE_DIFF_TRD_MOD_VOL = 0x3f7b,
        [Description("Record does not exist")]
        RECORD_NOT_FOUND = 0x3f91,
        /// <summary>
        /// 0x3f96 is 16278. This is a separate member from MARKET_CLOSED (16000) with similar
        /// wording, so a check meant to catch a closed market has to compare against both values.
        /// </summary>
        [Description("The markets have not been opened for trading")]
        OE_MARKETS_CLOSED = 0x3f96,
        [Description("The contract has not yet been admitted for trading")]
        OE_SECURITY_NOT_ADMITTED = 0x3f97,
        [Description("The Contract has matured")]
        OE_SECURITY_MATURED = 0x3f98,
        [Description("The security has been expelled")]
        OE_SECURITY_EXPELLED = 0x3f99,
        [Description("The order quantity is greater than the issued capital")]
        OE_ISSUED_CAP_EXCEEDS = 0x3f9a,
        /// <summary>
        /// 0x3f9b (16283) covers the order price against tick size. The trigger price has its own
        /// code, OE_TRIGGER_PRICE_NOT_MULT at 0x3fbc (16316), so the two tick failures can be told
        /// apart by value.
        /// </summary>
        [Description("The order price is not multiple of the tick size")]
        OE_PRICE_NOT_MULT = 0x3f9b,
        /// <summary>
        /// The description contains a typographic apostrophe rather than an ASCII one; any output
        /// encoding must carry that character to show the text unchanged.
        /// </summary>
        [Description("The order price is out of the day‘s price range")]
        OE_PRICE_EXCEEDS_DAY_MIN_MAX = 0x3f9c,
        [Description("The broker is not active")]
        OE_IS_NOT_ACTIVE = 0x3f9d,
        [Description("System is in a wrong state to make the requested change")]
        Err_system_wrong_state = 0x3fac,
        [Description("The auction is pending")]
        OE_AUCTION_PENDING = 0x3faf,
        [Description("The order has been canceled due to quantity freeze")]
        OE_QTY_FREEZE_CAN = 0x3fb3,
        [Description("The order has been canceled due to price freeze")]
        OE_PRICE_FREEZE_CAN = 0x3fb4,
        [Description("The Solicitor period for the Auction is over")]
        OE_SOL_PERIOD_OVER = 0x3fb7,
        [Description("The Competitor period for the Auction is over")]
        OE_COMP_PERIOD_OVER = 0x3fb8,
        [Description("The Auction period will cross market close time")]
        OE_AUC_PERIOD_GREATER = 0x3fb9,
        [Description("The limit price is worse than the trigger price")]
        OE_LIMIT_TRIGGER = 0x3fbb,
        [Description("The trigger price is not a multiple of tick size")]
        OE_TRIGGER_PRICE_NOT_MULT = 0x3fbc,
        [Description("AON attribute not allowed")]
        OE_NO_AON_ATTRIB = 0x3fbd,
        [Description("MF attribute not allowed")]
        OE_NO_MF_ATTRIB = 0x3fbe,
        [Description("AON attribute not allowed at Security level")]
        OE_NO_AON_IN_ATTRIB1 = 0x3fbf,
        [Description("MF attribute not allowed at security level")]
        OE_NO_MF_ATTRIB1 = 0x3fc0,
        /// <summary>
        /// 0x3fc1 through 0x3fc5 (16321–16325) form a contiguous run of minimum-fill and
        /// disclosed-quantity checks. OE_GTD_GREATER continues it at 16326.
        /// </summary>
        [Description("MF quantity is greater than disclosed quantity")]
        OE_MF_GREATER_DISC = 0x3fc1,
        [Description("MF quantity is not a multiple of regular lot")]
        OE_MF_NOT_MULT = 0x3fc2,
        [Description("MF quantity is greater than Original quantity")]
        OE_MF_GREATER_ORIGINAL = 0x3fc3,
        [Description("Disclosed quantity is greater than Original quantity")]
        OE_DISC_GREATER_ORIGINAL = 0x3fc4,
        [Description("Disclosed quantity is not a multiple of regular lot")]
        OE_DISC_NOT_MULT = 0x3fc5,
        [Description("GTD is greater than that specified at the trading system")]
        OE_GTD_GREATER = 0x3fc6,
        [Description("Odd lot quantity cannot be greater than or equal to regular lot size")]
        OE_QUANTITY_GERATER_RL = 0x3fc7,
        [Description("Quantity is not a multiple of regular lot")]
        OE_QUANTITY_NOT_MULT_RL = 0x3fc8,
        [Description("Trading Member not permitted in the market")]
        OE_BROKER_NOT_PERMITTED = 0x3fc9,
        [Description("Scrip Is Suspended By The Exchange")]
        OE_IS_SUSPENDED = 0x3fca,
        [Description("Branch Order Value Limit has been exceeded")]
        OE_BRANCH_LI_MIT_EXCEEDED = 0x3fcd,
        [Description("The order to be cancelled has changed")]
        OE_ORD_CAN_CHANGED = 0x3fd7,
        /// <summary>
        /// 16344 and 16345 are decimal forms of 0x3fd8 and 0x3fd9. They sit between
        /// OE_ORD_CAN_CHANGED (0x3fd7 = 16343) and OE_ORD_CANNOT_MODIFY (0x3fda = 16346), making
        /// 16343–16346 an unbroken run.
        /// </summary>
        [Description("The order cannot be cancelled")]
        OE_ORD_CANNOT_CANCEL = 16344,
        [Description("Initiator order cannot be cancelled")]
        OE_INIT_ORD_CANCEL = 16345,
        /// <summary>
        /// This description is word for word the same as the one on Err_tm_order_cant_be_modified
        /// (0x40e7 = 16615). The shown text alone cannot say which of the two codes arrived; only
        /// the numeric value can.
        /// </summary>
        [Description("Order cannot be modified")]
        OE_ORD_CANNOT_MODIFY = 0x3fda,
        [Description("Trading is not allowed in this market")]
        ERR_TRADING_NOT_ALLOWED = 0x3fdc,
        [Description("Control has rejected the Negotiated Trade")]
        OE_NT_REJECTED = 0x3fe5,
        [Description("Status is in the required state")]
        CHG_ST_EXISTS = 0x3feb,
        [Description("Contract is in preopen")]
        OE_SECURITY_IN_PREOPEN = 0x3ff1,
        [Description("Order entry not allowed for user as it is of inquiry type")]
        OE_INQ_NOT_ALLOWED = 0x3ff4,
        [Description("Contract not allowed to trader in")]
        OE_SECURITY_INELIGIBLE = 0x4003,
        /// <summary>
        /// The description begins with a dash-like character, not a letter. Code that trims
        /// whitespace or capitalises the first letter still sees that character first.
        /// </summary>
        [Description("―Order Cancelled By System")]
        Err_fok_order_cancelled = 0x4004,
        [Description("Turnover limit not provided.Please contact Exchange")]
        TURNOVER_LIMIT_NOT_PROVIDED = 0x4008,
        [Description("DQ is less than minimum quantity allowed")]
        OE_MAX_DQ_ALLOWED = 0x4010,
        [Description("Order has been cancelled due to freeze admin suspension")]
        OE_ADMIN_SUSP_CAN = 0x4014,
        [Description("BUY – SELL type entered is invalid")]
        Err_invalid_buy_sell_type = 0x4015,
        [Description("BOOK type entered is invalid")]
        Err_invalid_book_type = 0x4016,
        [Description("trigger_price entered has invalid characters")]
        Err_invalid_trigger_price = 0x4018,
        [Description("Pro/Client should be either 1 (client) or 2 (broker)")]
        Err_invalid_pro_client = 0x401e,
        [Description("Invalid combination of book type and instructions (order_type)")]
        Err_invalid_instructions = 0x401f,
        [Description("Invalid combination of mf/aon/disclosed volume")]
        Err_invalid_order_parameters = 0x4020,
        /// <summary>
        /// 0x4023 is 16419. Its description is generic, saying only that the order packet held
        /// invalid data, unlike the field-specific codes just above it.
        /// </summary>
        [Description("This error code will be returned for invalid data in the order packet")]
        INVALID_ORDER = 0x4023,
        [Description("GTD is greater than Maturity date")]
        Err_gtd_gt_maturity = 0x4038,
        [Description("DQ orders are not allowed in preopen")]
        Err_dq_ord_not_allowed_popen = 0x4039,
        [Description("ST orders are not allowed in preopen")]
        Err_st_ord_not_allowed_popen = 0x403a,
        [Description("Order value exceeds the order limit value")]
        Err_ord_lim_exceeds_ord_val_lim = 0x403b,
        [Description("Stop Loss orders are not allowed")]
        SL_NOT_ALLOWED = 0x403d,
        [Description("Market If Touched orders are not allowed")]
        MIT_NOT_ALLOWED = 0x403e,
        [Description("Order entry not allowed in Pre-open")]
        Err_ord_not_allowed_in_preopen = 0x403f,
        /// <summary>
        /// 16500 is written in decimal and equals 0x4074. It sits directly before
        /// Err_invalid_ex_pl_char at 0x4075 (16501).
        /// </summary>
        [Description("Ex/Pl not allowed")]
        Err_not_allowed = 16500,
        [Description("Invalid ExPl flag value")]
        Err_invalid_ex_pl_char = 0x4075,
        [Description("Ex/Pl rejection not allowed")]
        Err_rejection_not_allowed = 0x4081,
        [Description("Not modifiable")]
        Err_not_modifiable = 0x4082,
        [Description("Clearing member, Trading Member link not found")]
        Err_tm_cm_does_not_exist = 0x4086,
        [Description("Not a clearing member")]
        Err_not_clg_mem = 0x4089,
        [Description("User in not a corporate manager")]
        Err_user_not_corp_mgr = 0x408b,
        [Description("Clearing member Participant link not found")]
        Err_pm_cm_invalid = 0x4094,
        [Description("Enter either TM or Participant")]
        Err_corp_mgr_vu_mod = 0x4095,
        [Description("Participant is invalid")]
        Err_invalid_participant = 0x409d,
        [Description("Trade cannot be modified /cancelled. It has already been approved by CM")]
        Err_trade_approved_by_cm = 0x40a6,
        [Description("Stock has been suspended")]
        Err_cm_stock_suspended = 0x40a8,
        [Description("Trading Member not permitted in Futures")]
        Err_broker_not_permitted_in_fut = 0x40aa,
        /// <summary>
        /// As with Err_fok_order_cancelled, the description starts with a non-letter character that
        /// is part of the stored string.
        /// </summary>
        [Description("‗Trading Member not permitted in Options")]
        Err_broker_not_permitted_in_opt = 0x40ab,
        /// <summary>
        /// 0x40ac, 0x40ad and 0x40ae (16556–16558) check quantity, disclosed quantity and minimum
        /// fill against the minimum lot, in that order.
        /// </summary>
        [Description("Quantity less than the minimum lot size")]
        Err_qty_less_than_min_lot = 0x40ac,
        [Description("Disclose quantity less than the minimum lot size")]
        Err_disc_qty_less_than_min_lot = 0x40ad,
        [Description("Minimum fill is less than the minimum lot size")]
        Err_mf_qty_less_than_min_lot = 0x40ae,
        [Description("The give up trade has already been rejected")]
        Err_already_rejected = 0x40b0,
        [Description("Negotiated Orders not allowed")]
        Err_nt_orders_not_allowed = 0x40b1,
        [Description("Negotiated Trade not allowed")]
        Err_nt_trade_not_allowed = 0x40b2,
        [Description("User does not belong to Broker or Branch")]
        Err_inconsistent_broker_branch = 0x40b6,
        /// <summary>
        /// 0x40ba, 0x40bb and 0x40bc (16570–16572) describe successive stages of the closing
        /// session.
        /// </summary>
        [Description("The market is in post-close")]
        Err_post_close_start = 0x40ba,
        [Description("The Closing Session has ended")]
        Err_post_close_ended = 0x40bb,
        [Description("Closing Session trades have been generated")]
        Err_post_close_trades = 0x40bc,
        [Description("Message length is invalid")]
        Err_invalid_msg_length = 0x40bd,
        [Description("Open - Close type entered is invalid")]
        Err_invalid_open_close_type = 0x40be,
        [Description("No. of nnf inquiry requests exceeded")]
        Err_nnf_inq_req_exceeded = 0x40c0,
        [Description("Both participant and volume changed")]
        Err_participant_and_volume_changed = 0x40c1,
        [Description("Cover - Uncover type entered is invalid")]
        Err_invalid_cover_uncover_type = 0x40c2,
        [Description("Giveup requested for wrong CM ID")]
        Err_illegal_cm_id = 0x40c3,
        [Description("Order does not belong to the given participant")]
        Err_illegal_participant = 0x40c4,
        [Description("Invalid trade price")]
        Err_invalid_fill_price = 0x40c5,
        [Description("For Pro order participant entry not allowed")]
        Err_pro_no_participant = 0x40c7,
        [Description("Not a valid account number")]
        Err_invalid_account_no = 0x40c9,
        [Description("Participant Order Entry Not Allowed")]
        Err_allow_no_participant_order = 0x40ca,
        [Description("All continuous session orders are being deleted now")]
        Err_delete_all_orders = 0x40cd,
        [Description("After giveup approve/reject, trade quantity cannot be modified")]
        TRADE_QTY_NOT_MOD_AFTER_GIVEUP = 0x40d2,
        [Description("Trading member cannot put Ex/Pl request for Participant")]
        Err_tmid_cant_exercise_for_ptcpnt = 0x40d4,
        [Description("Branch limit should be greater than sum of user limits")]
        Err_cum_ur_ord_val_limit_exceeded = 0x40d5,
        [Description("Branch limit should be greater than used limit")]
        Err_branch_ord_val_limit_exceeded = 0x40d6,
        [Description("Dealer value limit exceeds the set limit")]
        Err_dealer_value_limit_exceeds = 0x40da,
        [Description("Participant not found")]
        Err_participant_not_found = 0x40dc,
        [Description("One leg of spread/2L failed")]
        Err_either_leg_failed = 0x40dd,
        /// <summary>
        /// 0x40de is 16606. It shares its subject with OE_QTY_FREEZE_CAN (0x3fb3 = 16307) but is a
        /// different value, so the two cannot be merged when matching.
        /// </summary>
        [Description("Quantity greater than Freeze quantity")]
        Err_qty_greater_than_freeze_qty = 0x40de,
        [Description("Spread not allowed")]
        Err_spread_not_allowed = 0x40df,
        [Description("Spread allowed only when market is open")]
        Err_spread_allowed_only_in_open = 0x40e0,
        [Description("Spread allowed only when stock is open")]
        Err_spread_allowed_if_stock_open = 0x40e1,
        [Description("Both legs should have same quantity")]
        Err_qty_should_be_same = 0x40e2,
        [Description("Modified order qty freeze not allowed")]
        Err_ord_mod_qty_frz_not_allowed = 0x40e3,
        [Description("The trade record has been modified")]
        Err_trade_rec_modified = 0x40e4,
        [Description("Order cannot be modified")]
        Err_tm_order_cant_be_modified = 0x40e7,
        [Description("Order can not be cancelled")]
        Err_tm_order_cant_be_cancelled = 0x40e8,
        [Description("Trade can not be manipulated")]
        Err_tm_trade_cant_be_manipulated = 0x40e9,
        [Description("PCM can not ex_pl for himself")]
        Err_pcm_cant_ex_pl_for_himself = 0x40eb,
        [Description("Ex/Pl by clearing member for TM not allowed")]
        Err_clearing_member_cant_expl = 0x40ec,
        [Description("Clearing member cannot change the Ex/Pl requests placed by Trading Member")]
        Err_cant_manipulate_expl_of_tm = 0x40ed,
        [Description("Clearing member is suspended")]
        Err_cm_of_tm_suspended = 0x40f1,
        [Description("Expiry date not in ascending order")]
        Err_expdate_not_in_ascending_ord = 0x40f2,
        [Description("Invalid contract combination")]
        Err_invalid_contract_comb = 0x40f3,
        /// <summary>
        /// Like OE_PRICE_EXCEEDS_DAY_MIN_MAX, this text and the two below it use a typographic
        /// apostrophe.
        /// </summary>
        [Description("Branch manager cannot cancel corporate manager‘s order")]
        Err_bm_cannot_cancel_cm_orders = 0x40f4,
        [Description("Branch manager cannot cancel other branch manager‘s order")]
        Err_bm_cannot_cancel_bm_orders = 0x40f5,
        [Description("Corporate manager cannot cancel other corporate manager‘s order")]
        Err_cm_cannot_cancel_cm_orders = 0x40f6,
        [Description("Spread not allowed for different underlying")]
        Err_spread_in_different_underlying = 0x40f7,
        [Description("Cli A/c number cannot be modified as trading member ID")]
        Err_invalid_cli_ac = 0x40f8,
        /// <summary>
        /// 0x40fc through 0x4103 (16636–16643) hold eight limit codes. The branch-level four come
        /// first, then the user-level four, each ordered futures buy, futures sell, options buy,
        /// options sell. For example, 16638 is 16636 + 2, the options-buy branch limit, and 16642
        /// is 16640 + 2, the options-buy user limit.
        /// </summary>
        [Description("Futures buy branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_fut_buy_exceeded = 0x40fc,
        [Description("Futures sell branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_fut_sell_exceeded = 0x40fd,
        [Description("Options buy branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_opt_buy_exceeded = 0x40fe,
        [Description("Options sell branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_opt_sell_exceeded = 0x40ff,
        [Description("Futures buy used limit execeeded the user limit")]
        Err_ur_ord_limit_fut_buy_exceeded = 0x4100,
        [Description("Futures sell used limit execeeded the user limit")]
        Err_ur_ord_limit_fut_sell_exceeded = 0x4101,
        [Description("Options buy used limit execeeded the user limit")]
        Err_ur_ord_limit_opt_buy_exceeded = 0x4102,
        [Description("Options sell used limit execeeded the user limit")]
        Err_ur_ord_limit_opt_sell_exceeded = 0x4103,
        [Description("Cannot approve. Bhav Copy generated")]
        Err_cant_appr_bhav_copy_generated = 0x4105,
        /// <summary>
        /// The member name and its short description describe different things; callers that show
        /// text to users get only the description string.
        /// </summary>
        [Description("Cannot modify")]
        Err_Collateral_Lmt_Chk = 0x4106,
        [Description("No address in the database")]
        Err_address_not_found = 0x4110,
        [Description("Contract is opening. Please wait for the contract to open")]
        Err_stk_in_popen = 0x4116,
        [Description("Invalid NNF field")]
        Err_invalid_nnf_field = 0x411a,
        [Description("GTC GTD Orders not allowed")]
        Err_gtcgtd_not_allowed = 0x411b,
        /// <summary>
        /// 0x412e, 0x412f, 0x4130 and 0x4132 are 16686, 16687, 16688 and 16690 for close-out
        /// handling. 16689 has no member.
        /// </summary>
        [Description("Close out order rejected by the system")]
        CLOSEOUT_ORDER_REJECT = 0x412e,
        [Description("Freeze is not allowed for close out orders")]
        CLOSEOUT_FRZ_REJECT = 0x412f,
        [Description("close out order is not allowed in the system")]
        CLOSEOUT_NOT_ALLOWED = 0x4130,
        [Description("Trade MOD request is placed by a broker in Close-out")]
        CLOSEOUT_TRDMOD_REJECT = 0x4132,
        [Description("Cancelled by the System")]
        PARTIAL_ORDER_REJECT = 0x4142,
        [Description("System Error. Orders not completely cancelled by the system. Please request Quick CXL again")]
        PARTIAL_QUICK_ORDER_CXL_REJ = 0x4144,
        [Description("Price difference is beyond Operating Range")]
        Err_price_diff_out_of_range = 0x4149,
        /// <summary>
        /// This and Err_ssd_order_rejected (0x419a = 16794) carry identical descriptions, so only
        /// 16793 versus 16794 separates them. Logging the numeric value keeps the two
        /// distinguishable.
        /// </summary>
        [Description("Order Entered has invalid data")]
        Err_vc_order_rejected = 0x4199,
        [Description("Order Entered has invalid data")]
        Err_ssd_order_rejected = 0x419a,
        /// <summary>
        /// 0x419b and 0x419c (16795, 16796) are the cancellation counterparts that follow the two
        /// rejection codes 16793 and 16794.
        /// </summary>
        [Description("Order cancelled mdue to voluntary close out")]
        Err_order_cancelled_for_vc = 0x419b,
        [Description("Order cancelled due to OI violation")]
        Err_order_cancelled_for_ssd = 0x419c,
        /// <summary>
        /// 0x41a3 through 0x41a7 (16803–16807) form a contiguous run of bulk-order and account
        /// restrictions.
        /// </summary>
        [Description("Bulk Order rejected due to price freeze")]
        Err_bo_price_out_of_range = 0x41a3,
        [Description("Bulk Order rejected due to quantity Freeze")]
        Err_bo_excess_quantity = 0x41a4,
        [Description("Trader not eligible for Bulk Order")]
        Err_user_ineligible_for_bulk_orders = 0x41a5,
        [Description("Trader allowed to enter only Bulk Order")]
        Err_user_not_allowed_for_regular = 0x41a6,
        [Description("The Account is Debarred by Exchange")]
        Err_account_debarred = 0x41a7,
        /// <summary>
        /// Values jump here from 0x41a7 (16807) to 0x42ae (17070). Integers in that gap have no
        /// member and stay undefined after a cast.
        /// </summary>
        [Description("The Price is out of the current execution range.")]
        Err_trd_price_out_of_stock_tpp = 0x42ae,
        [Description("The order could have resulted in self trade.")]
        Err_order_cancelled_for_self_trade = 0x42af,
        /// <summary>
        /// 0x42ce is 17102, placed between the self-trade code (17071) and the final member.
        /// </summary>
        [Description("Heartbeat not received.")]
        Err_heartbeat_not_received = 0x42ce,
        /// <summary>
        /// 0x4319 is 17177, the largest value in the enum. The trailing comma after it is allowed
        /// in C# and adds no member.
        /// </summary>
        [Description("Invalid PAN")]
        ERROR_INVALID_PAN = 0x4319,
    }
}
