/*
 * Gives each writable record kind its own bit, from 0x1 to 0x400, so rights combine with bitwise
 * OR and are tested with AND; for example, MemberRights | TradeRights gives 0x11.
 */
namespace APILibrary
{
    public static class DBWriterRule
    {
        public const int MemberRights = 0x00000001;
        public const int InstrumentRights = 0x00000002;
        public const int MemberInstrumentRights = 0x00000004;
        public const int OrderRights = 0x00000008;
        public const int TradeRights = 0x00000010;
        public const int MembersymbolRight = 0x00000020;
        public const int MemberDPHoldingRight = 0x00000040;
        public const int SpanExposurePercentRight = 0x00000080;
        public const int ProductConversionRight = 0x00000100;
        public const int M2MUpdateRight = 0x00000200;
        public const int IndexRight = 0x00000400;
    }
}
