/*
 * Shared constants for source tags, version numbers, exchange codes and haircut indexes, plus an
 * error-code enum whose member carries display text. Count constants sit before the runs of index
 * constants they size.
 */
namespace APILibrary
{
    /// <summary>
    /// The Description text is only reachable by reflecting on DescriptionAttribute; calling
    /// ToString on the value gives just the member name.
    /// </summary>
    public enum tyeBSECOErrorCodes
    {
        [System.ComponentModel.Description("No slot Free")]
        ErrorCodes_SlotNotFree = 804,

    }

    /// <summary>
    /// These are const values, so they are copied into calling assemblies at build time, and
    /// changing one here needs those assemblies rebuilt.
    /// </summary>
    public static class clsAPIConstants
    {
        public const char SourceRiskUpdaterTool = 'R';
        public const char SourceExe             = 'E';

        public const string VersionCaption = "1.10 P11";

        public const int VersionNo    = 38;
        public const int ApiVersionNo = 38;

        /// <summary>
        /// The codes below run from 0 to 11, so an array of this length indexed by exchange code
        /// has exactly one slot per exchange.
        /// </summary>
        public const int TotalNumberOfExchanges = 12;

        public const int ExchangeCodeNSE     = 0;
        public const int ExchangeCodeBSE     = 1;
        public const int ExchangeCodeNSEFO   = 2;
        public const int ExchangeCodeNSECD   = 3;
        public const int ExchangeCodeMCXSXCD = 4;
        public const int ExchangeCodeNCDEX   = 5;
        public const int ExchangeCodeMCX     = 6;
        public const int ExchangeCodeNSECO   = 7;
        public const int ExchangeCodeBSECO   = 8;
        public const int ExchangeCodeBSEFO   = 9;
        public const int ExchangeCodeBSECD   = 10;
        public const int ExchangeCodeNSESLB  = 11;

        /// <summary>
        /// The product haircut indexes below run from 0 to 6, matching this count of 7.
        /// </summary>
        public const int NoOfProductsForHairCut = 7;
        public const int NoOfHoldingType        = 8;

        public const int IntradayHaircut  = 0;
        public const int DeliveryHaircut  = 1;
        public const int FOHaircut        = 2;
        public const int CurrencyHaircut  = 3;
        public const int CFSHaircut       = 4;
        public const int MtfHaircut       = 5;
        public const int ExchHaircut      = 6;

        /// <summary>
        /// The holding indexes below run from 0 to 7, which matches NoOfHoldingType of 8. This
        /// value of 4 spans only 0 to 3, that is OSHaircut through POAHaircut.
        /// </summary>
        public const int NoOfTypesOfHolding = 4;

        public const int OSHaircut         = 0;
        public const int DebitHaircut      = 1;
        public const int CollateralHaircut = 2;
        public const int POAHaircut        = 3;
        public const int MTFDebitHaircut   = 4;
        public const int MTFOSHaircut      = 5;
        public const int BTSTHaircut       = 6;
        public const int NBFCHaircut       = 7;
    }
}
