using System;
using System.ComponentModel;

namespace APILibrary
{
    /// <summary>
    /// This enumeration lists the error codes that the NSECD API returns
    /// </summary>
    public enum tyeNSECDErrorCodes
    {
        #region User Defined Error Codes

        /// <summary>
        /// "Invalid instrument type"
        /// </summary>
        [Description("Invalid instrument type")]
        INVALID_INSTRUMENT_TYPE = 293,

        /// <summary>
        /// "Order does not exist"
        /// </summary>
        [Description("Order does not exist")]
        ORDER_NUMBER_INVALID = 509,
        
        /// <summary>
        /// "Initiator is not allowed to cancel auction order"
        /// </summary>
        [Description("Initiator is not allowed to cancel auction order")]
        ORD_CXL_INITIATOR_AUC_NOT_ALLOWED = 8049,

        /// <summary>
        /// "Auction number does not exist"
        /// </summary>
        [Description("Auction number does not exist")]
        AUCTION_NUMBER_INVALID = 8485,

        /// <summary>
        /// "The trading system is not available for trading"
        /// </summary>
        [Description("The trading system is not available for trading")]
        MARKET_CLOSED = 16000,

        /// <summary>
        /// "Header user ID is not equal to user ID in the order packet"
        /// </summary>
        [Description("Header user ID is not equal to user ID in the order packet")]
        Err_invalid_user = 16001,

        /// <summary>
        /// "System error was encountered. Please call the Exchange"
        /// </summary>
        [Description("System error was encountered. Please call the Exchange")]
        OE_BAD_TRANS_CODE = 16003,

        /// <summary>
        /// "The user is already signed on"
        /// </summary>
        [Description("The user is already signed on")]
        Err_user_already_signed_on = 16004,

        /// <summary>
        /// "System error while trying to sign-off. Please call the Exchange"
        /// </summary>
        [Description("System error while trying to sign-off. Please call the Exchange")]
        Err_invalid_signoff = 16005,

        /// <summary>
        /// "Invalid sign-on. Please try again"
        /// </summary>
        [Description("Invalid sign-on. Please try again")]
        Err_invalid_signon = 16006,

        /// <summary>
        /// "Signing onto the trading system is restricted. Please try later on"
        /// </summary>
        [Description("Signing onto the trading system is restricted. Please try later on")]
        Err_signon_not_possible = 16007,

        /// <summary>
        /// "Invalid contract descriptor"
        /// </summary>
        [Description("Invalid contract descriptor")]
        ERR_INVALID_SYMBOL = 16012,

        /// <summary>
        /// "This order is not yours"
        /// </summary>
        [Description("This order is not yours")]
        Err_not_your_order = 16014,

        /// <summary>
        /// "This trade is not yours"
        /// </summary>
        [Description("This trade is not yours")]
        Err_not_your_fill = 16015,

        /// <summary>
        /// "Invalid trade number"
        /// </summary>
        [Description("Invalid trade number")]
        Err_invalid_fill_number = 16016,

        /// <summary>
        /// "Stock not found"
        /// </summary>
        [Description("Stock not found")]
        Err_stock_not_found = 16019,

        /// <summary>
        /// "Security is unavailable for trading at this time. Please try later"
        /// </summary>
        [Description("Security is unavailable for trading at this time. Please try later")]
        SECURITY_NOT_AVAILABLE = 16035,

        /// <summary>
        /// "Trading member does not exist in the system"
        /// </summary>
        [Description("Trading member does not exist in the system")]
        BROKER_NOT_FOUND = 16041,
            
        /// <summary>
        /// "Dealer does not exist in the system"
        /// </summary>
        [Description("Dealer does not exist in the system")]
        USER_NOT_FOUND = 16042,

        /// <summary>
        /// "This record already exist on the NEAT system"
        /// </summary>
        [Description("This record already exist on the NEAT system")]
        DUPLICATE_RECORD = 16043,

        /// <summary>
        /// "Order has been modified. Please try again"
        /// </summary>
        [Description("Order has been modified. Please try again")]
        Err_order_modified = 16044,

        /// <summary>
        /// "Stock is suspended"
        /// </summary>
        [Description("Stock is suspended")]
        STOCK_SUSPENDED = 16049,

        /// <summary>
        /// "Your password has expired, must be changed"
        /// </summary>
        [Description("Your password has expired, must be changed")]
        Err_change_password = 16053,

        /// <summary>
        /// "Invalid branch for trading member"
        /// </summary>
        [Description("Invalid branch for trading member")]
        ERR_INVALID_BRANCH = 16054,
            
        /// <summary>
        /// "Program error"
        /// </summary>
        [Description("Program error")]
        OE_PROGRAM_ERROR = 16056,
        
        /// <summary>
        /// "Duplicate trade cancel request"
        /// </summary>
        [Description("Duplicate trade cancel request")]
        Err_dup_trd_cxl_request = 16086,

        /// <summary>
        /// "Invalid trader ID for buyer"
        /// </summary>
        [Description("Invalid trader ID for buyer")]
        ERR_INVALID_BUYER_USER_ID = 16098,

