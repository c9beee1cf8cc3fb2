/*
 * Asynchronous file logger. Callers put timestamped lines on a concurrent queue and return at
 * once, while a background task started by the constructor drains the queue every 100 ms. The task
 * writes each entry with its log type to the file and passes the text to subscribed observers.
 * Dispose cancels the task, waits for it to write the remaining entries and a stop line, and then
 * closes the writer; the finalizer calls Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CoreFrameworkLibrary.Interfaces;

namespace CoreFrameworkLibrary {
    public class ThreadedLogger : CoreClass, IFileLogger, IDisposable, IObservable<string> {
        /// <summary>
        /// Hands entries from any calling thread to the background task, which alone writes to the
        /// file.
        /// </summary>
        private ConcurrentQueue<KeyValuePair<string, LogType>> qq_monitorqueue;
        private Task qq_monitor;
        private string qv_filename;
        private StreamWriter qv_sw;
        private CancellationTokenSource qv_monitortokensource;
        private CancellationToken qv_monitortoken;
        private List<IObserver<string>> qq_observers;

        public string FileName {
            get { return qv_filename; }
        }

        /// <summary>
        /// The timestamp is taken when the line is queued, not when it is written, so lines keep
        /// the order in which they were queued.
        /// </summary>
        public void WriteLog(string Text, LogType Type = LogType.General) {
            qq_monitorqueue.Enqueue(
                new KeyValuePair<string, LogType>((DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff")) + " - " +
                                                  Text, Type));
        }

        /// <summary>
        /// The timestamp and Text together form the format string, so braces in Text must be
        /// escaped and placeholders such as {0} are filled from Arguments; a mismatch throws
        /// FormatException in the caller.
        /// </summary>
        public void WriteLog(string Text, object[] Arguments, LogType Type = LogType.General) {
            qq_monitorqueue.Enqueue(
                new KeyValuePair<string, LogType>(
                    string.Format(
                        (DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff")) + " - " + Text,
                        Arguments), Type));
        }

        public ThreadedLogger(string FileName) {
            qv_filename = FileName;
            // File.CreateText replaces any existing file of that name, and AutoFlush pushes every
            // line through at once.
            qv_sw = File.CreateText(FileName);
            qv_sw.AutoFlush = true;
            qq_monitorqueue = new ConcurrentQueue<KeyValuePair<string, LogType>>();
            qv_monitortokensource = new CancellationTokenSource();
            qv_monitortoken = qv_monitortokensource.Token;
            // The task starts last, after the queue and token it reads are set up.
            qq_monitor = Task.Factory.StartNew(Execute);
        }

        ~ThreadedLogger() {
            Dispose();
        }

        public void Dispose() {
            // The null check makes repeated calls, including the later one from the finalizer, do
            // nothing.
            if (qq_monitor != null) {
                qv_monitortokensource.Cancel();
                try {
                    // Exceptions from the task are ignored so that the writer is still closed.
                    qq_monitor.Wait();
                }
                catch {
                }
                // The writer is closed only after the task has written the queued lines and the
                // final stop line.
                qv_sw.Close();
                qq_monitor = null;
            }
        }

        private void NotifyOservers(string text) {
            if (qq_observers != null) {
                for (int i = 0; i < qq_observers.Count; i++) {
                    qq_observers[i].OnNext(text);
                }
            }
        }

        /// <summary>
        /// The list is created on first subscription, and the same observer can be added more than
        /// once.
        /// </summary>
        public IDisposable Subscribe(IObserver<string> observer) {
            if (qq_observers == null)
                qq_observers = new List<IObserver<string>>();

            qq_observers.Add(observer);
            return new Unsubscriber(qq_observers, observer);
        }

        private void Execute() {
            WriteLog("Logger Threaded Dispatched Start - " + qv_filename);
            bool qv_stopping = false;
            // After cancellation is seen, the loop runs once more to queue the stop line and drain
            // the queue, then exits without sleeping.
            while (!qv_stopping) {
                if (qv_monitortoken.IsCancellationRequested) {
                    WriteLog("Logger Thread Dispatch Stop");
                    qv_stopping = true;
                }
                while (qq_monitorqueue.Count > 0) {
                    try {
                        KeyValuePair<string, LogType> kvp;
                        if (qq_monitorqueue.TryDequeue(out kvp)) {
                            // Each file line has the form "<timestamp> - <text>;<LogType>;", and
                            // observers get only the text part.
                            qv_sw.WriteLine(kvp.Key + ";" + kvp.Value.ToString() + ";");
                            NotifyOservers(kvp.Key);
                        }
                    }
                    catch {
                    }
                }
                if (!qv_stopping)
                    Thread.Sleep(100);
                }
            }

        #region Subscription to Code

        /// <summary>
        /// Returned by Subscribe; disposing it removes the observer from the shared list, and
        /// disposing it again does nothing.
        /// </summary>
        private class Unsubscriber : IDisposable {
            private List<IObserver<string>> _observers;
            private IObserver<string> _observer;

            public Unsubscriber(List<IObserver<string>> observers, IObserver<string> observer) {
                this._observers = observers;
                this._observer = observer;
            }

            public void Dispose() {
                if (_observers != null && _observers.Contains(_observer))
                    _observers.Remove(_observer);
            }
        }
        #endregion
    }
}
