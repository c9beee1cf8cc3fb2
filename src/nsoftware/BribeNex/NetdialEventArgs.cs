/*
 * Declares the event-argument classes for Netdial events. Each holds internal fields that code in
 * this assembly fills before raising the event, and exposes them through get-only properties, so
 * handlers can read the values but not change them.
 */
using System;

namespace nsoftware.BribeNex
{
    #pragma warning disable 1591
    
    public class NetdialConnectedEntryEventArgs : EventArgs
    {
                internal string Charset;
		/// <summary>
		/// Starts as a boxed integer zero, so Handle is not null unless assembly code assigns null.
		/// </summary>
		internal object _Handle = 0;
		public object Handle { get { return _Handle; } }
		internal string _Entry;
public string Entry { get { return _Entry; } }
		internal string _DeviceName;
public string DeviceName { get { return _DeviceName; } }
		internal string _DeviceType;
public string DeviceType { get { return _DeviceType; } }
		internal string _StatusDescription;
public string StatusDescription { get { return _StatusDescription; } }
	}

    /// <summary>
    /// Carries only the device name and type, with no entry or status text.
    /// </summary>
    public class NetdialDeviceEventArgs : EventArgs
    {
                internal string Charset;
		internal string _DeviceName;
public string DeviceName { get { return _DeviceName; } }
		internal string _DeviceType;
public string DeviceType { get { return _DeviceType; } }
	}

    public class NetdialErrorEventArgs : EventArgs
    {
                internal string Charset;
		internal int _ErrorCode;
public int ErrorCode { get { return _ErrorCode; } }
		internal string _Description;
public string Description { get { return _Description; } }
	}

    public class NetdialPhonebookEntryEventArgs : EventArgs
    {
                internal string Charset;
		internal string _Entry;
public string Entry { get { return _Entry; } }
	}

    public class NetdialStatusEventArgs : EventArgs
    {
                internal string Charset;
		/// <summary>
		/// Operation and StatusCode are raw integers; this class gives no meaning to their values.
		/// </summary>
		internal int _Operation;
public int Operation { get { return _Operation; } }
		internal int _StatusCode;
public int StatusCode { get { return _StatusCode; } }
		internal string _OperationDescription;
public string OperationDescription { get { return _OperationDescription; } }
		internal string _StatusDescription;
public string StatusDescription { get { return _StatusDescription; } }
	}

}