        /// <summary>
        /// "Invalid trader ID for seller"
        /// </summary>
        [Description("Invalid trader ID for seller")]
        ERR_INVALID_SELLER_USER_ID = 16099,
        
        /// <summary>
        /// "Your system version has not been updated."
        /// </summary>
        [Description("Your system version has not been updated")]
        Err_invalid_version = 16100,

        /// <summary>
        /// "System could not complete your transaction - Admin notified"
        /// </summary>
        [Description("System could not complete your transaction - Admin notified")]
        OE_SYSTEM_ERROR = 16104,

        /// <summary>
        /// "Invalid Dealer ID entered"
        /// </summary>
        [Description("Invalid Dealer ID entered")]
        ERR_INVALID_USER_ID = 16148,

        /// <summary>
        /// "Invalid Trader ID entered"
        /// </summary>
        [Description("Invalid Trader ID entered")]
        ERR_INVALID_TRADER_ID = 16154,
        
        /// <summary>
        /// "Order priced ATO cannot be entered when a security is open "
        /// </summary>
        [Description("Order priced ATO cannot be entered when a security is open")]
        OE_ATO_IN_OPEN = 16169,

        /// <summary>
        /// "Duplicate modification or cancellation request for the same trade has been encountered"
        /// </summary>
        [Description("Duplicate modification or cancellation request for the same trade has been encountered")]
        Err_dup_request = 16198,

        /// <summary>
        /// "Only market orders are allowed in postclose"
        /// </summary>
        [Description("Only market orders are allowed in postclose")]
        Err_only_cp_allowed = 16227,

        /// <summary>
        /// "SL, MIT or NT orders are not allowed during Post Close"
        /// </summary>
        [Description("SL, MIT or NT orders are not allowed during Post Close")]
        Err_sl_mit_nt_not_allowed_pclose = 16228,
            
        /// <summary>
        /// "GTC GTD or GTDays orders are Not Allowed during Post Close"
        /// </summary>
        [Description("GTC GTD or GTDays orders are Not Allowed during Post Close")]          
        Err_gtc_gtd_ord_not_allowed_pclose = 16229,
            
        /// <summary>
        /// "Continuous session orders cannot be modified"
        /// </summary>
        [Description("Continuous session orders cannot be modified")]
        OE_CONT_MOD_NOT_ALLOWED = 16230,
            
        /// <summary>
        /// "Continuous session trades cannot be changed"
        /// </summary>
        [Description("Continuous session trades cannot be changed")]
        TRD_CONT_MOD_NOT_ALLOWED = 16231,
            
        /// <summary>
        /// "Proprietary requests cannot be made for participant"
        /// </summary>
        [Description("Proprietary requests cannot be made for participant")]
        STR_PRO_PARTIVIPANT_INVALID = 16233,
            
        /// <summary>
        /// "Invalid Price"
        /// </summary>
        [Description("Invalid Price")]
        ERROR_INVALID_PRICE = 16247,
            
        /// <summary>
        /// "Trade modification with different quantities is received"
        /// </summary>
        [Description("Trade modification with different quantities is received")]
        OE_DIFF_TRD_MOD_VOL = 16251,
            
        /// <summary>
        /// "Record does not exist"
        /// </summary>
        [Description("Record does not exist")]
        RECORD_NOT_FOUND = 16273,
            
        /// <summary>
        /// "The markets have not been opened for trading"
        /// </summary>
        [Description("The markets have not been opened for trading")]
        OE_MARKETS_CLOSED = 16278,
            
        /// <summary>
        /// "The contract has not yet been admitted for trading"
        /// </summary>
        [Description("The contract has not yet been admitted for trading")]
        OE_SECURITY_NOT_ADMITTED = 16279,
            
        /// <summary>
        /// "The Contract has matured"
        /// </summary>
        [Description("The Contract has matured")]
        OE_SECURITY_MATURED = 16280,
            
        /// <summary>
        /// "The security has been expelled"
        /// </summary>
        [Description("The security has been expelled")]
        OE_SECURITY_EXPELLED = 16281,
            
        /// <summary>
        /// "The order quantity is greater than the issued capital"
        /// </summary>
        [Description("The order quantity is greater than the issued capital")]
        OE_ISSUED_CAP_EXCEEDS = 16282,
            
        /// <summary>
        /// "The order price is not multiple of the tick size"
        /// </summary>
        [Description("The order price is not multiple of the tick size")]
        OE_PRICE_NOT_MULT = 16283,
            
        /// <summary>
        /// "The order price is out of the day‘s price range"
        /// </summary>
        [Description("The order price is out of the day‘s price range")]
        OE_PRICE_EXCEEDS_DAY_MIN_MAX = 16284,
            
        /// <summary>
        /// "The broker is not active"
        /// </summary>
        [Description("The broker is not active")]
        OE_IS_NOT_ACTIVE = 16285,
            
        /// <summary>
        /// "System is in a wrong state to make the requested change"
        /// </summary>
        [Description("System is in a wrong state to make the requested change")]
        Err_system_wrong_state = 16300,
            
        /// <summary>
        /// "The auction is pending"
        /// </summary>
        [Description("The auction is pending")]
        OE_AUCTION_PENDING = 16303,
            
