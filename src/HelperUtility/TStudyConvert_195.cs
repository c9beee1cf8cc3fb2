namespace HelperUtility
{
    /// <summary>
    /// The versions of the study record layout a chart file can hold (S_ plus the version key).
    /// </summary>
    internal enum TstudyCategory
    {
        S_180 = 180,
        S_190 = 190,
        S_195 = 195
    }

    /// <summary>
    /// Reads a study record saved in the 195 layout, which is the current TStudyDefinitionRecord.
    /// </summary>
    class TStudyConvert_195
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual TStudyDefinitionRecord ConvertToCurrentStudy(byte[] ByttoDecode)
        {
            return ByttoDecode.ToStructure<TStudyDefinitionRecord>();
        }
    }
}
