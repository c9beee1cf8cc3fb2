namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// How a DataRepeater places its items: one below the other (header on the left edge of each
    /// item), or side by side (header on the top edge).
    /// </summary>
    public enum DataRepeaterLayoutStyles
    {
        Vertical,
        Horizontal
    }
}