        /// <summary>
        /// "The order has been canceled due to quantity freeze"
        /// </summary>
        [Description("The order has been canceled due to quantity freeze")]
        OE_QTY_FREEZE_CAN = 16307,
            
        /// <summary>
        /// "The order has been canceled due to price freeze"
        /// </summary>
        [Description("The order has been canceled due to price freeze")]
        OE_PRICE_FREEZE_CAN = 16308,
            
        /// <summary>
        /// "The Solicitor period for the Auction is over"
        /// </summary>
        [Description("The Solicitor period for the Auction is over")]
        OE_SOL_PERIOD_OVER = 16311,
            
        /// <summary>
        /// "The Competitor period for the Auction is over"
        /// </summary>
        [Description("The Competitor period for the Auction is over")]
        OE_COMP_PERIOD_OVER = 16312,
            
        /// <summary>
        /// "The Auction period will cross market close time"
        /// </summary>
        [Description("The Auction period will cross market close time")]
        OE_AUC_PERIOD_GREATER = 16313,
            
        /// <summary>
        /// "The limit price is worse than the trigger price"
        /// </summary>
        [Description("The limit price is worse than the trigger price")]
        OE_LIMIT_TRIGGER = 16315,
            
        /// <summary>
        /// "The trigger price is not a multiple of tick size"
        /// </summary>
        [Description("The trigger price is not a multiple of tick size")]
        OE_TRIGGER_PRICE_NOT_MULT = 16316,
            
        /// <summary>
        /// "AON attribute not allowed"
        /// </summary>
        [Description("AON attribute not allowed")]
        OE_NO_AON_ATTRIB = 16317,
            
        /// <summary>
        /// "MF attribute not allowed"
        /// </summary>
        [Description("MF attribute not allowed")]
        OE_NO_MF_ATTRIB = 16318,
            
        /// <summary>
        /// "AON attribute not allowed at Security level"
        /// </summary>
        [Description("AON attribute not allowed at Security level")]
        OE_NO_AON_IN_ATTRIB1 = 16319,
            
        /// <summary>
        /// "MF attribute not allowed at security level"
        /// </summary>
        [Description("MF attribute not allowed at security level")]
        OE_NO_MF_ATTRIB1 = 16320,
            
        /// <summary>
        /// "MF quantity is greater than disclosed quantity"
        /// </summary>
        [Description("MF quantity is greater than disclosed quantity")]
        OE_MF_GREATER_DISC = 16321,
            
        /// <summary>
        /// "MF quantity is not a multiple of regular lot"
        /// </summary>
        [Description("MF quantity is not a multiple of regular lot")]
        OE_MF_NOT_MULT = 16322,
            
        /// <summary>
        /// "MF quantity is greater than Original quantity"
        /// </summary>
        [Description("MF quantity is greater than Original quantity")]
        OE_MF_GREATER_ORIGINAL = 16323,
            
        /// <summary>
        /// "Disclosed quantity is greater than Original quantity"
        /// </summary>
        [Description("Disclosed quantity is greater than Original quantity")]
        OE_DISC_GREATER_ORIGINAL = 16324,
            
        /// <summary>
        /// "Disclosed quantity is not a multiple of regular lot"
        /// </summary>
        [Description("Disclosed quantity is not a multiple of regular lot")]
        OE_DISC_NOT_MULT = 16325,
            
        /// <summary>
        /// "GTD is greater than that specified at the trading system"
        /// </summary>
        [Description("GTD is greater than that specified at the trading system")]
        OE_GTD_GREATER = 16326,
            
        /// <summary>
        /// "Odd lot quantity cannot be greater than or equal to regular lot size"
        /// </summary>
        [Description("Odd lot quantity cannot be greater than or equal to regular lot size")]
        OE_QUANTITY_GERATER_RL = 16327,
            
        /// <summary>
        /// "Quantity is not a multiple of regular lot"
        /// </summary>
        [Description("Quantity is not a multiple of regular lot")]
        OE_QUANTITY_NOT_MULT_RL = 16328,
            
        /// <summary>
        /// "Trading Member not permitted in the market"
        /// </summary>
        [Description("Trading Member not permitted in the market")]
        OE_BROKER_NOT_PERMITTED = 16329,
            
        /// <summary>
        /// "Security is suspended"
        /// </summary>
        [Description("Security is suspended")]
        OE_IS_SUSPENDED = 16330,
            
        /// <summary>
        /// "Branch Order Value Limit has been exceeded"
        /// </summary>
        [Description("Branch Order Value Limit has been exceeded")]
        OE_BRANCH_LI_MIT_EXCEEDED = 16333,
            
        /// <summary>
        /// "The order to be cancelled has changed"
        /// </summary>
        [Description("The order to be cancelled has changed")]
        OE_ORD_CAN_CHANGED = 16343,
            
        /// <summary>
        /// "The order cannot be cancelled"
        /// </summary>
        [Description("The order cannot be cancelled")]
        OE_ORD_CANNOT_CANCEL = 16344,
            
        /// <summary>
        /// "Initiator order cannot be cancelled"
        /// </summary>
        [Description("Initiator order cannot be cancelled")]
        OE_INIT_ORD_CANCEL = 16345,
            
