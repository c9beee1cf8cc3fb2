/*
 * Holds order-form configuration as a settable property bag of quantity and value caps, display
 * toggles, and focus and folder strings; it has no methods, so any loading, saving or enforcement
 * happens in code that reads these properties.
 */
using System.ComponentModel;

namespace OrionLiteApi
{
    class ConfigOrderFormSetings
    {

        /// <summary>
        /// DefaultValue from System.ComponentModel is metadata only and sets no initial value, so
        /// each property starts at its type default (false, 0, null) unless a serializer or
        /// designer consults the attribute.
        /// </summary>
        [DefaultValue(false)]
        public bool ConfigIsSet { get; set; }
        [DefaultValue(0)]
        public long intMaxOrderQty { get; set; }
        /// <summary>
        /// Unlike its neighbours this cap carries no DefaultValue, so it starts at 0.0.
        /// </summary>
        public double dMaxOrderValue { get; set; }
        [DefaultValue(false)]
        public bool boolRetainLot { get; set; }
        [DefaultValue(false)]
        public bool boolRequestMessage { get; set; }
        [DefaultValue(false)]
        public bool boolBeepMessageOnTrade { get; set; }
        [DefaultValue(false)]
        public bool boolShowT2TAlert { get; set; }
        /// <summary>
        /// A new instance holds null here, not the empty string the attribute names.
        /// </summary>
        [DefaultValue("")]
        public string BranchPrefix { get; set; }
        [DefaultValue(false)]
        public bool boolShow1000Seperator { get; set; }
        [DefaultValue(false)]
        public bool boolMappedConfirmation { get; set; }
        [DefaultValue("")]
        public string FocusOnControl { get; set; }
        [DefaultValue(false)]
        public bool boolRetainClientCode { get; set; }
        [DefaultValue(false)]
        public bool boolAwacsCloseOnEscape { get; set; }

        [DefaultValue(false)]
        public bool boolDayNetPositionAll { get; set; }

        [DefaultValue(false)]
        public bool boolAutoSaveTradeFile { get; set; }


        [DefaultValue(false)]
        public bool boolFocusToPriceFromQuantity { get; set; }

        [DefaultValue("")]
        public string AutoSaveTradeFolder { get; set; }


        [DefaultValue(false)]
        public bool boolMyTransactionOnly { get; set; }
        /// <summary>
        /// These three are marked true, but a plain new instance still reads false until something
        /// applies the attribute or assigns them.
        /// </summary>
        [DefaultValue(true)]
        public bool boolShowStoplossOrderPopup { get; set; }
        [DefaultValue(true)]
        public bool boolApplyScripFilter { get; set; }
        [DefaultValue(true)]
        public bool boolScripFilterSearchType { get; set; }

        [DefaultValue("")]
        public string ReportColor { get; set; }

        [DefaultValue(false)]
        public bool boolUpdateLTP { get; set; }

    }
}
