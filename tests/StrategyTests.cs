using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HelperUtility;
using RpnParser;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The strategy windows as the Terminal's Windows menu opens them on the hub (StrategyClient):
    /// the back-tester, the trade-guide signal tracker, the event, condition and shifting trackers.
    /// The client's numbered texts are tokens here (no setting names them), so a condition names
    /// a quote field or function by the token its id gives.
    /// </summary>
    public class StrategyTests
    {
        private static string T(int id)
        {
            return StringResources.Strings.KX0HrYNeb(id);
        }

        [Fact]
        public void ConditionTrackerListsTheGroupsScripsWhoseTickMeetsTheTypedCondition()
        {
            using (var client = new StrategyClient())
            {
                var tracker = client.Open<Condition_Tracker>("Con&dition Tracker");
                Assert.True(tracker.Visible);
                // The group the picker hands back; the text masters carry no index groups, so the
                // test gives the cash segment one holding RELIANCE.
                int reliance = client.Hub.ExchData[0].LocateScripByCode(2885);
                client.Hub.ExchData[0].GroupWiseMS = new[] { new TMarketSummaryForGroupsRec { GroupName = "GROUP", GroupIndexCode = 26000, ExPos = 0, ScPos = new[] { reliance } } };
                StrategyClient.Call(tracker, "getdata", 'N', "26000", "GROUP", true);
                // not(max(2600, last price) / last price): 1 (a match) while the price is under 2600;
                // only exactly 1 counts as true.
                ((TextBox)StrategyClient.Get(tracker, "txtCondition")).Text = "!(" + T(48302) + "(2600," + T(47692) + ")/" + T(47692) + ")";
                ((CheckBox)StrategyClient.Get(tracker, "chkConditions")).Checked = true;
                var validate = (CheckBox)StrategyClient.Get(tracker, "chkValidate");
                validate.Checked = true;
                StrategyClient.Call(tracker, "chkValidate_Click", validate, EventArgs.Empty);
                Assert.True(validate.Checked);
                var grid = (DataGridView)StrategyClient.Get(tracker, "ASGTickQuery");

                client.Trade('N', 2885, new DateTime(2024, 6, 14, 9, 15, 38), 2554.35f, 120, 120);
                Assert.True(StrategyClient.WaitFor(() => grid.Rows.Count == 1));
                Assert.Equal(2885, grid.Rows[0].Cells[1].Value);
                Assert.Equal(2554.35f, grid.Rows[0].Cells[4].Value);

                // At 2650 the condition gives 0: no row; TCS is outside the group.
                client.Trade('N', 2885, new DateTime(2024, 6, 14, 9, 16, 0), 2650f, 100, 220);
                client.Trade('N', 11536, new DateTime(2024, 6, 14, 9, 16, 5), 4128.25f, 100, 100);
                StrategyClient.Pump(200);
                Assert.Equal(1, grid.Rows.Count);
            }
        }

        [Theory]
        [InlineData("max(7, 3)", 7)]
        [InlineData("2 ^ 3 + 1", 9)]
        [InlineData("!0", 1)]
        [InlineData("!1", 0)]
        public void ConditionTrackerEvaluatesFunctionsPowersAndNegation(string condition, double value)
        {
            using (var client = new StrategyClient())
            {
                var tracker = client.Open<Condition_Tracker>("Con&dition Tracker");
                string text = condition.Replace("max", T(48302));
                List<RpnElement> rpn = Parser.ParseExpression(new MathParser(), text);
                var result = (RpnOperand)StrategyClient.Call(tracker, "Evaluate", rpn);
                Assert.Equal(value, result.NumValue);
            }
        }

        [Fact]
        public void TrackerLoadsAPlannerFileSavedInTheOlderLayout()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tgs-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            BroadCastConverterObj.SettingPath = folder;
            CoreTestSetup.Ensure();
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                var bcast = new BroadCastConverterObj { LoggedinUser = "client" };
                using (var tracker = new TradeGuideSignalTracker(bcast))
                {
                    string path = (string)typeof(TradeGuideSignalTracker).GetField("filePath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tracker);
                    // Two bare records of the layout before the version marker (no custom stop-loss).
                    using (var file = new FileStream(path, FileMode.Create))
                    {
                        foreach (int code in new[] { 22, 1594 })
                        {
                            var old = new SaveTGSClientStockSelection_ver190
                            {
                                Exch = 'N', ScripCode = code, ClientCodeLen = 6, ClientCode = "CLIENT".PadRight(20).ToCharArray(),
                                SegmentLen = 4, Segment = "CASH".PadRight(20).ToCharArray(), StrategyType = 65, CashAmt = 50000,
                                FutureLots = 2, ExecutionType = 1, Target = 3.5, TargetHitFlag = 'Y', TargetSignalTime = 777
                            };
                            byte[] bytes = old.ToByteArray();
                            file.Write(bytes, 0, Marshal.SizeOf(typeof(SaveTGSClientStockSelection_ver190)));
                        }
                    }

                    tracker.LoadTGSFile();

                    var selections = (SaveTGSClientStockSelection[])typeof(TradeGuideSignalTracker).GetField("clientSelections", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tracker);
                    Assert.Equal(2, selections.Length);
                    Assert.Equal(1594, selections[1].ScripCode);
                    Assert.Equal("CLIENT", selections[1].ClientKey);
                    Assert.Equal(50000, selections[1].CashAmt);
                    Assert.Equal('Y', selections[1].TargetHitFlag);
                    Assert.Equal(777, selections[1].TargetSignalTime);
                    Assert.Equal(0, selections[1].CustSLPcnt);
                    // The file now carries the marker and the current layout, so the next load reads it as it stands.
                    byte[] saved = File.ReadAllBytes(path);
                    Assert.Equal(1100, BitConverter.ToInt32(saved, 0));
                    Assert.Equal(4 + 2 * Marshal.SizeOf(typeof(SaveTGSClientStockSelection)), saved.Length);
                }
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                Directory.Delete(folder, true);
            }
        }
    }
}