        /// <summary>
        /// "Order cannot be modified"
        /// </summary>
        [Description("Order cannot be modified")]
        OE_ORD_CANNOT_MODIFY = 16346,
            
        /// <summary>
        /// "Trading is not allowed in this market"
        /// </summary>
        [Description("Trading is not allowed in this market")]
        ERR_TRADING_NOT_ALLOWED = 16348,
            
        /// <summary>
        /// "Control has rejected the Negotiated Trade"
        /// </summary>
        [Description("Control has rejected the Negotiated Trade")]
        OE_NT_REJECTED = 16357,
            
        /// <summary>
        /// "Status is in the required state"
        /// </summary>
        [Description("Status is in the required state")]
        CHG_ST_EXISTS = 16363,
            
        /// <summary>
        /// "Contract is in preopen"
        /// </summary>
        [Description("Contract is in preopen")]
        OE_SECURITY_IN_PREOPEN = 16369,
            
        /// <summary>
        /// "Order entry not allowed for user as it is of inquiry type"
        /// </summary>
        [Description("Order entry not allowed for user as it is of inquiry type")]
        OE_INQ_NOT_ALLOWED = 16372,
            
        /// <summary>
        /// "Contract not allowed to trader in"
        /// </summary>
        [Description("Contract not allowed to trader in")]
        OE_SECURITY_INELIGIBLE = 16387,
            
        /// <summary>
        /// "―Order Cancelled By System"
        /// </summary>
        [Description("―Order Cancelled By System")]
        Err_fok_order_cancelled = 16388,
            
        /// <summary>
        /// "Turnover limit not provided.Please contact Exchange"
        /// </summary>
        [Description("Turnover limit not provided.Please contact Exchange")]
        TURNOVER_LIMIT_NOT_PROVIDED = 16392,
            
        /// <summary>
        /// "DQ is less than minimum quantity allowed"
        /// </summary>
        [Description("DQ is less than minimum quantity allowed")]
        OE_MAX_DQ_ALLOWED = 16400,
            
        /// <summary>
        /// "Order has been cancelled due to freeze admin suspension"
        /// </summary>
        [Description("Order has been cancelled due to freeze admin suspension")]
        OE_ADMIN_SUSP_CAN = 16404,
            
        /// <summary>
        /// "BUY – SELL type entered is invalid."
        /// </summary>
        [Description("BUY – SELL type entered is invalid")]
        Err_invalid_buy_sell_type = 16405,
            
        /// <summary>
        /// "BOOK type entered is invalid"
        /// </summary>
        [Description("BOOK type entered is invalid")]
        Err_invalid_book_type = 16406,
            
        /// <summary>
        /// "trigger_price entered has invalid characters"
        /// </summary>
        [Description("trigger_price entered has invalid characters")]
        Err_invalid_trigger_price = 16408,
            
        /// <summary>
        /// "Pro/Client should be either 1 (client) or 2 (broker)"
        /// </summary>
        [Description("Pro/Client should be either 1 (client) or 2 (broker)")]
        Err_invalid_pro_client = 16414,
            
        /// <summary>
        /// "Invalid combination of book type and instructions (order_type)"
        /// </summary>
        [Description("Invalid combination of book type and instructions (order_type)")]
        Err_invalid_instructions = 16415,
            
        /// <summary>
        /// "Invalid combination of mf/aon/disclosed volume"
        /// </summary>
        [Description("Invalid combination of mf/aon/disclosed volume")]
        Err_invalid_order_parameters = 16416,
            
        /// <summary>
        /// "This error code will be returned for invalid data in the order packet"
        /// </summary>
        [Description("This error code will be returned for invalid data in the order packet")]
        INVALID_ORDER = 16419,
            
        /// <summary>
        /// "GTD is greater than Maturity date"
        /// </summary>
        [Description("GTD is greater than Maturity date")]
        Err_gtd_gt_maturity = 16440,
            
        /// <summary>
        /// "DQ orders are not allowed in preopen"
        /// </summary>
        [Description("DQ orders are not allowed in preopen")]
        Err_dq_ord_not_allowed_popen = 16441,
            
        /// <summary>
        /// "ST orders are not allowed in preopen"
        /// </summary>
        [Description("ST orders are not allowed in preopen")]
        Err_st_ord_not_allowed_popen = 16442,
            
        /// <summary>
        /// "Order value exceeds the order limit value"
        /// </summary>
        [Description("Order value exceeds the order limit value")]
        Err_ord_lim_exceeds_ord_val_lim = 16443,
            
        /// <summary>
        /// "Stop Loss orders are not allowed"
        /// </summary>
        [Description("Stop Loss orders are not allowed")]
        SL_NOT_ALLOWED = 16445,
            
        /// <summary>
        /// "Market If Touched orders are not allowed"
        /// </summary>
        [Description("Market If Touched orders are not allowed")]
        MIT_NOT_ALLOWED = 16446,
            
        /// <summary>
        /// "Order entry not allowed in Pre-open"
        /// </summary>
        [Description("Order entry not allowed in Pre-open")]
        Err_ord_not_allowed_in_preopen = 16447,
            
