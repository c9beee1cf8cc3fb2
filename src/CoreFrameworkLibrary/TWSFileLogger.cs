/*
 * Each write goes to a log4net logger chosen at construction and is then pushed to subscribed
 * observers, and Dispose flushes log4net. The constructors set the file path as a log4net global
 * property before loading the configuration, so configuration that refers to that property sees
 * it. CoreFramework.TWSDefaultLogger creates one, and LoggerDispose disposes only an instance of
 * exactly this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CoreFrameworkLibrary
{

    public class TWSFileLogger : CoreFrameworkLibrary.CoreClass, CoreFrameworkLibrary.Interfaces.ILogger, CoreFrameworkLibrary.Interfaces.IFileLogger, IObservable<string>, IDisposable
    {
        private log4net.ILog FLogProvider;
        private string FFileName = "";

        public void WriteLog(string Text, CoreFrameworkLibrary.Interfaces.LogType Type = CoreFrameworkLibrary.Interfaces.LogType.General)
        {
            // General maps to Info, Exception to Fatal, Error to Error and Warning to Warn; any
            // other LogType value writes nothing to log4net but is still published below.
            switch (Type)
            {
                case CoreFrameworkLibrary.Interfaces.LogType.General:
                    FLogProvider.Info(Text);
                    break;
                case CoreFrameworkLibrary.Interfaces.LogType.Exception:
                    FLogProvider.Fatal(Text);
                    break;
                case CoreFrameworkLibrary.Interfaces.LogType.Error:
                    FLogProvider.Error(Text);
                    break;
                case CoreFrameworkLibrary.Interfaces.LogType.Warning:
                    FLogProvider.Warn(Text);
                    break;
            }
            PublishMessage(Text);
        }

        public void WriteLog(string Text, object[] Arguments, CoreFrameworkLibrary.Interfaces.LogType Type = CoreFrameworkLibrary.Interfaces.LogType.General)
        {
            // Formatting comes first, so a placeholder such as {1} with only one argument throws
            // FormatException before anything is logged.
            WriteLog(string.Format(Text, Arguments), Type);
        }

        public string FileName
        {
            get
            {
                return FFileName;
            }
        }

        public TWSFileLogger(CoreFrameworkLibrary.Interfaces.EvtaTiaClass Owner, string FileName)
            : base(Owner)
        {
            // Load logger
            log4net.GlobalContext.Properties["FILENAME"] = FileName;
            // Configure runs after FILENAME is set so configuration that reads it sees this path;
            // base(Owner) has already called NotifyLoad, before FLogProvider exists.
            log4net.Config.XmlConfigurator.Configure();
            // The logger takes the name of the declaring type, TWSFileLogger.
            FLogProvider = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            FFileName = FileName;
            WriteLog("Logger sucessfully created to file" + FileName, CoreFrameworkLibrary.Interfaces.LogType.General);
        }

        public TWSFileLogger(CoreFrameworkLibrary.Interfaces.EvtaTiaClass Owner, string FileName, string loggerName)
    : base(Owner)
        {
            // Load logger
            log4net.GlobalContext.Properties[ string.Format("{0}_{1}", loggerName,"FILENAME")] = FileName;
            // Here the property key is the logger name plus _FILENAME, e.g. loggerName Orders
            // gives Orders_FILENAME, so several named loggers can point at different files.
            log4net.Config.XmlConfigurator.Configure();
            
            FLogProvider = log4net.LogManager.GetLogger(loggerName);
            FFileName = FileName;
            WriteLog("Logger sucessfully created to file" + FileName, CoreFrameworkLibrary.Interfaces.LogType.General);
        }

        #region Observer Pattern (Subscription)

        private List<IObserver<string>> FMessageSubscription = null;

        private static object subscriptionlocker = new object();

        /// <summary>
        /// Notify  subscribers
        /// </summary>
        /// <param name="message">Added message to log</param>
        private void PublishMessage(string message)
        {
  
                if (FMessageSubscription != null)
                    for (int i = 0; i < FMessageSubscription.Count; i++)
                        FMessageSubscription[i].OnNext(message);

        }

        /// <summary>
        /// Subscription function
        /// </summary>
        /// <param name="observer"> Subscribe to messages</param>
        public IDisposable Subscribe(IObserver<string> observer)
        {

            // The list is created on first subscription; the same observer subscribed twice is
            // added twice and notified twice per message.
            if (FMessageSubscription == null) FMessageSubscription = new List<IObserver<string>>();
            FMessageSubscription.Add(observer);

            return new Unsubscriber(FMessageSubscription, observer);
        }

        private class Unsubscriber : IDisposable
        {
            private List<IObserver<string>> FObservers;
            private IObserver<string> FObserver;

            public Unsubscriber(List<IObserver<string>> Observers, IObserver<string> Observer)
            {
                FObservers = Observers;
                FObserver = Observer;
            }

            public void Dispose()
            {
                // List.Remove drops only the first match, so each token removes one registration;
                // disposing again does nothing once it is gone.
                if (FObservers != null && FObservers.Contains(FObserver))
                    FObservers.Remove(FObserver);
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Flushes through log4net's LogManager with a zero timeout, which is not limited to
            // this logger's appenders.
            log4net.LogManager.Flush(0);
        }
        #endregion
    }
}
