using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HelperUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The client's tools windows, opened on the hub as the start's Windows menu opens them, with
    /// the sample masters and the IQS and EOD stand-ins on this machine. The hub's links need the
    /// network components' licence, which each test passes in its own scope.
    /// </summary>
    [Collection("nsoftware licence state")]
    public class ToolsTests
    {
        [Fact]
        public void OptionBrainShowsTheAdviceServersCallsFollowingTheFeed()
        {
            string address = OptionBrain.ApiAddress;
            using (new Licensed())
            using (var advice = new OptionBrainServer.AdviceServer(Data("OptionBrainCalls.csv")))
            using (var iqs = new IqsServer.FeedServer(Data("IqsTicks.csv"), 100, 1000))
            using (var host = new Host())
            {
                advice.Start(0);
                OptionBrain.ApiAddress = advice.Address;
                iqs.Start(0);
                BroadCastConverterObj hub = host.Connect(iqs, "USER1", false);
                var orders = new List<string>();
                hub.MsgOut += (type, msg) => orders.Add(type + " " + msg);
                try
                {
                    var brain = host.Open(new OptionBrain(hub));
                    var intraday = Control<DevExpress.XtraGrid.Views.Grid.GridView>(brain, "gridView");
                    var positional = Control<DevExpress.XtraGrid.Views.Grid.GridView>(brain, "gridViewPositionalGrid");

                    // The calls of the data file: those with a duration intraday, the others positional.
                    Assert.True(Pump(() => intraday.RowCount == 3 && positional.RowCount == 2));
                    Assert.Equal(new object[] { "101", 'B', 3016f, "ACTIVE" }, new[] { "CallId", "Action", "Target", "Status" }.Select(f => intraday.GetRowCellValue(0, f)));
                    Assert.Equal(new object[] { "102", 'S', 2540f }, new[] { "CallId", "Action", "Target" }.Select(f => positional.GetRowCellValue(0, f)));

                    // The pies show the summary of the three closed calls (two won, one lost), the
                    // market commentary its time and text.
                    var pies = new[] { "chart2", "chart1" }.Select(n => Control<System.Windows.Forms.DataVisualization.Charting.Chart>(brain, n)).ToArray();
                    Assert.Equal(new[] { "Profit %=66.67", "Loss %=33.33", "AvgProfit %=1.61", "AvgLoss %=0.36" }, pies[0].Series["Series1"].Points.Select(p => p.XValue + "=" + p.YValues[0]));
                    // Both pies are on the screen as they stand, with nothing else repainting them
                    // (a blank pie leaves about a third of the chart unlike its drawing).
                    Assert.True(Pump(() => pies.All(c => OnScreen(c) > 0.9)));
                    // The loader hands the commentary to the window's thread after the pies.
                    Assert.True(Pump(() => Control<RichTextBox>(brain, "richTradeHistory").Text.StartsWith("2024-06-14 08:55 ~ Markets seen opening flat")));

                    // The future's last trades (up to 3018.90) reach the buy call's target.
                    Assert.True(Pump(() => iqs.Released == 120 && hub.ExchData[0].ExchangeStatus == TNewExchangeStatus.nesClosed, 30000));
                    // The windows take the last ticks on their own thread, after the hub (seen late on a loaded machine).
                    Pump(() => 3015.64f.Equals(intraday.GetRowCellValue(0, "LTP")) && 2563.87f.Equals(positional.GetRowCellValue(0, "LTP")));
                    Assert.Equal(new object[] { 3015.64f, true, false }, new[] { "LTP", "FlagTargetHit", "FlagCustomSLHit" }.Select(f => intraday.GetRowCellValue(0, f)));
                    Assert.Equal(2563.87f, positional.GetRowCellValue(0, "LTP"));

                    // A click on the call's Status gives its commentary; on its action, once confirmed, the order.
                    var cells = Control<DevExpress.XtraGrid.GridControl>(brain, "gridControl").Controls.OfType<DataGridView>().First();
                    ClickCell(cells, 0, "Status");
                    Assert.Equal("RELIANCE 27 Jun 2024 Future ~ 2024-06-14 09:16 ~ ACTIVE ~ Buy RELIANCE Jun future above 3009 with stop 3000",
                        Control<RichTextBox>(brain, "richTeleTradeWinday").Lines[0]);
                    host.AnswerModal(box => { Host.All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick(); return true; });
                    ClickCell(cells, 0, "Action");
                    Assert.Equal(new[] { "BUY 2|RELIANCE|3015.64|35001" }, orders);
                }
                finally
                {
                    OptionBrain.ApiAddress = address;
                }
            }
        }

        [Fact]
        public void MarketMovementShowsBarsOfTheTickHistoryFromTheFeed()
        {
            using (new Licensed())
            using (var iqs = new IqsServer.FeedServer(Data("IqsTicks.csv"), 5, 1000))
            using (var host = new Host())
            {
                iqs.Start(0);
                BroadCastConverterObj hub = host.Connect(iqs, "USER1", false);
                // The replay is over (the segments report closed), so every trade of the day is history.
                Assert.True(Pump(() => hub.ExchData[0].ExchangeStatus == TNewExchangeStatus.nesClosed));

                var window = host.Open(new MarketMovement(hub));
                Control<ComboBox>(window, "Combo_Exchange").SelectedItem = TNewExchangesIntellect.NSE;
                Control<TextBox>(window, "txtName").Text = "RELIANCE | 2885";
                Control<TextBox>(window, "txtInterval").Text = "1";
                var grid = Control<DataGridView>(window, "dgPndngorders");
                // A name edited so that no code follows the '|' shows nothing.
                Control<TextBox>(window, "txtName").Text = "RELIANCE | RELIANCE";
                Control<Button>(window, "Btn_Show").PerformClick();
                Assert.Equal(0, grid.RowCount);
                Control<TextBox>(window, "txtName").Text = "RELIANCE | 2885";
                Control<Button>(window, "Btn_Show").PerformClick();

                // The history request goes to the feed; its reply rebuilds the bars, one a minute, newest first.
                Assert.True(Pump(() => grid.RowCount == 13));
                Assert.Equal(new[] { "14/Jun/24 09:27", "2564.60", "2564.60", "2563.87", "2563.87", "890", "22.82", "2564.26" },
                    grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
                Assert.Equal(new[] { "14/Jun/24 09:15", "2554.35", "120" }, new[] { grid[0, 12], grid[1, 12], grid[5, 12] }.Select(c => Convert.ToString(c.Value)));

                // Numbers sort as numbers: the smallest turnover (3.07) comes before 11.76.
                grid.Sort(grid.Columns[6], System.ComponentModel.ListSortDirection.Ascending);
                Assert.Equal("3.07", grid[6, 0].Value);
                Assert.Equal("27.09", grid[6, 12].Value);

                // Export as CSV through the save dialog.
                string csv = Path.Combine(host.Folder, "movement.csv");
                host.AnswerFileDialog(csv);
                Control<ContextMenuStrip>(window, "contextMenuStrip1").Items[1].PerformClick();
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("Time,Open,High,Low,Close,Volume,Turn Over in Lakhs,ATP", lines[0]);
                Assert.Equal(14, lines.Length);
                // The rows as the grid shows them (the feed may have refreshed them while the dialog was up).
                Assert.StartsWith(grid[0, 0].Value + "," + grid[1, 0].Value + ",", lines[1]);
            }
        }

        [Fact]
        public void OIMarketMovementShowsBarsOfTheOpenInterestHistoryFromTheFeed()
        {
            using (new Licensed())
            using (var iqs = new IqsServer.FeedServer(Data("IqsTicks.csv"), 50, 1000))
            using (var host = new Host())
            {
                iqs.Start(0);
                // Every derivative comes live; the window opens mid-replay.
                BroadCastConverterObj hub = host.Connect(iqs, "USER1", true);
                Assert.True(Pump(() => iqs.Released >= 60, 20000));

                var window = host.Open(new OIMarketMovement(hub));
                Control<ComboBox>(window, "cmbExchange").SelectedItem = TNewExchangesIntellect.NSEFO;
                var grid = Control<DataGridView>(window, "chartSOpenInt");
                // A contract edited so that no code follows the '|' shows nothing.
                Control<TextBox>(window, "txtScrip").Text = "RELIANCE 27 Jun 2024 Future | Future";
                Control<Button>(window, "btnShow").PerformClick();
                Assert.Equal(0, grid.RowCount);
                Control<TextBox>(window, "txtScrip").Text = "RELIANCE 27 Jun 2024 Future | 35001";
                Control<Button>(window, "btnShow").PerformClick();
                Assert.True(Pump(() => grid.RowCount > 0));
                Assert.True(grid.RowCount < 11);

                // Shown again after the replay: each minute of the future's trades once, newest
                // first, as the last trade of each minute in the data file.
                Assert.True(Pump(() => hub.ExchData[1].ExchangeStatus == TNewExchangeStatus.nesClosed, 20000));
                Control<Button>(window, "btnShow").PerformClick();
                var minutes = File.ReadAllLines(Data("IqsTicks.csv")).Select(l => l.Split(',')).Where(f => f[1] == "35001")
                    .GroupBy(f => f[2].Substring(0, 16)).Select(g => g.Last()[2].Replace("-", "").Replace(" ", "-")).Reverse();
                Assert.Equal(minutes, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
                Assert.Equal(new[] { "20240614-09:25:58", "1257260", "1257340", "1255840", "1257340" },
                    grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
                Assert.Equal(new[] { "20240614-09:15:56", "1250000", "1251380", "1250000", "1251380" },
                    grid.Rows[10].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
            }
        }

        [Fact]
        public void PriceAlertFiresWhenATickCrossesItsRate()
        {
            using (new Licensed())
            using (var iqs = new IqsServer.FeedServer(Data("IqsTicks.csv"), 25, 1000))
            using (var host = new Host())
            {
                iqs.Start(0);
                BroadCastConverterObj hub = host.Connect(iqs, "USER1", false);
                var alerts = host.Open(new frmPriceAlerts(hub));

                // The scrip is chosen in the scrip selection dialog.
                host.AnswerModal(dialog =>
                {
                    Control<TextBox>(dialog, "txtScrip").Text = "Reliance Industries Ltd|2885";
                    Control<Button>(dialog, "btnOk").PerformClick();
                    return true;
                });
                Control<Button>(alerts, "buttonShow").PerformClick();
                Assert.Equal("Reliance Industries Ltd", Control<Label>(alerts, "LabelScrip").Text);

                // Above 2564, described with an '&', and below 2550; the alerts subscribe the scrip
                // to the feed.
                Control<TextBox>(alerts, "AdvEditRate").Text = "2564";
                Control<TextBox>(alerts, "textBoxFollowDiscription").Text = "RIL breakout <2564> & up";
                Control<Button>(alerts, "AddAlert").PerformClick();
                Control<RadioButton>(alerts, "radioButtonBelow").Checked = true;
                Control<TextBox>(alerts, "AdvEditRate").Text = "2550";
                Control<Button>(alerts, "AddAlert").PerformClick();

                var grid = Control<DataGridView>(alerts, "dataGridViewAlerts");
                Assert.Equal(2, grid.RowCount);
                Assert.Equal(new[] { "N", "2885", "Reliance Industries Ltd", "Target", "Above", "2564", "" },
                    grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(7).Select(c => Convert.ToString(c.Value)));

                // The first tick at or above the rate (2564.69 at 09:26:54) stamps the alert and
                // pops it up, in the room its text needs, its text (black) on a face of another
                // colour: the alert's line, '&' and all, as a plain text is drawn there.
                var popup = Control<FrmTaskbarNotifier>(alerts, "taskBarNotify");
                Assert.True(Pump(() => popup.Visible, 15000));
                Assert.Equal("9:26:54", grid[6, 0].Value);
                Assert.True(popup.Width >= 415 && popup.Height >= 48, popup.Size.ToString());
                using (var face = new System.Drawing.Bitmap(popup.Width, popup.Height))
                using (var text = new System.Drawing.Bitmap(popup.Width, popup.Height))
                {
                    popup.DrawToBitmap(face, new System.Drawing.Rectangle(0, 0, popup.Width, popup.Height));
                    var pixels = Enumerable.Range(0, face.Width * face.Height).Select(i => face.GetPixel(i % face.Width, i / face.Width).ToArgb()).ToList();
                    Assert.Contains(System.Drawing.Color.Black.ToArgb(), pixels);
                    Assert.NotEqual(System.Drawing.Color.Black.ToArgb(), pixels.GroupBy(p => p).OrderByDescending(g => g.Count()).First().Key);
                    using (var g = System.Drawing.Graphics.FromImage(text))
                    {
                        g.Clear(System.Drawing.Color.White);
                        TextRenderer.DrawText(g, "9:26:54,Reliance Industries Ltd,Target,Above,2564,RIL breakout <2564> & up", popup.Font, popup.ContentRectangle, System.Drawing.Color.Black,
                            TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                    }
                    Func<System.Drawing.Bitmap, int[]> black = b => Enumerable.Range(0, b.Width * b.Height).Where(i => b.GetPixel(i % b.Width, i / b.Width).ToArgb() == System.Drawing.Color.Black.ToArgb()).ToArray();
                    Assert.Equal(black(text), black(face));
                }

                // The price never goes below 2550 (the day's low is 2553.78).
                Assert.True(Pump(() => iqs.Released == 120 && hub.ExchData[0].ExchangeStatus == TNewExchangeStatus.nesClosed, 15000));
                Assert.Equal("", grid[6, 1].Value);

                // Saving keeps the alerts still to fire.
                Control<Button>(alerts, "buttonSave").PerformClick();
                string[] saved = File.ReadAllLines(Path.Combine(host.Folder, "IntellectAlerts.csv"));
                Assert.Equal(2, saved.Length);
                Assert.StartsWith("N,2885,Reliance Industries Ltd,Target,Below,2550,,", saved[1]);

                // A description with a comma comes back whole when the saved alerts are read again.
                Control<TextBox>(alerts, "AdvEditRate").Text = "2540";
                Control<TextBox>(alerts, "textBoxFollowDiscription").Text = "RIL, below";
                Control<Button>(alerts, "AddAlert").PerformClick();
                Control<Button>(alerts, "buttonSave").PerformClick();
                var again = Control<DataGridView>(host.Open(new frmPriceAlerts(hub)), "dataGridViewAlerts");
                Assert.Equal("RIL, below", System.Net.WebUtility.HtmlDecode(Convert.ToString(again[7, 1].Value)));
            }
        }

        [Fact]
        public void FindScripCodeResolvesTheNamesOfAFileAndExportsThem()
        {
            using (new Licensed())
            using (var host = new Host())
            {
                BroadCastConverterObj hub = host.NewHub();
                FindScripCodeByScripName.BasePath = FindScripCodeByScripName.ExportFilePath = host.Folder;
                var window = host.Open(new FindScripCodeByScripName(hub));
                string names = Path.Combine(host.Folder, "names.csv");
                File.WriteAllText(names, "Name\r\nRELIANCE,TCS\r\nINFY\r\n");

                host.AnswerFileDialog(names);
                Control<Button>(window, "btnGetFile").PerformClick();
                var grid = Control<DataGridView>(window, "dgvScripCodes");
                Assert.Equal(new[] { "RELIANCE=2885", "TCS=11536", "INFY=-1" },
                    grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));

                host.AnswerModal(box => { box.Close(); return true; });
                Control<Button>(window, "btnExport").PerformClick();
                Assert.Equal(new[] { "Scrip Name,Scrip Code", "RELIANCE,2885", "TCS,11536", "INFY,-1" }, File.ReadAllLines(Path.Combine(host.Folder, "Data.csv")));
            }
        }

        [Fact]
        public void ScripSelectionOffersTheSegmentsTypesAndGivesTheChosenScrip()
        {
            using (new Licensed())
            using (var host = new Host())
            {
                BroadCastConverterObj hub = host.NewHub();
                var dialog = host.Open(new FormScripSelection(hub));
                // The cash segment (first in the list) has no instrument types.
                Assert.Equal(0, Control<ComboBox>(dialog, "cmbType").Items.Count);
                Control<ComboBox>(dialog, "cmbExch").SelectedItem = "NSEFO";
                Assert.Equal(new[] { "CE", "CAL", "EQ", "FUT", "PE" }, Control<ComboBox>(dialog, "cmbType").Items.Cast<string>());

                // A code the segment doesn't hold gives nothing.
                Control<TextBox>(dialog, "txtScrip").Text = "RELIANCE|2885";
                Control<Button>(dialog, "btnOk").PerformClick();
                Assert.Equal(-1, dialog.FScripPos);

                Control<TextBox>(dialog, "txtScrip").Text = "RELIANCE 27 Jun 2024 Future|35001";
                Control<Button>(dialog, "btnOk").PerformClick();
                Assert.Equal(DialogResult.Yes, dialog.DialogResult);
                Assert.Equal(new object[] { 'N', 35001, 1, "RELIANCE", "RELIANCE 27 Jun 2024 Future" },
                    new object[] { dialog.FExch, dialog.FCode, dialog.FExchPos, dialog.FName, dialog.FDesc });
            }
        }

        [Fact]
        public void ChatLineGoesThroughTheServerToTheReceiversWindow()
        {
            using (new Licensed())
            using (var iqs = new IqsServer.FeedServer(Data("IqsTicks.csv"), 1000, 1000))
            using (var eod = new EodServer.EodServer(Data("EodData.csv"), 10))
            using (var host = new Host())
            {
                iqs.Start(0);
                eod.Start(0, 0);
                BroadCastConverterObj sender = host.Connect(iqs, "USER1", false, eod);
                BroadCastConverterObj receiver = host.Connect(iqs, "USER2", false, eod);
                // Both users are logged in to the strategy server (its login reply grants the instances).
                Assert.True(Pump(() => sender.SWDBInstances == 1 && receiver.SWDBInstances == 1));
                var outBox = host.Open(new FrmChatBox(sender));
                var inBox = host.Open(new FrmChatBox(receiver));

                Control<TextBox>(outBox, "Txt_Receiver").Text = "USER2";
                Control<TextBox>(outBox, "Txt_Message").Text = "hello there";
                Control<Button>(outBox, "Button_Send").PerformClick();

                var sent = Control<DataGridView>(outBox, "Dg_Chat_Msg");
                Assert.EndsWith(" | USER2 | hello there", Convert.ToString(sent[0, 0].Value));
                Assert.Equal("", Control<TextBox>(outBox, "Txt_Message").Text);
                var received = Control<DataGridView>(inBox, "Dg_Chat_Msg");
                Assert.True(Pump(() => received.Rows.Cast<DataGridViewRow>().Any(r => !r.IsNewRow)));
                Assert.EndsWith(" | USER1 | hello there", Convert.ToString(received[0, 0].Value));
            }
        }

        [Fact]
        public void SpreadWatchGivesTheSpreadOfTheGroupsScripsAndTheirFutures()
        {
            using (new Licensed())
            using (var iqs = new IqsServer.FeedServer(Data("IqsTicks.csv"), 25, 1000))
            using (var eod = new EodServer.EodServer(Data("EodData.csv"), 10))
            using (var host = new Host())
            {
                iqs.Start(0);
                eod.Start(0, 0);
                BroadCastConverterObj hub = host.Connect(iqs, "USER1", false, eod);
                // The strategy server's login grants the spread watch its instance.
                Assert.True(Pump(() => hub.SWDBInstances == 1));
                // The sample masters carry no index groups: one is given to the cash segment.
                hub.ExchData[0].GroupWiseMS = new[] { new TMarketSummaryForGroupsRec { GroupID = 1, GroupIndexCode = 26000, GroupName = "NIFTY", ExPos = 0, ScPos = new[] { hub.ExchData[0].LocateScripByCode(2885) } } };
                // The user's exchange rights (the broker login gives them): NSE.
                BroadCastConverterObj.BCExchangeRule = 1 << (int)TNewExchangesMO.NSE;
                var watch = host.Open(new SpreadWatch(hub));

                // The group is picked in the group window; the group's scrip and its future are subscribed.
                Func<Form, bool> pickNifty = picker =>
                {
                    var groups = Control<DataGridView>(picker, "gvGroupSelGrid");
                    int row = groups.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "NIFTY").Index;
                    picker.GetType().GetMethod("gvGroupSelGrid_CellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(picker, new object[] { groups, new DataGridViewCellEventArgs(0, row) });
                    return true;
                };
                host.AnswerModal(pickNifty);
                Control<Button>(watch, "btnGroupSelect").PerformClick();
                var grid = Control<DataGridView>(watch, "gvSelectedScripsInfo");
                Assert.Equal("NIFTY", Control<TextBox>(watch, "txtGrMem").Text);
                Assert.Equal(new[] { "N", "2885", "RELIANCE" }, new[] { "Exch", "Scrip", "Name" }.Select(c => Convert.ToString(grid[c, 0].Value)));

                // Apply takes the legs' last prices: the cash price, the future's and their difference.
                Assert.True(Pump(() => iqs.Released == 120 && hub.ExchData[0].ExchangeStatus == TNewExchangeStatus.nesClosed, 15000));
                Control<Button>(watch, "btnSelect").PerformClick();
                Assert.Equal(new object[] { 2563.87f, 3015.64f, 2563.87f - 3015.64f }, new[] { "Fut-LTP", "Opt-LTP", "Opt-PL" }.Select(c => grid[c, 0].Value));
                Assert.Equal("27-Jun-2024", grid["Expiry1Date", 0].Value);

                // Picked with two scrips, then again once it holds no valid scrip: the grid is
                // empty and Apply fills nothing.
                hub.ExchData[0].GroupWiseMS[0].ScPos = new[] { hub.ExchData[0].LocateScripByCode(2885), hub.ExchData[0].LocateScripByCode(11536) };
                host.AnswerModal(pickNifty);
                Control<Button>(watch, "btnGroupSelect").PerformClick();
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                hub.ExchData[0].GroupWiseMS[0].ScPos = new[] { -1 };
                host.AnswerModal(pickNifty);
                Control<Button>(watch, "btnGroupSelect").PerformClick();
                Control<Button>(watch, "btnSelect").PerformClick();
                Assert.Equal(0, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            }
        }

        [Fact]
        public void GroupPickerTakesTheRowEnterIsPressedOn()
        {
            using (new Licensed())
            using (var host = new Host())
            {
                BroadCastConverterObj hub = host.NewHub();
                // Enter as the grid gets it: the key goes down (the grid moves to the next row, if
                // any), then its character comes.
                Func<frmGroupSelect, int, string> enter = (picker, row) =>
                {
                    var grid = Control<DataGridView>(picker, "gvGroupSelGrid");
                    grid.CurrentCell = grid[0, row];
                    StrategyClient.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    StrategyClient.Call(grid, "OnKeyPress", new KeyPressEventArgs('\r'));
                    return frmGroupSelect.FGrName;
                };
                // Rights NSE, BSE and NSEFO: Nifty 50, Nifty IT, BSE Sensex, NSE ALL, NSEFO CURRENT,
                // BSE ALL; NSEFO alone: NSEFO CURRENT only.
                BroadCastConverterObj.BCExchangeRule = 7;
                var all = host.Open(new frmGroupSelect(hub));
                Assert.Equal(new[] { "Nifty 50", "BSE ALL" }, new[] { enter(all, 0), enter(all, 5) });
                BroadCastConverterObj.BCExchangeRule = 4;
                Assert.Equal("NSEFO CURRENT", enter(host.Open(new frmGroupSelect(hub)), 0));
            }
        }

        [Fact]
        public void GroupPickerFilledWithTheGroupsOfExchangeSlot0ListsThemAll()
        {
            using (new Licensed())
            using (var host = new Host())
            {
                BroadCastConverterObj.BCExchangeRule = 7;
                // The masters' NSE (slot 0) has two groups; the last exchange with groups, BSE, one.
                var picker = host.Open(new frmGroupSelect(host.NewHub()));
                picker.FillGridWithGroups();
                var grid = Control<DataGridView>(picker, "gvGroupSelGrid");
                Assert.Equal(new[] { "Nifty 50", "Nifty IT" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
            }
        }

        [Fact]
        public void UserGroupsAreSavedReadBackAndPicked()
        {
            using (new Licensed())
            using (var host = new Host())
            {
                BroadCastConverterObj hub = host.NewHub();
                string cwd = Environment.CurrentDirectory;
                // The group files lie in the working folder.
                Environment.CurrentDirectory = host.Folder;
                try
                {
                    var groups = new GroupsMember();
                    groups.LoadGroup();
                    groups.LoadMember();
                    string banks = groups.GetNextGroup('U');
                    groups.UpdateGroup('U', banks, "Energy");
                    // The next code skips the one taken.
                    string tech = groups.GetNextGroup('U');
                    Assert.Equal(new[] { "U1", "U2" }, new[] { banks, tech });
                    groups.UpdateGroup('U', tech, "Tech");
                    foreach (var m in new[] { Tuple.Create(banks, 2885, "RELIANCE"), Tuple.Create(tech, 11536, "TCS"), Tuple.Create(banks, 500325, "RELIANCE") })
                    {
                        groups.UpdateMember(new GroupsMember.TMemberRecord
                        {
                            Exch = m.Item2 == 500325 ? 'B' : 'N', ExchType = 'C', Code = m.Item2, Name = m.Item3.ToCharArray(), NameLength = (byte)m.Item3.Length,
                            GrType = 'U', GrCode = m.Item1.ToCharArray(), GrCodeLength = (byte)m.Item1.Length
                        });
                    }
                    groups.SaveGroup();
                    groups.SaveMember();

                    // Read back from the files by a fresh list.
                    GroupsMember.Group = new GroupsMember.TGroupRecord[0];
                    GroupsMember.Member = new GroupsMember.TMemberRecord[0];
                    var read = new GroupsMember();
                    read.LoadGroup();
                    read.LoadMember();
                    read.ShortlistMemberOnTypeCode('U', banks);
                    Assert.Equal(new[] { 2885, 500325 }, read.MemberSel.Select(m => m.Code));

                    // The group window lists the user groups; a click picks one.
                    var picker = new frmGroupSelect(hub);
                    host.Open(picker);
                    picker.FillSGWithGroup('U');
                    var grid = Control<DataGridView>(picker, "gvGroupSelGrid");
                    Assert.Equal(new[] { "Energy|U|U1", "Tech|U|U2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value));
                    picker.GetType().GetMethod("gvGroupSelGrid_CellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(picker, new object[] { grid, new DataGridViewCellEventArgs(0, 1) });
                    Assert.Equal(new object[] { (byte)'U', "U2", "Tech" }, new object[] { frmGroupSelect.FType, frmGroupSelect.FGrCode, frmGroupSelect.FGrName });
                }
                finally
                {
                    Environment.CurrentDirectory = cwd;
                }
            }
        }

        [Fact]
        public void StudyFileConversionKeepsEachStudyInItsSlot()
        {
            using (new Licensed())
            using (var host = new Host())
            {
                BroadCastConverterObj hub = host.NewHub();
                BroadCastConverterObj.StudyPath = host.Folder + Path.DirectorySeparatorChar;
                // An old study file: a 4-byte header, then two studies, in slots 5 and 9.
                string file = Path.Combine(host.Folder, "old.fac");
                using (var w = new BinaryWriter(File.Create(file)))
                {
                    w.Write(4);
                    w.Write(12345);
                    w.Write((byte)'N');
                    w.Write(2885);
                    w.Write(0);
                    w.Write((byte)'D');
                    w.Write(2);
                    foreach (var study in new[] { Tuple.Create(5, 55), Tuple.Create(9, 99) })
                    {
                        var old = new TStudyDefinitionRecord_180_TWS { isAssigned = true, UID = study.Item2 };
                        w.Write(study.Item1);
                        w.Write(old.ToByteArray());
                        w.Write(System.Text.Encoding.ASCII.GetBytes(("S" + study.Item1).PadRight(50)));
                        w.Write(System.Text.Encoding.ASCII.GetBytes("".PadRight(20)));
                    }
                }

                host.AnswerFileDialog(file);
                hub.LoadStudiesOnLoadingUtility();

                // Read back as the file says: the count, then that many numbered records.
                var found = new List<string>();
                using (var r = new BinaryReader(File.OpenRead(file)))
                {
                    r.ReadBytes(r.ReadInt32() + 10);
                    int count = r.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        int slot = r.ReadInt32();
                        var study = r.ReadBytes(Marshal.SizeOf(typeof(TStudyDefinitionRecord))).ToStructure<TStudyDefinitionRecord>();
                        string name = System.Text.Encoding.ASCII.GetString(r.ReadBytes(50)).Trim();
                        r.ReadBytes(20);
                        if (study.isAssigned)
                            found.Add(slot + ":" + study.UID + ":" + name);
                    }
                }
                Assert.Equal(new[] { "5:55:S5", "9:99:S9" }, found);
            }
        }

        [Fact]
        public void StrategyTypeReportNamesEachValueOfItsRow()
        {
            using (new Licensed())
            using (var host = new Host())
            {
                BroadCastConverterObj hub = host.NewHub();
                // Two buys (the first up, the second not) and a sell (up) of RELIANCE, at seconds
                // 100..500: buys enter 100 and 300 and exit 400 and 500, the sell enters 50 and
                // exits 200.
                Func<char, int, int, string, SignalDataRec> signal = (action, entry, exit, status) => new SignalDataRec
                {
                    SignalAction = action, SignalEntryTime = entry, SignalExitTime = exit,
                    Status = status.PadRight(20).ToCharArray(), StatusLength = (byte)status.Length
                };
                StrategySignalsData strategy = hub.SignalsData[0];
                strategy.ScripsSignal = new[]
                {
                    new ScripInfoRecSS { CurExch = 'N', CurCode = 2885, SignalsData = new[] { signal('B', 100, 400, "U"), signal('B', 300, 500, "X"), signal('S', 50, 200, "U") } }
                };
                hub.GenerateTrendicatorHistoryRpt();

                string[] lines = File.ReadAllLines(Path.Combine(host.Folder, strategy.StrategyType + ".csv"));
                // Buys: 2, then the first buy (up) 3, the sell's exit (up) 4, the second buy 3.
                // Sells: 1, then the sell (up) 2, the buys' exits 3 and 2.
                Assert.Equal(new[]
                {
                    "Date=" + DateTime.Today.ToString("dd/MM/yyyy"), "IntradayPnL=7",
                    "BuyCount=2", "BuyDrawup=4", "BuyDrawdown=2", "BuyNet=3",
                    "SellCount=1", "SellDrawup=3", "SellDrawdown=1", "SellNet=2"
                }, lines[0].Split(',').Zip(lines[1].Split(','), (name, value) => name + "=" + value));
                Assert.Equal(lines[0].Split(',').Length, lines[1].Split(',').Length);
            }
        }

        #region the hub and its windows

        private static string Data(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        private static T Control<T>(Control window, string field) where T : class
        {
            return (T)window.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(window);
        }

        /// <summary>
        /// The share of the control's visible pixels that the screen shows as the control draws them now
        /// (a label of the window may lie over a part of it).
        /// </summary>
        private static double OnScreen(Control control)
        {
            System.Drawing.Rectangle visible = control.RectangleToScreen(control.ClientRectangle);
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
                visible.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
            System.Drawing.Point origin = control.PointToScreen(System.Drawing.Point.Empty);
            using (var drawn = new System.Drawing.Bitmap(control.Width, control.Height))
            using (var screen = new System.Drawing.Bitmap(visible.Width, visible.Height))
            {
                control.DrawToBitmap(drawn, new System.Drawing.Rectangle(System.Drawing.Point.Empty, control.Size));
                using (var g = System.Drawing.Graphics.FromImage(screen))
                    g.CopyFromScreen(visible.Location, System.Drawing.Point.Empty, visible.Size);
                int same = 0;
                for (int x = 0; x < visible.Width; x++)
                    for (int y = 0; y < visible.Height; y++)
                        if (screen.GetPixel(x, y) == drawn.GetPixel(x + visible.X - origin.X, y + visible.Y - origin.Y))
                            same++;
                return (double)same / (visible.Width * visible.Height);
            }
        }

        /// <summary>
        /// A left click on a grid control's cell (by its column's field name), as the mouse gives it.
        /// </summary>
        private static void ClickCell(DataGridView cells, int row, string field)
        {
            int column = cells.Columns.Cast<DataGridViewColumn>().First(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag).FieldName == field).Index;
            System.Drawing.Rectangle r = cells.GetCellDisplayRectangle(column, row, false);
            var at = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(cells, new object[] { at });
        }

        /// <summary>
        /// The hub's links raise their events through its hidden form, so the test thread pumps.
        /// </summary>
        private static bool Pump(Func<bool> done, int ms = 8000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (done())
                    return true;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// The start's main window as the hub sees it: an MDI container whose children the windows
        /// become, with the hub's folders in a folder of the test's own.
        /// </summary>
        private sealed class Host : IDisposable
        {
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "tools-" + Guid.NewGuid().ToString("N"));
            public readonly Form Main = new Form { IsMdiContainer = true, Size = new System.Drawing.Size(1024, 700) };
            private System.Windows.Forms.Timer _dialogTimer;
            private readonly List<BroadCastConverterObj> _hubs = new List<BroadCastConverterObj>();

            public Host()
            {
                string dir = Folder + Path.DirectorySeparatorChar;
                BroadCastConverterObj.MastersPath = dir;
                BroadCastConverterObj.SettingPath = dir;
                BroadCastConverterObj.AlertsPath = dir;
                BroadCastConverterObj.BinPath = dir;
                BroadCastConverterObj.ExportFilePath = dir;
                Directory.CreateDirectory(Folder);
                Main.Show();
            }

            /// <summary>
            /// A hub with the masters loaded, as the start makes it.
            /// </summary>
            public BroadCastConverterObj NewHub()
            {
                var hub = new BroadCastConverterObj();
                hub.ChartIsMdi = true;
                hub.MdiParent = Main;
                string cwd = Environment.CurrentDirectory;
                Environment.CurrentDirectory = Application.StartupPath;
                try
                {
                    TNewErrors error;
                    Assert.NotNull(hub.UpdateMasters(Data("MASTER_FILE.txt"), "Delear", out error));
                }
                finally
                {
                    Environment.CurrentDirectory = cwd;
                }
                return hub;
            }

            /// <summary>
            /// A hub logged in to the feed as the user; allScrips asks for every scrip of the
            /// cash and derivative segments, otherwise the feed sends the scrips subscribed.
            /// </summary>
            public BroadCastConverterObj Connect(IqsServer.FeedServer iqs, string user, bool allScrips, EodServer.EodServer eod = null)
            {
                BroadCastConverterObj hub = NewHub();
                if (eod != null)
                {
                    hub.StratServerIP = "127.0.0.1";
                    hub.StratServerPort1 = eod.StrategyPort;
                    hub.StratServerPort2 = eod.ChartsPort;
                }
                var login = new IClientInfoToIQSRecord();
                login.Header.MsgType = 'Q';
                login.Header.MsgLen = (ushort)(Marshal.SizeOf(typeof(IClientInfoToIQSRecord)) - Marshal.SizeOf(typeof(THeaderRecord)));
                login.FEUserID = user.PadRight(15).ToCharArray();
                login.FEUserIDLength = (byte)user.Length;
                login.FEUserName = user.PadRight(30).ToCharArray();
                login.FEUserNameLength = (byte)user.Length;
                login.Version = "1".PadRight(10).ToCharArray();
                login.VersionLength = 1;
                login.Junk = new byte[43];
                byte all = (byte)(allScrips ? 1 : 0);
                login.AllScripsNseCash = all;
                login.AllScripsNseDeriv = all;
                login.AllScripsBseCash = all;
                hub.TcpConnectToIQS("127.0.0.1", iqs.Port, login, (recs, err) => { });
                _hubs.Add(hub);
                Assert.True(Pump(() => hub.Connection.isIQSConnected));
                return hub;
            }

            /// <summary>
            /// Shows a window the way the start's menu does: as a child of the main window.
            /// </summary>
            public T Open<T>(T window) where T : Form
            {
                window.MdiParent = Main;
                window.Show();
                Application.DoEvents();
                return window;
            }

            /// <summary>
            /// The next file dialog gets the path typed in and its OK button pressed; a message
            /// box it raises on its way (a start folder missing) is closed.
            /// </summary>
            public void AnswerFileDialog(string path)
            {
                AnswerModal(dialog =>
                {
                    // The file name box is the plain combo box after the file type's.
                    ComboBox name = All(dialog).LastOrDefault(c => c.GetType() == typeof(ComboBox)) as ComboBox;
                    if (name == null)
                    {
                        dialog.Close();
                        return false;
                    }
                    name.Text = path;
                    dialog.AcceptButton.PerformClick();
                    return true;
                });
            }

            /// <summary>
            /// Once a modal window (a dialog, a message box) is up, the action answers it; it
            /// says whether that was the one it waited for.
            /// </summary>
            public void AnswerModal(Func<Form, bool> answer)
            {
                if (_dialogTimer != null)
                    _dialogTimer.Dispose();
                _dialogTimer = new System.Windows.Forms.Timer { Interval = 50 };
                _dialogTimer.Tick += (s, e) =>
                {
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (modal == null)
                        return;
                    _dialogTimer.Stop();
                    if (!answer(modal))
                        _dialogTimer.Start();
                };
                _dialogTimer.Start();
            }

            internal static IEnumerable<Control> All(Control parent)
            {
                foreach (Control c in parent.Controls)
                {
                    yield return c;
                    foreach (Control d in All(c))
                        yield return d;
                }
            }

            public void Dispose()
            {
                // The hubs it connected stop their reconnect timer; their links drop with the feed
                // stand-ins (dropped from this thread, a link would wait for its own thread, which
                // waits on an Invoke to this one).
                foreach (BroadCastConverterObj hub in _hubs)
                    TerminalTests.Start.StopTimer(hub);
                if (_dialogTimer != null)
                    _dialogTimer.Dispose();
                foreach (Form child in Main.MdiChildren)
                    child.Dispose();
                Main.Dispose();
                BroadCastConverterObj.BCExchangeRule = 0;
                try { Directory.Delete(Folder, true); } catch { }
            }
        }

        #endregion
    }
}