        /// <summary>
        /// "Ex/Pl not allowed"
        /// </summary>
        [Description("Ex/Pl not allowed")]
        Err_not_allowed = 16500,
            
        /// <summary>
        /// "Invalid ExPl flag value"
        /// </summary>
        [Description("Invalid ExPl flag value")]
        Err_invalid_ex_pl_char = 16501,
            
        /// <summary>
        /// "Ex/Pl rejection not allowed"
        /// </summary>
        [Description("Ex/Pl rejection not allowed")]
        Err_rejection_not_allowed = 16513,
            
        /// <summary>
        /// "Not modifiable"
        /// </summary>
        [Description("Not modifiable")]
        Err_not_modifiable = 16514,
           
        /// <summary>
        /// "Clearing member, Trading Member link not found"
        /// </summary>
        [Description("Clearing member, Trading Member link not found")]
        Err_tm_cm_does_not_exist = 16518,
            
        /// <summary>
        /// "Not a clearing member"
        /// </summary>
        [Description("Not a clearing member")]
        Err_not_clg_mem = 16521,
            
        /// <summary>
        /// "User in not a corporate manager"
        /// </summary>
        [Description("User in not a corporate manager")]
        Err_user_not_corp_mgr = 16523,
            
        /// <summary>
        /// "Clearing member Participant link not found"
        /// </summary>
        [Description("Clearing member Participant link not found")]
        Err_pm_cm_invalid = 16532,
           
        /// <summary>
        /// "Enter either TM or Participant"
        /// </summary>
        [Description("Enter either TM or Participant")]
        Err_corp_mgr_vu_mod = 16533,
           
        /// <summary>
        /// "Participant is invalid"
        /// </summary>
        [Description("Participant is invalid")]
        Err_invalid_participant = 16541,
            
        /// <summary>
        /// "Trade cannot be modified /cancelled. It has already been approved by CM"
        /// </summary>
        [Description("Trade cannot be modified /cancelled. It has already been approved by CM")]
        Err_trade_approved_by_cm = 16550,
            
        /// <summary>
        /// "Stock has been suspended."
        /// </summary>
        [Description("Stock has been suspended")]
        Err_cm_stock_suspended = 16552,
            
        /// <summary>
        /// "Trading Member not permitted in Futures"
        /// </summary>
        [Description("Trading Member not permitted in Futures")]
        Err_broker_not_permitted_in_fut = 16554,
            
        /// <summary>
        /// "‗Trading Member not permitted in Options"
        /// </summary>
        [Description("‗Trading Member not permitted in Options")]
        Err_broker_not_permitted_in_opt = 16555,
            
        /// <summary>
        /// "Quantity less than the minimum lot size"
        /// </summary>
        [Description("Quantity less than the minimum lot size")]
        Err_qty_less_than_min_lot = 16556,
            
        /// <summary>
        /// "Disclose quantity less than the minimum lot size"
        /// </summary>
        [Description("Disclose quantity less than the minimum lot size")]
        Err_disc_qty_less_than_min_lot = 16557,
            
        /// <summary>
        /// "Minimum fill is less than the minimum lot size"
        /// </summary>
        [Description("Minimum fill is less than the minimum lot size")]
        Err_mf_qty_less_than_min_lot = 16558,
           
        /// <summary>
        /// "The give up trade has already been rejected"
        /// </summary>
        [Description("The give up trade has already been rejected")]
        Err_already_rejected = 16560,
           
        /// <summary>
        /// "Negotiated Orders not allowed"
        /// </summary>
        [Description("Negotiated Orders not allowed")]
        Err_nt_orders_not_allowed = 16561,
            
        /// <summary>
        /// "Negotiated Trade not allowed"
        /// </summary>
        [Description("Negotiated Trade not allowed")]
        Err_nt_trade_not_allowed = 16562,

        /// <summary>
        /// "User does not belong to Broker or Branch"
        /// </summary>
        [Description("User does not belong to Broker or Branch")]
        Err_inconsistent_broker_branch = 16566,
            
        /// <summary>
        /// "The market is in post-close"
        /// </summary>
        [Description("The market is in post-close")]
        Err_post_close_start = 16570,
            
        /// <summary>
        /// "The Closing Session has ended"
        /// </summary>
        [Description("The Closing Session has ended")]
        Err_post_close_ended = 16571,
            
        /// <summary>
        /// "Closing Session trades have been generated"
        /// </summary>
        [Description("Closing Session trades have been generated")]
        Err_post_close_trades = 16572,
            
        /// <summary>
        /// "Message length is invalid"
        /// </summary>
        [Description("Message length is invalid")]
        Err_invalid_msg_length = 16573,
            
        /// <summary>
        /// "Open - Close type entered is invalid"
        /// </summary>
        [Description("Open - Close type entered is invalid")]
        Err_invalid_open_close_type = 16574,
            
        /// <summary>
        /// "No. of nnf inquiry requests exceeded"
        /// </summary>
        [Description("No. of nnf inquiry requests exceeded")]
        Err_nnf_inq_req_exceeded = 16576,
            
        /// <summary>
        /// "Both participant and volume changed"
        /// </summary>
        [Description("Both participant and volume changed")]
        Err_participant_and_volume_changed = 16577,
            
