/*
 * Provides two small wrapper structs that convert implicitly to and from DateTime and string.
 * tyDateTime formats itself as compact text and treats DateTime.MinValue, its default, as empty.
 * CoreClass is a base that records an optional owner and logger, tells the owner about the new
 * instance, then calls the virtual NotifyLoad hook.
 */
using System;
using System.Dynamic;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace CoreFrameworkLibrary
{
    public struct tyDateTime
    {
        public System.DateTime Value { set; get; }

        public tyDateTime(System.DateTime piValue)
        {
            Value = piValue;
        }
        public static implicit operator tyDateTime(System.DateTime piValue) => new tyDateTime(piValue);
        public static implicit operator System.DateTime(tyDateTime tyObj) => tyObj.Value;

        public string DateToString()
        {
            string result = "";
            // MinValue, which a default tyDateTime holds, gives an empty string here and in every
            // formatter below.
            if (Value != DateTime.MinValue)
                result = Value.ToString("yyyyMMdd");
            return result;
        }

        public string TimeToString()
        {
            string result = "";
            // Example: 9:05:03 and 7 ms formats as 09:05:03.007.
            if (Value != DateTime.MinValue)
                result = Value.ToString("HH:mm:ss.fff");
            return result;
        }

        public override string ToString()
        {
            string result = "";
            if (Value != DateTime.MinValue)
                result = Value.ToString("yyyyMMdd HH:mm:ss");
            return result;
        }
        public string DateTimeToString()
        {
            string result = "";
            if (Value != DateTime.MinValue)
                result = Value.ToString("yyyyMMdd HH:mm:ss.fff");
            return result;
        }

    }

    public struct tyString
    {
        public string Value { set; get; }

        public tyString(string piValue)
        {
            Value = piValue;
        }
        public static implicit operator tyString(string piValue) => new tyString(piValue);
        public static implicit operator string(tyString tyObj) => tyObj.Value;

        public override string ToString()
        {
            // A default tyString has a null Value, so this returns null.
            return Value;
        }
    }

    public class CoreClass : CoreFrameworkLibrary.Interfaces.EvtaTiaClass
    {
        private CoreFrameworkLibrary.Interfaces.EvtaTiaClass FOwner = null;
        private CoreFrameworkLibrary.Interfaces.ILogger FLogger = null;

        public CoreClass(CoreFrameworkLibrary.Interfaces.EvtaTiaClass Owner = null, CoreFrameworkLibrary.Interfaces.ILogger Logger = null)
        {
            FOwner = Owner;
            FLogger = Logger;
            if (Owner != null)
                Owner.NotifyAddition(this);
            // NotifyLoad is virtual and called from this constructor, so an override runs before
            // the derived constructor's body.
            NotifyLoad();
        }

        public virtual void NotifyUnload()
        {
        }

        public virtual void NotifyLoad()
        {
        }

        public CoreFrameworkLibrary.Interfaces.EvtaTiaClass Owner
        {
            get
            {
                return FOwner;
            }
        }

        /// <summary>
        /// Does nothing here, so children registered through the constructor are not tracked by
        /// CoreClass.
        /// </summary>
        public void NotifyAddition(CoreFrameworkLibrary.Interfaces.EvtaTiaClass Child)
        {
        }

        public CoreFrameworkLibrary.Interfaces.ILogger Logger
        {
            get
            {
                // With no logger passed in, every read falls through to the shared
                // CoreFramework.DefaultLogger, which creates it on first use.
                if (FLogger == null)
                    return CoreFrameworkLibrary.CoreFramework.DefaultLogger; else
                    return FLogger;

            }
        }

        public virtual void FinalizeInstance()
        {

        }

    }
}
