/*
 * Holds market watch grid display and behaviour settings as plain auto-properties, with no logic,
 * validation or defaults beyond the language's own zero, false and null values.
 */
namespace OrionLiteApi
{
    /// <summary>
    /// With no access modifier this top-level class is internal, so only code in the same assembly
    /// can create or read it.
    /// </summary>
    class ConfigMarketWatchSettings
    {
        #region properties
        public bool ShowGridLines_MW { get; set; }
        public bool Show1000Seperator_MW { get; set; }
        public bool ColorSettings_MW { get; set; }
        public int GridFontSize { get; set; }
        /// <summary>
        /// Each color is kept as a plain int with no range check, so any assigned value is stored
        /// unchanged.
        /// </summary>
        public int Color_PriceFall { get; set; }
        public int Color_PriceRise { get; set; }
        public int Color_RapidPriceFall { get; set; }
        public int Color_RapidPriceRise { get; set; }
        public int Color_QtyRise { get; set; }
        public int Color_QtyFall { get; set; }
        public int Color_IndexRise { get; set; }
        public int Color_IndexFall { get; set; }
        public int Color_NetChangeRise { get; set; }
        public int Color_NetChangeFall { get; set; }
        public int Color_AlternateEvenForeColor { get; set; }
        public int Color_AlternateEvenBackColor { get; set; }
        public int Color_AlternateOddForeColor { get; set; }
        public int Color_AlternateOddBackColor { get; set; }
        public int Color_LTPRise { get; set; }
        public int Color_LTPFall { get; set; }
        public int Color_TouchLineForeColor { get; set; }
        public int Color_TouchLineBackground { get; set; }
        public int Color_SelectedRowForeColor { get; set; }
        public int Color_SelectedRowBackColor { get; set; }
        public int Color_GridLineBackColor { get; set; }
        public bool boolColorDefault {get; set;}

        public double RapidPricePercentage { get; set; }
        /// <summary>
        /// Nothing here makes the two double-click flags exclusive, so both can be true at once.
        /// </summary>
        public bool boolDbClickOpenChart { get; set; }
        public bool boolDbClickOpenMktDepth { get; set; }

        public bool boolHelperLog { get; set; }

        /// <summary>
        /// Unlike the value-type properties, Font stays null until assigned.
        /// </summary>
        public string Font { get; set; }



        #endregion

        /// <summary>
        /// The empty constructor leaves every flag false, every int 0, RapidPricePercentage 0.0 and
        /// Font null.
        /// </summary>
        public ConfigMarketWatchSettings()
        {
        }
    }
}