        /// <summary>
        /// "Cover – Uncover type entered is invalid"
        /// </summary>
        [Description("Cover - Uncover type entered is invalid")]
        Err_invalid_cover_uncover_type = 16578,
            
        /// <summary>
        /// "Giveup requested for wrong CM ID"
        /// </summary>
        [Description("Giveup requested for wrong CM ID")]
        Err_illegal_cm_id = 16579,
            
        /// <summary>
        /// "Order does not belong to the given participant"
        /// </summary>
        [Description("Order does not belong to the given participant")]
        Err_illegal_participant = 16580,
            
        /// <summary>
        /// "Invalid trade price"
        /// </summary>
        [Description("Invalid trade price")]
        Err_invalid_fill_price = 16581,
            
        /// <summary>
        /// "For Pro order participant entry not allowed"
        /// </summary>
        [Description("For Pro order participant entry not allowed")]
        Err_pro_no_participant = 16583,
            
        /// <summary>
        /// "Not a valid account number"
        /// </summary>
        [Description("Not a valid account number")]
        Err_invalid_account_no = 16585,
            
        /// <summary>
        /// "Participant Order Entry Not Allowed"
        /// </summary>
        [Description("Participant Order Entry Not Allowed")]
        Err_allow_no_participant_order = 16586,
            
        /// <summary>
        /// "All continuous session orders are being deleted now"
        /// </summary>
        [Description("All continuous session orders are being deleted now")]
        Err_delete_all_orders = 16589,
            
        /// <summary>
        /// "After giveup approve/reject, trade quantity cannot be modified"
        /// </summary>
        [Description("After giveup approve/reject, trade quantity cannot be modified")]
        TRADE_QTY_NOT_MOD_AFTER_GIVEUP = 16594,
            
        /// <summary>
        /// "Trading member cannot put Ex/Pl request for Participant"
        /// </summary>
        [Description("Trading member cannot put Ex/Pl request for Participant")]
        Err_tmid_cant_exercise_for_ptcpnt = 16596,
           
        /// <summary>
        /// "Branch limit should be greater than sum of user limits"
        /// </summary>
        [Description("Branch limit should be greater than sum of user limits")]
        Err_cum_ur_ord_val_limit_exceeded = 16597,
           
        /// <summary>
        /// "Branch limit should be greater than used limit"
        /// </summary>
        [Description("Branch limit should be greater than used limit")]
        Err_branch_ord_val_limit_exceeded = 16598,
           
        /// <summary>
        /// "Dealer value limit exceeds the set limit"
        /// </summary>
        [Description("Dealer value limit exceeds the set limit")]
        Err_dealer_value_limit_exceeds = 16602,
           
        /// <summary>
        /// "Participant not found"
        /// </summary>
        [Description("Participant not found")]
        Err_participant_not_found = 16604,
           
        /// <summary>
        /// "One leg of spread/2L failed"
        /// </summary>
        [Description("One leg of spread/2L failed")]
        Err_either_leg_failed = 16605,
           
        /// <summary>
        /// "Quantity greater than Freeze quantity"
        /// </summary>
        [Description("Quantity greater than Freeze quantity")]
        Err_qty_greater_than_freeze_qty = 16606,
            
        /// <summary>
        /// "Spread not allowed"
        /// </summary>
        [Description("Spread not allowed")]
        Err_spread_not_allowed = 16607,
           
        /// <summary>
        /// "Spread allowed only when market is open"
        /// </summary>
        [Description("Spread allowed only when market is open")]
        Err_spread_allowed_only_in_open = 16608,
           
        /// <summary>
        /// "Spread allowed only when stock is open"
        /// </summary>
        [Description("Spread allowed only when stock is open")]
        Err_spread_allowed_if_stock_open = 16609,

        /// <summary>
        /// "Both legs should have same quantity"
        /// </summary>
        [Description("Both legs should have same quantity")]
        Err_qty_should_be_same = 16610,
            
        /// <summary>
        /// "Modified order qty freeze not allowed"
        /// </summary>
        [Description("Modified order qty freeze not allowed")]
        Err_ord_mod_qty_frz_not_allowed = 16611,
            
        /// <summary>
        /// "The trade record has been modified"
        /// </summary>
        [Description("The trade record has been modified")]
        Err_trade_rec_modified = 16612,
            
        /// <summary>
        /// "Order cannot be modified"
        /// </summary>
        [Description("Order cannot be modified")]
        Err_tm_order_cant_be_modified = 16615,
            
        /// <summary>
        /// "Order can not be cancelled"
        /// </summary>
        [Description("Order can not be cancelled")]
        Err_tm_order_cant_be_cancelled = 16616,
            
        /// <summary>
        /// "Trade can not be manipulated"
        /// </summary>
        [Description("Trade can not be manipulated")]
        Err_tm_trade_cant_be_manipulated = 16617,
            
        /// <summary>
        /// "PCM can not ex_pl for himself"
        /// </summary>
        [Description("PCM can not ex_pl for himself")]
        Err_pcm_cant_ex_pl_for_himself = 16619,
            
