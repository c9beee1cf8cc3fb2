using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HelperUtility;

namespace Tests
{
    /// <summary>
    /// The client as the Terminal starts it (the hub behind the network components' licence, the
    /// masters loaded), in a program folder of its own, linked to the EOD server stand-in on free
    /// ports the way the hub links once the feed is up. Message boxes are answered as they open.
    /// </summary>
    internal sealed class StrategyClient : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N")) + "/";
        public readonly Terminal.MainForm Main;
        public readonly EodServer.EodServer Eod;
        /// <summary>The captions of the message boxes answered so far.</summary>
        public readonly List<string> Boxes = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        /// <summary>
        /// The files the next file dialog is answered with (quoted full paths, as typed in its
        /// name box); null leaves dialogs open.
        /// </summary>
        public string Files;
        private readonly Licensed licensed = new Licensed();
        private readonly Dictionary<FieldInfo, object> paths = new Dictionary<FieldInfo, object>();
        private readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 50 };

        public BroadCastConverterObj Hub { get { return Main.Hub; } }

        public StrategyClient(bool eod = true)
        {
            // The program's folders (base path, Bin, Setting, ...) hang off a folder of the test's,
            // each under the name of its field.
            foreach (FieldInfo f in typeof(BroadCastConverterObj).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                string value = f.FieldType == typeof(string) && f.Name.EndsWith("Path") ? (string)f.GetValue(null) : null;
                if (value == null)
                    continue;
                string name = f.Name == "BasePath" ? "" : f.Name;
                paths[f] = value;
                f.SetValue(null, Folder + (name == "" ? "" : name + "\\"));
                Directory.CreateDirectory(Folder + name);
            }
            boxCloser.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    Boxes.Add(box.Text);
                    box.DialogResult = Answer;
                }
                // Mono's file dialog: the names go in its name box, then its open button.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog != null && Files != null)
                {
                    // An empty answer cancels the dialog.
                    object owner = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    const BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", field).GetValue(owner)).Text = Files;
                    string button = Files == "" ? "cancelButton" : "openSaveButton";
                    Files = null;
                    ((Button)typeof(FileDialog).GetField(button, field).GetValue(owner)).PerformClick();
                }
            };
            boxCloser.Start();
            Main = new Terminal.MainForm();
            Main.Show();
            Application.DoEvents();
            ServersTests.LoadMasters(Hub);
            if (eod)
            {
                Eod = new EodServer.EodServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EodData.csv"), 10);
                Eod.Start(0, 0);
                Hub.StratServerPort1 = Eod.StrategyPort;
                Hub.StratServerPort2 = Eod.ChartsPort;
                // What the hub does once the feed reports connected: it links to both EOD ports.
                Call(Hub, "OnConnectionStateChanged", true, false);
                Assert(WaitFor(() => Hub.CTDBInstances > 0), "no login reply from the EOD server");
            }
        }

        /// <summary>Opens a window from the Terminal's Windows menu.</summary>
        public T Open<T>(string item) where T : Form
        {
            Main.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
            Application.DoEvents();
            return Main.MdiChildren.OfType<T>().Last();
        }

        /// <summary>
        /// Feed records in one read, as the IQS socket hands them to the hub, from the socket's
        /// own kind of thread; the hub posts them on to the windows.
        /// </summary>
        public void Feed(params SH1Record[] records)
        {
            byte[] bytes = records.SelectMany(r => r.ToByteArray()).ToArray();
            Run(new Thread(() => Call(Hub, "ProcessBroadcastBytes", bytes)));
        }

        /// <summary>
        /// One reply of the EOD server (header and records) as the strategy socket hands it to
        /// the hub, from the socket's own kind of thread.
        /// </summary>
        public void Reply<T>(byte type, params T[] records)
        {
            CommonTypes.EOD.TEODReplyHeaderRecord header = new CommonTypes.EOD.TEODReplyHeaderRecord
            {
                ReplyType = type,
                ReplyRecSize = (ushort)Marshal.SizeOf(typeof(T)),
                ReplyCnt = (ushort)records.Length,
                ReplyLen = records.Length * Marshal.SizeOf(typeof(T)),
                ConnectionId = new char[20],
                FEUserID = new char[15],
                ErrorString = ""
            };
            List<byte> bytes = new List<byte>(header.ToByteArray());
            foreach (T record in records)
                bytes.AddRange(record.ToByteArray());
            Run(new Thread(() => Call(Hub, "HandleStratPort1Data", bytes.ToArray())));
        }

        /// <summary>
        /// Runs the socket's thread to its end while this (window) thread keeps pumping, as the
        /// handlers Invoke onto the windows.
        /// </summary>
        private static void Run(Thread t)
        {
            t.Start();
            while (!t.Join(5))
                Application.DoEvents();
            Pump(100);
        }

        public void Trade(char exch, int code, DateTime time, float rate, int qty, int cumQty)
        {
            Feed(Tick(exch, code, time, rate, qty, cumQty));
        }

        /// <summary>A trade tick: 'A' at rate, with the day's cumulative quantity.</summary>
        public static SH1Record Tick(char exch, int code, DateTime time, float rate, int qty, int cumQty)
        {
            SH1Record r = new SH1Record { Exch = (byte)exch, ExchCode = code, RecTime = (int)(time - new DateTime(1980, 1, 1)).TotalSeconds, RecType = (byte)'A' };
            r.Rate = rate;
            r.Qty = qty;
            r.CumQty = cumQty;
            r.AvgTradePrize = rate;
            return r;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static object Get(object target, string field)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo f = target.GetType().GetField(field, all);
            return f != null ? f.GetValue(target) : target.GetType().GetProperty(field, all).GetValue(target);
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static bool WaitFor(Func<bool> condition, int ms = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        private static void Assert(bool ok, string message)
        {
            if (!ok)
                throw new InvalidOperationException(message);
        }

        public void Dispose()
        {
            if (Hub != null)
                TerminalTests.Start.Stop(Hub);
            foreach (Form child in Main.MdiChildren)
                child.Dispose();
            Main.Dispose();
            boxCloser.Dispose();
            if (Eod != null)
                Eod.Dispose();
            licensed.Dispose();
            foreach (var p in paths)
                p.Key.SetValue(null, p.Value);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
