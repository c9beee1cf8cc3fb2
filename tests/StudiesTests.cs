using System.Linq;
using HelperUtility;
using Xunit;

namespace Tests
{
    /// <summary>The study calculations (HelperUtility.Studies) and the study dialog's defaults.</summary>
    public class StudiesTests
    {
        [Fact]
        public void HeikinAshiTakesTheBarsOwnOpenIntoItsCloseAndLeavesTheInputAsGiven()
        {
            // Bars open, high, low, close 10, 12, 9, 11 and 11, 14, 10, 13: the second bar's
            // Heikin-Ashi open is (10 + 11) / 2 = 10.5, its close (11 + 14 + 10 + 13) / 4 = 12.
            float[][] prices = { new float[] { 10, 11 }, new float[] { 12, 14 }, new float[] { 9, 10 }, new float[] { 11, 13 } };
            float[][] ha = Studies.CalculateHeikinAshi(prices);
            Assert.Equal(new[] { 10.5f, 14, 10, 12 }, ha.Select(line => line[1]));
            Assert.Equal(new float[] { 10, 11 }, prices[0]);
        }
    }
}
