/*
 * Holds public fields for a date and index range, an accept flag, and high and low floats.
 */
namespace HelperUtility
{
    public class MelnonexHLV
    {
        public double startdate;
        public double enddate;
        public int startindex;
        public int endindex;
        public bool AcceptResult;
        public float highValue;
        public float LowValue;
    }
}
