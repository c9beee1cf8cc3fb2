/*
 * Gives exchange error codes names and message texts: each member holds one numeric code as its
 * value, and a DescriptionAttribute on that member holds the text to show for it. No methods are
 * declared, so all lookups happen through the enum itself. Casting an integer code to the enum
 * gives the member, and its name comes from ToString or Enum.GetName. The message text comes from
 * reading the DescriptionAttribute off the member's field by reflection, which is why
 * System.ComponentModel is imported. Values are given explicitly, are not contiguous, and one
 * value appears under two names.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace APILibrary
{
	/// <summary>
	/// The underlying type is int by default, and every value here lies between 293 and 19029, so
	/// all of them fit. Casting an integer with no member still succeeds and gives an unnamed
	/// value. For example, (tyeNSECOErrorCodes)16002 has no name, so ToString returns "16002" and
	/// it has no field to carry a description. Enum.IsDefined tells the two cases apart before any
	/// attribute lookup. Declaration order carries no meaning, because every member sets its value
	/// explicitly.
	/// </summary>
	public enum tyeNSECOErrorCodes
	{
		/// <summary>
		/// The first two codes sit far below the 16000 block that most members use. Code that
		/// treats a value as an exchange error only when it is 16000 or more would therefore miss
		/// these two, as it would miss 8049 and 8485.
		/// </summary>
		[Description("Invalid instrument type")]
		INVALID_INSTRUMENT_TYPE = 293,
		[Description("Order does not exist")]
		ORDER_NUMBER_INVALID = 509,
		[Description("Initiator is not allowed to cancel auction order")]
		ORD_CXL_INITIATOR_AUC_NOT_ALLOWED = 8049,
		/// <summary>
		/// This description ends with a trailing space, kept exactly as written. Any code that
		/// compares or concatenates message texts sees that space, and the same holds for the
		/// Invalid Transcode entry.
		/// </summary>
		[Description("Auction number does not exist ")]
		AUCTION_NUMBER_INVALID = 8485,
		/// <summary>
		/// This member is the worked case for a cast: (tyeNSECOErrorCodes)16000 gives
		/// MARKET_CLOSED. Calling ToString on it returns "MARKET_CLOSED", and its
		/// DescriptionAttribute gives "The trading system is not available for trading".
		/// </summary>
		[Description("The trading system is not available for trading")]
		MARKET_CLOSED = 16000,
		/// <summary>
		/// Member names mix upper and lower case. Enum.Parse is case-sensitive unless ignoreCase is
		/// passed, so "err_invalid_user" only parses to this member when ignoreCase is set. Each
		/// name must be spelled exactly as declared here.
		/// </summary>
		[Description("Header user ID is not equal to user ID in the order packet")]
		Err_invalid_user = 16001,
		[Description("Invalid Transcode ")]
		ERROR_BAD_TRANS_CODE = 16003,
		[Description("The user is already signed on")]
		Err_user_already_signed_on = 16004,
		[Description("System error while trying to sign-off. Please call the Exchange")]
		Err_invalid_signoff = 16005,
		[Description("Invalid sign-on. Please try again")]
		Err_invalid_signon = 16006,
		[Description("Signing onto the trading system is restricted. Please try later on")]
		Err_signon_not_possible = 16007,
		[Description("This report has already been requested")]
		Err_duplicate_report_request = 16011,
		[Description("Invalid contract descriptor")]
		ERR_INVALID_SYMBOL = 16012,
		[Description("This order is not yours")]
		Err_not_your_order = 16014,
		[Description("This trade is not yours")]
		Err_not_your_fill = 16015,
		[Description("Invalid trade number")]
		Err_invalid_fill_number = 16016,
		[Description("Stock not found")]
		Err_stock_not_found = 16019,
		[Description("Security is unavailable for trading at this time. Please try later")]
		SECURITY_NOT_AVAILABLE = 16035,
		[Description("Trading member does not exist in the system")]
		BROKER_NOT_FOUND = 16041,
		[Description("Dealer does not exist in the system")]
		USER_NOT_FOUND = 16042,
		[Description("This record already exists on the NEAT system")]
		DUPLICATE_RECORD = 16043,
		[Description("Order has been modified. Please try again")]
		Err_order_modified = 16044,
		[Description("Stock is suspended")]
		STOCK_SUSPENDED = 16049,
		[Description("Function Not Available")]
		ERR_FUNCTION_NOT_AVAILABLE = 16052,
		[Description("Your password has expired, must be changed")]
		Err_change_password = 16053,
		[Description("Invalid branch for trading member")]
		ERR_INVALID_BRANCH = 16054,
		[Description("Program error")]
		OE_PROGRAM_ERROR = 16056,
		/// <summary>
		/// Duplicate checks are split across separate codes. This member is 16086, and the broader
		/// duplicate request for the same trade is 16198, so a handler that tests only one of them
		/// will not catch the other.
		/// </summary>
		[Description("Duplicate trade cancel request")]
		Err_dup_trd_cxl_request = 16086,
		[Description("Invalid trader ID for buyer")]
		ERR_INVALID_BUYER_USER_ID = 16098,
		[Description("Invalid trader ID for buyer")]
		ERR_INVALID_SELLER_USER_ID = 16099,
		[Description("Your system version has not been updated")]
		Err_invalid_version = 16100,
		[Description("System could not complete your transaction - Admin notified")]
		OE_SYSTEM_ERROR = 16104,
		[Description("This Dealer is disabled. Please call the Exchange")]
		ERR_USER_DISABLED = 16134,
		[Description("Invalid Dealer ID entered")]
		ERR_INVALID_USER_ID = 16148,
		[Description("Invalid Trader ID entered")]
		ERR_INVALID_TRADER_ID = 16154,
		[Description("Order priced ATO cannot be entered when a Contract is open")]
		OE_ATO_IN_OPEN = 16169,
		[Description("Duplicate modification or cancellation request for the same trade has been encountered")]
		Err_dup_request = 16198,
		[Description("Only market orders are allowed in postclose")]
		Err_only_cp_allowed = 16227,
		[Description("SL, MIT or NT orders are not allowed during Post Close")]
		Err_sl_mit_nt_not_allowed_pclose = 16228,
		[Description("GTC GTD or Days orders are Not Allowed during Post Close")]
		Err_gtc_gtd_ord_not_allowed_pclose = 16229,
		[Description("Continuous session orders cannot be modified")]
		OE_CONT_MOD_NOT_ALLOWED = 16230,
		[Description("Continuous session trades cannot be changed")]
		TRD_CONT_MOD_NOT_ALLOWED = 16231,
		[Description("Proprietary requests cannot be made for participant")]
		STR_PRO_PARTIVIPANT_INVALID = 16233,
		[Description("Trade modification with different quantities is received")]
		OE_DIFF_TRD_MOD_VOL = 16251,
		[Description("Record does not exist")]
		RECORD_NOT_FOUND = 16273,
		/// <summary>
		/// OE_MARKETS_CLOSED (16278) and MARKET_CLOSED (16000) are distinct values with similar
		/// meanings. A check for a closed market that compares against only one of them will not
		/// match the other.
		/// </summary>
		[Description("The markets have not been opened for trading")]
		OE_MARKETS_CLOSED = 16278,
		[Description("The contract has not yet been admitted for trading")]
		OE_SECURITY_NOT_ADMITTED = 16279,
		[Description("The Security has matured")]
		OE_SECURITY_MATURED = 16280,
		[Description("The Security has been expelled")]
		OE_SECURITY_EXPELLED = 16281,
		[Description("The order quantity is greater than the issued capital")]
		OE_ISSUED_CAP_EXCEEDS = 16282,
		[Description("The order price is not multiple of the tick size")]
		OE_PRICE_NOT_MULT = 16283,
		/// <summary>
		/// The description contains a typographic apostrophe rather than an ASCII one. Output that
		/// uses a narrow encoding may change that character, and the same applies to the later
		/// descriptions that contain the same mark.
		/// </summary>
		[Description("The order price is out of the day’s price range")]
		OE_PRICE_EXCEEDS_DAY_MIN_MAX = 16284,
		[Description("The broker is not active")]
		OE_IS_NOT_ACTIVE = 16285,
		[Description("System is in a wrong state to make the requested change")]
		Err_system_wrong_state = 16300,
		[Description("The auction is pending")]
		OE_AUCTION_PENDING = 16303,
		[Description("The order has been canceled due to quantity freeze")]
		OE_QTY_FREEZE_CAN = 16307,
		[Description("The order has been canceled due to price freeze")]
		OE_PRICE_FREEZE_CAN = 16308,
		[Description("The Solicitor period for the Auction is over")]
		OE_SOL_PERIOD_OVER = 16311,
		[Description("The Competitor period for the Auction is over")]
		OE_COMP_PERIOD_OVER = 16312,
		[Description("The Auction period will cross market close time")]
		OE_AUC_PERIOD_GREATER = 16313,
		[Description("The limit price is worse than the trigger price")]
		OE_LIMIT_TRIGGER = 16315,
		[Description("The trigger price is not a multiple of tick size")]
		OE_TRIGGER_PRICE_NOT_MULT = 16316,
		[Description("AON attribute not allowed")]
		OE_NO_AON_ATTRIB = 16317,
		[Description("MF attribute not allowed")]
		OE_NO_MF_ATTRIB = 16318,
		[Description("AON attribute not allowed at Security level")]
		OE_NO_AON_IN_ATTRIB1 = 16319,
		[Description("MF attribute not allowed at Security level")]
		OE_NO_MF_ATTRIB1 = 16320,
		[Description("MF quantity is greater than disclosed quantity")]
		OE_MF_GREATER_DISC = 16321,
		[Description("MF quantity is not a multiple of regular lot")]
		OE_MF_NOT_MULT = 16322,
		[Description("MF quantity is greater than Original quantity")]
		OE_MF_GREATER_ORIGINAL = 16323,
		[Description("Disclosed quantity is greater than Original quantity")]
		OE_DISC_GREATER_ORIGINAL = 16324,
		[Description("Disclosed quantity is not a multiple of regular lot")]
		OE_DISC_NOT_MULT = 16325,
		[Description("GTD is greater than that specified at the trading system")]
		OE_GTD_GREATER = 16326,
		/// <summary>
		/// Several descriptions here describe quantity and price rules in words only. Nothing in
		/// the enum enforces these rules; the member only names the code that reports the failure.
		/// </summary>
		[Description("Odd lot quantity cannot be greater than or equal to regular lot size")]
		OE_QUANTITY_GERATER_RL = 16327,
		[Description("Quantity is not a multiple of regular lot")]
		OE_QUANTITY_NOT_MULT_RL = 16328,
		[Description("Trading Member not permitted in the market")]
		OE_BROKER_NOT_PERMITTED = 16329,
		[Description("Security is suspended")]
		OE_IS_SUSPENDED = 16330,
		[Description("Branch Order Value Limit has been exceeded")]
		OE_BRANCH_LIMIT_EXCEEDED = 16333,
		[Description("The order to be cancelled has changed")]
		OE_ORD_CAN_CHANGED = 16343,
		[Description("The order cannot be cancelled")]
		OE_ORD_CANNOT_CANCEL = 16344,
		[Description("Initiator order cannot be cancelled")]
		OE_INIT_ORD_CANCEL = 16345,
		[Description("Order cannot be modified")]
		OE_ORD_CANNOT_MODIFY = 16346,
		[Description("Trading is not allowed in this market")]
		ERR_TRADING_NOT_ALLOWED = 16348,
		[Description("Control has rejected the Negotiated Trade")]
		OE_NT_REJECTED = 16357,
		/// <summary>
		/// This description is worded as a state being met rather than as a failure. The text is
		/// shown exactly as written, so callers that show it will display it unchanged.
		/// </summary>
		[Description("Status is in the required state")]
		CHG_ST_EXISTS = 16363,
		[Description("Contract is in preopen")]
		OE_SECURITY_IN_PREOPEN = 16369,
		[Description("Order entry not allowed for user as it is of inquiry type")]
		OE_INQ_NOT_ALLOWED = 16372,
		[Description("Contract not allowed to trader in")]
		OE_SECURITY_INELIGIBLE = 16387,
		[Description("Turnover limit not provided. Please contact Exchange")]
		TURNOVER_LIMIT_NOT_PROVIDED = 16392,
		[Description("DQ is less than minimum quantity allowed")]
		OE_MAX_DQ_ALLOWED = 16400,
		[Description("Order has been cancelled due to freeze admin suspension")]
		OE_ADMIN_SUSP_CAN = 16404,
		/// <summary>
		/// The description contains an en dash, a character outside ASCII, which is stored as
		/// written.
		/// </summary>
		[Description("BUY – SELL type entered is invalid")]
		Err_invalid_buy_sell_type = 16405,
		/// <summary>
		/// The description itself records 2 as Pro and 1 as Cli for the field it refers to. Those
		/// two values are not members of this enum.
		/// </summary>
		[Description("Pro Cli field is invalid (something other than Pro – 2 or Cli – 1)")]
		Err_invalid_pro_client = 16414,
		[Description("Invalid combination of book type and instructions (order_type)")]
		Err_invalid_instructions = 16415,
		[Description("Invalid combination of mf/aon/disclosed volume")]
		Err_invalid_order_parameters = 16416,
		[Description("Number of NNF requests exceeded")]
		Err_nnf_req_exceeded = 16418,
		/// <summary>
		/// Some descriptions, including this one and the close-out entries further down, are worded
		/// as documentation of when the code occurs rather than as a user-facing message. Callers
		/// showing them will display that wording exactly.
		/// </summary>
		[Description("This error code will be returned for invalid data in the order packet")]
		INVALID_ORDER = 16419,
		[Description("GTD is greater than Maturity date")]
		Err_gtd_gt_maturity = 16440,
		[Description("DQ orders are not allowed in preopen")]
		Err_dq_ord_not_allowed_popen = 16441,
		[Description("ST orders are not allowed in preopen")]
		Err_st_ord_not_allowed_popen = 16442,
		[Description("Order value exceeds the order limit value")]
		Err_ord_lim_exceeds_ord_val_lim = 16443,
		[Description("Stop Loss orders are not allowed")]
		SL_NOT_ALLOWED = 16445,
		[Description("Market If Touched orders are not allowed")]
		MIT_NOT_ALLOWED = 16446,
		[Description("Order entry not allowed in Pre-open")]
		Err_ord_not_allowed_in_preopen = 16447,
		[Description("Ex/Pl not allowed")]
		Err_not_allowed = 16500,
		[Description("Invalid ExPl flag value")]
		Err_invalid_ex_pl_char = 16501,
		[Description("Ex/Pl rejection not allowed")]
		Err_rejection_not_allowed = 16513,
		[Description("Not modifiable")]
		Err_not_modifiable = 16514,
		[Description("Clearing member, Trading Member link not found")]
		Err_tm_cm_does_not_exist = 16518,
		[Description("Not a clearing member")]
		Err_not_clg_mem = 16521,
		[Description("User in not a corporate manager")]
		Err_user_not_corp_mgr = 16523,
		[Description("Not a valid derivative contract")]
		Err_not_valid_fo_contract = 16529,
		[Description("Clearing member Participant link not found")]
		Err_pm_cm_invalid = 16532,
		[Description("Enter either TM or Participant")]
		Err_corp_mgr_vu_mod = 16533,
		[Description("Participant is invalid")]
		Err_invalid_participant = 16541,
		[Description("Trade cannot be modified /cancelled. It has already been approved by CM")]
		Err_trade_approved_by_cm = 16550,
		[Description("Stock has been suspended")]
		Err_cm_stock_suspended = 16552,
		[Description("Trading Member not permitted in Futures")]
		Err_broker_not_permitted_in_fut = 16554,
		[Description("Trading Member not permitted in Options")]
		Err_broker_not_permitted_in_opt = 16555,
		[Description("Quantity less than the minimum lot size")]
		Err_qty_less_than_min_lot = 16556,
		[Description("Disclose quantity less than the minimum lot size")]
		Err_disc_qty_less_than_min_lot = 16557,
		[Description("Minimum fill is less than the minimum lot size")]
		Err_mf_qty_less_than_min_lot = 16558,
		[Description("The give up trade has already been rejected")]
		Err_already_rejected = 16560,
		[Description("Negotiated Orders not allowed")]
		Err_nt_orders_not_allowed = 16561,
		[Description("Negotiated Trade not allowed")]
		Err_nt_trade_not_allowed = 16562,
		[Description("User does not belong to Broker or Branch")]
		Err_inconsistent_broker_branch = 16566,
		[Description("The market is in post-close")]
		Err_post_close_start = 16570,
		[Description("The Closing Session has ended")]
		Err_post_close_ended = 16571,
		[Description("Closing Session trades have been generated")]
		Err_post_close_trades = 16572,
		[Description("Message length is invalid")]
		Err_invalid_msg_length = 16573,
		[Description("Open - Close type entered is invalid")]
		Err_invalid_open_close_type = 16574,
		[Description("No. of nnf inquiry requests exceeded")]
		Err_nnf_inq_req_exceeded = 16576,
		[Description("Both participant and volume changed")]
		Err_participant_and_volume_changed = 16577,
		[Description("Cover - Uncover type entered is invalid")]
		Err_invalid_cover_uncover_type = 16578,
		[Description("Giveup requested for wrong CM ID")]
		Err_illegal_cm_id = 16579,
		[Description("Order does not belong to the given participant")]
		Err_illegal_participant = 16580,
		[Description("Invalid trade price")]
		Err_invalid_fill_price = 16581,
		[Description("For Pro order participant entry not allowed")]
		Err_pro_no_participant = 16583,
		[Description("Not a valid account number")]
		Err_invalid_account_no = 16585,
		[Description("Participant Order Entry Not Allowed")]
		Err_allow_no_participant_order = 16586,
		/// <summary>
		/// Codes 16589 through 16598 mix order, give-up and limit conditions. Grouping by numeric
		/// range does not give a category, so handlers should match on specific members.
		/// </summary>
		[Description("All continuous session orders are being deleted now")]
		Err_delete_all_orders = 16589,
		[Description("After giveup approve/reject, trade quantity cannot be modified")]
		trade_qty_not_mod_after_giveup = 16594,
		[Description("Trading member cannot put Ex/Pl request for Participant")]
		Err_tmid_cant_exercise_for_ptcpnt = 16596,
		[Description("Branch limit should be greater than sum of user limits")]
		Err_cum_ur_ord_val_limit_exceeded = 16597,
		[Description("Branch limit should be greater than used limit")]
		Err_branch_ord_val_limit_exceeded = 16598,
		[Description("Dealer value limit exceeds the set limit")]
		Err_dealer_value_limit_exceeds = 16602,
		[Description("Participant not found")]
		Err_participant_not_found = 16604,
		/// <summary>
		/// This code reports that one leg of a multi-leg request failed. It is a single value, so
		/// it does not say which leg, and a caller wanting that detail must take it from somewhere
		/// other than this enum.
		/// </summary>
		[Description("One leg of spread/2L failed")]
		Err_either_leg_failed = 16605,
		[Description("Quantity greater than Freeze quantity")]
		Err_qty_greater_than_freeze_qty = 16606,
		[Description("Spread not allowed")]
		Err_spread_not_allowed = 16607,
		[Description("Spread allowed only when market is open")]
		Err_spread_allowed_only_in_open = 16608,
		[Description("Spread allowed only when stock is open")]
		Err_spread_allowed_if_stock_open = 16609,
		[Description("Both legs should have same quantity")]
		Err_qty_should_be_same = 16610,
		[Description("Modified order qty freeze not allowed")]
		Err_ord_mod_qty_frz_not_allowed = 16611,
		[Description("The trade record has been modified")]
		Err_trade_rec_modified = 16612,
		/// <summary>
		/// This member's text matches the one on OE_ORD_CANNOT_MODIFY (16346), and 16616 shares its
		/// text with OE_ORD_CANNOT_CANCEL in the same way. Descriptions are therefore not unique,
		/// so mapping a message text back to a code can give more than one member.
		/// </summary>
		[Description("Order cannot be modified")]
		Err_tm_order_cant_be_modified = 16615,
		[Description("Order cannot be cancelled")]
		Err_tm_order_cant_be_cancelled = 16616,
		[Description("Trade cannot be manipulated")]
		Err_tm_trade_cant_be_manipulated = 16617,
		[Description("PCM cannot ex_pl for himself")]
		Err_pcm_cant_ex_pl_for_himself = 16619,
		[Description("Ex/Pl by clearing member for TM not allowed")]
		Err_clearing_member_cant_expl = 16620,
		[Description("Clearing member cannot change the Ex/Pl requests placed by Trading Member")]
		Err_cant_manipulate_expl_of_tm = 16621,
		[Description("Clearing member is suspended")]
		Err_cm_of_tm_suspended = 16625,
		[Description("Expiry date not in ascending order")]
		Err_expdate_not_in_ascending_ord = 16626,
		[Description("Invalid contract combination")]
		Err_invalid_contract_comb = 16627,
		[Description("Branch manager cannot cancel corporate manager’s order")]
		Err_bm_cannot_cancel_cm_orders = 16628,
		[Description("Branch manager cannot cancel other branch manager’s order")]
		Err_bm_cannot_cancel_bm_orders = 16629,
		[Description("Corporate manager cannot cancel other corporate manager’s order")]
		Err_cm_cannot_cancel_cm_orders = 16630,
		[Description("Spread not allowed for different underlying")]
		Err_spread_in_different_underlying = 16631,
		[Description("Cli A/c number cannot be modified as trading member ID")]
		Err_invalid_cli_ac = 16632,
		/// <summary>
		/// The four branch limits (16636 to 16639) and the four user limits (16640 to 16643) each
		/// cover futures and options in buy and sell directions. This gives eight separate values,
		/// one for each combination.
		/// </summary>
		[Description("Futures buy branch Order Value Limit has been exceeded")]
		Err_br_ord_limit_fut_buy_exceeded = 16636,
		[Description("Futures sell branch Order Value Limit has been exceeded")]
		Err_br_ord_limit_fut_sell_exceeded = 16637,
		[Description("Options buy branch Order Value Limit has been exceeded")]
		Err_br_ord_limit_opt_buy_exceeded = 16638,
		[Description("Options sell branch Order Value Limit has been exceeded")]
		Err_br_ord_limit_opt_sell_exceeded = 16639,
		[Description("Futures buy used limit exceeded the user limit")]
		Err_ur_ord_limit_fut_buy_exceeded = 16640,
		[Description("Futures sell used limit exceeded the user limit")]
		Err_ur_ord_limit_fut_sell_exceeded = 16641,
		[Description("Options buy used limit exceeded the user limit")]
		Err_ur_ord_limit_opt_buy_exceeded = 16642,
		[Description("Options sell used limit exceeded the user limit")]
		Err_ur_ord_limit_opt_sell_exceeded = 16643,
		[Description("Cannot approve. Bhav Copy generated")]
		Err_cant_appr_bhav_copy_generated = 16645,
		/// <summary>
		/// The member name and its description describe different things. Only the integer value
		/// identifies the code, so callers should match on the value or the member and not on the
		/// text.
		/// </summary>
		[Description("Cannot modify")]
		Err_Collateral_Lmt_Chk = 16646,
		[Description("No address in the database")]
		Err_address_not_found = 16656,
		[Description("Contract is opening. Please wait for the contract to open")]
		Err_stk_in_popen = 16662,
		[Description("Invalid NNF field")]
		Err_invalid_nnf_field = 16666,
		[Description("GTC GTD Orders not allowed")]
		Err_gtcgtd_not_allowed = 16667,
		[Description("This error code will be returned if Close out order rejected by the system")]
		CLOSEOUT_ORDER_REJECT = 16686,
		[Description("This error code will be returned if the close out order entered is going into freeze. (Since Freeze is not allowed for close out orders)")]
		CLOSEOUT_FRZ_REJECT = 16687,
		[Description("This error code will be returned if the close out order is not allowed in the system")]
		CLOSEOUT_NOT_ALLOWED = 16688,
		[Description("This error code will be returned when a Trade MOD request is placed by a broker in Close-out")]
		CLOSEOUT_TRDMOD_REJECT = 16690,
		[Description("Cancelled by the System")]
		PARTIAL_ORDER_REJECT = 16706,
		[Description("System Error. Orders not completely cancelled by the system. Please request Quick CXL again")]
		PARTIAL_QUICK_ORDER_CXL_REJ = 16708,
		[Description("Spread order price difference is out of range")]
		Err_price_diff_out_of_range = 16713,
		/// <summary>
		/// Codes 16793 and 16794 share the same description, and 16795 and 16796 give different
		/// reasons for a cancelled order. A caller that shows only the text cannot tell 16793 from
		/// 16794.
		/// </summary>
		[Description("Order Entered has invalid data")]
		Err_vc_order_rejected = 16793,
		[Description("Order Entered has invalid data")]
		Err_ssd_order_rejected = 16794,
		[Description("Order cancelled due to voluntary close out")]
		Err_order_cancelled_for_vc = 16795,
		[Description("Order cancelled due to OI violation")]
		Err_order_cancelled_for_ssd = 16796,
		[Description("The account is debarred from trading")]
		Err_account_debarred = 16807,
		[Description("MBA inquiry is not allowed for this contract")]
		Err_mba_inq_not_allowed = 17036,
		[Description("insufficient record for MBA inquiry")]
		Err_mba_insuff_record = 17037,
		[Description("Order is outstanding")]
		Err_outstanding_order_present = 17038,
		[Description("Pro Cli Modification not allowed for the Order")]
		Err_pro_cli_mod_not_allowed = 17039,
		[Description("Order Quantity Exceeds Quantity Value Limit for User")]
		Err_ord_qty_exceeds_qty_val_lim = 17045,
		[Description("Trade Modification Not Allowed for User Type")]
		Err_user_type_trd_mod_disabled = 17046,
		[Description("Trade Modification not Allowed for Broker")]
		Err_tm_trade_mod_not_allowed = 17047,
		[Description("Trade Modification Not Allowed for User")]
		Err_user_trd_mod_disabled = 17048,
		[Description("The Price is out of the current execution range")]
		Err_trd_price_out_of_stock_tpp = 17070,
		[Description("The order could have resulted in self trade")]
		Err_order_cancelled_for_self_trade = 17071,
		[Description("The packet has invalid data")]
		Err_invalid_packet = 17101,
		/// <summary>
		/// This value, 17102, is also assigned to ERR_HEARTBEAT_NOT_RECEIVED at the end of the
		/// enum. The two names compare equal with ==. Enum.GetName and ToString for 17102 return
		/// one of the two names, but which one is not specified, so the DescriptionAttribute read
		/// by name can be either text.
		/// </summary>
		[Description("Heart Beat not received")]
		Err_hearbeat_not_received = 17102,
		[Description("One user login allowed per box for direct connection")]
		Err_single_user_login_allowed = 17103,
		[Description("Invalid box id")]
		Err_Invalid_box_id = 17104,
		[Description("Sequence number mismatch")]
		Err_seq_no_mismatch = 17105,
		[Description("Box Rate has been exeeded by the Member")]
		Err_box_rate_exceeded = 17106,
		[Description("Client not present in Exchange UCI")]
		ERR_CLIENT_NOT_FOUND_IN_EXCHANGE_UCI = 17181,
		/// <summary>
		/// This member and the two after it are declared out of numeric order. That has no effect
		/// on their values. Enum.GetValues returns members sorted by the unsigned magnitude of
		/// their values, not in declaration order, so 16403 comes before 16405 there.
		/// </summary>
		[Description("Login from invalid IP")]
		Err_invalid_box_ip_combination = 16403,
		[Description("Invalid PAN Id")]
		ERR_INVALID_PAN_ID = 17177,
		[Description("Invalid Algo Id")]
		ERR_INVALID_ALGO_ID = 17179,
		[Description("Invalid Algo Category")]
		ERR_INVALID_ALGO_CATEGORY = 17180,
		/// <summary>
		/// At 19029, the next member holds the highest value in the enum. A range check meant to
		/// cover every code here must therefore reach at least 19029.
		/// </summary>
		[Description("Checksum verification failed at Gateway Router")]
		ERR_CHECKSUM_FAILED_GR = 19028,
		[Description("Multiple GR_QUERY request received")]
		ERR_MULTIPLE_GR_QUERY_RCV = 19029,
		/// <summary>
		/// The description begins with a horizontal bar character before the word Order, and this
		/// text is stored as written. The value, 16388, sits between members declared much earlier
		/// in the file.
		/// </summary>
		[Description("―Order Cancelled By System")]
		Err_fok_order_cancelled = 16388,
		/// <summary>
		/// This member shares 17102 with Err_hearbeat_not_received. Enum.GetValues yields 17102
		/// once for each of the two names, so code that builds a dictionary keyed by value from
		/// those results must handle the repeated key or the Add call will throw.
		/// </summary>
		[Description("Heartbeat not received.")]
		ERR_HEARTBEAT_NOT_RECEIVED = 17102,
	}
}
