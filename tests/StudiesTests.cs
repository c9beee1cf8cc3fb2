using System;
using System.Linq;
using System.Windows.Forms;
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

        [Fact]
        public void StudiesOverTooFewBarsOrFlatInputGiveZeros()
        {
            float[] highs = { 10, 11, 12 };
            float[] lows = { 9, 10, 11 };
            // An ADX over as many bars as its period (3) has no smoothed bar yet.
            float[][] adx = Studies.CalculateADX(3, highs, lows, highs);
            Assert.All(adx, line => Assert.Equal(new float[3], line));
            // RAVI of simple averages over 4 and 5 bars, on 3 bars; and over 1 and 2 bars of a
            // line that is zero throughout (neither average has a value).
            Assert.Equal(new float[3], Studies.CalculateRavi(4, 0, 5, 0, highs));
            Assert.Equal(new float[3], Studies.CalculateRavi(1, 0, 2, 0, new float[3]));
            // Cutler's RSI over 2 bars: no gain and no loss until the last bar's gain of 2 (up
            // average 1, down average 0) gives 100.
            Assert.Equal(new float[] { 0, 0, 0, 100 }, Studies.CalculateRSICutler(2, new float[] { 10, 10, 10, 12 }));
        }

        [Fact]
        public void TheStudyDialogGivesTheVolumeIndicesTheirPriceInput()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(2885);
                bool input = false;
                Exception error = null;
                ChartSession.WhenShown<StudyManager>(manager =>
                {
                    ChartSession.WhenShown<StudySelection>(dialog =>
                    {
                        error = Record.Exception(() =>
                        {
                            DataGridView names = ChartSession.Find<DataGridView>(dialog, "StudyNames");
                            ChartSession.ClickCell(names, 0, names.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "Negative Volume Index").Index);
                            dialog.tabControlStudySel.SelectedIndex = 1;
                            input = dialog.InputPanel.Input1.Visible;
                        });
                        dialog.Close();
                    });
                    ChartSession.Find<Button>(manager, "btnAdd").PerformClick();
                    manager.Close();
                });
                ChartSession.MenuItem(chart, "ChartMenuItem05").PerformClick();
                Assert.Null(error);
                Assert.True(input, "the price input");
            }
        }
    }
}