        /// <summary>
        /// "Ex/Pl by clearing member for TM not allowed"
        /// </summary>
        [Description("Ex/Pl by clearing member for TM not allowed")]
        Err_clearing_member_cant_expl = 16620,

        /// <summary>
        /// "Clearing member cannot change the Ex/Pl requests placed by Trading Member"
        /// </summary>
        [Description("Clearing member cannot change the Ex/Pl requests placed by Trading Member")]
        Err_cant_manipulate_expl_of_tm = 16621,
            
        /// <summary>
        /// "Clearing member is suspended"
        /// </summary>
        [Description("Clearing member is suspended")]
        Err_cm_of_tm_suspended = 16625,
            
        /// <summary>
        /// "Expiry date not in ascending order"
        /// </summary>
        [Description("Expiry date not in ascending order")]
        Err_expdate_not_in_ascending_ord = 16626,
            
        /// <summary>
        /// "Invalid contract combination"
        /// </summary>
        [Description("Invalid contract combination")]
        Err_invalid_contract_comb = 16627,
            
        /// <summary>
        /// "Branch manager cannot cancel corporate manager‘s order"
        /// </summary>
        [Description("Branch manager cannot cancel corporate manager‘s order")]
        Err_bm_cannot_cancel_cm_orders = 16628,
            
        /// <summary>
        /// "Branch manager cannot cancel other branch manager‘s order"
        /// </summary>
        [Description("Branch manager cannot cancel other branch manager‘s order")]
        Err_bm_cannot_cancel_bm_orders = 16629,
            
        /// <summary>
        /// "Corporate manager cannot cancel other corporate manager‘s order"
        /// </summary>
        [Description("Corporate manager cannot cancel other corporate manager‘s order")]
        Err_cm_cannot_cancel_cm_orders = 16630,
            
        /// <summary>
        /// "Spread not allowed for different underlying"
        /// </summary>
        [Description("Spread not allowed for different underlying")]
        Err_spread_in_different_underlying = 16631,
            
        /// <summary>
        /// "Cli A/c number cannot be modified as trading member ID"
        /// </summary>
        [Description("Cli A/c number cannot be modified as trading member ID")]
        Err_invalid_cli_ac = 16632,
            
