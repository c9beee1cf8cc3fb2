/*
 * Maps numeric rejection, validation and cancellation codes to named members of one enum, and tags
 * each member with a System.ComponentModel DescriptionAttribute that holds a readable message. An
 * int code becomes a member by a plain cast, and its message is read through reflection on that
 * member's field, so the number, the name and the text stay together. Every value is given
 * explicitly, the members are not declared in numeric order, and the numbers have gaps, so lookups
 * have to go by value, not by position. Several messages repeat under different names, so message
 * text alone cannot identify a code.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace APILibrary
{
    /// <summary>
    /// The underlying type is int, the default, so every value here fits, from 504 up to 24463.
    /// default(tyeMCXSXCDErrorCodes) is 0, which names no member, so a zero-initialised field
    /// prints as "0" rather than a name. Each member has an explicit value, and a member added
    /// without one would take the previous declared value plus one. That can land on a code already
    /// used further down. Example: a member placed after the one equal to 1388, with no value,
    /// would become 1389, which EOS_Order_not_allowed_for_Pre_open_session already holds.
    /// </summary>
    public enum tyeMCXSXCDErrorCodes
    {

        /// <summary>
        /// This is the lowest value in the enum. A smaller code cast to this type keeps its number
        /// but has no name and no description, so Enum.IsDefined returns false for it. From here
        /// the values rise by one per member, without a break, up to 746. Over that stretch,
        /// declaration order and numeric order agree.
        /// </summary>
        [Description("System currently not available for trading")]

        System_currently_not_available_for_trading = 504,

        /// <summary>
        /// The message is identical to that of The_market_is_currently_not_open_for_trading1 =
        /// 8025. The two are separate values, so a reverse lookup from message text to code finds
        /// two candidates and needs some other rule to choose between them.
        /// </summary>
        [Description("The market is currently not open for trading")]
        The_market_is_currently_not_open_for_trading = 505,

        /// <summary>
        /// Starts the run 506 to 518, where each message names one order field that was found
        /// invalid: side, disclosed and total quantities, prices, validity days, minimum fill, the
        /// PRO/CLI flag and the order type. Most member names are the message with spaces turned
        /// into underscores, but not all are, so code should not rebuild a name from a message
        /// string.
        /// </summary>
        [Description("Invalid Buy Or Sell Parameter")]

        Invalid_Buy_Or_Sell_Parameter = 506,

        /// <summary>
        /// Disclosed quantity is checked here as entered, and at 508 for the part still remaining.
        /// The two codes let a caller tell which of the two fields was rejected.
        /// </summary>
        [Description("Invalid Disclosed Qty")]

        Invalid_Disclosed_Qty = 507,

        [Description("Invalid Disclosed Qty Remaining")]

        Invalid_Disclosed_Qty_Remaining = 508,

        /// <summary>
        /// 509 and 510 make the same split for total quantity, remaining versus entered. 511 covers
        /// quantity traded today, the third quantity field in this run.
        /// </summary>
        [Description("Invalid Total Qty Remaining")]

        Invalid_Total_Qty_Remaining = 509,

        [Description("Invalid Total Qty")]

        Invalid_Total_Qty = 510,

        [Description("Invalid Qty Traded Today")]

        Invalid_Qty_Traded_Today = 511,

        /// <summary>
        /// 512 is the limit price and 513 the trigger price. Codes 600 to 602 narrow the trigger
        /// and tick-size cases, so a handler that groups price errors has to take in 512, 513, 519
        /// to 521 and 600 to 602 together.
        /// </summary>
        [Description("Invalid Price")]

        Invalid_Price = 512,

        [Description("Invalid Trigger Price")]

        Invalid_Trigger_Price = 513,

        /// <summary>
        /// 514 and 515 both concern good-till days: 514 the day count itself, and 515 the validity
        /// given with it. The later Invalid_Good_Till_Date = 1362 and Invalid_Good_Till_Date1 =
        /// 21018 concern a date, not a day count.
        /// </summary>
        [Description("Invalid Good Till Days")]

        Invalid_Good_Till_Days = 514,

        [Description("Invalid Good Till day validity specified")]

        Invalid_Good_Till_day_validity_specified = 515,

        /// <summary>
        /// 516 to 518 close the field-check run with minimum fill quantity, the PRO/CLI flag and
        /// order type. Order type shows up again at 21005 as Invalid_Order_Type1, whose message
        /// ends in " !".
        /// </summary>
        [Description("Invalid Min Fill Qty")]

        Invalid_Min_Fill_Qty = 516,

        [Description("Invalid PRO Or CLI")]

        Invalid_PRO_Or_CLI = 517,

        [Description("Invalid Order Type")]

        Invalid_Order_Type = 518,

        /// <summary>
        /// 519 to 521 concern the price band: 519 when no band information exists, 520 above the
        /// high and 521 below the low. Negotiated trade orders have their own band codes at 776 and
        /// 777, so code that treats every band breach alike has to list both pairs.
        /// </summary>
        [Description("Price band information not available")]

        Price_band_information_not_available = 519,

        [Description("Order Price beyond The high Price not allowed")]

        Order_Price_beyond_The_high_Price_not_allowed = 520,

        [Description("Order Price below The low Price not allowed")]

        Order_Price_below_The_low_Price_not_allowed = 521,

        /// <summary>
        /// 522 to 525 describe the security record itself: not found, not active, not permitted, or
        /// matured. They are separate from the token and instrument codes at 554, 608 and 716,
        /// which concern how the request identifies the contract.
        /// </summary>
        [Description("Security not found in The Security master")]

        Security_not_found_in_The_Security_master = 522,

        [Description("Security is not active")]

        Security_is_not_active = 523,

        [Description("Security is not permitted for trading")]

        Security_is_not_permitted_for_trading = 524,

        [Description("Security is already matured")]

        Security_is_already_matured = 525,

        /// <summary>
        /// 526 and 527 cap one transaction per security, by quantity and by value. The user-level
        /// caps are 1239 and 1240, worded the same apart from the entity named.
        /// </summary>
        [Description("Single transaction quantity for Security cannot exceed maximum limit")]

        Single_transaction_quantity_for_Security_cannot_exceed_maximum_limit = 526,

        [Description("Single transaction value for Security cannot exceed maximum limit")]

        Single_transaction_value_for_Security_cannot_exceed_maximum_limit = 527,

        /// <summary>
        /// 528 reports that risk parameters are absent for a product. It differs from the many
        /// "rejected by RMS" codes, which report a check that ran and failed.
        /// </summary>
        [Description("Risk management parameters not available for The Product")]

        Risk_management_parameters_not_available_for_The_Product = 528,

        /// <summary>
        /// 529 to 532 report the state of an existing order: it does not exist, it changed since it
        /// was read, it is not pending at the exchange, or it is locked by an earlier operation.
        /// 8006 and 8007 use close wording in the 8000 range, so both ranges can describe a stale
        /// order.
        /// </summary>
        [Description("Order does not exists")]

        Order_does_not_exists = 529,

        [Description("Order has changed")]

        Order_has_changed = 530,

        [Description("Order is not currently in pending passive state at The exchange")]

        Order_is_not_currently_in_pending_passive_state_at_The_exchange = 531,

        [Description("Order is locked for previous operation")]

        Order_is_locked_for_previous_operation = 532,

        /// <summary>
        /// 533 concerns the category set up for a user. 680 covers an invalid category for an
        /// entity, and 764 a counter-party category on negotiated trades.
        /// </summary>
        [Description("Category not defined for The user")]

        Category_not_defined_for_The_user = 533,

        /// <summary>
        /// The message starts with two spaces, and the attribute keeps them, so any comparison or
        /// trimming of description text has to allow for them. This is the general privilege
        /// failure; the specific ones, split by privilege kind and by entity, begin at 898.
        /// </summary>
        [Description("  Order not allowed, privilege not given for Any user, request rejected")]

        Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 534,

        /// <summary>
        /// The U/L in messages becomes UL in this name and U_L in some later names, for example
        /// Any_user_not_allowed_to_Trade_in_U_L_Asset. References must use each spelling exactly as
        /// declared.
        /// </summary>
        [Description("U/L Asset information not available")]

        UL_Asset_information_not_available = 535,

        /// <summary>
        /// 535 and 536 are the underlying-asset counterparts of 522 and 524: information absent, or
        /// not permitted for trading. 613 adds the session-specific case.
        /// </summary>
        [Description("U/L Asset not permitted for trading")]

        UL_Asset_not_permitted_for_trading = 536,

        /// <summary>
        /// The message starts with a lowercase word and reads as a fragment. It is stored as
        /// written, and nothing here completes it from another field.
        /// </summary>
        [Description("not allowed for particular Category")]

        not_allowed_for_particular_Category = 537,

        /// <summary>
        /// 538 and 539 share a subject. The text of 539 differs only by a trailing digit 1, which
        /// its name repeats, so the two are told apart by value and name, not by meaning.
        /// </summary>
        [Description("Invalid Message Timestamp")]

        Invalid_Message_Timestamp = 538,

        [Description("Invalid Message Timestamp1")]

        Invalid_Message_Timestamp1 = 539,

        /// <summary>
        /// 540 reports a bad alphabetic character. It names no field, unlike most of its
        /// neighbours.
        /// </summary>
        [Description("Invalid Alpha Character")]

        Invalid_Alpha_Character = 540,

        /// <summary>
        /// 541 to 552 each name one header or reserved field of a message: message code, error code
        /// field, length, segment, participant type, the Reserved1 to Reserved3 slots, and period
        /// and reason fields. Reserved4 comes later, at 563, under a shorter name pattern.
        /// </summary>
        [Description("Invalid Order Message Code")]

        Invalid_Order_Message_Code = 541,

        [Description("Invalid field value for ErrorCode")]

        Invalid_field_value_for_ErrorCode = 542,

        /// <summary>
        /// 543 concerns message length. 20012 (Invalid_Message_Size) is a separate code with a
        /// similar subject in the 20000 range, so a handler for malformed messages may meet either
        /// one.
        /// </summary>
        [Description("Invalid Message length")]

        Invalid_Message_length = 543,

        [Description("Invalid market Segment")]

        Invalid_market_Segment = 544,

        [Description("Invalid Participant Type")]

        Invalid_Participant_Type = 545,

        /// <summary>
        /// Reserved1 appears here, at 576 as an order-terms flag, and at 21999 with a " !" ending.
        /// These are three different values, and their messages are worded differently.
        /// </summary>
        [Description("Invalid field value for Reserved1")]

        Invalid_field_value_for_Reserved1 = 546,

        [Description("Invalid field value for Competitor Period")]

        Invalid_field_value_for_Competitor_Period = 547,

        [Description("Invalid field value for Solicitor Period")]

        Invalid_field_value_for_Solicitor_Period = 548,

        /// <summary>
        /// ModCancelBy is written here exactly as in the message, with no spaces. The name repeats
        /// it unchanged.
        /// </summary>
        [Description("Invalid field value for ModCancelBy")]

        Invalid_field_value_for_ModCancelBy = 549,

        [Description("Invalid field value for Reserved2")]

        Invalid_field_value_for_Reserved2 = 550,

        [Description("Invalid field value for ReasonCode")]

        Invalid_field_value_for_ReasonCode = 551,

        [Description("Invalid field value for Reserved3")]

        Invalid_field_value_for_Reserved3 = 552,

        /// <summary>
        /// Several messages from 553 onward state the expected value outright: greater than 0 for a
        /// token or an expiry date, 0 for a futures strike, XX for a futures option type. The
        /// message text is the only place in this type where those expectations appear.
        /// </summary>
        [Description("Invalid token , value should be greater than 0")]

        Invalid_token_value_should_be_greater_than_0 = 553,

        /// <summary>
        /// 554 and 555 cover instrument name and series. Instrument code and identifier have their
        /// own codes at 20016, 21019 and 21020.
        /// </summary>
        [Description("Invalid Instrument Name")]

        Invalid_Instrument_Name = 554,

        [Description("Invalid Series")]

        Invalid_Series = 555,

        [Description("Invalid Expiry Date, value should be greater than 0")]

        Invalid_Expiry_Date_value_should_be_greater_than_0 = 556,

        /// <summary>
        /// 557 and 558, and later 604 and 605, repeat the same two checks for two instrument kinds
        /// named in the text. The name at 605 has a double underscore after Type, unlike 558, so
        /// the names do not follow one pattern that could be generated.
        /// </summary>
        [Description("Invalid strike price, value should be 0 for FUTCOM")]

        Invalid_strike_price_value_should_be_0_for_FUTCOM = 557,

        [Description("Invalid option Type , value should be XX for FUTCOM")]

        Invalid_option_Type_value_should_be_XX_for_FUTCOM = 558,

        /// <summary>
        /// 559 to 563 each reject one more single field: CALevel, session number, CPBroker code,
        /// suspend indicator and Reserved4. Each message names its field the same way the member
        /// name does.
        /// </summary>
        [Description("Invalid CALevel")]

        Invalid_CALevel = 559,

        [Description("Invalid Session number")]

        Invalid_Session_number = 560,

        [Description("Invalid CPBroker Code")]

        Invalid_CPBroker_Code = 561,

        [Description("Invalid Security Suspend Indicator")]

        Invalid_Security_Suspend_Indicator = 562,

        [Description("Invalid Reserved4")]

        Invalid_Reserved4 = 563,

        /// <summary>
        /// 564 requires an order number of 0. 565 limits the length of the account code, and 566
        /// rejects the order book type.
        /// </summary>
        [Description("Invalid order number, value should be 0")]

        Invalid_order_number_value_should_be_0 = 564,

        [Description("Invalid account Code length")]

        Invalid_account_Code_length = 565,

        [Description("Invalid Order Book Type")]

        Invalid_Order_Book_Type = 566,

        /// <summary>
        /// 567 to 572 form a three-by-two grid: entry time, then order time, each for entry, modify
        /// and cancel requests in that order. Example: order time on a modify request is 571, and
        /// entry time on a cancel request is 569.
        /// </summary>
        [Description("Invalid Entry Time for Order Entry request")]

        Invalid_Entry_Time_for_Order_Entry_request = 567,

        [Description("Invalid Entry Time for Order Modify request")]

        Invalid_Entry_Time_for_Order_Modify_request = 568,

        [Description("Invalid Entry Time for Order Cancel request")]

        Invalid_Entry_Time_for_Order_Cancel_request = 569,

        [Description("Invalid Order Time for Order Entry request")]

        Invalid_Order_Time_for_Order_Entry_request = 570,

        [Description("Invalid Order Time for Order Modify request")]

        Invalid_Order_Time_for_Order_Modify_request = 571,

        [Description("Invalid Order Time for Order Cancel request")]

        Invalid_Order_Time_for_Order_Cancel_request = 572,

        /// <summary>
        /// 573 to 581 each demand a zero flag in the order terms. All nine use the "should be 0"
        /// wording, so a handler can treat the range 573 to 581 as one group.
        /// </summary>
        [Description("Invalid AON terms, value should be 0")]

        Invalid_AON_terms_value_should_be_0 = 573,

        [Description("Invalid MIT terms, value should be 0")]

        Invalid_MIT_terms_value_should_be_0 = 574,

        [Description("Invalid ATO terms, value should be 0")]

        Invalid_ATO_terms_value_should_be_0 = 575,

        [Description("Invalid Reserved1 terms, value should be 0")]

        Invalid_Reserved1_terms_value_should_be_0 = 576,

        [Description("Invalid Frozen terms, value should be 0")]

        Invalid_Frozen_terms_value_should_be_0 = 577,

        /// <summary>
        /// 578 and 579 apply only to entry requests: modified and traded terms must be 0 when the
        /// order is new. 580 and 581 carry no such restriction in their text.
        /// </summary>
        [Description("Terms Modified should be 0 for Order Entry Request")]

        Terms_Modified_should_be_0_for_Order_Entry_Request = 578,

        [Description("Terms Traded should be 0 for Order Entry Request")]

        Terms_Traded_should_be_0_for_Order_Entry_Request = 579,

        [Description("Terms Matched should be 0")]

        Terms_Matched_should_be_0 = 580,

        [Description("Terms MF should be 0")]

        Terms_MF_should_be_0 = 581,

        /// <summary>
        /// 582 to 585 reject order-term combinations for market price, IOC, GTC and day validity.
        /// FOK combinations come much later, at 1327 and 1353, and index-entry combinations at 1471
        /// to 1473.
        /// </summary>
        [Description("Invalid market Price Order")]

        Invalid_market_Price_Order = 582,

        [Description("Invalid IOC combination")]

        Invalid_IOC_combination = 583,

        [Description("Invalid GTC combination")]

        Invalid_GTC_combination = 584,

        [Description("Invalid day combination")]

        Invalid_day_combination = 585,

        /// <summary>
        /// 586 to 599 name identity and account fields: branch, user, broker, open/close,
        /// participant, client, PRO information, settlement days, cover flag, give-up flag, reply
        /// text, terminal and client order number. 587 applies only to entry requests, where the
        /// user id is expected to be 0.
        /// </summary>
        [Description("Invalid BranchId")]

        Invalid_BranchId = 586,

        [Description("UserId should be 0 for Order Entry Request")]

        UserId_should_be_0_for_Order_Entry_Request = 587,

        [Description("Invalid UserId")]

        Invalid_UserId = 588,

        [Description("Invalid BrokerId")]

        Invalid_BrokerId = 589,

        [Description("Invalid open Or Close")]

        Invalid_open_Or_Close = 590,

        [Description("Invalid Participant")]

        Invalid_Participant = 591,

        [Description("Invalid Client Code")]

        Invalid_Client_Code = 592,

        [Description("Invalid PRO information")]

        Invalid_PRO_information = 593,

        /// <summary>
        /// 594 requires settlement days of 0, which matches the zero-flag codes 573 to 581 in style
        /// but sits outside their range.
        /// </summary>
        [Description("Settlement Days should be 0")]

        Settlement_Days_should_be_0 = 594,

        [Description("Invalid Cover Or Uncover")]

        Invalid_Cover_Or_Uncover = 595,

        [Description("Invalid Giveup Flag")]

        Invalid_Giveup_Flag = 596,

        [Description("Invalid transaction Reply Text")]

        Invalid_transaction_Reply_Text = 597,

        [Description("Invalid TermID")]

        Invalid_TermID = 598,

        [Description("Invalid Client Order number")]

        Invalid_Client_Order_number = 599,

        /// <summary>
        /// 600 covers the trigger price of a stop-loss order. 601 and 602 are tick-size checks on
        /// the price and on the trigger.
        /// </summary>
        [Description("Invalid Trigger Price for stop loss order")]

        Invalid_Trigger_Price_for_stop_loss_order = 600,

        [Description("Price not in multiples of tick size")]

        Price_not_in_multiples_of_tick_size = 601,

        [Description("Trigger Price not in multiples of tick size")]

        Trigger_Price_not_in_multiples_of_tick_size = 602,

        /// <summary>
        /// 603 rejects an update to a parameter that the operation does not allow to change. It
        /// names no parameter, so the request has to be inspected to find which one.
        /// </summary>
        [Description("Update to intended parameter not allowed")]

        Update_to_intended_parameter_not_allowed = 603,

        /// <summary>
        /// 604 and 605 repeat the zero-strike and XX option-type checks of 557 and 558 for a second
        /// instrument kind.
        /// </summary>
        [Description("Invalid strike price, value should be 0 for SPTCOM")]

        Invalid_strike_price_value_should_be_0_for_SPTCOM = 604,

        [Description("Invalid option Type , value should be XX for SPTCOM")]

        Invalid_option_Type__value_should_be_XX_for_SPTCOM = 605,

        /// <summary>
        /// 606 and 607 check the two characters of the option type separately: index 0 must be C or
        /// P, and index 1 must be A or E. Example: a value whose first character is P and whose
        /// second is X passes 606 and is rejected with 607.
        /// </summary>
        [Description("Option Type[0] should be C or P")]

        Option_Type_should_be_C_or_P = 606,

        [Description("Option Type[1] should be A or E")]

        Option_Type_should_be_A_or_E = 607,

        /// <summary>
        /// 608 is the plain token lookup failure. 609 and 629 are narrower cases, where a token
        /// exists but does not fit the spread or the stored trade.
        /// </summary>
        [Description("token not found")]

        token_not_found = 608,

        [Description("token not a correct spread token for U/L Asset")]

        token_not_a_correct_spread_token_for_UL_Asset = 609,

        [Description("Invalid Instrument Class")]

        Invalid_Instrument_Class = 610,

        /// <summary>
        /// 611 and 612 concern spread products: a leg that has expired, and leg maturities in the
        /// wrong order. 803 adds a leg currency mismatch.
        /// </summary>
        [Description("One Leg of spread Product has expired")]

        One_Leg_of_spread_Product_has_expired = 611,

        /// <summary>
        /// The message holds a literal %1 placeholder for a token, which the name spells as
        /// _1_Percent. The attribute returns the text with %1 still in it, so a caller that wants
        /// the token shown must put it in.
        /// </summary>
        [Description("Near Leg Maturity should be less than Far Leg Maturity for Token %1")]

        Near_Leg_Maturity_should_be_less_than_Far_Leg_Maturity_for_Token_1_Percent = 612,

        [Description("U/L Asset not allowed for trading in The current trading session")]

        UL_Asset_not_allowed_for_trading_in_The_current_trading_session = 613,

        /// <summary>
        /// 614 rejects a segment for a product. The per-entity segment codes that follow from 845
        /// narrow this down to user, member, clearing member or participant.
        /// </summary>
        [Description("Segment not allowed in Product")]

        Segment_not_allowed_in_Product = 614,

        /// <summary>
        /// 615, 616 and 620 are general processing failures, not problems with a request field.
        /// 1246 (out of memory) also reports a failure that is not tied to any request field.
        /// </summary>
        [Description("Integrity check failure")]

        Integrity_check_failure = 615,

        [Description("Invalid function parameters")]

        Invalid_function_parameters = 616,

        /// <summary>
        /// 617 and 618 concern trading member and clearing member identity. Their registration and
        /// activity states come later, at 750 to 761.
        /// </summary>
        [Description("Invalid trading Member")]

        Invalid_trading_Member = 617,

        [Description("Invalid Clearing Member")]

        Invalid_Clearing_Member = 618,

        [Description("Entity not allowed to perform The particular operation")]

        Entity_not_allowed_to_perform_The_particular_operation = 619,

        [Description("Critical operation failure")]

        Critical_operation_failure = 620,

        /// <summary>
        /// 621 to 626 name fields of a trade or order request. 621 has the same text as
        /// Invalid_Message_Code1 = 20011 except for the trailing " !", so the two differ both in
        /// value and in their exact description strings.
        /// </summary>
        [Description("Invalid Message Code")]

        Invalid_Message_Code = 621,

        [Description("Invalid Order ID")]

        Invalid_Order_ID = 622,

        [Description("Invalid Trade Number")]

        Invalid_Trade_Number = 623,

        [Description("Invalid Traded Time")]

        Invalid_Traded_Time = 624,

        [Description("Invalid Initiator ID")]

        Invalid_Initiator_ID = 625,

        [Description("Invalid Requested Time")]

        Invalid_Requested_Time = 626,

        /// <summary>
        /// 627 to 633 concern trade modification: whether it is allowed now, whether the trade
        /// exists, and whether the instrument, side, client or previous client in the request match
        /// the stored trade.
        /// </summary>
        [Description("Trade modification operation not allowed currently")]

        Trade_modification_operation_not_allowed_currently = 627,

        [Description("Trade information not available")]

        Trade_information_not_available = 628,

        [Description("The entered Instrument token in The request does not match The actual information")]

        The_entered_Instrument_token_in_The_request_does_not_match_The_actual_information = 629,

        [Description("The Trade buysell parameter does not match The actual information")]

        The_Trade_buysell_parameter_does_not_match_The_actual_information = 630,

        [Description("The Trade Client Code information does not match The actual information")]

        The_Trade_Client_Code_information_does_not_match_The_actual_information = 631,

        [Description("Trade Update not intended operation not allowed")]

        Trade_Update_not_intended_operation_not_allowed = 632,

        [Description("The previous Client Code information does not match The actual previous Code")]

        The_previous_Client_Code_information_does_not_match_The_actual_previous_Code = 633,

        /// <summary>
        /// 634 marks a rejection started by the system, not by a failed field check. The 17001 to
        /// 17015 codes are a similar system-started family, for cancellations.
        /// </summary>
        [Description("Rejection initiated by The system")]

        Rejection_initiated_by_The_system = 634,

        /// <summary>
        /// 635 to 638 cover square-off mode. GTC/GTD becomes GTCGTD in this name, while 684 spells
        /// it GTC_GTD, so the two names cannot be matched by one pattern.
        /// </summary>
        [Description("GTC/GTD Order not allowed in Square-off mode")]

        GTCGTD_Order_not_allowed_in_Squareoff_mode = 635,

        [Description("spread Order not allowed in Square-off mode")]

        spread_Order_not_allowed_in_Squareoff_mode = 636,

        [Description("Send to RMS Failed for Square-off")]

        Send_to_RMS_Failed_for_Squareoff = 637,

        [Description("not a Square off order Order rejected by RMS")]

        not_a_Square_off_order_Order_rejected_by_RMS = 638,

        /// <summary>
        /// Ex/DEx/DI in messages becomes Ex_DEx_DI in names. 639 to 649 are the main run for these
        /// requests; more appear at 1309, 1349 (spelled ExDI), 21034, 24461 and 24462.
        /// </summary>
        [Description("Ex/DEx/DI request currently not allowed")]

        Ex_DEx_DI_request_currently_not_allowed = 639,

        /// <summary>
        /// 640 is the options counterpart of 557 and 604: those require a zero strike, while this
        /// one requires a positive strike.
        /// </summary>
        [Description("Invalid strike price, value should be greater than 0 for OPTCOM")]

        Invalid_strike_price_value_should_be_greater_than_0_for_OPTCOM = 640,

        /// <summary>
        /// 641 to 643 give the time check for entry, modification and cancellation of Ex/DEx/DI
        /// requests, in the same order as the order-request grid at 567 to 572.
        /// </summary>
        [Description("Invalid Time for Ex/DEx/DI Entry request")]

        Invalid_Time_for_Ex_DEx_DI_Entry_request = 641,

        [Description("Invalid Time for Ex/DEx/DI modification request")]

        Invalid_Time_for_Ex_DEx_DI_modification_request = 642,

        [Description("Invalid Time for Ex/DEx/DI cancellation request")]

        Invalid_Time_for_Ex_DEx_DI_cancellation_request = 643,

        [Description("Invalid Flag for Ex/DEx/DI request")]

        Invalid_Flag_for_Ex_DEx_DI_request = 644,

        [Description("Invalid Ex/DEx/DI request Number")]

        Invalid_Ex_DEx_DI_request_Number = 645,

        [Description("Invalid market Type in The request")]

        Invalid_market_Type_in_The_request = 646,

        [Description("Invalid Last Updated Time in The Ex/DEx/DI request")]

        Invalid_Last_Updated_Time_in_The_Ex_DEx_DI_request = 647,

        [Description("Ex/DEx/DI request is not allowed for The entered instrument")]

        Ex_DEx_DI_request_is_not_allowed_for_The_entered_instrument = 648,

        [Description("Invalid Ex/DEx/DI request The Ex/DEx/DI request is not pending")]

        Invalid_Ex_DEx_DI_request_The_Ex_DEx_DI_request_is_not_pending = 649,

        /// <summary>
        /// 650 ties an instrument to a tender period. It is the only code here that mentions
        /// tender.
        /// </summary>
        [Description("entered Instrument not in tender Period")]

        entered_Instrument_not_in_tender_Period = 650,

        /// <summary>
        /// 651 is an overall cap on order value. Block deal and negotiated trade value ranges have
        /// their own codes at 726 and 774.
        /// </summary>
        [Description("Order value beyond maximum permissible value")]

        Order_value_beyond_maximum_permissible_value = 651,

        /// <summary>
        /// 652 and 667 are opposite directions of one client-type change, Own to Cli and Cli to
        /// Own. Later codes list many more such pairs.
        /// </summary>
        [Description("Trade modification of Own to Cli not allowed")]

        Trade_modification_of_Own_to_Cli_not_allowed = 652,

        /// <summary>
        /// 653 to 656 concern accept/reject/resubmit handling for institutional trades, delivery
        /// instructions and entity state during trade modification.
        /// </summary>
        [Description("Invalid Participant Trade accept/reject request")]

        Invalid_Participant_Trade_accept_reject_request = 653,

        [Description("INST Trade accept/reject/resubmit request currently not allowed")]

        INST_Trade_accept_reject_resubmit_request_currently_not_allowed = 654,

        [Description("Delivery Instruction not allowed for Buyer")]

        Delivery_Instruction_not_allowed_for_Buyer = 655,

        [Description("Trade modification is not allowed, Entity is not in active state")]

        Trade_modification_is_not_allowed_Entity_is_not_in_active_state = 656,

        /// <summary>
        /// 657 to 668 concern auction trading. 660 and 663 limit the last minutes of an auction
        /// session: 660 allows only betterment of quantity and price, and 663 allows no
        /// cancellation at all.
        /// </summary>
        [Description("Only EOS Order is allowed for Auction")]

        Only_EOS_Order_is_allowed_for_Auction = 657,

        [Description("Member is blocked for Product")]

        Member_is_blocked_for_Product = 658,

        [Description("trading is not allowed for entered Instrument for Auction")]

        trading_is_not_allowed_for_entered_Instrument_for_Auction = 659,

        [Description("modification for Only betterment of quantity and Price is allowed in Last specified minutes of current auction session")]

        modification_for_Only_betterment_of_quantity_and_Price_is_allowed_in_Last_specified_minutes_of_current_auction_session = 660,

        /// <summary>
        /// 661 and 662 tie order side to an instrument's buy-in or sell-out state. A buy order is
        /// refused for a buy-in instrument, and a sell order for a sell-out one.
        /// </summary>
        [Description("auction Buy Order is not allowed for Exchange Buy in instrument")]

        auction_Buy_Order_is_not_allowed_for_Exchange_Buy_in_instrument = 661,

        [Description("auction Sell Order is not allowed for Exchange Sell Out instrument")]

        auction_Sell_Order_is_not_allowed_for_Exchange_Sell_Out_instrument = 662,

        [Description("auction Order cancellation is not allowed in Last specified minutes of current auction session")]
        auction_Order_cancellation_is_not_allowed_in_Last_specified_minutes_of_current_auction_session = 663,

        /// <summary>
        /// The whole message is "%1 not allowed", so the text has no subject until the placeholder
        /// is filled. The name not_allowed leaves the placeholder out entirely. Shown unchanged,
        /// the message reads literally as %1 not allowed.
        /// </summary>
        [Description("%1 not allowed")]

        not_allowed = 664,

        /// <summary>
        /// 665 rejects admin orders while the auction market is open. 668 reports that the auction
        /// session has already closed.
        /// </summary>
        [Description("Admin Order is not allowed because auction market is open")]

        Admin_Order_is_not_allowed_because_auction_market_is_open = 665,

        [Description("Invalid password field")]

        Invalid_password_field = 666,

        [Description("Trade modification of Cli to Own not allowed")]

        Trade_modification_of_Cli_to_Own_not_allowed = 667,

        [Description("auction Session is already closed")]

        auction_Session_is_already_closed = 668,

        /// <summary>
        /// 669 refuses a request in a special session. Later special-session codes are 755 and the
        /// special pre-open codes from 1392.
        /// </summary>
        [Description("request rejected : Not allowed in Special Session")]

        request_rejected_Not_allowed_in_Special_Session = 669,

        /// <summary>
        /// 670 to 674 limit changes to institutional trades and to trades already under another
        /// request. 673 and 674 describe a trade that changed while another request on it was in
        /// progress.
        /// </summary>
        [Description("Trade modification of INST Trade to Cli Or Own Or BBCLI Or OMNI not allowed")]
        Trade_modification_of_INST_Trade_to_Cli_Or_Own_Or_BBCLI_Or_OMNI_not_allowed = 670,

        [Description("INST Trade resubmit is allowed Only in case of rejected trade")]
        INST_Trade_resubmit_is_allowed_Only_in_case_of_rejected_trade = 671,

        [Description("INST Trade modification is allowed Only for pending Or rejected trades")]
        INST_Trade_modification_is_allowed_Only_for_pending_Or_rejected_trades = 672,

        [Description("Trade accept/reject request is rejected because The Trade is being modified")]
        Trade_accept_reject_request_is_rejected_because_The_Trade_is_being_modified = 673,

        [Description("Trade modification request is rejected because Trade status has been changed after submission of modification request")]
        Trade_modification_request_is_rejected_because_Trade_status_has_been_changed_after_submission_of_modification_request = 674,

        [Description("INST Acceptance request rejected by RMS")]

        INST_Acceptance_request_rejected_by_RMS = 675,

        /// <summary>
        /// 676 has the same message as 817, which is told apart only by the trailing 1 in its name.
        /// A lookup by description text finds both.
        /// </summary>
        [Description("The Participant id information does not match with actual information")]

        The_Participant_id_information_does_not_match_with_actual_information = 676,

        [Description("Trade resubmission is Only allowed for institutional trade")]

        Trade_resubmission_is_Only_allowed_for_institutional_trade = 677,

        /// <summary>
        /// 678 to 683 mix instrument type, entity category and client-type checks on trade changes.
        /// 679 has the same message as 891, but the names differ (sq_off here, sqoff there), so
        /// they are separate members with separate values.
        /// </summary>
        [Description("Invalid Instrument Type")]

        Invalid_Instrument_Type = 678,

        [Description("Square off Order not allowed as user is in sq-off mode and Product is in T2T")]

        Square_off_Order_not_allowed_as_user_is_in_sq_off_mode_and_Product_is_in_T2T = 679,

        [Description("Invalid Category for an entity")]

        Invalid_Category_for_an_entity = 680,

        [Description("Trade modification of Cli Trade to INST Trade not allowed")]

        Trade_modification_of_Cli_Trade_to_INST_Trade_not_allowed = 681,

        [Description("Trade modification of PRO Trade to INST Trade not allowed")]

        Trade_modification_of_PRO_Trade_to_INST_Trade_not_allowed = 682,

        [Description("Exercise Or Do not Exercise Instruction is not valid for seller")]

        Exercise_Or_Do_not_Exercise_Instruction_is_not_valid_for_seller = 683,

        /// <summary>
        /// 684 to 686 refuse GTC or GTD orders, because of the entity's square-off state or because
        /// of the market.
        /// </summary>
        [Description("GTC/GTD Order not allowed as Entity is in sq-off / Suspended sq-off mode")]
        GTC_GTD_Order_not_allowed_as_Entity_is_in_sqoff_Suspended_sqoff_mode = 684,

        [Description("GTC Order request not allowed for this market")]

        GTC_Order_request_not_allowed_for_this_market = 685,

        [Description("GTD Order request not allowed for this market")]

        GTD_Order_request_not_allowed_for_this_market = 686,

        /// <summary>
        /// 687 to 698 concern BuyBack (BBCLI) orders and trades. 691 to 696 list the client-type
        /// changes refused in both directions between BBCLI and PRO, Cli and INST.
        /// </summary>
        [Description("Sell Order with Client Type BBCLI not permitted")]

        Sell_Order_with_Client_Type_BBCLI_not_permitted = 687,

        [Description("BuyBack facility presently not allowed for instrument")]
        BuyBack_facility_presently_not_allowed_for_instrument = 688,

        [Description("BuyBack Order privilege not allowed")]

        BuyBack_Order_privilege_not_allowed = 689,

        [Description("BuyBack Order presently not permitted for instrument")]

        BuyBack_Order_presently_not_permitted_for_instrument = 690,

        [Description("Trade modification of BBCLI Trade to PRO Trade not allowed")]

        Trade_modification_of_BBCLI_Trade_to_PRO_Trade_not_allowed = 691,

        [Description("Trade modification of BBCLI Trade to Cli Trade not allowed")]

        Trade_modification_of_BBCLI_Trade_to_Cli_Trade_not_allowed = 692,

        [Description("Trade modification of BBCLI Trade to INST Trade not allowed")]

        Trade_modification_of_BBCLI_Trade_to_INST_Trade_not_allowed = 693,

        [Description("Trade modification of PRO Trade to BBCLI Trade is not allowed")]
        Trade_modification_of_PRO_Trade_to_BBCLI_Trade_is_not_allowed = 694,

        [Description("Trade modification of Cli Trade to BBCLI Trade is not allowed")]
        Trade_modification_of_Cli_Trade_to_BBCLI_Trade_is_not_allowed = 695,

        [Description("Trade modification of INST Trade to BBCLI Trade is not allowed")]
        Trade_modification_of_INST_Trade_to_BBCLI_Trade_is_not_allowed = 696,

        /// <summary>
        /// The name drops the apostrophe that the message keeps in "instrument's", so the text and
        /// the name differ by more than spaces and underscores.
        /// </summary>
        [Description("GTD BuyBack order Date greater than instrument's last Buyback day")]

        GTD_BuyBack_order_Date_greater_than_instruments_last_Buyback_day = 697,

        [Description("stop loss Order Type not allowed for BuyBack orders")]

        stop_loss_Order_Type_not_allowed_for_BuyBack_orders = 698,

        /// <summary>
        /// 699 to 712 are PostClose session rules: 699 to 704 for entry and 705 to 710 for
        /// modification, with the same order types in the same order. An entry code n therefore
        /// matches modification code n + 6. Example: IOC entry is 700 and IOC modification is 706.
        /// </summary>
        [Description("Only Regular Lot Order allowed in PostClose session")]

        Only_Regular_Lot_Order_allowed_in_PostClose_session = 699,

        [Description("IOC Order not allowed in PostClose session")]

        IOC_Order_not_allowed_in_PostClose_session = 700,

        [Description("GTD Order not allowed in PostClose session")]

        GTD_Order_not_allowed_in_PostClose_session = 701,

        [Description("GTC Order not allowed in PostClose session")]

        GTC_Order_not_allowed_in_PostClose_session = 702,

        [Description("EOS Order not allowed in PostClose session")]

        EOS_Order_not_allowed_in_PostClose_session = 703,

        [Description("spread Order not allowed in PostClose session")]

        spread_Order_not_allowed_in_PostClose_session = 704,

        [Description("Only Regular Lot Order modification allowed in PostClose session")]
        Only_Regular_Lot_Order_modification_allowed_in_PostClose_session = 705,

        [Description("IOC Order modification not allowed in PostClose session")]

        IOC_Order_modification_not_allowed_in_PostClose_session = 706,

        [Description("GTD Order modification not allowed in PostClose session")]

        GTD_Order_modification_not_allowed_in_PostClose_session = 707,

        [Description("GTC Order modification not allowed in PostClose session")]

        GTC_Order_modification_not_allowed_in_PostClose_session = 708,

        [Description("EOS Order modification not allowed in PostClose session")]

        EOS_Order_modification_not_allowed_in_PostClose_session = 709,

        [Description("spread Order modification not allowed in PostClose session")]

        spread_Order_modification_not_allowed_in_PostClose_session = 710,

        /// <summary>
        /// 711 limits modification in PostClose to orders from that session. 712 rejects an invalid
        /// message code in the same session.
        /// </summary>
        [Description("Order modification of only postclose session's order allowed in PostClose Session")]
        Order_modification_of_only_postclose_sessions_order_allowed_in_PostClose_Session = 711,

        [Description("PostClose Session :  message code Invalid")]

        PostClose_Session_message_code_Invalid = 712,

        /// <summary>
        /// 713 refuses OTR orders for a market, and 714 refuses a malformed market order. 582
        /// covers market price orders at entry.
        /// </summary>
        [Description("OTR Order request not allowed for this Market")]

        OTR_Order_request_not_allowed_for_this_Market = 713,

        [Description("Invalid market Order")]

        Invalid_market_Order = 714,

        [Description("spread Order not allowed as Entity is in sq-off / Suspended sq-off mode")]
        spread_Order_not_allowed_as_Entity_is_in_sqoff_Suspended_sqoff_mode = 715,

        [Description("Instrument information is not valid")]

        Instrument_information_is_not_valid = 716,

        /// <summary>
        /// 717 to 727 are block deal rules. They first list the excluded order kinds (market, GTD,
        /// GTC, stop loss, auction, BBCLI), then the disclosed-quantity and product checks, then
        /// the quantity and value ranges at 725 and 726. 806 combines both ranges.
        /// </summary>
        [Description("Mkt orders are not allowed for Block deal orders")]

        Mkt_orders_are_not_allowed_for_Block_deal_orders = 717,

        [Description("GTD orders are not allowed for Block deal orders")]

        GTD_orders_are_not_allowed_for_Block_deal_orders = 718,

        [Description("GTC orders are not allowed for Block deal orders")]

        GTC_orders_are_not_allowed_for_Block_deal_orders = 719,

        [Description("stop loss orders are not allowed for Block deal orders")]

        stop_loss_orders_are_not_allowed_for_Block_deal_orders = 720,

        [Description("auction orders are not allowed for Block deal orders")]

        auction_orders_are_not_allowed_for_Block_deal_orders = 721,

        [Description("Invalid Disclose Qty for Block deal Order")]

        Invalid_Disclose_Qty_for_Block_deal_Order = 722,

        [Description("BBCLI orders are not allowed for Block deal orders")]

        BBCLI_orders_are_not_allowed_for_Block_deal_orders = 723,

        [Description("Block deal orders are not allowed for Product")]

        Block_deal_orders_are_not_allowed_for_Product = 724,

        [Description("quantity for Block deal is not within The specified range")]

        quantity_for_Block_deal_is_not_within_The_specified_range = 725,

        [Description("value for Block deal is not within The specified range")]

        value_for_Block_deal_is_not_within_The_specified_range = 726,

        [Description("Block deal orders presently not permitted")]

        Block_deal_orders_presently_not_permitted = 727,

        /// <summary>
        /// 728 to 731 mark a security or instrument unavailable for trading or trade modification.
        /// The message of 729 starts with a space, which the stored text keeps.
        /// </summary>
        [Description("Security is not available for trading")]

        Security_is_not_available_for_trading = 728,

        [Description(" Security is not available for Trade modification")]

        Security_is_not_available_for_Trade_modification = 729,

        [Description("entered Instrument not available for trading")]

        entered_Instrument_not_available_for_trading = 730,

        [Description("auction Trade modification not allowed")]

        auction_Trade_modification_not_allowed = 731,

        /// <summary>
        /// 732 to 746 are SpreadIOC/combination order rules, and 748 continues them. 747 has no
        /// member, so casting 747 gives a value whose ToString is "747" and which has no
        /// description.
        /// </summary>
        [Description("auction Order not allowed for SpreadIOC/combination order")]
        auction_Order_not_allowed_for_SpreadIOC_combination_order = 732,

        [Description("Invalid underlying for SpreadIOC/combination order")]
        Invalid_underlying_for_SpreadIOC_combination_order = 733,

        [Description("stop loss Order not allowed for SpreadIOC/combination order")]
        stop_loss_Order_not_allowed_for_SpreadIOC_combination_order = 734,

        [Description("Blockdeal Order not allowed for SpreadIOC/combination order")]
        Blockdeal_Order_not_allowed_for_SpreadIOC_combination_order = 735,

        [Description("Only Regular Lot Order allowed for SpreadIOC/combination order")]
        Only_Regular_Lot_Order_allowed_for_SpreadIOC_combination_order = 736,

        [Description("spread Order not allowed for SpreadIOC/combination order")]
        spread_Order_not_allowed_for_SpreadIOC_combination_order = 737,

        /// <summary>
        /// 738 uses the words "spread IOC" where its neighbours say "SpreadIOC/combination". The
        /// names follow each message's own wording.
        /// </summary>
        [Description("market Order not allowed for spread IOC order")]

        market_Order_not_allowed_for_spread_IOC_order = 738,

        [Description("Invalid reference number for SpreadIOC/combination order")]
        Invalid_reference_number_for_SpreadIOC_combination_order = 739,

        [Description("Only IOC Order allowed for SpreadIOC/combination order")]
        Only_IOC_Order_allowed_for_SpreadIOC_combination_order = 740,

        [Description("EOS Order not allowed for SpreadIOC/combination order")]
        EOS_Order_not_allowed_for_SpreadIOC_combination_order = 741,

        [Description("GTC Order not allowed for SpreadIOC/combination order")]
        GTC_Order_not_allowed_for_SpreadIOC_combination_order = 742,

        [Description("GTD Order not allowed for SpreadIOC/combination order")]
        GTD_Order_not_allowed_for_SpreadIOC_combination_order = 743,

        [Description("BBCLI Order not allowed for SpreadIOC/combination order")]
        BBCLI_Order_not_allowed_for_SpreadIOC_combination_order = 744,

        [Description("market Lot mismatch for SpreadIOC/combination order")]
        market_Lot_mismatch_for_SpreadIOC_combination_order = 745,

        /// <summary>
        /// 745 and 746 concern market lot: a mismatch between legs, and a quantity that is not a
        /// whole multiple. Example: with a lot of 10, a quantity of 25 falls under 746.
        /// </summary>
        [Description("quantity not multiple of market Lot for SpreadIOC/combination order")]
        quantity_not_multiple_of_market_Lot_for_SpreadIOC_combination_order = 746,

        /// <summary>
        /// 748 follows 746 directly, and 749 has no member either.
        /// </summary>
        [Description("Decimal locator mismatch for spread IOC order")]

        Decimal_locator_mismatch_for_spread_IOC_order = 748,

        /// <summary>
        /// 750 to 754 report registration gaps for clearing members, trading members and users,
        /// each with an INST variant where one applies.
        /// </summary>
        [Description("CM not mapped or Clearing Member not registered")]

        CM_not_mapped_or_Clearing_Member_not_registered = 750,

        [Description("INST Clearing Member not registered")]

        INST_Clearing_Member_not_registered = 751,

        [Description("trading Member not registered")]

        trading_Member_not_registered = 752,

        [Description("user not registered")]

        user_not_registered = 753,

        [Description("INST user not registered")]

        INST_user_not_registered = 754,

        /// <summary>
        /// 755 and 756 refuse SpreadIOC/combination orders in special and PostClose sessions. They
        /// are among the session rules for this order kind that sit outside the 732 to 748 run.
        /// </summary>
        [Description("SpreadIOC/combination Order not allowed in special session")]
        SpreadIOC_combination_Order_not_allowed_in_special_session = 755,

        [Description("SpreadIOC/combination Order not allowed in PostClose session")]
        SpreadIOC_combination_Order_not_allowed_in_PostClose_session = 756,

        /// <summary>
        /// 757 to 761 cover the "not in active mode" case for the same entities as 750 to 754, but
        /// the entities come in a different order in the two runs, so offsets cannot be carried
        /// from one to the other.
        /// </summary>
        [Description("INST Clearing Member is not in active mode")]

        INST_Clearing_Member_is_not_in_active_mode = 757,

        [Description("Clearing Member is not in active mode")]

        Clearing_Member_is_not_in_active_mode = 758,

        [Description("trading Member is not in active mode")]

        trading_Member_is_not_in_active_mode = 759,

        [Description("INST user is not in active mode")]

        INST_user_is_not_in_active_mode = 760,

        [Description("user is not in active mode")]

        user_is_not_in_active_mode = 761,

        /// <summary>
        /// 762 forbids using the same token on both sides of a SpreadIOC/combination order.
        /// </summary>
        [Description("Same token not allowed for SpreadIOC/combination order")]
        Same_token_not_allowed_for_SpreadIOC_combination_order = 762,

        /// <summary>
        /// 763 to 779 are negotiated trade rules, in the same style as the block deal run at 717:
        /// counter-party checks, excluded order kinds, disclosed quantity, range checks, and the NT
        /// price band at 776 and 777.
        /// </summary>
        [Description("Invalid counter party trading Member id for Negotiated Trade orders")]
        Invalid_counter_party_trading_Member_id_for_Negotiated_Trade_orders = 763,

        [Description("Invalid counter party trading Member Category for Negotiated Trade orders")]
        Invalid_counter_party_trading_Member_Category_for_Negotiated_Trade_orders = 764,

        [Description("Order modification not allowed for Negotiated Trade orders")]

        Order_modification_not_allowed_for_Negotiated_Trade_orders = 765,

        [Description("spread Order not allowed for Negotiated Trade orders")]
        spread_Order_not_allowed_for_Negotiated_Trade_orders = 766,

        [Description("Mkt Order are not allowed for Negotiated Trade orders")]

        Mkt_Order_are_not_allowed_for_Negotiated_Trade_orders = 767,

        [Description("GTD Order not allowed for Negotiated Trade orders")]

        GTD_Order_not_allowed_for_Negotiated_Trade_orders = 768,

        [Description("GTC Order not allowed for Negotiated Trade orders")]

        GTC_Order_not_allowed_for_Negotiated_Trade_orders = 769,

        [Description("auction Order not allowed for Negotiated Trade orders")]
        auction_Order_not_allowed_for_Negotiated_Trade_orders = 770,

        [Description("Invalid Disclosed Qty for Negotiated Trade order")]
        Invalid_Disclosed_Qty_for_Negotiated_Trade_order = 771,

        [Description("BBCLI Order not allowed for Negotiated Trade orders")]
        BBCLI_Order_not_allowed_for_Negotiated_Trade_orders = 772,

        [Description("quantity for Negotiated Trade is not within The specified range")]

        quantity_for_Negotiated_Trade_is_not_within_The_specified_range = 773,

        [Description("value for Negotiated Trade is not within The specified range")]

        value_for_Negotiated_Trade_is_not_within_The_specified_range = 774,

        [Description("NT Order request not allowed for this Market")]

        NT_Order_request_not_allowed_for_this_Market = 775,

        /// <summary>
        /// 776 and 777 apply the band check of 520 and 521 to negotiated trade orders, against a
        /// separate NT low and high.
        /// </summary>
        [Description("Order Price below The NT low Price not allowed for Negotiated Trade orders")]
        Order_Price_below_The_NT_low_Price_not_allowed_for_Negotiated_Trade_orders = 776,

        [Description("Order Price beyond The NT high Price not allowed for Negotiated Trade orders")]
        Order_Price_beyond_The_NT_high_Price_not_allowed_for_Negotiated_Trade_orders = 777,

        [Description("IOC Order not allowed for Negotiated Trade orders")]
        IOC_Order_not_allowed_for_Negotiated_Trade_orders = 778,

        /// <summary>
        /// 779 allows only day or EOS validity for negotiated trades. 778 and 768 to 769 already
        /// refuse IOC, GTD and GTC, so a failing order may meet any one of them first.
        /// </summary>
        [Description("Only day/EOS Order allowed for Negotiated Trade orders")]
        Only_day_EOS_Order_allowed_for_Negotiated_Trade_orders = 779,

        /// <summary>
        /// 780 is followed by 782 and then 784. 781 and 783 have no member.
        /// </summary>
        [Description("Invalid CP BrokerId")]

        Invalid_CP_BrokerId = 780,

        /// <summary>
        /// 782, 784 and 786 continue the SpreadIOC/combination rules with spread price, decimal
        /// locator and order terms. 785 refuses trade modification while such an order is in
        /// process.
        /// </summary>
        [Description("Invalid spread Price for SpreadIOC/combination order")]
        Invalid_spread_Price_for_SpreadIOC_combination_order = 782,

        [Description("Price not multiple of Decimal locator for combination order")]
        Price_not_multiple_of_Decimal_locator_for_combination_order = 784,

        [Description("Trade modification not allowed, SpreadIOC/combination Order transaction in process")]
        Trade_modification_not_allowed_SpreadIOC_combination_Order_transaction_in_process = 785,

        [Description("Invalid Order terms for SpreadIOC/combination order")]
        Invalid_Order_terms_for_SpreadIOC_combination_order = 786,

        /// <summary>
        /// 787 to 797 concern OMNI ids and client-type changes to and from OMNI trades. Further
        /// OMNI id checks are at 22247 to 22250.
        /// </summary>
        [Description("Invalid OMNI id")]

        Invalid_OMNI_id = 787,

        [Description("Invalid OMNI id for Member")]

        Invalid_OMNI_id_for_Member = 788,

        [Description("OMNI id has been disabled")]

        OMNI_id_has_been_disabled = 789,

        [Description("Invalid Client for OMNI")]

        Invalid_Client_for_OMNI = 790,

        /// <summary>
        /// 791 to 797 list OMNI changes by direction: 791 to 794 from OMNI to PRO, Cli, INST and BB
        /// Cli, and 795 to 797 from PRO, Cli and BB Cli to OMNI.
        /// </summary>
        [Description("Trade modification of OMNI Trade to PRO Trade is not allowed")]
        Trade_modification_of_OMNI_Trade_to_PRO_Trade_is_not_allowed = 791,

        [Description("Trade modification of OMNI Trade to Cli Trade is not allowed")]
        Trade_modification_of_OMNI_Trade_to_Cli_Trade_is_not_allowed = 792,

        [Description("Trade modification of OMNI Trade to INST Trade is not allowed")]
        Trade_modification_of_OMNI_Trade_to_INST_Trade_is_not_allowed = 793,

        [Description("Trade modification of OMNI Trade to BB Cli Trade is not allowed")]
        Trade_modification_of_OMNI_Trade_to_BB_Cli_Trade_is_not_allowed = 794,

        [Description("Trade modification of PRO Trade to OMNI Trade is not allowed")]
        Trade_modification_of_PRO_Trade_to_OMNI_Trade_is_not_allowed = 795,

        [Description("Trade modification of Cli Trade to OMNI Trade is not allowed")]
        Trade_modification_of_Cli_Trade_to_OMNI_Trade_is_not_allowed = 796,

        [Description("Trade modification of BB Cli Trade to OMNI Trade is not allowed")]
        Trade_modification_of_BB_Cli_Trade_to_OMNI_Trade_is_not_allowed = 797,

        /// <summary>
        /// 798 to 802 refuse order kinds when the product or underlying asset is in a square-off
        /// basket. 1425 and 1493 are further basket cases.
        /// </summary>
        [Description("GTC Order not allowed for Product/ U/L Asset in Square off basket")]
        GTC_Order_not_allowed_for_Product_U_L_Asset_in_Square_off_basket = 798,

        [Description("GTD Order not allowed for Product/ U/L Asset in Square off basket")]
        GTD_Order_not_allowed_for_Product_U_L_Asset_in_Square_off_basket = 799,

        [Description("spread Order not allowed for Product/ U/L Asset in Square off basket")]
        spread_Order_not_allowed_for_Product_U_L_Asset_in_Square_off_basket = 800,

        [Description("SpreadIOC/combination Order not allowed for Product/ U/L Asset in Square off basket")]
        SpreadIOC_combination_Order_not_allowed_for_Product_U_L_Asset_in_Square_off_basket = 801,

        [Description("INST Order not allowed for Product/ U/L Asset in Square off basket")]
        INST_Order_not_allowed_for_Product_U_L_Asset_in_Square_off_basket = 802,

        /// <summary>
        /// 803 compares the trading currency of the two legs of a spread product. LEG1/LEG2 in the
        /// message becomes LEG1_LEG2 in the name.
        /// </summary>
        [Description("LEG1/LEG2 trading currency mismatch for spread Product")]
        LEG1_LEG2_trading_currency_mismatch_for_spread_Product = 803,

        [Description("Invalid user remarks")]

        Invalid_user_remarks = 804,

        [Description("Trade modification/split request is rejected because The Trade is being modified")]
        Trade_modification_split_request_is_rejected_because_The_Trade_is_being_modified = 805,

        /// <summary>
        /// 806 and 807 are the combined value-and-quantity range checks, for block deals and
        /// negotiated trades respectively. 725, 726, 773 and 774 are the separate quantity and
        /// value checks.
        /// </summary>
        [Description("value and quantity for Block deal is not within The specified range")]

        value_and_quantity_for_Block_deal_is_not_within_The_specified_range = 806,

        [Description("value and quantity for Negotiated Trade is not within The specified range")]

        value_and_quantity_for_Negotiated_Trade_is_not_within_The_specified_range = 807,

        /// <summary>
        /// 808 to 830 cover trade split requests. 812, 813 and 814 name the split record count, key
        /// and quantity, and 818 to 823 compare the split against the original trade.
        /// </summary>
        [Description("Trade split operation not allowed currently")]

        Trade_split_operation_not_allowed_currently = 808,

        [Description("Security is not available for Trade split")]

        Security_is_not_available_for_Trade_split = 809,

        [Description("Invalid Trade split Number")]

        Invalid_Trade_split_Number = 810,

        [Description("Invalid Traded quantity")]

        Invalid_Traded_quantity = 811,

        [Description("Invalid Trade split Total record count")]

        Invalid_Trade_split_Total_record_count = 812,

        [Description("Invalid Trade split key")]

        Invalid_Trade_split_key = 813,

        [Description("Invalid Trade split quantity")]

        Invalid_Trade_split_quantity = 814,

        /// <summary>
        /// The message says "other then", and the name keeps that spelling, so references must
        /// write it the same way.
        /// </summary>
        [Description("cannot Modify first Trade split parameters other then quantity")]

        cannot_Modify_first_Trade_split_parameters_other_then_quantity = 815,

        [Description("Trade modification for this account Code combination not allowed")]

        Trade_modification_for_this_account_Code_combination_not_allowed = 816,

        /// <summary>
        /// The message is the same as 676's. The trailing 1 in the name is the only difference in
        /// naming, so a lookup by description text finds both 676 and 817.
        /// </summary>
        [Description("The Participant id information does not match with actual information")]

        The_Participant_id_information_does_not_match_with_actual_information1 = 817,

        [Description("Trade split original Client information mismatch")]

        Trade_split_original_Client_information_mismatch = 818,

        [Description("Trade split original Traded quantity invalid")]

        Trade_split_original_Traded_quantity_invalid = 819,

        [Description("Trade split original Traded quantity mismatch")]

        Trade_split_original_Traded_quantity_mismatch = 820,

        [Description("Trade split original Traded Price mismatch")]

        Trade_split_original_Traded_Price_mismatch = 821,

        [Description("Trade split number mismatch")]

        Trade_split_number_mismatch = 822,

        [Description("Trade split original user id mismatch")]

        Trade_split_original_user_id_mismatch = 823,

        [Description("Trade split Client cannot be Modified for accepted trades")]

        Trade_split_Client_cannot_be_Modified_for_accepted_trades = 824,

        /// <summary>
        /// 824 and 825 limit splits on trades that were already accepted: 824 forbids changing the
        /// client, and 825 forbids splitting from INST to any type.
        /// </summary>
        [Description("Trade split not allowed from INST to Any, for accepted trade")]

        Trade_split_not_allowed_from_INST_to_Any_for_accepted_trade = 825,

        [Description("Trade already splited")]

        Trade_already_splited = 826,

        [Description("Trade split is not allowed, Entity is not in active state")]

        Trade_split_is_not_allowed_Entity_is_not_in_active_state = 827,

        [Description("System not available for Trade related operation")]

        System_not_available_for_Trade_related_operation = 828,

        [Description("Trade modification from INST Trade to Non INST Trade not allowed for accepted trades")]
        Trade_modification_from_INST_Trade_to_Non_INST_Trade_not_allowed_for_accepted_trades = 829,

        [Description("Trade split for this account Code combination not allowed")]

        Trade_split_for_this_account_Code_combination_not_allowed = 830,

        /// <summary>
        /// 831 to 833 report a request that is already pending. The messages contain double spaces,
        /// and those of 832 and 833 end in a space; all of these are kept exactly. 834 has no
        /// member.
        /// </summary>
        [Description("Transaction cannot be processed  Probably request already pending")]
        Transaction_cannot_be_processed__Probably_request_already_pending = 831,

        [Description("Order Modification cannot be processed for order  Probably request already pending ")]
        Order_Modification_cannot_be_processed_for_order__Probably_request_already_pending = 832,

        [Description("Order Cancellation cannot be processed for order  Probably request already pending ")]
        Order_Cancellation_cannot_be_processed_for_order__Probably_request_already_pending = 833,

        /// <summary>
        /// 835 to 844 pair Product with U/L Asset for five entities in turn: any user, user,
        /// member, clearing member, participant. Example: a member in a U/L Asset is 840, the
        /// second of the member pair 839 and 840.
        /// </summary>
        [Description("Any user not allowed to Trade in Product")]

        Any_user_not_allowed_to_Trade_in_Product = 835,

        [Description("Any user not allowed to Trade in U/L Asset")]

        Any_user_not_allowed_to_Trade_in_U_L_Asset = 836,

        [Description("user not allowed to Trade in Product")]

        user_not_allowed_to_Trade_in_Product = 837,

        [Description("user not allowed to Trade in U/L Asset")]

        user_not_allowed_to_Trade_in_U_L_Asset = 838,

        [Description("Member not allowed to Trade in Product")]

        Member_not_allowed_to_Trade_in_Product = 839,

        [Description("Member not allowed to Trade in U/L Asset")]

        Member_not_allowed_to_Trade_in_U_L_Asset = 840,

        [Description("Clearing Member not allowed to Trade in Product")]

        Clearing_Member_not_allowed_to_Trade_in_Product = 841,

        [Description("Clearing Member not allowed to Trade in U/L Asset")]

        Clearing_Member_not_allowed_to_Trade_in_U_L_Asset = 842,

        [Description("Participant not allowed to Trade in Product")]

        Participant_not_allowed_to_Trade_in_Product = 843,

        [Description("Participant not allowed to Trade in U/L Asset")]

        Participant_not_allowed_to_Trade_in_U_L_Asset = 844,

        /// <summary>
        /// 845 to 860 hold four members per entity with the same message each time. They are told
        /// apart only by value and by the suffix 1, 2 or 3 on the name, so the text cannot
        /// distinguish them.
        /// </summary>
        [Description("Segment not allowed for user in Product")]

        Segment_not_allowed_for_user_in_Product = 845,

        [Description("Segment not allowed for user in Product")]

        Segment_not_allowed_for_user_in_Product1 = 846,

        [Description("Segment not allowed for user in Product")]

        Segment_not_allowed_for_user_in_Product2 = 847,

        [Description("Segment not allowed for user in Product")]

        Segment_not_allowed_for_user_in_Product3 = 848,

        /// <summary>
        /// The member block, 849 to 852, follows the same pattern of four identical messages. Its
        /// first name carries no suffix.
        /// </summary>
        [Description("Segment not allowed for Member in Product")]

        Segment_not_allowed_for_Member_in_Product = 849,

        [Description("Segment not allowed for Member in Product")]

        Segment_not_allowed_for_Member_in_Product1 = 850,

        [Description("Segment not allowed for Member in Product")]

        Segment_not_allowed_for_Member_in_Product2 = 851,

        [Description("Segment not allowed for Member in Product")]

        Segment_not_allowed_for_Member_in_Product3 = 852,

        [Description("Segment not allowed for Clearing Member in Product")]

        Segment_not_allowed_for_Clearing_Member_in_Product = 853,

        [Description("Segment not allowed for Clearing Member in Product")]

        Segment_not_allowed_for_Clearing_Member_in_Product1 = 854,

        [Description("Segment not allowed for Clearing Member in Product")]

        Segment_not_allowed_for_Clearing_Member_in_Product2 = 855,

        [Description("Segment not allowed for Clearing Member in Product")]

        Segment_not_allowed_for_Clearing_Member_in_Product3 = 856,

        [Description("Segment not allowed for Participant in Product")]

        Segment_not_allowed_for_Participant_in_Product = 857,

        [Description("Segment not allowed for Participant in Product")]

        Segment_not_allowed_for_Participant_in_Product1 = 858,

        [Description("Segment not allowed for Participant in Product")]

        Segment_not_allowed_for_Participant_in_Product2 = 859,

        [Description("Segment not allowed for Participant in Product")]

        Segment_not_allowed_for_Participant_in_Product3 = 860,

        /// <summary>
        /// 861 to 890 give six entity states (delete, suspended, view only, square off, suspended
        /// square-off, not active) for each block of six members. Example: a user in view only mode
        /// is 863, the third of 861 to 866.
        /// </summary>
        [Description("request rejected as user in delete mode")]

        request_rejected_as_user_in_delete_mode = 861,

        [Description("request rejected as user in Suspended mode")]

        request_rejected_as_user_in_Suspended_mode = 862,

        [Description("request rejected as user in view Only mode")]

        request_rejected_as_user_in_view_Only_mode = 863,

        [Description("request rejected as user in Square off mode")]

        request_rejected_as_user_in_Square_off_mode = 864,

        /// <summary>
        /// The message writes "Suspended(Square-off)", and the name turns it into
        /// Suspended_Square_off here. Later blocks write Suspended_Squareoff, without the
        /// underscore inside square-off.
        /// </summary>
        [Description("request rejected as user in Suspended(Square-off) mode")]
        request_rejected_as_user_in_Suspended_Square_off_mode = 865,

        [Description("request rejected as user in not active mode")]

        request_rejected_as_user_in_not_active_mode = 866,

        [Description("request rejected as Member in delete mode")]

        request_rejected_as_Member_in_delete_mode = 867,

        [Description("request rejected as Member in Suspended mode")]

        request_rejected_as_Member_in_Suspended_mode = 868,

        [Description("request rejected as Member in view Only mode")]

        request_rejected_as_Member_in_view_Only_mode = 869,

        [Description("request rejected as Member in Square off mode")]

        request_rejected_as_Member_in_Square_off_mode = 870,

        [Description("request rejected as Member in Suspended(Square-off) mode")]
        request_rejected_as_Member_in_Suspended_Square_off_mode = 871,

        [Description("request rejected as Member in not active mode")]

        request_rejected_as_Member_in_not_active_mode = 872,

        /// <summary>
        /// The clearing member block appears twice, at 873 to 878 and at 879 to 884, with identical
        /// messages. The names in the second block end in 1.
        /// </summary>
        [Description("request rejected as Clearing Member in delete mode")]

        request_rejected_as_Clearing_Member_in_delete_mode = 873,

        [Description("request rejected as Clearing Member in Suspended mode")]

        request_rejected_as_Clearing_Member_in_Suspended_mode = 874,

        [Description("request rejected as Clearing Member in view Only mode")]

        request_rejected_as_Clearing_Member_in_view_Only_mode = 875,

        [Description("request rejected as Clearing Member in Square off mode")]

        request_rejected_as_Clearing_Member_in_Square_off_mode = 876,

        [Description("request rejected as Clearing Member in Suspended(Square-off) mode")]
        request_rejected_as_Clearing_Member_in_Suspended_Squareoff_mode = 877,

        [Description("request rejected as Clearing Member in not active mode")]

        request_rejected_as_Clearing_Member_in_not_active_mode = 878,

        [Description("request rejected as Clearing Member in delete mode")]

        request_rejected_as_Clearing_Member_in_delete_mode1 = 879,

        [Description("request rejected as Clearing Member in Suspended mode")]

        request_rejected_as_Clearing_Member_in_Suspended_mode1 = 880,

        [Description("request rejected as Clearing Member in view Only mode")]

        request_rejected_as_Clearing_Member_in_view_Only_mode1 = 881,

        [Description("request rejected as Clearing Member in Square off mode")]

        request_rejected_as_Clearing_Member_in_Square_off_mode1 = 882,

        [Description("request rejected as Clearing Member in Suspended(Square-off) mode")]
        request_rejected_as_Clearing_Member_in_Suspended_Squareoff_mode1 = 883,

        [Description("request rejected as Clearing Member in not active mode")]

        request_rejected_as_Clearing_Member_in_not_active_mode1 = 884,

        /// <summary>
        /// The participant block, 885 to 890, ends this table. The next value, 894, comes straight
        /// after 890 in the listing, while 891 to 893 are declared near the end.
        /// </summary>
        [Description("request rejected as Participant in delete mode")]

        request_rejected_as_Participant_in_delete_mode = 885,

        [Description("request rejected as Participant in Suspended mode")]

        request_rejected_as_Participant_in_Suspended_mode = 886,

        [Description("request rejected as Participant in view Only mode")]

        request_rejected_as_Participant_in_view_Only_mode = 887,

        [Description("request rejected as Participant in Square off mode")]

        request_rejected_as_Participant_in_Square_off_mode = 888,

        [Description("request rejected as Participant in Suspended(Square-off) mode")]
        request_rejected_as_Participant_in_Suspended_Squareoff_mode = 889,

        [Description("request rejected as Participant in not active mode")]

        request_rejected_as_Participant_in_not_active_mode = 890,

        /// <summary>
        /// 894 to 897 concern auction buy-in and sell-out. Declaration position has no effect on
        /// values, so Enum.GetValues still lists 891 to 893 between 890 and 894.
        /// </summary>
        [Description("auction Buy in not allowed")]

        auction_Buy_in_not_allowed = 894,

        [Description("auction Sell Out not allowed")]

        auction_Sell_Out_not_allowed = 895,

        [Description("auction trading Buy in not allowed")]

        auction_trading_Buy_in_not_allowed = 896,

        [Description("auction trading Sell Out not allowed")]

        auction_trading_Sell_Out_not_allowed = 897,

        /// <summary>
        /// 898 opens six blocks of 44 privilege failures, one block per entity: any user at 898,
        /// user at 942, clearing member at 986, member at 1030, clearing member again at 1074, and
        /// participant at 1118. Inside each block the privilege kinds keep the same order, so a
        /// given kind sits 44 values apart from one block to the next.
        /// </summary>
        [Description("Order Privileges Failed  REGULARLOT Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_REGULARLOT_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 898,

        /// <summary>
        /// Offset 1 in every block is SPECIALTERMS. Example: SPECIALTERMS for a user is 942 + 1 =
        /// 943.
        /// </summary>
        [Description("Order Privileges Failed  SPECIALTERMS Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_SPECIALTERMS_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 899,

        [Description("Order Privileges Failed  STOPLOSS Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_STOPLOSS_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 900,

        [Description("Order Privileges Failed  MARKETIFTOUCHED Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_MARKETIFTOUCHED_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 901,

        [Description("Order Privileges Failed  Negotiated Trade Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_Negotiated_Trade_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 902,

        [Description("Order Privileges Failed  Blockdeal Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_Blockdeal_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 903,

        /// <summary>
        /// Offsets 0 to 17 are order privileges, ending with spread IOC at 16 and combination at
        /// 17. Example: the SPOT privilege is offset 6, so for any user it is 898 + 6 = 904.
        /// </summary>
        [Description("Order Privileges Failed  SPOT Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_SPOT_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 904,

        [Description("Order Privileges Failed  auction Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_auction_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 905,

        [Description("Order Privileges Failed  LIMIT Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_LIMIT_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 906,

        [Description("Order Privileges Failed  market Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_market_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 907,

        [Description("Order Privileges Failed  spread Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_spread_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 908,

        [Description("Order Privileges Failed  Exercise Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_Exercise_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 909,

        [Description("Order Privileges Failed  DONTEXERCISE Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_DONTEXERCISE_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 910,

        [Description("Order Privileges Failed  POSITIONLIQUIDATION Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_POSITIONLIQUIDATION_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 911,

        [Description("Order Privileges Failed  TRADEMODIFICATION Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_TRADEMODIFICATION_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 912,

        [Description("Order Privileges Failed  TRADECANCELLATION Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_TRADECANCELLATION_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 913,

        [Description("Order Privileges Failed  spread IOC Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_spread_IOC_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 914,

        [Description("Order Privileges Failed  combination Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_combination_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 915,

        /// <summary>
        /// Transaction privileges take offsets 18 to 29, validity 30 to 34, client 35 to 41 and
        /// account 42 and 43. Example: BUYCALL for any user is 898 + 18 = 916.
        /// </summary>
        [Description("transaction Privileges Failed  BUYCALL Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_BUYCALL_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 916,

        [Description("transaction Privileges Failed  SELLCALL Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_SELLCALL_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 917,

        [Description("transaction Privileges Failed  BUYPUT Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_BUYPUT_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 918,

        [Description("transaction Privileges Failed  SELLPUT Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_SELLPUT_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 919,

        [Description("transaction Privileges Failed  Buy Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_Buy_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 920,

        [Description("transaction Privileges Failed  Sell Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_Sell_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 921,

        /// <summary>
        /// In every block the AMERICAN message has two spaces after the word, unlike its
        /// neighbours. The text is returned exactly as written.
        /// </summary>
        [Description("transaction Privileges Failed  AMERICAN  Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_AMERICAN_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 922,

        [Description("transaction Privileges Failed  EUROPEAN Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_EUROPEAN_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 923,

        [Description("transaction Privileges Failed  Cover Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_Cover_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 924,

        [Description("transaction Privileges Failed  Uncover Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_Uncover_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 925,

        [Description("transaction Privileges Failed  open Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_open_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 926,

        [Description("transaction Privileges Failed  Close Order not allowed, privilege not given for Any user, request rejected")]
        transaction_Privileges_Failed_Close_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 927,

        /// <summary>
        /// Validity privileges are day, GTD, GTC, IOC and GTT, at offsets 30 to 34. Example: GTC
        /// sits at 930, 974, 1018, 1062, 1106 and 1150 across the six blocks, each one 44 higher
        /// than the last.
        /// </summary>
        [Description("validity Privileges Failed  day Order not allowed, privilege not given for Any user, request rejected")]
        validity_Privileges_Failed_day_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 928,

        [Description("validity Privileges Failed  GTD Order not allowed, privilege not given for Any user, request rejected")]
        validity_Privileges_Failed_GTD_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 929,

        [Description("validity Privileges Failed  GTC Order not allowed, privilege not given for Any user, request rejected")]
        validity_Privileges_Failed_GTC_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 930,

        [Description("validity Privileges Failed  IOC Order not allowed, privilege not given for Any user, request rejected")]
        validity_Privileges_Failed_IOC_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 931,

        [Description("validity Privileges Failed  GTT Order not allowed, privilege not given for Any user, request rejected")]
        validity_Privileges_Failed_GTT_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 932,

        /// <summary>
        /// Client privileges are HOUSE, Own, Client, Participant, WHS, BuyBack and OMNI, at offsets
        /// 35 to 41.
        /// </summary>
        [Description("Client Privileges Failed  HOUSE Order not allowed, privilege not given for Any user, request rejected")]
        Client_Privileges_Failed_HOUSE_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 933,

        [Description("Client Privileges Failed  Own Order not allowed, privilege not given for Any user, request rejected")]
        Client_Privileges_Failed_Own_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 934,

        [Description("Client Privileges Failed  Client Order not allowed, privilege not given for Any user, request rejected")]
        Client_Privileges_Failed_Client_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 935,

        [Description("Client Privileges Failed  Participant Order not allowed, privilege not given for Any user, request rejected")]
        Client_Privileges_Failed_Participant_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 936,

        [Description("Client Privileges Failed  WHS Order not allowed, privilege not given for Any user, request rejected")]
        Client_Privileges_Failed_WHS_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 937,

        [Description("Client Privileges Failed  BuyBack Order not allowed, privilege not given for Any user, request rejected")]
        Client_Privileges_Failed_BuyBack_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 938,

        [Description("Client Privileges Failed  OMNI Order not allowed, privilege not given for Any user, request rejected")]
        Client_Privileges_Failed_OMNI_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 939,

        /// <summary>
        /// The account privilege messages have one space after Failed, where the other privilege
        /// messages have two. Code that matches on this text has to allow for that.
        /// </summary>
        [Description("account Privileges Failed CASH Order not allowed, privilege not given for Any user, request rejected")]
        account_Privileges_Failed_CASH_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 940,

        [Description("account Privileges Failed MARGIN Order not allowed, privilege not given for Any user, request rejected")]
        account_Privileges_Failed_MARGIN_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 941,

        /// <summary>
        /// The user block, 942 to 985, has the same layout as the block at 898, with REGULARLOT at
        /// offset 0. These offsets are only a pattern in the values; each member still carries its
        /// own explicit number.
        /// </summary>
        [Description("Order Privileges Failed  REGULARLOT Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_REGULARLOT_Order_not_allowed_privilege_not_given_for_user_request_rejected = 942,

        [Description("Order Privileges Failed  SPECIALTERMS Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_SPECIALTERMS_Order_not_allowed_privilege_not_given_for_user_request_rejected = 943,

        [Description("Order Privileges Failed  STOPLOSS Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_STOPLOSS_Order_not_allowed_privilege_not_given_for_user_request_rejected = 944,

        [Description("Order Privileges Failed  MARKETIFTOUCHED Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_MARKETIFTOUCHED_Order_not_allowed_privilege_not_given_for_user_request_rejected = 945,

        [Description("Order Privileges Failed  Negotiated Trade Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_Negotiated_Trade_Order_not_allowed_privilege_not_given_for_user_request_rejected = 946,

        [Description("Order Privileges Failed  Blockdeal Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_Blockdeal_Order_not_allowed_privilege_not_given_for_user_request_rejected = 947,

        [Description("Order Privileges Failed  SPOT Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_SPOT_Order_not_allowed_privilege_not_given_for_user_request_rejected = 948,

        [Description("Order Privileges Failed  auction Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_auction_Order_not_allowed_privilege_not_given_for_user_request_rejected = 949,

        [Description("Order Privileges Failed  LIMIT Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_LIMIT_Order_not_allowed_privilege_not_given_for_user_request_rejected = 950,

        [Description("Order Privileges Failed  market Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_market_Order_not_allowed_privilege_not_given_for_user_request_rejected = 951,

        [Description("Order Privileges Failed  spread Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_spread_Order_not_allowed_privilege_not_given_for_user_request_rejected = 952,

        [Description("Order Privileges Failed  Exercise Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_Exercise_Order_not_allowed_privilege_not_given_for_user_request_rejected = 953,

        [Description("Order Privileges Failed  DONTEXERCISE Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_DONTEXERCISE_Order_not_allowed_privilege_not_given_for_user_request_rejected = 954,

        [Description("Order Privileges Failed  POSITIONLIQUIDATION Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_POSITIONLIQUIDATION_Order_not_allowed_privilege_not_given_for_user_request_rejected = 955,

        [Description("Order Privileges Failed  TRADEMODIFICATION Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_TRADEMODIFICATION_Order_not_allowed_privilege_not_given_for_user_request_rejected = 956,

        [Description("Order Privileges Failed  TRADECANCELLATION Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_TRADECANCELLATION_Order_not_allowed_privilege_not_given_for_user_request_rejected = 957,

        [Description("Order Privileges Failed  spread IOC Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_spread_IOC_Order_not_allowed_privilege_not_given_for_user_request_rejected = 958,

        [Description("Order Privileges Failed  combination Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_combination_Order_not_allowed_privilege_not_given_for_user_request_rejected = 959,

        /// <summary>
        /// In the user block, transaction privileges start at 942 + 18 = 960, which is BUYCALL.
        /// </summary>
        [Description("transaction Privileges Failed  BUYCALL Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_BUYCALL_Order_not_allowed_privilege_not_given_for_user_request_rejected = 960,

        [Description("transaction Privileges Failed  SELLCALL Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_SELLCALL_Order_not_allowed_privilege_not_given_for_user_request_rejected = 961,

        [Description("transaction Privileges Failed  BUYPUT Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_BUYPUT_Order_not_allowed_privilege_not_given_for_user_request_rejected = 962,

        [Description("transaction Privileges Failed  SELLPUT Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_SELLPUT_Order_not_allowed_privilege_not_given_for_user_request_rejected = 963,

        [Description("transaction Privileges Failed  Buy Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_Buy_Order_not_allowed_privilege_not_given_for_user_request_rejected = 964,

        [Description("transaction Privileges Failed  Sell Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_Sell_Order_not_allowed_privilege_not_given_for_user_request_rejected = 965,

        [Description("transaction Privileges Failed  AMERICAN  Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_AMERICAN_Order_not_allowed_privilege_not_given_for_user_request_rejected = 966,

        [Description("transaction Privileges Failed  EUROPEAN Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_EUROPEAN_Order_not_allowed_privilege_not_given_for_user_request_rejected = 967,

        [Description("transaction Privileges Failed  Cover Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_Cover_Order_not_allowed_privilege_not_given_for_user_request_rejected = 968,

        [Description("transaction Privileges Failed  Uncover Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_Uncover_Order_not_allowed_privilege_not_given_for_user_request_rejected = 969,

        [Description("transaction Privileges Failed  open Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_open_Order_not_allowed_privilege_not_given_for_user_request_rejected = 970,

        [Description("transaction Privileges Failed  Close Order not allowed, privilege not given for user, request rejected")]
        transaction_Privileges_Failed_Close_Order_not_allowed_privilege_not_given_for_user_request_rejected = 971,

        [Description("validity Privileges Failed  day Order not allowed, privilege not given for user, request rejected")]
        validity_Privileges_Failed_day_Order_not_allowed_privilege_not_given_for_user_request_rejected = 972,

        [Description("validity Privileges Failed  GTD Order not allowed, privilege not given for user, request rejected")]
        validity_Privileges_Failed_GTD_Order_not_allowed_privilege_not_given_for_user_request_rejected = 973,

        [Description("validity Privileges Failed  GTC Order not allowed, privilege not given for user, request rejected")]
        validity_Privileges_Failed_GTC_Order_not_allowed_privilege_not_given_for_user_request_rejected = 974,

        [Description("validity Privileges Failed  IOC Order not allowed, privilege not given for user, request rejected")]
        validity_Privileges_Failed_IOC_Order_not_allowed_privilege_not_given_for_user_request_rejected = 975,

        [Description("validity Privileges Failed  GTT Order not allowed, privilege not given for user, request rejected")]
        validity_Privileges_Failed_GTT_Order_not_allowed_privilege_not_given_for_user_request_rejected = 976,

        [Description("Client Privileges Failed  HOUSE Order not allowed, privilege not given for user, request rejected")]
        Client_Privileges_Failed_HOUSE_Order_not_allowed_privilege_not_given_for_user_request_rejected = 977,

        [Description("Client Privileges Failed  Own Order not allowed, privilege not given for user, request rejected")]
        Client_Privileges_Failed_Own_Order_not_allowed_privilege_not_given_for_user_request_rejected = 978,

        [Description("Client Privileges Failed  Client Order not allowed, privilege not given for user, request rejected")]
        Client_Privileges_Failed_Client_Order_not_allowed_privilege_not_given_for_user_request_rejected = 979,

        [Description("Client Privileges Failed  Participant Order not allowed, privilege not given for user, request rejected")]
        Client_Privileges_Failed_Participant_Order_not_allowed_privilege_not_given_for_user_request_rejected = 980,

        [Description("Client Privileges Failed  WHS Order not allowed, privilege not given for user, request rejected")]
        Client_Privileges_Failed_WHS_Order_not_allowed_privilege_not_given_for_user_request_rejected = 981,

        [Description("Client Privileges Failed  BuyBack Order not allowed, privilege not given for user, request rejected")]
        Client_Privileges_Failed_BuyBack_Order_not_allowed_privilege_not_given_for_user_request_rejected = 982,

        [Description("Client Privileges Failed  OMNI Order not allowed, privilege not given for user, request rejected")]
        Client_Privileges_Failed_OMNI_Order_not_allowed_privilege_not_given_for_user_request_rejected = 983,

        [Description("account Privileges Failed CASH Order not allowed, privilege not given for user, request rejected")]
        account_Privileges_Failed_CASH_Order_not_allowed_privilege_not_given_for_user_request_rejected = 984,

        [Description("account Privileges Failed MARGIN Order not allowed, privilege not given for user, request rejected")]
        account_Privileges_Failed_MARGIN_Order_not_allowed_privilege_not_given_for_user_request_rejected = 985,

        /// <summary>
        /// The first clearing member block covers 986 to 1029.
        /// </summary>
        [Description("Order Privileges Failed  REGULARLOT Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_REGULARLOT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 986,

        [Description("Order Privileges Failed  SPECIALTERMS Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_SPECIALTERMS_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 987,

        [Description("Order Privileges Failed  STOPLOSS Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_STOPLOSS_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 988,

        [Description("Order Privileges Failed  MARKETIFTOUCHED Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_MARKETIFTOUCHED_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 989,

        [Description("Order Privileges Failed  Negotiated Trade Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_Negotiated_Trade_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 990,

        [Description("Order Privileges Failed  Blockdeal Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_Blockdeal_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 991,

        [Description("Order Privileges Failed  SPOT Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_SPOT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 992,

        [Description("Order Privileges Failed  auction Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_auction_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 993,

        [Description("Order Privileges Failed  LIMIT Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_LIMIT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 994,

        [Description("Order Privileges Failed  market Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_market_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 995,

        [Description("Order Privileges Failed  spread Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_spread_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 996,

        [Description("Order Privileges Failed  Exercise Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_Exercise_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 997,

        [Description("Order Privileges Failed  DONTEXERCISE Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_DONTEXERCISE_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 998,

        [Description("Order Privileges Failed  POSITIONLIQUIDATION Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_POSITIONLIQUIDATION_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 999,

        [Description("Order Privileges Failed  TRADEMODIFICATION Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_TRADEMODIFICATION_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1000,

        [Description("Order Privileges Failed  TRADECANCELLATION Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_TRADECANCELLATION_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1001,

        [Description("Order Privileges Failed  spread IOC Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_spread_IOC_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1002,

        [Description("Order Privileges Failed  combination Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_combination_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1003,

        /// <summary>
        /// In this block, BUYCALL is at 986 + 18 = 1004.
        /// </summary>
        [Description("transaction Privileges Failed  BUYCALL Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_BUYCALL_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1004,

        [Description("transaction Privileges Failed  SELLCALL Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_SELLCALL_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1005,

        [Description("transaction Privileges Failed  BUYPUT Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_BUYPUT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1006,

        [Description("transaction Privileges Failed  SELLPUT Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_SELLPUT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1007,

        [Description("transaction Privileges Failed  Buy Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Buy_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1008,

        [Description("transaction Privileges Failed  Sell Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Sell_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1009,

        [Description("transaction Privileges Failed  AMERICAN  Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_AMERICAN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1010,

        [Description("transaction Privileges Failed  EUROPEAN Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_EUROPEAN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1011,

        [Description("transaction Privileges Failed  Cover Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Cover_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1012,

        [Description("transaction Privileges Failed  Uncover Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Uncover_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1013,

        [Description("transaction Privileges Failed  open Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_open_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1014,

        [Description("transaction Privileges Failed  Close Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Close_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1015,

        [Description("validity Privileges Failed  day Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_day_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1016,

        [Description("validity Privileges Failed  GTD Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_GTD_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1017,

        [Description("validity Privileges Failed  GTC Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_GTC_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1018,

        [Description("validity Privileges Failed  IOC Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_IOC_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1019,

        [Description("validity Privileges Failed  GTT Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_GTT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1020,

        [Description("Client Privileges Failed  HOUSE Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_HOUSE_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1021,

        [Description("Client Privileges Failed  Own Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_Own_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1022,

        [Description("Client Privileges Failed  Client Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_Client_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1023,

        [Description("Client Privileges Failed  Participant Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_Participant_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1024,

        [Description("Client Privileges Failed  WHS Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_WHS_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1025,

        [Description("Client Privileges Failed  BuyBack Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_BuyBack_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1026,

        [Description("Client Privileges Failed  OMNI Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_OMNI_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1027,

        [Description("account Privileges Failed CASH Order not allowed, privilege not given for Clearing Member, request rejected")]
        account_Privileges_Failed_CASH_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1028,

        [Description("account Privileges Failed MARGIN Order not allowed, privilege not given for Clearing Member, request rejected")]
        account_Privileges_Failed_MARGIN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1029,

        /// <summary>
        /// The member block covers 1030 to 1073.
        /// </summary>
        [Description("Order Privileges Failed  REGULARLOT Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_REGULARLOT_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1030,

        [Description("Order Privileges Failed  SPECIALTERMS Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_SPECIALTERMS_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1031,

        [Description("Order Privileges Failed  STOPLOSS Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_STOPLOSS_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1032,

        [Description("Order Privileges Failed  MARKETIFTOUCHED Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_MARKETIFTOUCHED_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1033,

        [Description("Order Privileges Failed  Negotiated Trade Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_Negotiated_Trade_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1034,

        [Description("Order Privileges Failed  Blockdeal Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_Blockdeal_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1035,

        [Description("Order Privileges Failed  SPOT Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_SPOT_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1036,

        [Description("Order Privileges Failed  auction Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_auction_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1037,

        [Description("Order Privileges Failed  LIMIT Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_LIMIT_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1038,

        [Description("Order Privileges Failed  market Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_market_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1039,

        [Description("Order Privileges Failed  spread Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_spread_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1040,

        [Description("Order Privileges Failed  Exercise Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_Exercise_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1041,

        [Description("Order Privileges Failed  DONTEXERCISE Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_DONTEXERCISE_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1042,

        [Description("Order Privileges Failed  POSITIONLIQUIDATION Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_POSITIONLIQUIDATION_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1043,

        [Description("Order Privileges Failed  TRADEMODIFICATION Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_TRADEMODIFICATION_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1044,

        [Description("Order Privileges Failed  TRADECANCELLATION Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_TRADECANCELLATION_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1045,

        [Description("Order Privileges Failed  spread IOC Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_spread_IOC_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1046,

        [Description("Order Privileges Failed  combination Order not allowed, privilege not given for Member, request rejected")]
        Order_Privileges_Failed_combination_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1047,

        /// <summary>
        /// In the member block, BUYCALL is at 1030 + 18 = 1048.
        /// </summary>
        [Description("transaction Privileges Failed  BUYCALL Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_BUYCALL_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1048,

        [Description("transaction Privileges Failed  SELLCALL Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_SELLCALL_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1049,

        [Description("transaction Privileges Failed  BUYPUT Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_BUYPUT_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1050,

        [Description("transaction Privileges Failed  SELLPUT Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_SELLPUT_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1051,

        [Description("transaction Privileges Failed  Buy Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_Buy_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1052,

        [Description("transaction Privileges Failed  Sell Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_Sell_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1053,

        [Description("transaction Privileges Failed  AMERICAN  Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_AMERICAN_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1054,

        [Description("transaction Privileges Failed  EUROPEAN Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_EUROPEAN_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1055,

        [Description("transaction Privileges Failed  Cover Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_Cover_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1056,

        [Description("transaction Privileges Failed  Uncover Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_Uncover_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1057,

        [Description("transaction Privileges Failed  open Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_open_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1058,

        [Description("transaction Privileges Failed  Close Order not allowed, privilege not given for Member, request rejected")]
        transaction_Privileges_Failed_Close_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1059,

        [Description("validity Privileges Failed  day Order not allowed, privilege not given for Member, request rejected")]
        validity_Privileges_Failed_day_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1060,

        [Description("validity Privileges Failed  GTD Order not allowed, privilege not given for Member, request rejected")]
        validity_Privileges_Failed_GTD_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1061,

        [Description("validity Privileges Failed  GTC Order not allowed, privilege not given for Member, request rejected")]
        validity_Privileges_Failed_GTC_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1062,

        [Description("validity Privileges Failed  IOC Order not allowed, privilege not given for Member, request rejected")]
        validity_Privileges_Failed_IOC_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1063,

        [Description("validity Privileges Failed  GTT Order not allowed, privilege not given for Member, request rejected")]
        validity_Privileges_Failed_GTT_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1064,

        [Description("Client Privileges Failed  HOUSE Order not allowed, privilege not given for Member, request rejected")]
        Client_Privileges_Failed_HOUSE_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1065,

        [Description("Client Privileges Failed  Own Order not allowed, privilege not given for Member, request rejected")]
        Client_Privileges_Failed_Own_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1066,

        [Description("Client Privileges Failed  Client Order not allowed, privilege not given for Member, request rejected")]
        Client_Privileges_Failed_Client_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1067,

        [Description("Client Privileges Failed  Participant Order not allowed, privilege not given for Member, request rejected")]
        Client_Privileges_Failed_Participant_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1068,

        [Description("Client Privileges Failed  WHS Order not allowed, privilege not given for Member, request rejected")]
        Client_Privileges_Failed_WHS_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1069,

        [Description("Client Privileges Failed  BuyBack Order not allowed, privilege not given for Member, request rejected")]
        Client_Privileges_Failed_BuyBack_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1070,

        [Description("Client Privileges Failed  OMNI Order not allowed, privilege not given for Member, request rejected")]
        Client_Privileges_Failed_OMNI_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1071,

        [Description("account Privileges Failed CASH Order not allowed, privilege not given for Member, request rejected")]
        account_Privileges_Failed_CASH_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1072,

        [Description("account Privileges Failed MARGIN Order not allowed, privilege not given for Member, request rejected")]
        account_Privileges_Failed_MARGIN_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1073,

        /// <summary>
        /// The second clearing member block covers 1074 to 1117. Every message repeats one from 986
        /// to 1029, and the names end in 1 to stay unique.
        /// </summary>
        [Description("Order Privileges Failed  REGULARLOT Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_REGULARLOT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1074,

        [Description("Order Privileges Failed  SPECIALTERMS Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_SPECIALTERMS_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1075,

        [Description("Order Privileges Failed  STOPLOSS Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_STOPLOSS_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1076,

        [Description("Order Privileges Failed  MARKETIFTOUCHED Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_MARKETIFTOUCHED_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1077,

        [Description("Order Privileges Failed  Negotiated Trade Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_Negotiated_Trade_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1078,

        [Description("Order Privileges Failed  Blockdeal Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_Blockdeal_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1079,

        [Description("Order Privileges Failed  SPOT Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_SPOT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1080,

        [Description("Order Privileges Failed  auction Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_auction_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1081,

        [Description("Order Privileges Failed  LIMIT Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_LIMIT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1082,

        [Description("Order Privileges Failed  market Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_market_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1083,

        [Description("Order Privileges Failed  spread Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_spread_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1084,

        [Description("Order Privileges Failed  Exercise Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_Exercise_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1085,

        [Description("Order Privileges Failed  DONTEXERCISE Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_DONTEXERCISE_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1086,

        [Description("Order Privileges Failed  POSITIONLIQUIDATION Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_POSITIONLIQUIDATION_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1087,

        [Description("Order Privileges Failed  TRADEMODIFICATION Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_TRADEMODIFICATION_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1088,

        [Description("Order Privileges Failed  TRADECANCELLATION Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_TRADECANCELLATION_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1089,

        [Description("Order Privileges Failed  spread IOC Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_spread_IOC_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1090,

        /// <summary>
        /// This name ends in 11, not in 1 like the rest of its block. Code that refers to 1091 must
        /// use that exact spelling.
        /// </summary>
        [Description("Order Privileges Failed  combination Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_combination_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected11 = 1091,

        [Description("transaction Privileges Failed  BUYCALL Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_BUYCALL_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1092,

        [Description("transaction Privileges Failed  SELLCALL Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_SELLCALL_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1093,

        [Description("transaction Privileges Failed  BUYPUT Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_BUYPUT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1094,

        [Description("transaction Privileges Failed  SELLPUT Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_SELLPUT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1095,

        [Description("transaction Privileges Failed  Buy Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Buy_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1096,

        [Description("transaction Privileges Failed  Sell Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Sell_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1097,

        [Description("transaction Privileges Failed  AMERICAN  Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_AMERICAN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1098,

        [Description("transaction Privileges Failed  EUROPEAN Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_EUROPEAN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1099,

        [Description("transaction Privileges Failed  Cover Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Cover_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1100,

        [Description("transaction Privileges Failed  Uncover Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Uncover_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1101,

        [Description("transaction Privileges Failed  open Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_open_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1102,

        [Description("transaction Privileges Failed  Close Order not allowed, privilege not given for Clearing Member, request rejected")]
        transaction_Privileges_Failed_Close_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1103,

        [Description("validity Privileges Failed  day Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_day_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1104,

        [Description("validity Privileges Failed  GTD Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_GTD_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1105,

        [Description("validity Privileges Failed  GTC Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_GTC_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1106,

        [Description("validity Privileges Failed  IOC Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_IOC_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1107,

        [Description("validity Privileges Failed  GTT Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_GTT_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1108,

        [Description("Client Privileges Failed  HOUSE Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_HOUSE_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1109,

        [Description("Client Privileges Failed  Own Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_Own_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1110,

        [Description("Client Privileges Failed  Client Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_Client_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1111,

        [Description("Client Privileges Failed  Participant Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_Participant_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1112,

        [Description("Client Privileges Failed  WHS Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_WHS_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1113,

        [Description("Client Privileges Failed  BuyBack Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_BuyBack_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1114,

        [Description("Client Privileges Failed  OMNI Order not allowed, privilege not given for Clearing Member, request rejected")]
        Client_Privileges_Failed_OMNI_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1115,

        [Description("account Privileges Failed CASH Order not allowed, privilege not given for Clearing Member, request rejected")]
        account_Privileges_Failed_CASH_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1116,

        [Description("account Privileges Failed MARGIN Order not allowed, privilege not given for Clearing Member, request rejected")]
        account_Privileges_Failed_MARGIN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1117,

        /// <summary>
        /// The participant block, 1118 to 1161, is the last of the six. Example: account MARGIN at
        /// offset 43 is 1118 + 43 = 1161.
        /// </summary>
        [Description("Order Privileges Failed  REGULARLOT Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_REGULARLOT_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1118,

        [Description("Order Privileges Failed  SPECIALTERMS Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_SPECIALTERMS_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1119,

        [Description("Order Privileges Failed  STOPLOSS Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_STOPLOSS_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1120,

        [Description("Order Privileges Failed  MARKETIFTOUCHED Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_MARKETIFTOUCHED_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1121,

        [Description("Order Privileges Failed  Negotiated Trade Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_Negotiated_Trade_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1122,

        [Description("Order Privileges Failed  Blockdeal Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_Blockdeal_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1123,

        [Description("Order Privileges Failed  SPOT Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_SPOT_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1124,

        [Description("Order Privileges Failed  auction Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_auction_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1125,

        [Description("Order Privileges Failed  LIMIT Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_LIMIT_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1126,

        [Description("Order Privileges Failed  market Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_market_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1127,

        [Description("Order Privileges Failed  spread Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_spread_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1128,

        [Description("Order Privileges Failed  Exercise Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_Exercise_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1129,

        [Description("Order Privileges Failed  DONTEXERCISE Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_DONTEXERCISE_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1130,

        [Description("Order Privileges Failed  POSITIONLIQUIDATION Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_POSITIONLIQUIDATION_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1131,

        [Description("Order Privileges Failed  TRADEMODIFICATION Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_TRADEMODIFICATION_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1132,

        [Description("Order Privileges Failed  TRADECANCELLATION Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_TRADECANCELLATION_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1133,

        [Description("Order Privileges Failed  spread IOC Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_spread_IOC_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1134,

        [Description("Order Privileges Failed  combination Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_combination_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1135,

        [Description("transaction Privileges Failed  BUYCALL Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_BUYCALL_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1136,

        [Description("transaction Privileges Failed  SELLCALL Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_SELLCALL_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1137,

        [Description("transaction Privileges Failed  BUYPUT Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_BUYPUT_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1138,

        [Description("transaction Privileges Failed  SELLPUT Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_SELLPUT_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1139,

        [Description("transaction Privileges Failed  Buy Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_Buy_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1140,

        [Description("transaction Privileges Failed  Sell Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_Sell_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1141,

        [Description("transaction Privileges Failed  AMERICAN  Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_AMERICAN_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1142,

        [Description("transaction Privileges Failed  EUROPEAN Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_EUROPEAN_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1143,

        [Description("transaction Privileges Failed  Cover Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_Cover_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1144,

        [Description("transaction Privileges Failed  Uncover Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_Uncover_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1145,

        [Description("transaction Privileges Failed  open Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_open_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1146,

        [Description("transaction Privileges Failed  Close Order not allowed, privilege not given for Participant, request rejected")]
        transaction_Privileges_Failed_Close_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1147,

        [Description("validity Privileges Failed  day Order not allowed, privilege not given for Participant, request rejected")]
        validity_Privileges_Failed_day_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1148,

        [Description("validity Privileges Failed  GTD Order not allowed, privilege not given for Participant, request rejected")]
        validity_Privileges_Failed_GTD_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1149,

        [Description("validity Privileges Failed  GTC Order not allowed, privilege not given for Participant, request rejected")]
        validity_Privileges_Failed_GTC_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1150,

        [Description("validity Privileges Failed  IOC Order not allowed, privilege not given for Participant, request rejected")]
        validity_Privileges_Failed_IOC_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1151,

        [Description("validity Privileges Failed  GTT Order not allowed, privilege not given for Participant, request rejected")]
        validity_Privileges_Failed_GTT_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1152,

        [Description("Client Privileges Failed  HOUSE Order not allowed, privilege not given for Participant, request rejected")]
        Client_Privileges_Failed_HOUSE_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1153,

        [Description("Client Privileges Failed  Own Order not allowed, privilege not given for Participant, request rejected")]
        Client_Privileges_Failed_Own_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1154,

        [Description("Client Privileges Failed  Client Order not allowed, privilege not given for Participant, request rejected")]
        Client_Privileges_Failed_Client_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1155,

        [Description("Client Privileges Failed  Participant Order not allowed, privilege not given for Participant, request rejected")]
        Client_Privileges_Failed_Participant_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1156,

        [Description("Client Privileges Failed  WHS Order not allowed, privilege not given for Participant, request rejected")]
        Client_Privileges_Failed_WHS_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1157,

        [Description("Client Privileges Failed  BuyBack Order not allowed, privilege not given for Participant, request rejected")]
        Client_Privileges_Failed_BuyBack_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1158,

        [Description("Client Privileges Failed  OMNI Order not allowed, privilege not given for Participant, request rejected")]
        Client_Privileges_Failed_OMNI_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1159,

        [Description("account Privileges Failed CASH Order not allowed, privilege not given for Participant, request rejected")]
        account_Privileges_Failed_CASH_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1160,

        [Description("account Privileges Failed MARGIN Order not allowed, privilege not given for Participant, request rejected")]
        account_Privileges_Failed_MARGIN_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1161,

        /// <summary>
        /// 1162 to 1191 list the trade split targets Cli, HOUSE, INST, BBCLI and OMNI, five per
        /// entity block, for any user, member, participant, member, member and user. Example: a
        /// split to INST for a user is 1187 + 2 = 1189.
        /// </summary>
        [Description("Trade split to Cli not allowed for Any user, request rejected")]

        Trade_split_to_Cli_not_allowed_for_Any_user_request_rejected = 1162,

        [Description("Trade split to HOUSE not allowed for Any user, request rejected")]

        Trade_split_to_HOUSE_not_allowed_for_Any_user_request_rejected = 1163,

        [Description("Trade split to INST not allowed for Any user, request rejected")]

        Trade_split_to_INST_not_allowed_for_Any_user_request_rejected = 1164,

        [Description("Trade split to BBCLI not allowed for Any user, request rejected")]
        Trade_split_to_BBCLI_not_allowed_for_Any_user_request_rejected = 1165,

        [Description("Trade split to OMNI not allowed for Any user, request rejected")]

        Trade_split_to_OMNI_not_allowed_for_Any_user_request_rejected = 1166,

        /// <summary>
        /// The first member block, 1167 to 1171, follows the target order Cli, HOUSE, INST, BBCLI,
        /// OMNI.
        /// </summary>
        [Description("Trade split to Cli not allowed for Member, request rejected")]

        Trade_split_to_Cli_not_allowed_for_Member_request_rejected = 1167,

        [Description("Trade split to HOUSE not allowed for Member, request rejected")]

        Trade_split_to_HOUSE_not_allowed_for_Member_request_rejected = 1168,

        [Description("Trade split to INST not allowed for Member, request rejected")]

        Trade_split_to_INST_not_allowed_for_Member_request_rejected = 1169,

        [Description("Trade split to BBCLI not allowed for Member, request rejected")]

        Trade_split_to_BBCLI_not_allowed_for_Member_request_rejected = 1170,

        [Description("Trade split to OMNI not allowed for Member, request rejected")]

        Trade_split_to_OMNI_not_allowed_for_Member_request_rejected = 1171,

        [Description("Trade split to Cli not allowed for Participant, request rejected")]

        Trade_split_to_Cli_not_allowed_for_Participant_request_rejected = 1172,

        [Description("Trade split to HOUSE not allowed for Participant, request rejected")]

        Trade_split_to_HOUSE_not_allowed_for_Participant_request_rejected = 1173,

        [Description("Trade split to INST not allowed for Participant, request rejected")]

        Trade_split_to_INST_not_allowed_for_Participant_request_rejected = 1174,

        [Description("Trade split to BBCLI not allowed for Participant, request rejected")]

        Trade_split_to_BBCLI_not_allowed_for_Participant_request_rejected = 1175,

        [Description("Trade split to OMNI not allowed for Participant, request rejected")]

        Trade_split_to_OMNI_not_allowed_for_Participant_request_rejected = 1176,

        /// <summary>
        /// The second and third member blocks, 1177 to 1181 and 1182 to 1186, repeat the messages
        /// of the block at 1167. Their names carry the suffixes 1 and 2.
        /// </summary>
        [Description("Trade split to Cli not allowed for Member, request rejected")]

        Trade_split_to_Cli_not_allowed_for_Member_request_rejected1 = 1177,

        [Description("Trade split to HOUSE not allowed for Member, request rejected")]

        Trade_split_to_HOUSE_not_allowed_for_Member_request_rejected1 = 1178,

        [Description("Trade split to INST not allowed for Member, request rejected")]

        Trade_split_to_INST_not_allowed_for_Member_request_rejected1 = 1179,

        [Description("Trade split to BBCLI not allowed for Member, request rejected")]

        Trade_split_to_BBCLI_not_allowed_for_Member_request_rejected1 = 1180,

        [Description("Trade split to OMNI not allowed for Member, request rejected")]

        Trade_split_to_OMNI_not_allowed_for_Member_request_rejected1 = 1181,

        [Description("Trade split to Cli not allowed for Member, request rejected")]

        Trade_split_to_Cli_not_allowed_for_Member_request_rejected2 = 1182,

        [Description("Trade split to HOUSE not allowed for Member, request rejected")]

        Trade_split_to_HOUSE_not_allowed_for_Member_request_rejected2 = 1183,

        [Description("Trade split to INST not allowed for Member, request rejected")]

        Trade_split_to_INST_not_allowed_for_Member_request_rejected2 = 1184,

        [Description("Trade split to BBCLI not allowed for Member, request rejected")]

        Trade_split_to_BBCLI_not_allowed_for_Member_request_rejected2 = 1185,

        [Description("Trade split to OMNI not allowed for Member, request rejected")]

        Trade_split_to_OMNI_not_allowed_for_Member_request_rejected2 = 1186,

        [Description("Trade split to Cli not allowed for user, request rejected")]

        Trade_split_to_Cli_not_allowed_for_user_request_rejected = 1187,

        [Description("Trade split to HOUSE not allowed for user, request rejected")]

        Trade_split_to_HOUSE_not_allowed_for_user_request_rejected = 1188,

        [Description("Trade split to INST not allowed for user, request rejected")]

        Trade_split_to_INST_not_allowed_for_user_request_rejected = 1189,

        [Description("Trade split to BBCLI not allowed for user, request rejected")]

        Trade_split_to_BBCLI_not_allowed_for_user_request_rejected = 1190,

        [Description("Trade split to OMNI not allowed for user, request rejected")]

        Trade_split_to_OMNI_not_allowed_for_user_request_rejected = 1191,

        /// <summary>
        /// 1192 to 1197 refuse a split outright for each entity, with member appearing twice (1193
        /// and 1196).
        /// </summary>
        [Description("Trade split not allowed for Any user, request rejected")]

        Trade_split_not_allowed_for_Any_user_request_rejected = 1192,

        [Description("Trade split not allowed for Member, request rejected")]

        Trade_split_not_allowed_for_Member_request_rejected = 1193,

        [Description("Trade split not allowed for INST, request rejected")]

        Trade_split_not_allowed_for_INST_request_rejected = 1194,

        [Description("Trade split not allowed for Clearing Member, request rejected")]

        Trade_split_not_allowed_for_Clearing_Member_request_rejected = 1195,

        [Description("Trade split not allowed for Member, request rejected")]

        Trade_split_not_allowed_for_Member_request_rejected1 = 1196,

        [Description("Trade split not allowed for user, request rejected")]

        Trade_split_not_allowed_for_user_request_rejected = 1197,

        /// <summary>
        /// 1198 to 1227 apply the same five targets to trade modification for six entities: any
        /// user, clearing member, member, user, participant, INST clearing member. Example:
        /// modification to OMNI by a participant is 1218 + 4 = 1222.
        /// </summary>
        [Description("Trade modification to Cli not allowed for Any user, request rejected")]
        Trade_modification_to_Cli_not_allowed_for_Any_user_request_rejected = 1198,

        [Description("Trade modification to HOUSE not allowed for Any user, request rejected")]

        Trade_modification_to_HOUSE_not_allowed_for_Any_user_request_rejected = 1199,

        [Description("Trade modification to INST not allowed for Any user, request rejected")]

        Trade_modification_to_INST_not_allowed_for_Any_user_request_rejected = 1200,

        [Description("Trade modification to BBCLI not allowed for Any user, request rejected")]
        Trade_modification_to_BBCLI_not_allowed_for_Any_user_request_rejected = 1201,

        [Description("Trade modification to OMNI not allowed for Any user, request rejected")]

        Trade_modification_to_OMNI_not_allowed_for_Any_user_request_rejected = 1202,

        [Description("Trade modification to Cli not allowed for Clearing Member, request rejected")]
        Trade_modification_to_Cli_not_allowed_for_Clearing_Member_request_rejected = 1203,

        [Description("Trade modification to HOUSE not allowed for Clearing Member, request rejected")]

        Trade_modification_to_HOUSE_not_allowed_for_Clearing_Member_request_rejected = 1204,

        [Description("Trade modification to INST not allowed for Clearing Member, request rejected")]

        Trade_modification_to_INST_not_allowed_for_Clearing_Member_request_rejected = 1205,

        [Description("Trade modification to BBCLI not allowed for Clearing Member, request rejected")]
        Trade_modification_to_BBCLI_not_allowed_for_Clearing_Member_request_rejected = 1206,

        [Description("Trade modification to OMNI not allowed for Clearing Member, request rejected")]

        Trade_modification_to_OMNI_not_allowed_for_Clearing_Member_request_rejected = 1207,

        [Description("Trade modification to Cli not allowed for Member, request rejected")]
        Trade_modification_to_Cli_not_allowed_for_Member_request_rejected = 1208,

        [Description("Trade modification to HOUSE not allowed for Member, request rejected")]

        Trade_modification_to_HOUSE_not_allowed_for_Member_request_rejected = 1209,

        [Description("Trade modification to INST not allowed for Member, request rejected")]

        Trade_modification_to_INST_not_allowed_for_Member_request_rejected = 1210,

        [Description("Trade modification to BBCLI not allowed for Member, request rejected")]
        Trade_modification_to_BBCLI_not_allowed_for_Member_request_rejected = 1211,

        [Description("Trade modification to OMNI not allowed for Member, request rejected")]
        Trade_modification_to_OMNI_not_allowed_for_Member_request_rejected = 1212,

        [Description("Trade modification to Cli not allowed for user, request rejected")]
        Trade_modification_to_Cli_not_allowed_for_user_request_rejected = 1213,

        [Description("Trade modification to HOUSE not allowed for user, request rejected")]

        Trade_modification_to_HOUSE_not_allowed_for_user_request_rejected = 1214,

        [Description("Trade modification to INST not allowed for user, request rejected")]

        Trade_modification_to_INST_not_allowed_for_user_request_rejected = 1215,

        [Description("Trade modification to BBCLI not allowed for user, request rejected")]
        Trade_modification_to_BBCLI_not_allowed_for_user_request_rejected = 1216,

        [Description("Trade modification to OMNI not allowed for user, request rejected")]

        Trade_modification_to_OMNI_not_allowed_for_user_request_rejected = 1217,

        [Description("Trade modification to Cli not allowed for Participant, request rejected")]
        Trade_modification_to_Cli_not_allowed_for_Participant_request_rejected = 1218,

        [Description("Trade modification to HOUSE not allowed for Participant, request rejected")]

        Trade_modification_to_HOUSE_not_allowed_for_Participant_request_rejected = 1219,

        [Description("Trade modification to INST not allowed for Participant, request rejected")]

        Trade_modification_to_INST_not_allowed_for_Participant_request_rejected = 1220,

        [Description("Trade modification to BBCLI not allowed for Participant, request rejected")]

        Trade_modification_to_BBCLI_not_allowed_for_Participant_request_rejected = 1221,

        [Description("Trade modification to OMNI not allowed for Participant, request rejected")]
        Trade_modification_to_OMNI_not_allowed_for_Participant_request_rejected = 1222,

        /// <summary>
        /// The INST clearing member block, 1223 to 1227, ends the modification table. The Own
        /// target for each entity is added later, at 1371 to 1376.
        /// </summary>
        [Description("Trade modification to Cli not allowed for INST Clearing Member, request rejected")]
        Trade_modification_to_Cli_not_allowed_for_INST_Clearing_Member_request_rejected = 1223,

        [Description("Trade modification to HOUSE not allowed for INST Clearing Member, request rejected")]
        Trade_modification_to_HOUSE_not_allowed_for_INST_Clearing_Member_request_rejected = 1224,

        [Description("Trade modification to INST not allowed for INST Clearing Member, request rejected")]
        Trade_modification_to_INST_not_allowed_for_INST_Clearing_Member_request_rejected = 1225,

        [Description("Trade modification to BBCLI not allowed for INST Clearing Member, request rejected")]
        Trade_modification_to_BBCLI_not_allowed_for_INST_Clearing_Member_request_rejected = 1226,

        [Description("Trade modification to OMNI not allowed for INST Clearing Member, request rejected")]
        Trade_modification_to_OMNI_not_allowed_for_INST_Clearing_Member_request_rejected = 1227,

        /// <summary>
        /// 1228 and 1229 are risk-system rejections for split and for modification. 1276 and 1277
        /// cover the general case and the cancellation case.
        /// </summary>
        [Description("Trade split request rejected by RMS")]

        Trade_split_request_rejected_by_RMS = 1228,

        [Description("Trade modification request rejected by RMS")]

        Trade_modification_request_rejected_by_RMS = 1229,

        /// <summary>
        /// 1230 reports a price outside an acceptable range, without naming which bound or band.
        /// The band codes 520, 521, 776 and 777 name the side.
        /// </summary>
        [Description("Price not in acceptable range")]

        Price_not_in_acceptable_range = 1230,

        /// <summary>
        /// 1231 to 1237 report users, members or clients that are missing or inactive. 1233 covers
        /// a request where either the user or the member is absent.
        /// </summary>
        [Description("user does not exist in The system")]

        user_does_not_exist_in_The_system = 1231,

        [Description("Member does not exist in The system")]

        Member_does_not_exist_in_The_system = 1232,

        [Description("user Or Member does not exist in The system")]

        user_Or_Member_does_not_exist_in_The_system = 1233,

        [Description("Originating user does not exist in The system")]

        Originating_user_does_not_exist_in_The_system = 1234,

        [Description("Client does not exist in The system")]

        Client_does_not_exist_in_The_system = 1235,

        [Description("request rejected as Member not in active mode")]

        request_rejected_as_Member_not_in_active_mode = 1236,

        [Description("Member deactivated")]

        Member_deactivated = 1237,

        /// <summary>
        /// The message is the same as 837's but the value differs. The name ends in 1.
        /// </summary>
        [Description("user not allowed to Trade in Product")]

        user_not_allowed_to_Trade_in_Product1 = 1238,

        /// <summary>
        /// 1239 and 1240 are the per-user counterparts of the per-security caps 526 and 527.
        /// </summary>
        [Description("Single transaction quantity for user cannot exceed maximum limit")]

        Single_transaction_quantity_for_user_cannot_exceed_maximum_limit = 1239,

        [Description("Single transaction value for user cannot exceed maximum limit")]

        Single_transaction_value_for_user_cannot_exceed_maximum_limit = 1240,

        [Description("user not allowed to Trade in The derivatives segment")]

        user_not_allowed_to_Trade_in_The_derivatives_segment = 1241,

        [Description("user not allowed to Trade in The commodities SPOT segment")]

        user_not_allowed_to_Trade_in_The_commodities_SPOT_segment = 1242,

        [Description("user does not have The required surveillance parameters defined")]

        user_does_not_have_The_required_surveillance_parameters_defined = 1243,

        /// <summary>
        /// The name keeps the spelling "privelege" from the message, so references must use it as
        /// declared.
        /// </summary>
        [Description("user does not have trading privelege")]

        user_does_not_have_trading_privelege = 1244,

        [Description("Clearing Member id Invalid for The operation")]

        Clearing_Member_id_Invalid_for_The_operation = 1245,

        /// <summary>
        /// 1246 reports a resource failure, not a request problem. It belongs with 615 and 620,
        /// which are also failures not caused by request fields.
        /// </summary>
        [Description("Out of memory")]

        Out_of_memory = 1246,

        [Description("Trade modification not allowed for BBCLI Trade")]

        Trade_modification_not_allowed_for_BBCLI_Trade = 1247,

        [Description("Trade split not allowed for BBCLI Trade")]

        Trade_split_not_allowed_for_BBCLI_Trade = 1248,

        /// <summary>
        /// 1249 to 1282 concern trade cancellation: locks, pending requests, who may start one,
        /// approval states, and pre-open trades. The message of 1251 ends in a space, and the name
        /// keeps a trailing underscore in its place.
        /// </summary>
        [Description("Trade is locked for cancellation,can not make operation on this Trade")]
        Trade_is_locked_for_cancellation_can_not_make_operation_on_this_Trade = 1249,

        [Description("Trade Cancel Error,Contact Administrator")]

        Trade_Cancel_Error_Contact_Administrator = 1250,

        [Description("Trade cancellation initiated, trade operations not allowed ")]

        Trade_cancellation_initiated_trade_operations_not_allowed_ = 1251,

        [Description("Trade cancellation request is already pending for this trade")]
        Trade_cancellation_request_is_already_pending_for_this_trade = 1252,

        /// <summary>
        /// 1253 to 1262 say which entity may not cancel or lacks the privilege: institutional
        /// clearing member, participant, trading member, clearing member, any user and INST
        /// clearing member appear in turn.
        /// </summary>
        [Description("Trade cancellation not allowed, for institutional Clearing Member")]
        Trade_cancellation_not_allowed_for_institutional_Clearing_Member = 1253,

        [Description("Trade cancellation not allowed, for Participant")]

        Trade_cancellation_not_allowed_for_Participant = 1254,

        [Description("trading Member cannot initiate Trade Cancel request on INST approved Trade")]
        trading_Member_cannot_initiate_Trade_Cancel_request_on_INST_approved_Trade = 1255,

        [Description("Clearing Member cannot initiate Trade Cancel request on INST approved trade")]
        Clearing_Member_cannot_initiate_Trade_Cancel_request_on_INST_approved_trade = 1256,

        [Description("Trade cancellation privilege not allowed for Any user")]

        Trade_cancellation_privilege_not_allowed_for_Any_user = 1257,

        [Description("Trade cancellation privilege not allowed for Clearing Member")]

        Trade_cancellation_privilege_not_allowed_for_Clearing_Member = 1258,

        [Description("Trade cancellation privilege not allowed for trading Member")]

        Trade_cancellation_privilege_not_allowed_for_trading_Member = 1259,

        [Description("Trade cancellation not allowed currently")]

        Trade_cancellation_not_allowed_currently = 1260,

        [Description("Trade cancellation privilege not allowed for Participant")]

        Trade_cancellation_privilege_not_allowed_for_Participant = 1261,

        [Description("Trade cancellation privilege not allowed for INST Clearing Member")]
        Trade_cancellation_privilege_not_allowed_for_INST_Clearing_Member = 1262,

        [Description("INST Trade accepted in custodian hierarchy, cannot Cancel The Trade")]

        INST_Trade_accepted_in_custodian_hierarchy_cannot_Cancel_The_Trade = 1263,

        [Description("Invalid institutional Clearing Member id")]

        Invalid_institutional_Clearing_Member_id = 1264,

        /// <summary>
        /// 1265 to 1269 describe approval of a cancellation request by its state: missing,
        /// unconfirmed, already approved, or already approved or rejected by the exchange.
        /// </summary>
        [Description("Trade cancellation request does not exist to for approval")]

        Trade_cancellation_request_does_not_exist_to_for_approval = 1265,

        [Description("Trade cancellation request exist but not confirmed,can not approve")]

        Trade_cancellation_request_exist_but_not_confirmed_can_not_approve = 1266,

        [Description("Trade cancellation can not be approved, already approved")]

        Trade_cancellation_can_not_be_approved_already_approved = 1267,

        [Description("Trade cancellation request already approved by Exchange,can not approve")]

        Trade_cancellation_request_already_approved_by_Exchange_can_not_approve = 1268,

        [Description("Trade cancellation request already rejected by Exchange,can not approve")]

        Trade_cancellation_request_already_rejected_by_Exchange_can_not_approve = 1269,

        [Description("Trade cancellation request can not be initiated for Exchange initiated auction trades")]
        Trade_cancellation_request_can_not_be_initiated_for_Exchange_initiated_auction_trades = 1270,

        /// <summary>
        /// 1271 to 1273 check the counter-party approval: mismatched trade information, and invalid
        /// response times from the counter party and from the exchange.
        /// </summary>
        [Description("Trade information mismatch in CP approve request")]

        Trade_information_mismatch_in_CP_approve_request = 1271,

        [Description("Invalid CP responded Time")]

        Invalid_CP_responded_Time = 1272,

        [Description("Invalid Exchange responded Time")]

        Invalid_Exchange_responded_Time = 1273,

        /// <summary>
        /// 1274 and 1275 restrict OMNI functions in general. 1310 and 1350 narrow the net-down case
        /// to pre-open matching time and to user privileges.
        /// </summary>
        [Description("OMNI Functionality not allowed")]

        OMNI_Functionality_not_allowed = 1274,

        [Description("OMNI Net Down not allowed currently")]

        OMNI_Net_Down_not_allowed_currently = 1275,

        [Description("rejected by RMS")]

        rejected_by_RMS = 1276,

        [Description("Trade cancellation request rejected by RMS")]

        Trade_cancellation_request_rejected_by_RMS = 1277,

        [Description("Trade already cancelled")]

        Trade_already_cancelled = 1278,

        [Description("Only Exchange Admin can initiate Trade cancellation request")]
        Only_Exchange_Admin_can_initiate_Trade_cancellation_request = 1279,

        /// <summary>
        /// 1280 to 1282 refuse cancellation, split and modification of pre-open trades, the same
        /// three operations that 1305 to 1307 refuse during pre-open matching time.
        /// </summary>
        [Description("Trade cancellation is not allowed for Pre open trades")]
        Trade_cancellation_is_not_allowed_for_Pre_open_trades = 1280,

        [Description("Trade split not allowed for Pre open trades")]

        Trade_split_not_allowed_for_Pre_open_trades = 1281,

        [Description("Trade modification not allowed for Pre open trades")]

        Trade_modification_not_allowed_for_Pre_open_trades = 1282,

        /// <summary>
        /// After 1282 the listing jumps to 1314. 1283 to 1313 are declared later, mostly from 1284
        /// onward, near the pre-open codes.
        /// </summary>
        [Description("GTC/GTD Order Entry with Disclosed quantity not allowed")]
        GTC_GTD_Order_Entry_with_Disclosed_quantity_not_allowed = 1314,

        [Description("GTC/GTD Order modification with Disclosed quantity not allowed")]
        GTC_GTD_Order_modification_with_Disclosed_quantity_not_allowed = 1315,

        /// <summary>
        /// 1316 to 1325 repeat the Product and U/L Asset pairing of 835 to 844 for modify/split.
        /// The message of 1316 ends with a question mark, which the name drops.
        /// </summary>
        [Description("Any user not allowed to Modify/split Trade in Product?")]

        Any_user_not_allowed_to_Modify_split_Trade_in_Product = 1316,

        [Description("Any user not allowed to Modify/split Trade in U/L Asset")]

        Any_user_not_allowed_to_Modify_split_Trade_in_U_L_Asset = 1317,

        [Description("user not allowed to Modify/split Trade in Product")]

        user_not_allowed_to_Modify_split_Trade_in_Product = 1318,

        [Description("user not allowed to Modify/split Trade in U/L Asset")]

        user_not_allowed_to_Modify_split_Trade_in_U_L_Asset = 1319,

        [Description("Member not allowed to Modify/split Trade in Product")]

        Member_not_allowed_to_Modify_split_Trade_in_Product = 1320,

        [Description("Member not allowed to Modify/split Trade in U/L Asset")]

        Member_not_allowed_to_Modify_split_Trade_in_U_L_Asset = 1321,

        [Description("Clearing Member not allowed to Modify/split Trade in Product")]

        Clearing_Member_not_allowed_to_Modify_split_Trade_in_Product = 1322,

        [Description("Clearing Member not allowed to Modify/split Trade in U/L Asset")]

        Clearing_Member_not_allowed_to_Modify_split_Trade_in_U_L_Asset = 1323,

        [Description("Participant not allowed to Modify/split Trade in Product")]

        Participant_not_allowed_to_Modify_split_Trade_in_Product = 1324,

        [Description("Participant not allowed to Modify/split Trade in U/L Asset")]

        Participant_not_allowed_to_Modify_split_Trade_in_U_L_Asset = 1325,

        /// <summary>
        /// 1326 to 1336 are FOK rules. 1331 to 1336 give the FOK validity privilege for each
        /// entity, with clearing member listed twice (1333 and 1336).
        /// </summary>
        [Description("FOK Order for Multi Leg not allowed")]

        FOK_Order_for_Multi_Leg_not_allowed = 1326,

        [Description("Invalid FOK Combination")]

        Invalid_FOK_Combination = 1327,

        [Description("FOK Order not allowed for Negotiated Trade order")]

        FOK_Order_not_allowed_for_Negotiated_Trade_order = 1328,

        [Description("FOK Order Entry not allowed in Post-Close session")]

        FOK_Order_Entry_not_allowed_in_PostClose_session = 1329,

        [Description("FOK Order modification not allowed in Post-Close session")]

        FOK_Order_modification_not_allowed_in_PostClose_session = 1330,

        [Description("validity Privileges Failed? FOK Order not allowed, privilege not given for Any user, request rejected")]
        validity_Privileges_Failed_FOK_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 1331,

        [Description("validity Privileges Failed? FOK Order not allowed, privilege not given for user, request rejected")]
        validity_Privileges_Failed_FOK_Order_not_allowed_privilege_not_given_for_user_request_rejected = 1332,

        [Description("validity Privileges Failed? FOK Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_FOK_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1333,

        [Description("validity Privileges Failed? FOK Order not allowed, privilege not given for Member, request rejected")]
        validity_Privileges_Failed_FOK_Order_not_allowed_privilege_not_given_for_Member_request_rejected = 1334,

        [Description("validity Privileges Failed? FOK Order not allowed, privilege not given for Participant, request rejected")]
        validity_Privileges_Failed_FOK_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1335,

        [Description("validity Privileges Failed? FOK Order not allowed, privilege not given for Clearing Member, request rejected")]
        validity_Privileges_Failed_FOK_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1336,

        /// <summary>
        /// The message has a question mark and a slash between phrases. It is kept as written, and
        /// the name uses underscores in both places.
        /// </summary>
        [Description("Expiry position download is not available?Privilege not given/market is open")]
        Expiry_position_download_is_not_available_Privilege_not_given_market_is_open = 1337,

        /// <summary>
        /// 1338 and 1339 concern dealer id uniqueness and the default clearing code, both
        /// settings-level checks rather than order checks.
        /// </summary>
        [Description("Dealer id already Exists in The System")]

        Dealer_id_already_Exists_in_The_System = 1338,

        [Description("Default Clearing Code is Invalid")]

        Default_Clearing_Code_is_Invalid = 1339,

        /// <summary>
        /// 1340 to 1350 each deny one operation to a specified user: order entry, modification and
        /// cancel; trade modification, resubmission, accept/reject, split and cancel; conditional
        /// order cancel; ExDI; and OMNI net down.
        /// </summary>
        [Description("Privileges for Order Entry not allowed for specified user")]
        Privileges_for_Order_Entry_not_allowed_for_specified_user = 1340,

        [Description("Privileges for Order modification not allowed for specified user")]
        Privileges_for_Order_modification_not_allowed_for_specified_user = 1341,

        [Description("Privileges for Order Cancel not allowed for specified user")]
        Privileges_for_Order_Cancel_not_allowed_for_specified_user = 1342,

        [Description("Privileges for Trade modification not allowed for specified user")]
        Privileges_for_Trade_modification_not_allowed_for_specified_user = 1343,

        [Description("Privileges for Trade resubmission not allowed for specified user")]
        Privileges_for_Trade_resubmission_not_allowed_for_specified_user = 1344,

        [Description("Privileges for Trade accept/reject not allowed for specified user")]
        Privileges_for_Trade_accept_reject_not_allowed_for_specified_user = 1345,

        [Description("Privileges for Trade split not allowed for specified user")]
        Privileges_for_Trade_split_not_allowed_for_specified_user = 1346,

        [Description("Privileges for Trade Cancel not allowed for specified user")]
        Privileges_for_Trade_Cancel_not_allowed_for_specified_user = 1347,

        [Description("Privileges for Conditional Order Cancel not allowed for specified user")]
        Privileges_for_Conditional_Order_Cancel_not_allowed_for_specified_user = 1348,

        [Description("Privileges for ExDI not allowed for specified user")]

        Privileges_for_ExDI_not_allowed_for_specified_user = 1349,

        [Description("Privileges for OMNI Net Down not allowed for specified user")]

        Privileges_for_OMNI_Net_Down_not_allowed_for_specified_user = 1350,

        /// <summary>
        /// 1351 to 1357 restrict GTC/GTD disclosed-quantity orders and stop-loss changes in
        /// pre-open. Related disclosed-quantity codes are 1313, 1314 and 1315.
        /// </summary>
        [Description("GTC/GTD Non DQ to DQ Order modification not allowed in Pre open session")]
        GTC_GTD_Non_DQ_to_DQ_Order_modification_not_allowed_in_Pre_open_session = 1351,

        [Description("GTC/GTD DQ Order modification not allowed in Pre open session")]
        GTC_GTD_DQ_Order_modification_not_allowed_in_Pre_open_session = 1352,

        [Description("Invalid IOC and FOK combination")]

        Invalid_IOC_and_FOK_combination = 1353,

        [Description("modification of GTC/GTD DQ Order not allowed")]
        modification_of_GTC_GTD_DQ_Order_not_allowed = 1354,

        [Description("Block deal FOK Order not allowed")]

        Block_deal_FOK_Order_not_allowed = 1355,

        [Description("Trade split count mismatch")]

        Trade_split_count_mismatch = 1356,

        [Description("stop loss Order modifiation not allowed in Pre open session")]
        stop_loss_Order_modifiation_not_allowed_in_Pre_open_session = 1357,

        [Description("FOK Order not allowed")]

        FOK_Order_not_allowed = 1358,

        /// <summary>
        /// 1359 and 1360 separate a missing privilege to update user settings from a refusal of the
        /// update itself.
        /// </summary>
        [Description("Update user settings privilege Failed for user")]

        Update_user_settings_privilege_Failed_for_user = 1359,

        [Description("Update user settings not allowed for user")]

        Update_user_settings_not_allowed_for_user = 1360,

        /// <summary>
        /// 1361 to 1366 refuse GTC or GTD by instrument kind. The 22000 range has parallel codes,
        /// 22229 to 22233, whose text ends in " !".
        /// </summary>
        [Description("GTC Order not allowed for SPOT Instrument")]

        GTC_Order_not_allowed_for_SPOT_Instrument = 1361,

        [Description("Invalid Good Till Date")]

        Invalid_Good_Till_Date = 1362,

        [Description("GTC Order not allowed for spread Instrument")]

        GTC_Order_not_allowed_for_spread_Instrument = 1363,

        [Description("GTD Order not allowed for SPOT Instrument")]

        GTD_Order_not_allowed_for_SPOT_Instrument = 1364,

        [Description("GTD Order not allowed for spread Instrument")]

        GTD_Order_not_allowed_for_spread_Instrument = 1365,

        [Description("GTD Order not allowed for auction Instrument")]

        GTD_Order_not_allowed_for_auction_Instrument = 1366,

        /// <summary>
        /// 1367 to 1370 cover a cancellation already rejected by the counter party, INST square-off
        /// and auction orders, and cancellation outside the pre-open acceptance session.
        /// </summary>
        [Description("Trade cancellation already rejected by CP")]

        Trade_cancellation_already_rejected_by_CP = 1367,

        [Description("INST Square-off Order not allowed")]

        INST_Squareoff_Order_not_allowed = 1368,

        [Description("INST auction Order not allowed")]

        INST_auction_Order_not_allowed = 1369,

        [Description("Order cancellation allowed Only in Pre open Order Acceptance Session")]
        Order_cancellation_allowed_Only_in_Pre_open_Order_Acceptance_Session = 1370,

        /// <summary>
        /// 1371 to 1382 add Own as a target to the modification and split tables. 1378, 1379 and
        /// 1380 share one message, and their names end in nothing, 2 and 3.
        /// </summary>
        [Description("Trade modification to Own not allowed for Any user, request rejected")]
        Trade_modification_to_Own_not_allowed_for_Any_user_request_rejected = 1371,

        [Description("Trade modification to Own not allowed for Clearing Member, request rejected")]
        Trade_modification_to_Own_not_allowed_for_Clearing_Member_request_rejected = 1372,

        [Description("Trade modification to Own not allowed for Member, request rejected")]

        Trade_modification_to_Own_not_allowed_for_Member_request_rejected = 1373,

        [Description("Trade modification to Own not allowed for INST Clearing Member, request rejected")]
        Trade_modification_to_Own_not_allowed_for_INST_Clearing_Member_request_rejected = 1374,

        [Description("Trade modification to Own not allowed for Participant, request rejected")]
        Trade_modification_to_Own_not_allowed_for_Participant_request_rejected = 1375,

        [Description("Trade modification to Own not allowed for user, request rejected")]

        Trade_modification_to_Own_not_allowed_for_user_request_rejected = 1376,

        [Description("Trade split to Own not allowed for Any user, request rejected")]

        Trade_split_to_Own_not_allowed_for_Any_user_request_rejected = 1377,

        [Description("Trade split to Own not allowed for Member, request rejected")]

        Trade_split_to_Own_not_allowed_for_Member_request_rejected = 1378,

        [Description("Trade split to Own not allowed for Member, request rejected")]

        Trade_split_to_Own_not_allowed_for_Member_request_rejected2 = 1379,

        [Description("Trade split to Own not allowed for Member, request rejected")]

        Trade_split_to_Own_not_allowed_for_Member_request_rejected3 = 1380,

        [Description("Trade split to Own not allowed for Participant, request rejected")]

        Trade_split_to_Own_not_allowed_for_Participant_request_rejected = 1381,

        [Description("Trade split to Own not allowed for user, request rejected")]

        Trade_split_to_Own_not_allowed_for_user_request_rejected = 1382,

        /// <summary>
        /// 1383 to 1388 refuse trade modification outright for each entity, with member twice (1384
        /// and 1387). This mirrors 1192 to 1197 for splits.
        /// </summary>
        [Description("Trade modification not allowed for Any user, request rejected")]

        Trade_modification_not_allowed_for_Any_user_request_rejected = 1383,

        [Description("Trade modification not allowed for Member, request rejected")]

        Trade_modification_not_allowed_for_Member_request_rejected = 1384,

        [Description("Trade modification not allowed for INST, request rejected")]

        Trade_modification_not_allowed_for_INST_request_rejected = 1385,

        [Description("Trade modification not allowed for Clearing Member, request rejected")]

        Trade_modification_not_allowed_for_Clearing_Member_request_rejected = 1386,

        [Description("Trade modification not allowed for Member, request rejected")]

        Trade_modification_not_allowed_for_Member_request_rejected1 = 1387,

        [Description("Trade modification not allowed for user, request rejected")]

        Trade_modification_not_allowed_for_user_request_rejected = 1388,

        /// <summary>
        /// 1284 to 1312 are pre-open rules declared after 1388. Their position does not change
        /// their values, and Enum.GetValues lists them by value, before 1314.
        /// </summary>
        [Description("Only Pre open orders allowed during Pre open session")]
        Only_Pre_open_orders_allowed_during_Pre_open_session = 1284,

        [Description("Multi Leg orders not allowed during Pre open session")]
        Multi_Leg_orders_not_allowed_during_Pre_open_session = 1285,

        /// <summary>
        /// 1286 concerns the change from disclosed to non-disclosed quantity, and 1312 the reverse
        /// change for pre-open orders. Both are refused.
        /// </summary>
        [Description("Order modification from Disclosed quantity to Non Disclosed quantity Order, not allowed during Pre open Session")]
        Order_modification_from_Disclosed_quantity_to_Non_Disclosed_quantity_Order_not_allowed_during_Pre_open_Session = 1286,

        [Description("Only EOS Or day Order allowed for Pre open Order")]
        Only_EOS_Or_day_Order_allowed_for_Pre_open_Order = 1287,

        [Description("Order modification of Order Type for Pre open Order is not allowed")]
        Order_modification_of_Order_Type_for_Pre_open_Order_is_not_allowed = 1288,

        [Description("Pre open Order Entry allowed Only in Pre open Order Acceptance Session")]
        Pre_open_Order_Entry_allowed_Only_in_Pre_open_Order_Acceptance_Session = 1289,

        /// <summary>
        /// 1290 to 1295 give the PREOPEN order privilege for each entity. 1292 and 1293 share one
        /// message, the second name ending in 1, and 1294 names the trading member.
        /// </summary>
        [Description("Order Privileges Failed  PREOPEN Order not allowed, privilege not given for Any user, request rejected")]
        Order_Privileges_Failed_PREOPEN_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 1290,

        [Description("Order Privileges Failed  PREOPEN Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_PREOPEN_Order_not_allowed_privilege_not_given_for_user_request_rejected = 1291,

        [Description("Order Privileges Failed  PREOPEN Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_PREOPEN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected = 1292,

        [Description("Order Privileges Failed  PREOPEN Order not allowed, privilege not given for Clearing Member, request rejected")]
        Order_Privileges_Failed_PREOPEN_Order_not_allowed_privilege_not_given_for_Clearing_Member_request_rejected1 = 1293,

        [Description("Order Privileges Failed  PREOPEN Order not allowed, privilege not given for trading Member, request rejected")]
        Order_Privileges_Failed_PREOPEN_Order_not_allowed_privilege_not_given_for_trading_Member_request_rejected = 1294,

        [Description("Order Privileges Failed  PREOPEN Order not allowed, privilege not given for Participant, request rejected")]
        Order_Privileges_Failed_PREOPEN_Order_not_allowed_privilege_not_given_for_Participant_request_rejected = 1295,

        /// <summary>
        /// 1296 to 1298 enforce betterment during pre-open: no lower quantity, no lower buy price
        /// and no higher sell price. Example: lowering a buy from 100 to 99 gets 1297.
        /// </summary>
        [Description("quantity decrement not allowed during Pre open betterment Session")]
        quantity_decrement_not_allowed_during_Pre_open_betterment_Session = 1296,

        [Description("Price decrement not allowed during Pre open betterment Session for Buy Order")]
        Price_decrement_not_allowed_during_Pre_open_betterment_Session_for_Buy_Order = 1297,

        [Description("Price increment not allowed during Pre open betterment Session for Sell Order")]
        Price_increment_not_allowed_during_Pre_open_betterment_Session_for_Sell_Order = 1298,

        /// <summary>
        /// 1299 to 1302 exclude order kinds from pre-open: buy-back orders, entry outside the
        /// acceptance session, a market-to-limit change and spread orders.
        /// </summary>
        [Description("Buy back Order not allowed for Pre open Order")]
        Buy_back_Order_not_allowed_for_Pre_open_Order = 1299,

        [Description("Pre open Order allowed Only in Pre open Order Acceptance Session")]
        Pre_open_Order_allowed_Only_in_Pre_open_Order_Acceptance_Session = 1300,

        [Description("market Order to LIMIT Order is not allowed for Pre open Order")]
        market_Order_to_LIMIT_Order_is_not_allowed_for_Pre_open_Order = 1301,

        [Description("spread Order not allowed for Pre open Order")]
        spread_Order_not_allowed_for_Pre_open_Order = 1302,

        /// <summary>
        /// 1303 and 1304 govern counter-party square-off orders: the entities' mode, and who may
        /// enter such orders.
        /// </summary>
        [Description("Participant and CM are in Non Square off mode")]
        Participant_and_CM_are_in_Non_Square_off_mode = 1303,

        [Description("CP Square off Order allowed Only from Exchange Admin")]
        CP_Square_off_Order_allowed_Only_from_Exchange_Admin = 1304,

        /// <summary>
        /// 1305 to 1310 bar trade and OMNI operations during pre-open matching time.
        /// </summary>
        [Description("Trade modification not allowed during Pre open matching Time")]
        Trade_modification_not_allowed_during_Pre_open_matching_Time = 1305,

        [Description("Trade accept reject not allowed during Pre open matching Time")]
        Trade_accept_reject_not_allowed_during_Pre_open_matching_Time = 1306,

        [Description("Trade split not allowed during Pre open matching Time")]
        Trade_split_not_allowed_during_Pre_open_matching_Time = 1307,

        [Description("Trade resubmission not allowed during Pre open matching Time")]
        Trade_resubmission_not_allowed_during_Pre_open_matching_Time = 1308,

        [Description("Ex/DEx/DI request is not allowed during Pre open matching Time")]
        Ex_DEx_DI_request_is_not_allowed_during_Pre_open_matching_Time = 1309,

        [Description("OMNI Net Down request not allowed during Pre open matching Time")]
        OMNI_Net_Down_request_not_allowed_during_Pre_open_matching_Time = 1310,

        [Description("Only Regular Lot Or Pre open Order can be Modified during Pre open session")]
        Only_Regular_Lot_Or_Pre_open_Order_can_be_Modified_during_Pre_open_session = 1311,

        [Description("Pre open Order can not be Modified to Disclosed quantity order")]
        Pre_open_Order_can_not_be_Modified_to_Disclosed_quantity_order = 1312,

        /// <summary>
        /// 20001 starts a range whose messages end in " !". 20002 to 20010 have no member, so the
        /// next code is 20011.
        /// </summary>
        [Description("Invalid instrument Information !")]

        Invalid_instrument_Information = 20001,

        /// <summary>
        /// The 1 suffix keeps this name distinct from Invalid_Message_Code = 621. The messages
        /// differ only by the trailing " !".
        /// </summary>
        [Description("Invalid Message Code !")]

        Invalid_Message_Code1 = 20011,

        [Description("Invalid Message Size !")]

        Invalid_Message_Size = 20012,

        [Description("Invalid Error Code !")]

        Invalid_Error_Code = 20013,

        [Description("Invalid Exchange Timestamp !")]

        Invalid_Exchange_Timestamp = 20014,

        [Description("Invalid Product Id !")]

        Invalid_Product_Id = 20015,

        [Description("Invalid Instrument Code !")]

        Invalid_Instrument_Code = 20016,

        /// <summary>
        /// From 21001 onward, codes name individual message fields. There are gaps: 21004, 21006,
        /// 21015 and 21016 have no member, for instance.
        /// </summary>
        [Description("Invalid Order Quantity !")]

        Invalid_Order_Quantity = 21001,

        [Description("Invalid Disclosed Quantity !")]

        Invalid_Disclosed_Quantity = 21002,

        /// <summary>
        /// Invalid_Trigger_Price1 shares its subject with 513. The 1 suffix keeps the name unique,
        /// and the texts differ by the trailing " !".
        /// </summary>
        [Description("Invalid Trigger Price !")]

        Invalid_Trigger_Price1 = 21003,

        [Description("Invalid Order Type !")]

        Invalid_Order_Type1 = 21005,

        [Description("Invalid Exchange Order Number !")]

        Invalid_Exchange_Order_Number = 21007,

        [Description("Invalid Buy Or Sell !")]

        Invalid_Buy_Or_Sell = 21008,

        [Description("Invalid Order Entry Time !")]

        Invalid_Order_Entry_Time = 21009,

        [Description("Invalid Order Time !")]

        Invalid_Order_Time = 21010,

        [Description("Invalid Order Attributes !")]

        Invalid_Order_Attributes = 21011,

        [Description("Invalid Logon Id !")]

        Invalid_Logon_Id = 21012,

        /// <summary>
        /// Unlike its neighbours, this message has no trailing " !". Exact string matching on
        /// descriptions in this range therefore cannot assume that ending.
        /// </summary>
        [Description("Invalid trading Member id")]

        Invalid_trading_Member_id = 21013,

        [Description("Invalid Account !")]

        Invalid_Account = 21014,

        [Description("Invalid Clearing Member Id !")]

        Invalid_Clearing_Member_Id = 21017,

        /// <summary>
        /// The subject is the same as 1362's, with " !" added to the text. 21018 and 1362 are
        /// separate values.
        /// </summary>
        [Description("Invalid Good Till Date !")]

        Invalid_Good_Till_Date1 = 21018,

        [Description("Invalid Instrument Identifier !")]

        Invalid_Instrument_Identifier = 21019,

        /// <summary>
        /// Invalid_Instrument_Code1 = 21020 repeats the message of 20016. Casting either number
        /// gives a different member with the same text.
        /// </summary>
        [Description("Invalid Instrument Code !")]

        Invalid_Instrument_Code1 = 21020,

        [Description("Invalid Expiry Date !")]

        Invalid_Expiry_Date = 21021,

        [Description("Invalid Disclosed Quantity Remaining !")]

        Invalid_Disclosed_Quantity_Remaining = 21022,

        [Description("Invalid Pending Order Quantity !")]

        Invalid_Pending_Order_Quantity = 21023,

        [Description("Invalid Quantity Traded Today !")]

        Invalid_Quantity_Traded_Today = 21024,

        [Description("Invalid Order Price !")]

        Invalid_Order_Price = 21025,

        /// <summary>
        /// 21026 and 21031 to 21033 name client ids in several roles: current, original, old and
        /// new. The same roles recur for accounts at 21103 to 21105 and for participants at 21444
        /// to 21446.
        /// </summary>
        [Description("Invalid Client Id !")]

        Invalid_Client_Id = 21026,

        [Description("Invalid User Reference Text !")]

        Invalid_User_Reference_Text = 21027,

        [Description("Invalid Time !")]

        Invalid_Time = 21029,

        [Description("Invalid Last Updated Time !")]

        Invalid_Last_Updated_Time = 21030,

        [Description("Invalid Original Client Id !")]

        Invalid_Original_Client_Id = 21031,

        [Description("Invalid Old Client Id !")]

        Invalid_Old_Client_Id = 21032,

        [Description("Invalid New Client Id !")]

        Invalid_New_Client_Id = 21033,

        [Description("Invalid Last EX/DEx/DI Time !")]

        Invalid_Last_EX_DEx_DI_Time = 21034,

        [Description("Invalid Status !")]

        Invalid_Status = 21035,

        /// <summary>
        /// 21050 to 21053 concern logon credentials and version numbers. Only the codes are held
        /// here.
        /// </summary>
        [Description("Invalid Password !")]

        Invalid_Password = 21050,

        [Description("Invalid New Password !")]

        Invalid_New_Password = 21051,

        [Description("Invalid Major Version No !")]

        Invalid_Major_Version_No = 21052,

        [Description("Invalid Minor Version No !")]

        Invalid_Minor_Version_No = 21053,

        /// <summary>
        /// 21101 and 21102 repeat the subjects of 623 and 624. Their names end in 1.
        /// </summary>
        [Description("Invalid Trade Number !")]

        Invalid_Trade_Number1 = 21101,

        [Description("Invalid Traded Time !")]

        Invalid_Traded_Time1 = 21102,

        [Description("Invalid Original Account !")]

        Invalid_Original_Account = 21103,

        [Description("Invalid Old Account !")]

        Invalid_Old_Account = 21104,

        [Description("Invalid New Account !")]

        Invalid_New_Account = 21105,

        [Description("Invalid Initiated By !")]

        Invalid_Initiated_By = 21106,

        [Description("Invalid Initiated Time !")]

        Invalid_Initiated_Time = 21107,

        [Description("Invalid Rejection Time !")]

        Invalid_Rejection_Time = 21108,

        /// <summary>
        /// 21444 to 21446 and 21999 stand alone between larger gaps. 21999 names Reserved1, which
        /// also appears at 546 and 576 with different wording.
        /// </summary>
        [Description("Invalid Original Participant Id !")]

        Invalid_Original_Participant_Id = 21444,

        [Description("Invalid Old Participant Id !")]

        Invalid_Old_Participant_Id = 21445,

        [Description("Invalid New Participant Id !")]

        Invalid_New_Participant_Id = 21446,

        [Description("Invalid Reserved1 !")]

        Invalid_Reserved1 = 21999,

        /// <summary>
        /// 22222 to 22251 run without gaps. They are mostly refused combinations of order kind and
        /// instrument kind, with similar rules elsewhere in the 500 to 1400 range.
        /// </summary>
        [Description("Invalid Participant Id !")]

        Invalid_Participant_Id = 22222,

        [Description("Disclosed Qty Not Allowed for this order type !")]

        Disclosed_Qty_Not_Allowed_for_this_order_type = 22223,

        [Description("Market Order Not Allowed For Auction instrument !")]

        Market_Order_Not_Allowed_For_Auction_instrument = 22224,

        [Description("Stop Loss Not Allowed For Spread instrument !")]

        Stop_Loss_Not_Allowed_For_Spread_instrument = 22225,

        [Description("Stop Loss Not Allowed For Auction instrument !")]

        Stop_Loss_Not_Allowed_For_Auction_instrument = 22226,

        [Description("Stop Loss Not Allowed For IOC Order !")]

        Stop_Loss_Not_Allowed_For_IOC_Order = 22227,

        [Description("GTC Orders Not Allowed for Auction Orders !")]

        GTC_Orders_Not_Allowed_for_Auction_Orders = 22228,

        [Description("GTD Order Not Allowed For Spot instrument !")]

        GTD_Order_Not_Allowed_For_Spot_instrument = 22229,

        [Description("GTC Order Not Allowed For Spread instrument !")]

        GTC_Order_Not_Allowed_For_Spread_instrument = 22230,

        [Description("GTD Order Not Allowed For Auction instrument !")]

        GTD_Order_Not_Allowed_For_Auction_instrument = 22231,

        [Description("GTD Order Not Allowed For Spread instrument !")]

        GTD_Order_Not_Allowed_For_Spread_instrument = 22232,

        [Description("GTC Order Not Allowed For Spot instrument !")]

        GTC_Order_Not_Allowed_For_Spot_instrument = 22233,

        /// <summary>
        /// 22234 refuses changing an INST trade to Cli or Own, a subset of what 670 refuses, which
        /// also lists BBCLI and OMNI.
        /// </summary>
        [Description("Trade modification of Inst trade to Cli or Own not allowed !")]

        Trade_modification_of_Inst_trade_to_Cli_or_Own_not_allowed = 22234,

        [Description("Invalid COC Order Attributes !")]

        Invalid_COC_Order_Attributes = 22235,

        [Description("Invalid COC Instrument Definition !")]

        Invalid_COC_Instrument_Definition = 22236,

        [Description("Invalid Underlying Identifier !")]

        Invalid_Underlying_Identifier = 22237,

        [Description("GTC Order Not Allowed For Block Deal !")]

        GTC_Order_Not_Allowed_For_Block_Deal = 22238,

        [Description("GTD Order Not Allowed For Block Deal !")]

        GTD_Order_Not_Allowed_For_Block_Deal = 22239,

        /// <summary>
        /// 22240 and 22244 to 22246 concern multi-leg orders: reference number, attribute
        /// identifier, number of legs and spread price.
        /// </summary>
        [Description("Invalid Exchange Multi Leg Reference Number !")]

        Invalid_Exchange_Multi_Leg_Reference_Number = 22240,

        [Description("Invalid CP Trading Member Id !")]

        Invalid_CP_Trading_Member_Id = 22241,

        [Description("GTD Order Not Allowed For Negotiated Trade Orders !")]

        GTD_Order_Not_Allowed_For_Negotiated_Trade_Orders = 22242,

        [Description("GTC Order Not Allowed For Negotiated Trade Orders !")]

        GTC_Order_Not_Allowed_For_Negotiated_Trade_Orders = 22243,

        [Description("Invalid Multi Leg Order Attribute Identifier !")]

        Invalid_Multi_Leg_Order_Attribute_Identifier = 22244,

        [Description("Invalid Number of Legs !")]

        Invalid_Number_of_Legs = 22245,

        [Description("Invalid Spread Price !")]

        Invalid_Spread_Price = 22246,

        /// <summary>
        /// 22247 to 22250 check OMNI ids in current, original, old and new roles. 22251 refuses
        /// changing an OMNI trade to Cli, Own or INST.
        /// </summary>
        [Description("Invalid Omni ID !")]

        Invalid_Omni_ID = 22247,

        [Description("Invalid Original Omni ID !")]

        Invalid_Original_Omni_ID = 22248,

        [Description("Invalid Old Omni ID !")]

        Invalid_Old_Omni_ID = 22249,

        [Description("Invalid New Omni ID !")]

        Invalid_New_Omni_ID = 22250,

        [Description("Trade modification of OMNI Trade to Cli Or Own Or INST not allowed")]
        Trade_modification_of_OMNI_Trade_to_Cli_Or_Own_Or_INST_not_allowed = 22251,

        /// <summary>
        /// 23333 is the only code between 22251 and 24446.
        /// </summary>
        [Description("CTCL Unique id not registered with Exchange")]

        CTCL_Unique_id_not_registered_with_Exchange = 23333,

        /// <summary>
        /// 24446 and 24447 share the message "Invalid Reason Code !", and the name of 24447 ends in
        /// 1.
        /// </summary>
        [Description("Invalid Reason Code !")]

        Invalid_Reason_Code = 24446,

        [Description("Invalid Reason Code !")]

        Invalid_Reason_Code1 = 24447,

        [Description("Invalid Confirmation Time !")]

        Invalid_Confirmation_Time = 24448,

        [Description("Invalid User Reference Text !")]

        Invalid_User_Reference_Text1 = 24449,

        [Description("Invalid Acceptance Time !")]

        Invalid_Acceptance_Time = 24450,

        /// <summary>
        /// 24451 refuses good-till days on EOS orders. 514 and 515 are the general good-till-day
        /// checks.
        /// </summary>
        [Description("GoodTillDays Not Allowed For EOS Orders !")]

        GoodTillDays_Not_Allowed_For_EOS_Orders = 24451,

        [Description("Invalid Vendor Code !")]

        Invalid_Vendor_Code = 24452,

        /// <summary>
        /// 24453 to 24460 each refuse a user id for one access channel, named by abbreviations in
        /// the text that the names keep as written.
        /// </summary>
        [Description("User Id not permitted for ATF !")]

        User_Id_not_permitted_for_ATF = 24453,

        [Description("User Id not permitted for Smart Order Routing without Program Trading !")]

        User_Id_not_permitted_for_Smart_Order_Routing_without_Program_Trading = 24454,

        [Description("User Id not permitted for Smart Order Routing with Program Trading !")]

        User_Id_not_permitted_for_Smart_Order_Routing_with_Program_Trading = 24455,

        [Description("Invalid Program Trading Indicator !")]

        Invalid_Program_Trading_Indicator = 24456,

        [Description("User Id not permitted for IBT !")]

        User_Id_not_permitted_for_IBT = 24457,

        [Description("User Id not permitted for DMA !")]

        User_Id_not_permitted_for_DMA = 24458,

        [Description("User Id not permitted for WT !")]

        User_Id_not_permitted_for_WT = 24459,

        [Description("User Id not permitted for CTCL !")]

        User_Id_not_permitted_for_CTCL = 24460,

        /// <summary>
        /// 24461 and 24462 are the 24000-range checks on Ex/DEx/DI number and flag. 645 and 644
        /// cover the same subjects at lower values.
        /// </summary>
        [Description("Invalid Ex/DEx/DI number")]

        Invalid_Ex_DEx_DI_number = 24461,

        [Description("Invalid Ex/DEx/DI Flag")]

        Invalid_Ex_DEx_DI_Flag = 24462,

        /// <summary>
        /// Every number from 8001 to 8025 has a member, but they are not declared in order: 8012
        /// and 8016 to 8025 appear later, mixed in with codes from the 1000s.
        /// </summary>
        [Description("Order cancelled by The Exchange RMS")]

        Order_cancelled_by_The_Exchange_RMS = 8001,

        [Description("Order cancelled by The Exchange system")]

        Order_cancelled_by_The_Exchange_system = 8002,

        [Description("presently, trading is not allowed in this Product")]

        presently_trading_is_not_allowed_in_this_Product = 8003,

        /// <summary>
        /// 8004 and 8005 report market and system availability. 505 and 8025 give the
        /// market-not-open message at two different values.
        /// </summary>
        [Description("Market is closed !")]

        Market_is_closed = 8004,

        [Description("System is not Ready !")]

        System_is_not_Ready = 8005,

        [Description("Order not in pending state")]

        Order_not_in_pending_state = 8006,

        [Description("Order has been changed")]

        Order_has_been_changed = 8007,

        /// <summary>
        /// 8008 allows only market orders in the post-close session. 8009 and 8020 cover
        /// availability and participation in that session.
        /// </summary>
        [Description("Only Market Orders are allowed in Post Close Session!")]

        Only_Market_Orders_are_allowed_in_Post_Close_Session = 8008,

        [Description("currently System is not available for Post Close trading")]

        currently_System_is_not_available_for_Post_Close_trading = 8009,

        /// <summary>
        /// 8010 and 8011 are block deal checks in the 8000 range. 8014 and 8015 are the same pair
        /// for NT orders.
        /// </summary>
        [Description("Market Order is not allowed for OrderType Block Deal!")]

        Market_Order_is_not_allowed_for_OrderType_Block_Deal = 8010,

        [Description("Order Price is not within The defind Block deal DPR range")]

        Order_Price_is_not_within_The_defind_Block_deal_DPR_range = 8011,

        /// <summary>
        /// 8012 is skipped here and declared much later, next to 8018.
        /// </summary>
        [Description("spread Product Trade would result in Trade Price beyond The Product Price band range")]
        spread_Product_Trade_would_result_in_Trade_Price_beyond_The_Product_Price_band_range = 8013,

        [Description("Market Order is not allowed for OrderType NT!")]

        Market_Order_is_not_allowed_for_OrderType_NT = 8014,

        [Description("Order Price is not within The defined NT DPR range")]

        Order_Price_is_not_within_The_defined_NT_DPR_range = 8015,

        /// <summary>
        /// 7001 is the only code between 1519 and 8001. It covers a duplicate auction order.
        /// </summary>
        [Description("Duplicate auction Order rejected from Query Server")]

        Duplicate_auction_Order_rejected_from_Query_Server = 7001,

        /// <summary>
        /// 17001 to 17015 share the message "System Generated cancellation". Only the value or the
        /// name tells them apart, since the names differ by a trailing number on all but the first.
        /// </summary>
        [Description("System Generated cancellation")]

        System_Generated_cancellation = 17001,

        [Description("System Generated cancellation")]

        System_Generated_cancellation1 = 17002,

        [Description("System Generated cancellation")]

        System_Generated_cancellation2 = 17003,

        [Description("System Generated cancellation")]

        System_Generated_cancellation3 = 17004,

        [Description("System Generated cancellation")]

        System_Generated_cancellation4 = 17005,

        [Description("System Generated cancellation")]

        System_Generated_cancellation5 = 17006,

        [Description("System Generated cancellation")]

        System_Generated_cancellation6 = 17007,

        [Description("System Generated cancellation")]

        System_Generated_cancellation7 = 17008,

        [Description("System Generated cancellation")]

        System_Generated_cancellation8 = 17009,

        [Description("System Generated cancellation")]

        System_Generated_cancellation9 = 17010,

        [Description("System Generated cancellation")]

        System_Generated_cancellation10 = 17011,

        [Description("System Generated cancellation")]

        System_Generated_cancellation11 = 17012,

        [Description("System Generated cancellation")]

        System_Generated_cancellation12 = 17013,

        [Description("System Generated cancellation")]

        System_Generated_cancellation13 = 17014,

        [Description("System Generated cancellation")]

        System_Generated_cancellation14 = 17015,

        /// <summary>
        /// 17016 and 17017 mark system-inserted market events. 17018 and 17019 share the message
        /// "System not available".
        /// </summary>
        [Description("System Inserted Pre-open End")]

        System_Inserted_Preopen_End = 17016,

        [Description("System Inserted MarketEvent")]

        System_Inserted_MarketEvent = 17017,

        [Description("System not available")]

        System_not_available = 17018,

        /// <summary>
        /// 1389 and 1390 come after the 17000 range in the listing, but numerically they belong
        /// right after 1388.
        /// </summary>
        [Description("EOS Order not allowed for Pre open session")]
        EOS_Order_not_allowed_for_Pre_open_session = 1389,

        [Description("id Reserved for special Entity")]
        id_Reserved_for_special_Entity = 1390,

        /// <summary>
        /// 8016 and 8017 share one message, and the second name ends in 1.
        /// </summary>
        [Description("Product not allowed to participate in Normal session")]
        Product_not_allowed_to_participate_in_Normal_session = 8016,

        [Description("Product not allowed to participate in Normal session")]
        Product_not_allowed_to_participate_in_Normal_session1 = 8017,

        /// <summary>
        /// 1391 to 1403 cover a sequence check and the special pre-open session. The messages of
        /// 1392 to 1394 have a question mark before "failed", kept as written.
        /// </summary>
        [Description("RMS Violation Sequence number Mismatch!Message Will not be processed")]
        RMS_Violation_Sequence_number_Mismatch_Message_Will_not_be_processed = 1391,

        [Description("Order entry privilege ?failed, privilege not given for special pre-open product")]
        Order_entry_privilege_failed_privilege_not_given_for_special_preopen_product = 1392,

        [Description("Market order privilege ?failed, privilege not given for special pre-open product ")]
        Market_order_privilege_failed_privilege_not_given_for_special_preopen_product = 1393,

        [Description("EOS Order privilege ?failed, privilege not given for special pre-open product")]
        EOS_Order_privilege_failed_privilege_not_given_for_special_preopen_product = 1394,

        [Description("Only Pre-open Order allowed during special Pre-open session")]
        Only_Preopen_Order_allowed_during_special_Preopen_session = 1395,

        [Description("Normal market participation not allowed for special Pre-open Product")]
        Normal_market_participation_not_allowed_for_special_Preopen_Product = 1396,

        /// <summary>
        /// 1397 to 1401 concern open price updates and session closure for special pre-open
        /// products. 1399 limits the update to the buffer time.
        /// </summary>
        [Description("All special Pre-open sessions are not closed for special Pre-open Product")]
        All_special_Preopen_sessions_are_not_closed_for_special_Preopen_Product = 1397,

        [Description("All special Pre-open sessions are closed for special Pre-open profile")]
        All_special_Preopen_sessions_are_closed_for_special_Preopen_profile = 1398,

        [Description("open Price Update Only allowed in special Pre-open buffer Time")]
        open_Price_Update_Only_allowed_in_special_Preopen_buffer_Time = 1399,

        [Description("Invalid Product Profile configuration for token in open Price Update")]
        Invalid_Product_Profile_configuration_for_token_in_open_Price_Update = 1400,

        [Description("open Price Update allowed Only for products that are not allowed for special Pre-open Order Entry")]
        open_Price_Update_allowed_Only_for_products_that_are_not_allowed_for_special_Preopen_Order_Entry = 1401,

        [Description("Invalid special Pre-open state")]
        Invalid_special_Preopen_state = 1402,

        [Description("Invalid debarred Client request")]
        Invalid_debarred_Client_request = 1403,

        /// <summary>
        /// 1403 to 1419 concern SLBM orders and debarred clients, declared out of numeric order:
        /// 1403, 1405, 1407 to 1418, 1404, 1419, 1406.
        /// </summary>
        [Description("Invalid SLBM Buy/Sell Combination")]
        Invalid_SLBM_Buy_Sell_Combination = 1405,

        [Description("Lend/Borrow Order not allowed for Product")]
        Lend_Borrow_Order_not_allowed_for_Product = 1407,

        [Description("Repay Order not allowed for Product")]
        Repay_Order_not_allowed_for_Product = 1408,

        [Description("Recall Order not allowed for Product")]
        Recall_Order_not_allowed_for_Product = 1409,

        [Description("Invalid SLBM Client ID")]
        Invalid_SLBM_Client_ID = 1410,

        [Description("Invalid SLBM Order identifier")]
        Invalid_SLBM_Order_identifier = 1411,

        [Description("SLBM Client already exists")]
        SLBM_Client_already_exists = 1412,

        [Description("Invalid Client id for SLBM order")]
        Invalid_Client_id_for_SLBM_order = 1413,

        [Description("Client inactive")]
        Client_inactive = 1414,

        [Description("System not available for Recall/Repay operation")]
        System_not_available_for_Recall_Repay_operation = 1415,

        [Description("Member in Square off state")]
        Member_in_Square_off_state = 1416,

        [Description("open position does not exist")]
        open_position_does_not_exist = 1417,

        [Description("Early Pay-in positions does not exists")]
        Early_Payin_positions_does_not_exists = 1418,

        /// <summary>
        /// 1404 is declared here, after 1418, even though it falls between 1403 and 1405 by value.
        /// </summary>
        [Description("rejected as TM - Client is debarred")]
        rejected_as_TM_Client_is_debarred = 1404,

        [Description("Trade modification/split not allowed for Repay/Recall trades")]
        Trade_modification_split_not_allowed_for_Repay_Recall_trades = 1419,

        [Description("Only Regular Lot/stop loss orders allowed for SLBM Product")]
        Only_Regular_Lot_stop_loss_orders_allowed_for_SLBM_Product = 1406,

        /// <summary>
        /// 1420 to 1426: 1421 to 1424 report square-off status in pre-open for each entity, and
        /// 1425 is declared further down. 1427 to 1429 have no member.
        /// </summary>
        [Description("specified user has No Privileges for auction Enquiry")]
        specified_user_has_No_Privileges_for_auction_Enquiry = 1420,

        [Description("user is in Square-off status during Pre-open")]
        user_is_in_Squareoff_status_during_Preopen = 1421,

        [Description("trading Member is in Square-off status during Pre-open")]
        trading_Member_is_in_Squareoff_status_during_Preopen = 1422,

        [Description("Clearing Member is in Square-off status during Pre-open")]
        Clearing_Member_is_in_Squareoff_status_during_Preopen = 1423,

        [Description("INST is in Square-off status during Pre-open")]
        INST_is_in_Squareoff_status_during_Preopen = 1424,

        /// <summary>
        /// 1426 is a margin-limit rejection from the risk system. It stands apart from the
        /// voluntary square-off run that starts at 1430.
        /// </summary>
        [Description("MARGIN LIMIT exceeded,rejected by RMS")]
        MARGIN_LIMIT_exceeded_rejected_by_RMS = 1426,

        /// <summary>
        /// 1430 to 1444 are voluntary square-off parameters and rejections. 1436 to 1440 reject per
        /// entity in the order user, TM, CM, INST CM, participant.
        /// </summary>
        [Description("Invalid Voluntary Square off parameter")]
        Invalid_Voluntary_Square_off_parameter = 1430,

        [Description("cannot save market Wide open Interest")]
        cannot_save_market_Wide_open_Interest = 1431,

        [Description("Invalid ELM Lower LIMIT for Voluntary Square-off parameters")]
        Invalid_ELM_Lower_LIMIT_for_Voluntary_Squareoff_parameters = 1432,

        [Description("Invalid ELM Upper LIMIT for Voluntary Square-off parameters")]
        Invalid_ELM_Upper_LIMIT_for_Voluntary_Squareoff_parameters = 1433,

        [Description("Invalid MARGIN Lower LIMIT for Voluntary Square-off parameters")]
        Invalid_MARGIN_Lower_LIMIT_for_Voluntary_Squareoff_parameters = 1434,

        [Description("Invalid MARGIN Upper LIMIT for Voluntary Square-off parameters")]
        Invalid_MARGIN_Upper_LIMIT_for_Voluntary_Squareoff_parameters = 1435,

        [Description("request rejected, user in Voluntary Square-off mode")]
        request_rejected_user_in_Voluntary_Squareoff_mode = 1436,

        [Description("request rejected, TM in Voluntary Square-off mode")]
        request_rejected_TM_in_Voluntary_Squareoff_mode = 1437,

        [Description("request rejected, CM in Voluntary Square-off mode")]
        request_rejected_CM_in_Voluntary_Squareoff_mode = 1438,

        [Description("request rejected, INST CM in Voluntary Square-off mode")]
        request_rejected_INST_CM_in_Voluntary_Squareoff_mode = 1439,

        [Description("request rejected, Participant in Voluntary Square-off mode")]
        request_rejected_Participant_in_Voluntary_Squareoff_mode = 1440,

        /// <summary>
        /// 1441 to 1444 refuse trade modification and split to INST while the CM or TM is in
        /// voluntary square-off mode.
        /// </summary>
        [Description("Trade modification to INST not allowed, CM in Voluntary Squareoff mode")]
        Trade_modification_to_INST_not_allowed_CM_in_Voluntary_Squareoff_mode = 1441,

        [Description("Trade modification to INST not allowed, TM in Voluntary Squareoff mode")]
        Trade_modification_to_INST_not_allowed_TM_in_Voluntary_Squareoff_mode = 1442,

        [Description("Trade split to INST not allowed, CM in Voluntary Squareoff mode")]
        Trade_split_to_INST_not_allowed_CM_in_Voluntary_Squareoff_mode = 1443,

        [Description("Trade split to INST not allowed, TM in Voluntary Squareoff mode")]
        Trade_split_to_INST_not_allowed_TM_in_Voluntary_Squareoff_mode = 1444,

        /// <summary>
        /// 1283 is declared here, far from its neighbours 1282 and 1284.
        /// </summary>
        [Description("Pre open Session Order not allowed for The Product")]
        Pre_open_Session_Order_not_allowed_for_The_Product = 1283,

        [Description("Product is in Square-off basket during Pre-open")]
        Product_is_in_Squareoff_basket_during_Preopen = 1425,

        /// <summary>
        /// 8012 comes back into the listing here, between 1425 and 8018.
        /// </summary>
        [Description("Product does not Exists")]
        Product_does_not_Exists = 8012,

        [Description("Order Price Out of Modified DPR")]
        Order_Price_Out_of_Modified_DPR = 8018,

        /// <summary>
        /// 1445 refuses DQ orders in PostClose. 1446 to 1448 have no member.
        /// </summary>
        [Description("DQ Order not allowed in PostClose Session")]
        DQ_Order_not_allowed_in_PostClose_Session = 1445,

        [Description("products not Traded in other sessions are not allowed to participate in Post Close Session")]
        products_not_Traded_in_other_sessions_are_not_allowed_to_participate_in_Post_Close_Session = 8020,

        /// <summary>
        /// 1313 is the last of the 1283 to 1313 range to be declared, well after 1388.
        /// </summary>
        [Description("Disclosed quantity not allowed for Pre-open Order")]
        Disclosed_quantity_not_allowed_for_Preopen_Order = 1313,

        /// <summary>
        /// 1449 to 1452 concern limits on pending orders, overall and per slot.
        /// </summary>
        [Description("pending orders value exceeded")]
        pending_orders_value_exceeded = 1449,

        [Description("Invalid pending orders LIMIT")]

        Invalid_pending_orders_LIMIT = 1450,

        [Description("pending orders value Per Slot exceeded")]
        pending_orders_value_Per_Slot_exceeded = 1451,

        [Description("Invalid pending orders LIMIT Per Slot")]

        Invalid_pending_orders_LIMIT_Per_Slot = 1452,

        /// <summary>
        /// "Invalid Strategy id" appears twice, as 24463 here and as 1453 just below. The two share
        /// a message and differ by value and by the 1 suffix.
        /// </summary>
        [Description("Invalid Strategy id")]

        Invalid_Strategy_id = 24463,

        [Description("Invalid Strategy id")]

        Invalid_Strategy_id1 = 1453,

        /// <summary>
        /// 1454 concerns the market protection percentage. It names no order field from the earlier
        /// ranges.
        /// </summary>
        [Description("Invalid market protection percentage")]

        Invalid_market_protection_percentage = 1454,

        /// <summary>
        /// 1455 to 1462 are daily buy and sell limits for a user by instrument kind, as
        /// buy-then-sell pairs for SPOT, future, auction and option. Example: option sell is 1462,
        /// the second of the last pair.
        /// </summary>
        [Description("SPOT Buy daily LIMIT exceeded for user")]
        SPOT_Buy_daily_LIMIT_exceeded_for_user = 1455,

        [Description("SPOT Sell daily LIMIT exceeded for user")]
        SPOT_Sell_daily_LIMIT_exceeded_for_user = 1456,

        [Description("Future Buy daily LIMIT exceeded for user")]
        Future_Buy_daily_LIMIT_exceeded_for_user = 1457,

        [Description("Future Sell daily LIMIT exceeded for user")]
        Future_Sell_daily_LIMIT_exceeded_for_user = 1458,

        [Description("auction Buy daily LIMIT exceeded for user")]
        auction_Buy_daily_LIMIT_exceeded_for_user = 1459,

        [Description("auction Sell daily LIMIT exceeded for user")]
        auction_Sell_daily_LIMIT_exceeded_for_user = 1460,

        [Description("option Buy daily LIMIT exceeded for user")]
        option_Buy_daily_LIMIT_exceeded_for_user = 1461,

        [Description("option Sell daily LIMIT exceeded for user")]
        option_Sell_daily_LIMIT_exceeded_for_user = 1462,

        /// <summary>
        /// 17019 repeats the message of 17018, and its name ends in 1.
        /// </summary>
        [Description("System not available")]
        System_not_available1 = 17019,

        /// <summary>
        /// 1463 to 1486 concern index order entry. 1465 to 1474 refuse terms and combinations, 1475
        /// to 1478 sessions and dealer state, 1479 and 1480 index value bounds, and 1481 to 1486
        /// privileges per entity.
        /// </summary>
        [Description("Multi-mat privilege of Index Order Entry is not given to mat")]
        Multimat_privilege_of_Index_Order_Entry_is_not_given_to_mat = 1463,

        [Description("Entity is either in Suspended sq-off Or sq-off")]
        Entity_is_either_in_Suspended_sqoff_Or_sqoff = 1464,

        [Description("Only Reg Lot allowed for Index Order Entry")]
        Only_Reg_Lot_allowed_for_Index_Order_Entry = 1465,

        [Description("Invalid Order terms Traded for Index Order Entry")]

        Invalid_Order_terms_Traded_for_Index_Order_Entry = 1466,

        [Description("Invalid Order terms Modified for Index Order Entry")]

        Invalid_Order_terms_Modified_for_Index_Order_Entry = 1467,

        [Description("Invalid Order terms FOK for Index Order Entry")]

        Invalid_Order_terms_FOK_for_Index_Order_Entry = 1468,

        [Description("Invalid Order terms SL for Index Order Entry")]

        Invalid_Order_terms_SL_for_Index_Order_Entry = 1469,

        [Description("Only market Order allowed for Index Order Entry")]
        Only_market_Order_allowed_for_Index_Order_Entry = 1470,

        [Description("Invalid IOC combination for Index Order Entry")]

        Invalid_IOC_combination_for_Index_Order_Entry = 1471,

        [Description("Invalid day combination for Index Order Entry")]

        Invalid_day_combination_for_Index_Order_Entry = 1472,

        [Description("Invalid EOS combination for Index Order Entry")]

        Invalid_EOS_combination_for_Index_Order_Entry = 1473,

        [Description("account Code Update for Index Order Entry")]

        account_Code_Update_for_Index_Order_Entry = 1474,

        [Description("Index Order Entry not allowed in Pre-open Session")]
        Index_Order_Entry_not_allowed_in_Preopen_Session = 1475,

        [Description("Index Order Entry not allowed in special Pre-open Session")]
        Index_Order_Entry_not_allowed_in_special_Preopen_Session = 1476,

        [Description("Dealer is not active for Index Order Entry")]
        Dealer_is_not_active_for_Index_Order_Entry = 1477,

        [Description("Index Order Entry not allowed in Post Close Session")]
        Index_Order_Entry_not_allowed_in_Post_Close_Session = 1478,

        /// <summary>
        /// 1479 and 1480 bound the index value from below and from above. Both texts name an index
        /// scrip.
        /// </summary>
        [Description("Index value is below minimum allowed value for Index Scrip")]

        Index_value_is_below_minimum_allowed_value_for_Index_Scrip = 1479,

        [Description("Index value is beyond maximum allowed value for Index Scrip")]

        Index_value_is_beyond_maximum_allowed_value_for_Index_Scrip = 1480,

        /// <summary>
        /// 1481 names the validity privilege, while 1482 to 1486 name the order privilege. Each
        /// message has a question mark after "Failed".
        /// </summary>
        [Description("validity Privileges Failed? Index Order not allowed, privilege not given for Any user, request rejected")]
        validity_Privileges_Failed_Index_Order_not_allowed_privilege_not_given_for_Any_user_request_rejected = 1481,

        [Description("Order Privileges Failed? Index Order not allowed, privilege not given for user, request rejected")]
        Order_Privileges_Failed_Index_Order_not_allowed_privilege_not_given_for_user_request_rejected = 1482,

        [Description("Order Privileges Failed? Index Order not allowed, privilege not given for CM, request rejected")]
        Order_Privileges_Failed_Index_Order_not_allowed_privilege_not_given_for_CM_request_rejected = 1483,

        [Description("Order Privileges Failed? Index Order not allowed, privilege not given for TM, request rejected")]
        Order_Privileges_Failed_Index_Order_not_allowed_privilege_not_given_for_TM_request_rejected = 1484,

        [Description("Order Privileges Failed? Index Order not allowed, privilege not given for INST, request rejected")]
        Order_Privileges_Failed_Index_Order_not_allowed_privilege_not_given_for_INST_request_rejected = 1485,

        [Description("Order Privileges Failed? Index Order not allowed, privilege not given for INST CM, request rejected")]
        Order_Privileges_Failed_Index_Order_not_allowed_privilege_not_given_for_INST_CM_request_rejected = 1486,

        /// <summary>
        /// 8021 reports an invalid order quantity in the 8000 range. 510 and 21001 cover quantity
        /// at lower and higher values.
        /// </summary>
        [Description("Invalid Order quantity")]

        Invalid_Order_quantity = 8021,

        /// <summary>
        /// 1487 to 1491 concern a limited physical market. 1488 and 1491 are declared after 1493.
        /// </summary>
        [Description("market Order not allowed for Limited Physical Market")]
        market_Order_not_allowed_for_Limited_Physical_Market = 1487,

        [Description("Only Regulat Lot Order allowed for Limited Physical Market")]
        Only_Regulat_Lot_Order_allowed_for_Limited_Physical_Market = 1489,

        [Description("Post Close Order not allowed for Limited Physical Market")]
        Post_Close_Order_not_allowed_for_Limited_Physical_Market = 1490,

        /// <summary>
        /// 1492 and 1493 end the index-entry rules with order value and the square-off basket case.
        /// </summary>
        [Description("Invalid Order value for Index Order Entry")]

        Invalid_Order_value_for_Index_Order_Entry = 1492,

        [Description("Contract is in Square off basket,? Index Order not allowed")]
        Contract_is_in_Square_off_basket_Index_Order_not_allowed = 1493,

        [Description("SpreadIOC/combination Order not allowed for Limited Physical Market")]
        SpreadIOC_combination_Order_not_allowed_for_Limited_Physical_Market = 1491,

        [Description("Disclose Qty Order not allowed for Limited Physical Market")]
        Disclose_Qty_Order_not_allowed_for_Limited_Physical_Market = 1488,

        /// <summary>
        /// 1494 to 1497 refuse trade modification or split for BBCLI, by token and by trading
        /// member.
        /// </summary>
        [Description("Trade modification for BBCLI not allowed in token")]
        Trade_modification_for_BBCLI_not_allowed_in_token = 1494,

        [Description("Trade modification for BBCLI not allowed for TM")]
        Trade_modification_for_BBCLI_not_allowed_for_TM = 1495,

        [Description("Trade split for BBCLI not allowed in token")]
        Trade_split_for_BBCLI_not_allowed_in_token = 1496,

        [Description("Trade split for BBCLI not allowed for TM")]
        Trade_split_for_BBCLI_not_allowed_for_TM = 1497,

        /// <summary>
        /// 891 to 893 appear here, filling the gap between 890 and 894. 891 repeats 679's message,
        /// and 892 and 893 extend it to member and clearing member.
        /// </summary>
        [Description("Square off Order not allowed as user is in sq-off mode and Product is in T2T")]
        Square_off_Order_not_allowed_as_user_is_in_sqoff_mode_and_Product_is_in_T2T = 891,

        [Description("Square off Order not allowed as Member is in sq-off mode and Product is in T2T")]
        Square_off_Order_not_allowed_as_Member_is_in_sqoff_mode_and_Product_is_in_T2T = 892,

        [Description("Square off Order not allowed as Clearing Member is in sq-off mode and Product is in T2T")]
        Square_off_Order_not_allowed_as_Clearing_Member_is_in_sqoff_mode_and_Product_is_in_T2T = 893,

        /// <summary>
        /// 1498 to 1501 allow only IOC orders for each entity in voluntary square-off. The double
        /// spaces before "allowed" are kept.
        /// </summary>
        [Description("request rejected, user in Voluntary Square-off mode, Only IOC Order  allowed")]
        request_rejected_user_in_Voluntary_Squareoff_mode_Only_IOC_Order_allowed = 1498,

        [Description("request rejected, TM in Voluntary Square-off mode, Only IOC Order  allowed")]
        request_rejected_TM_in_Voluntary_Squareoff_mode_Only_IOC_Order_allowed = 1499,

        [Description("request rejected, CM in Voluntary Square-off mode, Only IOC Order  allowed")]
        request_rejected_CM_in_Voluntary_Squareoff_mode_Only_IOC_Order_allowed = 1500,

        [Description("request rejected, Participant in Voluntary Square-off mode, Only IOC Order  allowed")]
        request_rejected_Participant_in_Voluntary_Squareoff_mode_Only_IOC_Order_allowed = 1501,

        /// <summary>
        /// 1502 to 1507 concern trading member validity, UCC registration and scrip baskets. The
        /// messages of 1503 and 1504 keep their parentheses and colon exactly.
        /// </summary>
        [Description("TM Invalid")]

        TM_Invalid = 1502,

        [Description("Add UCC failed (possible :  already added)")]

        Add_UCC_failed_possible_already_added = 1503,

        [Description("Add UCC failed (possible :  already removed)")]

        Add_UCC_failed_possible_already_removed = 1504,

        [Description("Invalid operation for UCC")]

        Invalid_operation_for_UCC = 1505,

        [Description("Client not registered")]

        Client_not_registered = 1506,

        [Description("Update Scrip basket failed")]

        Update_Scrip_basket_failed = 1507,

        /// <summary>
        /// 8019 and 8022 are cancellations for debarred and unregistered clients. They are the
        /// 8000-range counterparts of the rejections 1404 and 1506.
        /// </summary>
        [Description("cancelled as TM - Client is debarred")]
        cancelled_as_TM_Client_is_debarred = 8019,

        [Description("cancelled as TM - Client is not registered")]
        cancelled_as_TM_Client_is_not_registered = 8022,

        /// <summary>
        /// 1508 to 1512 refuse spread product orders for each entity in voluntary square-off, in
        /// the same entity order as 1436 to 1440.
        /// </summary>
        [Description("spread Product Order not allowed as user in Voluntary Square-off mode")]
        spread_Product_Order_not_allowed_as_user_in_Voluntary_Squareoff_mode = 1508,

        [Description("spread Product Order not allowed as TM in Voluntary Square-off mode")]
        spread_Product_Order_not_allowed_as_TM_in_Voluntary_Squareoff_mode = 1509,

        [Description("spread Product Order not allowed as CM in Voluntary Square-off mode")]
        spread_Product_Order_not_allowed_as_CM_in_Voluntary_Squareoff_mode = 1510,

        [Description("spread Product Order not allowed as INST CM in Voluntary Square-off mode")]
        spread_Product_Order_not_allowed_as_INST_CM_in_Voluntary_Squareoff_mode = 1511,

        [Description("spread Product Order not allowed as Participant in Voluntary Square-off mode")]
        spread_Product_Order_not_allowed_as_Participant_in_Voluntary_Squareoff_mode = 1512,

        /// <summary>
        /// 1513 and 1514 refuse stop loss for auction and spread instruments. 22226 and 22225 state
        /// the same rule in the 22000 range.
        /// </summary>
        [Description("stop loss not allowed for auction Instrument")]
        stop_loss_not_allowed_for_auction_Instrument = 1513,

        [Description("stop loss not allowed for spread Instrument")]
        stop_loss_not_allowed_for_spread_Instrument = 1514,

        /// <summary>
        /// 1515 to 1518 relate to updates of the previous closing price. 1516 and 1517 share a
        /// message.
        /// </summary>
        [Description("Invalid previous closing Price")]

        Invalid_previous_closing_Price = 1515,

        [Description("not a Normal Session contract")]

        not_a_Normal_Session_contract = 1516,

        [Description("not a Normal Session contract")]

        not_a_Normal_Session_contract1 = 1517,

        [Description("previous Close Price Update already in process")]

        previous_Close_Price_Update_already_in_process = 1518,

        /// <summary>
        /// 1519 is the highest code below 7001. The name spells "prepen" where the message says
        /// "pre-open", so references must use the declared spelling.
        /// </summary>
        [Description("DAY Order privilege ?failed, privilege not given for special pre-open product")]
        DAY_Order_privilege_failed_privilege_not_given_for_special_prepen_product = 1519,

        /// <summary>
        /// 8023 and 8024 concern a halt for an index circuit breaker and the batch cancellation
        /// that goes with it.
        /// </summary>
        [Description("trading Halted due to breach of Index Circuit Breaker")]
        trading_Halted_due_to_breach_of_Index_Circuit_Breaker = 8023,

        [Description("BATCH cancellation Order cancelled by The Exchange due to ICB Halt")]
        BATCH_cancellation_Order_cancelled_by_The_Exchange_due_to_ICB_Halt = 8024,

        /// <summary>
        /// This is the last declared member and the highest value in the 8000 range. Its message
        /// matches that of 505, so the same text maps to two values.
        /// </summary>
        [Description("The market is currently not open for trading")]
        The_market_is_currently_not_open_for_trading1 = 8025,



    }
}
