namespace APILibrary
{
    /// <summary>
    /// Error codes of the MCX cash segment (exchange 6 in Utils.GetErrortext). No code list for
    /// this segment is part of the sources, so each code reads as its number.
    /// </summary>
    public enum tyeMCXErrorCodes
    {
    }
}