        /// <summary>
        /// "Futures buy branch Order Value Limit has been exceeded"
        /// </summary>
        [Description("Futures buy branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_fut_buy_exceeded = 16636,
            
        /// <summary>
        /// "Futures sell branch Order Value Limit has been exceeded"
        /// </summary>
        [Description("Futures sell branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_fut_sell_exceeded = 16637,
            
        /// <summary>
        /// "Options buy branch Order Value Limit has been exceeded"
        /// </summary>
        [Description("Options buy branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_opt_buy_exceeded = 16638,
            
        /// <summary>
        /// "Options sell branch Order Value Limit has been exceeded"
        /// </summary>
        [Description("Options sell branch Order Value Limit has been exceeded")]
        Err_br_ord_limit_opt_sell_exceeded = 16639,
            
        /// <summary>
        /// "Futures buy used limit execeeded the user limit"
        /// </summary>
        [Description("Futures buy used limit execeeded the user limit")]
        Err_ur_ord_limit_fut_buy_exceeded = 16640,
            
        /// <summary>
        /// "Futures sell used limit execeeded the user limit"
        /// </summary>
        [Description("Futures sell used limit execeeded the user limit")]
        Err_ur_ord_limit_fut_sell_exceeded = 16641,
            
        /// <summary>
        /// "Options buy used limit execeeded the user limit"
        /// </summary>
        [Description("Options buy used limit execeeded the user limit")]
        Err_ur_ord_limit_opt_buy_exceeded = 16642,
            
        /// <summary>
        /// "Options sell used limit execeeded the user limit"
        /// </summary>
        [Description("Options sell used limit execeeded the user limit")]
        Err_ur_ord_limit_opt_sell_exceeded = 16643,
            
        /// <summary>
        /// "Cannot approve. Bhav Copy generated"
        /// </summary>
        [Description("Cannot approve. Bhav Copy generated")]
        Err_cant_appr_bhav_copy_generated = 16645,
           
        /// <summary>
        /// "Cannot modify"
        /// </summary>
        [Description("Cannot modify")]
        Err_Collateral_Lmt_Chk = 16646,
            
        /// <summary>
        /// "No address in the database "
        /// </summary>
        [Description("No address in the database")]
        Err_address_not_found = 16656,
            
        /// <summary>
        /// "Contract is opening. Please wait for the contract to open"
        /// </summary>
        [Description("Contract is opening. Please wait for the contract to open")]
        Err_stk_in_popen = 16662,
            
        /// <summary>
        /// "Invalid NNF field "
        /// </summary>
        [Description("Invalid NNF field")]
        Err_invalid_nnf_field = 16666,
            
        /// <summary>
        /// "GTC GTD Orders not allowed"
        /// </summary>
        [Description("GTC GTD Orders not allowed")]
        Err_gtcgtd_not_allowed = 16667,
            
        /// <summary>
        /// "Close out order rejected by the system"
        /// </summary>
        [Description("Close out order rejected by the system")]
        CLOSEOUT_ORDER_REJECT = 16686,
            
        /// <summary>
        /// "Freeze is not allowed for close out orders"
        /// </summary>
        [Description("Freeze is not allowed for close out orders")]
        CLOSEOUT_FRZ_REJECT = 16687,
            
        /// <summary>
        /// "close out order is not allowed in the system"
        /// </summary>
        [Description("close out order is not allowed in the system")]
        CLOSEOUT_NOT_ALLOWED = 16688,
            
        /// <summary>
        /// "Trade MOD request is placed by a broker in Close-out"
        /// </summary>
        [Description("Trade MOD request is placed by a broker in Close-out")]
        CLOSEOUT_TRDMOD_REJECT = 16690,
            
        /// <summary>
        /// "Cancelled by the System"
        /// </summary>
        [Description("Cancelled by the System")]
        PARTIAL_ORDER_REJECT = 16706,
            
        /// <summary>
        /// "System Error. Orders not completely cancelled by the system. Please request Quick CXL again"
        /// </summary>
        [Description("System Error. Orders not completely cancelled by the system. Please request Quick CXL again")]
        PARTIAL_QUICK_ORDER_CXL_REJ = 16708,
            
        /// <summary>
        /// "Price difference is beyond Operating Range "
        /// </summary>
        [Description("Price difference is beyond Operating Range")]
        Err_price_diff_out_of_range = 16713,
            
        /// <summary>
        /// "Order Entered has invalid data"
        /// </summary>
        [Description("Order Entered has invalid data")]
        Err_vc_order_rejected = 16793,
            
        /// <summary>
        /// "Order Entered has invalid data"
        /// </summary>
        [Description("Order Entered has invalid data")]
        Err_ssd_order_rejected = 16794,
            
        /// <summary>
        /// "Order cancelled mdue to voluntary close out"
        /// </summary>
        [Description("Order cancelled mdue to voluntary close out")]
        Err_order_cancelled_for_vc = 16795,
            
        /// <summary>
        /// "Order cancelled due to OI violation"
        /// </summary>
        [Description("Order cancelled due to OI violation")]
        Err_order_cancelled_for_ssd = 16796,
            
        /// <summary>
        /// "Bulk Order rejected due to price freeze"
        /// </summary>
        [Description("Bulk Order rejected due to price freeze")]
        Err_bo_price_out_of_range = 16803,
            
        /// <summary>
        /// "Bulk Order rejected due to quantity Freeze"
        /// </summary>
        [Description("Bulk Order rejected due to quantity Freeze")]
        Err_bo_excess_quantity = 16804,
            
        /// <summary>
        /// "Trader not eligible for Bulk Order"
        /// </summary>
        [Description("Trader not eligible for Bulk Order")]
        Err_user_ineligible_for_bulk_orders = 16805,
            
        /// <summary>
        /// "Trader allowed to enter only Bulk Order"
        /// </summary>
        [Description("Trader allowed to enter only Bulk Order")]
        Err_user_not_allowed_for_regular = 16806,
            
        /// <summary>
        /// "The Account is Debarred by Exchange"
        /// </summary>
        [Description("The Account is Debarred by Exchange")]
        Err_account_debarred = 16807,
            
        /// <summary>
        /// "MBA inquiry is not allowed for this contract"
        /// </summary>
        [Description("MBA inquiry is not allowed for this contract")]
        Err_mba_inq_not_allowed = 17036,
            
        /// <summary>
        /// "insufficient record for MBA inquiry"
        /// </summary>
        [Description("insufficient record for MBA inquiry")]
        Err_mba_insuff_record = 17037,
            
        /// <summary>
        /// "Order is outstanding."
        /// </summary>
        [Description("Order is outstanding.")]
        Err_outstanding_order_present = 17038,
            
        /// <summary>
        /// "Pro Cli Modification not allowed for the Order."
        /// </summary>
        [Description("Pro Cli Modification not allowed for the Order.")]
        Err_pro_cli_mod_not_allowed = 17039,
            
        /// <summary>
        /// "Order Quantity Exceeds Quantity Value Limit for User."
        /// </summary>
        [Description("Order Quantity Exceeds Quantity Value Limit for User.")]
        Err_ord_qty_exceeds_qty_val_lim = 17045,
            
        /// <summary>
        /// "Trade Modification Not Allowed for User Type."
        /// </summary>
        [Description("Trade Modification Not Allowed for User Type.")]
        Err_user_type_trd_mod_disabled = 17046,
            
        /// <summary>
        /// "Trade Modification not Allowed for Broker."
        /// </summary>
        [Description("Trade Modification not Allowed for Broker.")]
        Err_tm_trade_mod_not_allowed = 17047,
            
        /// <summary>
        /// "Trade Modification Not Allowed for User."
        /// </summary>
        [Description("Trade Modification Not Allowed for User.")]
        Err_user_trd_mod_disabled = 17048,
            
        /// <summary>
        /// "The order could have resulted in self trade."
        /// </summary>
        [Description("The order could have resulted in self trade.")]
        Err_order_cancelled_for_self_trade = 17071,

        /// <summary>
        /// "Invalid PAN"
        /// </summary>
        [Description("Invalid PAN")]
        ERROR_INVALID_PAN = 17177,

        #endregion
    }
}
