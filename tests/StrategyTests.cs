using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using HelperUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The trade-guide signal tracker's trading planner: the selections it keeps per client in the
    /// settings folder. The tracker's window runs behind the network components' licence check,
    /// which the test passes in its own call.
    /// </summary>
    public class StrategyTests
    {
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
