using System;
using System.IO;
using System.Linq;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.DB;
using CoreFrameworkLibrary.Interfaces;
using CoreFrameworkLibrary.Networking;
using Xunit;

namespace Tests
{
    /// <summary>Gives the framework's default logger a folder: the test host has no entry assembly.</summary>
    internal static class CoreTestSetup
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));

        static CoreTestSetup()
        {
            Directory.CreateDirectory(Folder);
            FrameworkUtils.ApplicationLogPath = Folder + Path.DirectorySeparatorChar;
            CoreFramework.DefaultLogger.WriteLog("tests start");
        }

        public static void Ensure() { }

        public static string ReadShared(string file)
        {
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }

    [Collection("Core")]
    public class CoreFrameworkLibraryTests
    {
        public CoreFrameworkLibraryTests() { CoreTestSetup.Ensure(); }

        [Fact]
        public void FileLoggerWritesThroughTheLog4netConfig()
        {
            string file = Path.Combine(CoreTestSetup.Folder, "own.txt");
            using (var logger = new FileLogger(null, file))
                logger.WriteLog("order {0} sent", new object[] { 42 }, LogType.Warning);

            string text = CoreTestSetup.ReadShared(file);
            Assert.Contains("Logger sucessfully created", text);
            Assert.Contains("WARN  order 42 sent", text);
        }

        [Fact]
        public void XmlSettingsRoundTripIncludingIpAndPorts()
        {
            string file = CoreTestSetup.Folder + "\\Config\\LoginForm.Config.XML";
            var config = new XmlConfiguration(file);
            config.WriteString("IP&Ports", "IP", "127.0.0.1");
            config.WriteInt("IP&Ports", "Port", 9100);
            config.WriteBoolean("Login", "Remember", true);
            config.Save();

            var again = new XmlConfiguration(file);
            Assert.Equal("127.0.0.1", again.ReadString("IP&Ports", "IP", string.Empty));
            Assert.Equal(9100, again.ReadInt("IP&Ports", "Port", 0));
            Assert.True(again.ReadBoolean("Login", "Remember"));
            Assert.Equal(7, again.ReadInt("IP&Ports", "Missing", 7));

            // A bare file name that does not exist yet is created in the current folder.
            string bare = "bare-" + Guid.NewGuid().ToString("N") + ".xml";
            try
            {
                new XmlConfiguration(bare);
                Assert.True(File.Exists(bare));
            }
            finally { File.Delete(bare); }
        }

        [Fact]
        public void SequencerRebuildsSplitAndBackToBackPackets()
        {
            var sequencer = new NetworkPacketSequencer();
            sequencer.SetLengthField(2, 0);
            sequencer.SetBufferSize(64);
            byte[] first = { 6, 0, 1, 2, 3, 4 };
            byte[] second = { 4, 0, 9, 9 };

            sequencer.ProcessPacket(first.Take(3).ToArray(), 3);
            Assert.False(sequencer.IsValidPacket);
            byte[] rest = first.Skip(3).Concat(second).ToArray();
            sequencer.ProcessPacket(rest, (uint)rest.Length);

            uint size;
            Assert.Equal(first, sequencer.GetValidPacket(out size));
            Assert.Equal(6u, size);
            Assert.Equal(second, sequencer.GetValidPacket(out size));
            Assert.False(sequencer.IsValidPacket);

            // A 60-byte packet in the 64-byte buffer: its last 10 bytes come with the next packet.
            byte[] longer = new byte[] { 60, 0 }.Concat(Enumerable.Range(1, 58).Select(i => (byte)i)).ToArray();
            sequencer.ProcessPacket(longer.Take(50).ToArray(), 50);
            rest = longer.Skip(50).Concat(first).ToArray();
            sequencer.ProcessPacket(rest, (uint)rest.Length);
            Assert.Equal(longer, sequencer.GetValidPacket(out size));
            Assert.Equal(first, sequencer.GetValidPacket(out size));

            // A five-character text length field, with no outer header: "00008" frames 8 bytes.
            var text = new NetworkPacketSequencer();
            text.SetLengthField(5, 0);
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes("00008buy00009sell");
            text.ProcessPacket(ascii, (uint)ascii.Length);
            Assert.Equal(ascii.Take(8).ToArray(), text.GetValidPacket(out size));
            Assert.Equal(ascii.Skip(8).ToArray(), text.GetValidPacket(out size));
        }

        private class AnswerJob : Job
        {
            public int Answer;
            public bool Fail;
            public override string Description { get { return "answer"; } }
            public override void ExecuteJob(out int ErrorCode)
            {
                ErrorCode = 5;
                if (Fail) throw new InvalidOperationException("no answer");
                Answer = 42;
            }
        }

        private class Observer : CoreClass, IJobManagerObserver
        {
            public int Created, Completed;
            public void NotifyJobCreation(IJob CreatedJob) { Created++; }
            public void NotifyJobProgress(IJob ExecutingJob, object Param) { }
            public void NotifyJobCompletion(IJob CompletedJob) { Completed++; }
        }

        [Fact]
        public void JobsManagerRunsJobsOnTheirThreadAndReportsFailures()
        {
            var manager = new JobsManager(null);
            var observer = new Observer();
            var job = new AnswerJob();
            IJobManagerItem item = manager.AddJob(job, observer);
            Assert.True(job.WaitOnJob(5000));
            Assert.Equal(42, job.Answer);
            Assert.Equal(5, job.ErrorCode);
            Assert.False(job.Active);
            Assert.Same(item, manager.FindJob(job.JobId));

            var failing = new AnswerJob { Fail = true };
            manager.AddJob(failing, observer);
            Assert.True(failing.WaitOnJob(5000));
            Assert.Equal(5, failing.ErrorCode);
            Assert.False(failing.Active);
            Assert.Equal(2, observer.Created);
            Assert.Equal(2, observer.Completed);
        }

        [Fact]
        public void WebSocketFrameUnwrapsAfterArrivingInTwoParts()
        {
            byte[] payload = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            byte[] frame = WebSocketWrapper.RFC_6455.GetWrappedData(payload, WebSocketWrapper.OPCODE_DType.FIN_OPCODE_BIN);
            Assert.Equal(new byte[] { 0x82, 126, 0x01, 0x2C }, frame.Take(4).ToArray());

            var wrapper = new WebSocketWrapper.RFC_6455();
            WebSocketWrapper.OPCODE_DType type;
            Assert.Null(wrapper.GetUnWrappedData(frame.Take(100).ToArray(), out type));
            Assert.Equal(payload, wrapper.GetUnWrappedData(frame.Skip(100).ToArray(), out type));
            Assert.Equal(WebSocketWrapper.OPCODE_DType.FIN_OPCODE_BIN, type);

            // A client frame is masked.
            byte[] mask = { 1, 2, 3, 4 };
            byte[] masked = new byte[] { 0x82, 0x80 | 3 }.Concat(mask).Concat(new byte[] { 10 ^ 1, 20 ^ 2, 30 ^ 3 }).ToArray();
            Assert.Equal(new byte[] { 10, 20, 30 }, wrapper.GetUnWrappedData(masked, out type));
        }

        [Fact]
        public void TcpServerSwitchedOffAndOnAgainServesAClient()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var read = new System.Collections.Concurrent.BlockingCollection<string>();
            var server = new ServerTCPEndPoint();
            server.OnReadFromClient = (data, length, context) => read.Add(System.Text.Encoding.ASCII.GetString(data, 0, (int)length));
            server.PortNo = port;
            var unhandled = new System.Collections.Concurrent.ConcurrentQueue<object>();
            UnhandledExceptionEventHandler watch = (sender, e) => unhandled.Enqueue(e.ExceptionObject);
            AppDomain.CurrentDomain.UnhandledException += watch;
            string got;
            for (int round = 0; round < 10; round++)
            {
                server.Active = true;
                using (var client = new System.Net.Sockets.TcpClient("127.0.0.1", port))
                {
                    string text = "round " + round;
                    client.GetStream().Write(System.Text.Encoding.ASCII.GetBytes(text), 0, text.Length);
                    Assert.True(read.TryTake(out got, 10000));
                    Assert.Equal(text, got);
                    // Switched off with the client still there: a failed accept must not hand that
                    // closed client to a new reader (whose unhandled exception ended the process).
                    server.Active = false;
                    System.Threading.Thread.Sleep(50);
                }
            }
            AppDomain.CurrentDomain.UnhandledException -= watch;
            Assert.DoesNotContain(unhandled, e => e.ToString().Contains("TcpClientContext"));
        }

        private static DBConnectionParams Oracle(string address)
        {
            // The Oracle connection takes its user from DatabaseName (see OracleConnectionClass).
            return new DBConnectionParams { DatabaseType = RDBMSType.Oracle, ServerAddress = address, DatabaseName = "coretest", Password = "coretest" };
        }

        [Fact]
        public void OracleConnectionQueriesTheDatabaseHere()
        {
            var manager = new DBConnectionManager(null);
            DBConnection connection = manager.CreateConnection(Oracle("127.0.0.1:5432/coretest"));
            connection.Active = true;
            Assert.True(connection.Active);

            DBCommandWrapper command = connection.CreateCommandWrapper();
            command.AddQuery("select current_database() || '/' || current_user");
            command.Prepare();
            Assert.Equal("coretest/coretest", command.ExecuteScalar());
            connection.Active = false;
        }

        private class NoProc : StoredProcInfo
        {
            public override string GetStoredProcName() { return ""; }
        }

        [Fact]
        public void OracleParameterReachesTheQuery()
        {
            DBConnection connection = new DBConnectionManager(null).CreateConnection(Oracle("127.0.0.1:5432/coretest"));
            connection.Active = true;
            DBCommandWrapper command = connection.CreateCommandWrapper();
            command.AddQuery("select :n * 2 || :s");
            command.Parameters.Add(new NoProc().CreateParameter(command, "n", CommonDbType.Int32, 21));
            command.Parameters.Add(new NoProc().CreateParameter(command, "s", CommonDbType.Varchar2, "x"));
            command.Prepare();
            Assert.Equal("42x", command.ExecuteScalar());
            connection.Active = false;
        }

        [Fact]
        public void DbTesterSavesTheTypeChosenInItsList()
        {
            var manager = new DBConnectionManager(null);
            // Stored: a refused address, so the check opens the tester, which shows the stored type.
            manager.Params = Oracle("127.0.0.1:1/coretest");
            int refusals = 0;
            object shown = null;
            var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                refusals += AnswerMessageBoxes();
                FormDBConnectionTester tester = System.Windows.Forms.Application.OpenForms.OfType<FormDBConnectionTester>().FirstOrDefault(f => f.Visible);
                if (tester == null || refusals == 0)
                    return;
                System.Func<string, System.Windows.Forms.Control> field = name => tester.Controls.Find(name, true)[0];
                var list = (System.Windows.Forms.ComboBox)field("cfServerBarmTypecb");
                if (shown == null)
                {
                    shown = list.SelectedItem;
                    list.SelectedItem = "Oracle";
                    field("DBConnectionAliasTB").Text = "127.0.0.1:5432/coretest";
                    tester.BeginInvoke((System.Action)(() => ((System.Windows.Forms.Button)field("bOKButton")).PerformClick()));
                }
                else if (refusals > 1)
                    tester.BeginInvoke((System.Action)(() => ((System.Windows.Forms.Button)field("bCancelButton")).PerformClick()));
            };
            answer.Start();
            // The dialog's message loop leaves its own synchronization context on this thread:
            // the next tests' awaits would be posted to a loop that no longer runs.
            var context = System.Threading.SynchronizationContext.Current;
            bool connected = manager.CheckConnection();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            answer.Dispose();
            Assert.Equal("Oracle", shown);
            Assert.Equal(RDBMSType.Oracle, manager.Params.DatabaseType);
            Assert.True(connected);
            Assert.Equal(1, refusals);
        }

        [Fact]
        public void DbTesterShowsAnUnsupportedTypeAsARefusal()
        {
            // MySQL has no registered connection class: stored (Load) and chosen again (OK), the
            // tester must show the refusal and stay open, not let the NotSupportedException out.
            var manager = new DBConnectionManager(null);
            manager.Params = new DBConnectionParams { DatabaseType = RDBMSType.MySQL, ServerAddress = "127.0.0.1" };
            int refusals = 0, clicks = 0;
            var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                refusals += AnswerMessageBoxes();
                FormDBConnectionTester tester = System.Windows.Forms.Application.OpenForms.OfType<FormDBConnectionTester>().FirstOrDefault(f => f.Visible);
                if (tester == null || refusals == clicks || clicks == 2)
                    return;
                string button = ++clicks == 1 ? "bOKButton" : "bCancelButton";
                tester.BeginInvoke((System.Action)(() => ((System.Windows.Forms.Button)tester.Controls.Find(button, true)[0]).PerformClick()));
            };
            answer.Start();
            var context = System.Threading.SynchronizationContext.Current;
            bool connected = manager.CheckConnection();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            answer.Dispose();
            Assert.False(connected);
            Assert.Equal(2, refusals);
            Assert.Equal(RDBMSType.MySQL, manager.Params.DatabaseType);
        }

        /// <summary>Answers OK to each message box the tester shows; returns how many there were.</summary>
        private static int AnswerMessageBoxes()
        {
            var boxes = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray();
            foreach (var box in boxes)
                box.DialogResult = System.Windows.Forms.DialogResult.OK;
            return boxes.Length;
        }

        private class Lines : IObserver<string>
        {
            public readonly System.Collections.Generic.List<string> All = new System.Collections.Generic.List<string>();
            public void OnNext(string value) { lock (All) All.Add(value); }
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }

        [Fact]
        public void RefusedOracleConnectionIsLoggedAndRethrown()
        {
            var lines = new Lines();
            using (((IObservable<string>)CoreFramework.DefaultLogger).Subscribe(lines))
            {
                DBConnection connection = new DBConnectionManager(null).CreateConnection(Oracle("127.0.0.1:1/coretest"));
                Assert.ThrowsAny<Exception>(() => connection.Active = true);
                Assert.False(connection.Active);
            }
            lock (lines.All)
                Assert.Contains(lines.All, l => l.Contains("SetActive exception"));
        }
    }
}
