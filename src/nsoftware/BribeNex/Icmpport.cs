/*
 * Wraps an ICMP socket engine as a component that can be dropped on a form or used from code. Each
 * property and method forwards to the FileTransfer.IcmpSocket created in the constructor, and any
 * engine ProtocolException is rethrown as BribeNexIcmpportException. The socket gets this instance
 * as its host and shares the syncLock monitor with it. The public Fire methods raise the three
 * events, running handlers on the InvokeThrough control's thread when one is set. Licensing is
 * settled in the constructor or, failing that, on the first call to Config, DoEvents or Send.
 */
namespace nsoftware.BribeNex {
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

using FileTransfer;

[LicenseProvider(typeof(IcmpportExtraValues))]
[DefaultEvent("OnReadyToSend")]
public class Icmpport : System.ComponentModel.Component, FileTransfer.IEngineHost  {
	/// <summary>
	/// The engine behind every property and method. It is built with this component as host and
	/// with syncLock, so both sides lock the same monitor.
	/// </summary>
	private FileTransfer.IcmpSocket socket;
	/// <summary>
	/// Monitor shared with the socket. The Fire methods hold it while they wait for a marshalled
	/// handler to finish.
	/// </summary>
	private Object syncLock;
	/// <summary>
	/// Key given to the constructor or the RuntimeLicense setter. The deferred registration in
	/// Config, DoEvents and Send passes it on as is, even when it is null.
	/// </summary>
	private string runtimeLicense = null;
	/// <summary>
	/// Set once licensing has been handled, so the deferred registration runs at most once per
	/// instance.
	/// </summary>
	private bool licenseChecked = false;

	/// <summary>
	/// The license that LicenseManager.Validate returns in the constructor's last branch.
	/// ReleaseResources disposes it.
	/// </summary>
	private System.ComponentModel.License license = null;
	/// <summary>
	/// Static key for LockContext and UnlockContext, so that only this class can unlock the context
	/// it swaps in.
	/// </summary>
	private static readonly Object licenseContextLock = new Object();

	private OnDataInHandler onDataIn= null;
	private OnErrorHandler onError= null;
	private OnReadyToSendHandler onReadyToSend= null;
	/// <summary>
	/// When this control reports InvokeRequired, event handlers are invoked on its thread instead
	/// of the caller's.
	/// </summary>
	private System.Windows.Forms.Control invokeThrough;

	static Object CreateDesignContext() {
		return null;
	}

	/// <summary>
	/// Any exception from CreateDesignContext is turned into null, which makes the constructor skip
	/// the design-context license branch.
	/// </summary>
	static Object GetDesignContext() {
		try {
			return CreateDesignContext();
		}
		catch {
			return null;
		}
	}

	/// <summary>
	/// These three constructors all chain to the two-argument constructor and fill in null for
	/// whatever is not supplied.
	/// </summary>
	public Icmpport() : this(null, null) { }

	public Icmpport(string rtk) : this(null, rtk) { }

	public Icmpport(System.ComponentModel.IContainer container) : this(container, null) { }

	/// <summary>
	/// Adds the component to the container first, so a designer-hosted instance is disposed along
	/// with its container. A ProtocolException during engine setup is swallowed, so construction
	/// still goes on to licensing.
	/// </summary>
	public Icmpport(System.ComponentModel.IContainer container, string rtk) { 
		if (container != null)
			container.Add(this);
		try {
			syncLock = new Object();
			socket = new FileTransfer.IcmpSocket(this, syncLock);
			
			// These starting values match the DefaultValue attributes on MessageSubType,
			// MessageType, RemoteHost and Timeout.
			socket.SetIcmpCode(((int) 0));
			socket.SetIcmpType(((int) 0));
			socket.SetRemoteHostName("");
			socket.SetAttempts(((int) 0));
		}
		catch (FileTransfer.ProtocolException) {
		}

		// Licensing is tried in this order: an existing runtime license, then an explicit key,
		// then the runtime-context validation, and finally a plain LicenseManager.Validate. Only
		// the last of these can throw to the caller.
		if (FileTransfer.IEngineAccess.IsRuntimeLicensed()) {
			licenseChecked = true;
		}
		else if (rtk != null) {
			runtimeLicense = rtk;
			// Registers the supplied key and marks licensing as done, so later Config, DoEvents
			// and Send calls skip registration.
			FileTransfer.LicenseStore.Register(16, typeof(Icmpport), rtk);
			licenseChecked = true;
		}
		else if (GetDesignContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
			// Swaps in a RuntimeLicenseContext, locks it and validates, swallowing any failure.
			// The finally block unlocks before restoring the old context, because LicenseManager
			// refuses to change CurrentContext while it is locked.
			lock(typeof(System.ComponentModel.LicenseManager)) {
				System.ComponentModel.LicenseContext ctx;
				ctx = System.ComponentModel.LicenseManager.CurrentContext;
				try {
					System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
					System.ComponentModel.LicenseManager.LockContext(licenseContextLock);
					System.ComponentModel.LicenseManager.Validate(typeof(Icmpport), this);
				} catch (Exception) {
				} finally {
					System.ComponentModel.LicenseManager.UnlockContext(licenseContextLock);
					System.ComponentModel.LicenseManager.CurrentContext = ctx;
				}
			}
		}
		else {
			// LicenseManager.Validate throws LicenseException when no valid license is found, so
			// construction fails here.
			license = System.ComponentModel.LicenseManager.Validate(typeof(Icmpport), this);
		}

	}

	/// <summary>
	/// Sets license to null after disposing it, so a second call does not dispose it again.
	/// </summary>
	private void ReleaseResources() {
		if (license != null) {
			license.Dispose();
			license = null;
		}
		if (socket != null)
			socket.Dispose();
	}

	[DefaultValue("")]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Runtime license key (derived automatically from the development license).")]
	[Category("ICMPPort")]
	public string RuntimeLicense {
		// Returns the cached key when it is non-empty. Otherwise it asks LicenseStore for a saved
		// key, ignoring any failure. The result is never null, and an empty cache triggers the
		// lookup again on the next read.
		get {
			if (runtimeLicense != null && runtimeLicense.Length > 0)
				return runtimeLicense;

			try {
				int len = 0;
				runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(16, typeof(Icmpport), ref len);
			} catch (Exception) {
			}
			return runtimeLicense != null ? runtimeLicense : "";
		}
		// A null or empty value is ignored and the previous key is kept. A value equal to a
		// particular string-table entry clears the cache, so the next read looks the key up again.
		set {
			if (value != null && value.Length > 0)
				runtimeLicense = value;

			if (value == StringTable.StringTable.Get(19368))
				runtimeLicense = null;
		}
	}


	/// <summary>
	/// ReleaseResources runs inside try, so base.Dispose still runs if releasing throws. Both the
	/// disposing and finalizing paths release the license and socket.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		try {
			ReleaseResources();
		}
		finally {
			base.Dispose( disposing );
		}
	}


	[Description("Information about the component. Click to visit the product web page.")]
	[ParenthesizePropertyName(true)]
	[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
	[Editor(typeof(AboutIcmpportTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public string About {
		get { 
			return StringTable.StringTable.Get(112638);
		}
		// Assignments are discarded; the value always comes from the string table.
		set {}
	}


	[Description("Fired when new ICMP messages come in.")]
	public event OnDataInHandler OnDataIn {
		// Synchronized add and remove lock this instance, so concurrent subscribers do not
		// overwrite each other's Delegate.Combine results.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { onDataIn = (OnDataInHandler)System.Delegate.Combine(onDataIn, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { onDataIn = (OnDataInHandler)System.Delegate.Remove(onDataIn, value); }
	}

	[Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { onError = (OnErrorHandler)System.Delegate.Combine(onError, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { onError = (OnErrorHandler)System.Delegate.Remove(onError, value); }
	}

	[Description("Fired when the component is ready to send data.")]
	public event OnReadyToSendHandler OnReadyToSend {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { onReadyToSend = (OnReadyToSendHandler)System.Delegate.Combine(onReadyToSend, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { onReadyToSend = (OnReadyToSendHandler)System.Delegate.Remove(onReadyToSend, value); }
	}


	[DefaultValue(null)]
	[Description("If set to a valid Control, all event calls are synchronized through it.")]
	[Browsable(true)]
	public System.Windows.Forms.Control InvokeThrough {
		get { return invokeThrough; }
		set { invokeThrough = value; }
	}

	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public Object SyncRoot {
		// Both directions go through the socket. The Fire methods keep locking the syncLock field
		// rather than the value set here.
		get {
			return ((FileTransfer.IEngineAccess)socket).GetSyncRoot();
		}
		set {
			socket.SetSyncRoot(value);
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireDataIn(int messageType, int messageSubType, byte[] messageData, int checksum, string sourceAddress) {
		if (onDataIn != null) {
			IcmpportDataInEventArgs e = new IcmpportDataInEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)socket).GetCharset();
			e._MessageType = (int)messageType;
			e._MessageSubType = (int)messageSubType;
			e._MessageDataB = (byte[])messageData;
			e._Checksum = (int)checksum;
			e._SourceAddress = (string)sourceAddress;
			try {
				if (invokeThrough != null && invokeThrough.InvokeRequired) 
					lock (syncLock) {
						System.IAsyncResult ar = invokeThrough.BeginInvoke(onDataIn, new object[] { this, e });
						while(!ar.IsCompleted) { FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10); }
						invokeThrough.EndInvoke(ar);
					}
				else 
					onDataIn(this, e);
			}
			catch (Exception __ex) {
				// A handler exception becomes a ProtocolException with code -1. It is raised to
				// OnError through FireError, and then passed to the socket with ReportError.
				FileTransfer.ProtocolException __ipwEx = new FileTransfer.ProtocolException(__ex, -1, StringTable.StringTable.Get(411882) + __ex.Message);
				if (onError != null) {
					FireError(__ipwEx.GetErrorCode(), __ipwEx.GetMessageText());
				}
				socket.ReportError(__ipwEx);
			}
		}
		
		
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description) {
		if (onError != null) {
			IcmpportErrorEventArgs e = new IcmpportErrorEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)socket).GetCharset();
			e._ErrorCode = (int)errorCode;
			e._Description = (string)description;
			try {
				if (invokeThrough != null && invokeThrough.InvokeRequired) 
					lock (syncLock) {
						System.IAsyncResult ar = invokeThrough.BeginInvoke(onError, new object[] { this, e });
						while(!ar.IsCompleted) { FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10); }
						invokeThrough.EndInvoke(ar);
					}
				else 
					onError(this, e);
			}
			catch (Exception __ex) {
				FileTransfer.ProtocolException __ipwEx = new FileTransfer.ProtocolException(__ex, -1, StringTable.StringTable.Get(411882) + __ex.Message);
				socket.ReportError(__ipwEx);
			}
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireReadyToSend() {
		if (onReadyToSend != null) {
			IcmpportReadyToSendEventArgs e = new IcmpportReadyToSendEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)socket).GetCharset();
			try {
				if (invokeThrough != null && invokeThrough.InvokeRequired) 
					lock (syncLock) {
						System.IAsyncResult ar = invokeThrough.BeginInvoke(onReadyToSend, new object[] { this, e });
						while(!ar.IsCompleted) { FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10); }
						invokeThrough.EndInvoke(ar);
					}
				else 
					onReadyToSend(this, e);
			}
			catch (Exception __ex) {
				FileTransfer.ProtocolException __ipwEx = new FileTransfer.ProtocolException(__ex, -1, StringTable.StringTable.Get(411882) + __ex.Message);
				if (onError != null) {
					FireError(__ipwEx.GetErrorCode(), __ipwEx.GetMessageText());
				}
				socket.ReportError(__ipwEx);
			}
		}
		
	}

	[Category("ICMPPort")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Description("Enables or disables data reception (the DataIn event).")]
	[Browsable(false)]
	[DefaultValue(true)]
	public bool AcceptData {
		// Reads and writes the socket's receiving flag, which controls whether DataIn is raised.
		get {
			try {
				return socket.IsReceiving();
			}
			catch(FileTransfer.ProtocolException __ex) {
				// Engine ProtocolExceptions are wrapped in BribeNexIcmpportException, so callers
				// only ever see the component's own exception type.
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetReceiving(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[Description("Enables or disables sending and receiving of data.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	[Category("ICMPPort")]
	[DefaultValue(false)]
	public bool Active {
		// The setter goes through SetActive2 on the socket.
		get {
			try {
				return socket.IsActive();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetActive2(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[Category("ICMPPort")]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Description("A string of data to be sent to the remote host.  Write-only property.")]
	public byte[] DataToSendB {
		// Effectively write-only, since each read returns a new empty array. The setter sends a
		// clone of the array, so the caller may reuse its buffer; null is passed on as null.
		get {
			try {
				return new byte[0];
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.Send((value == null) ? null : (byte[])value.Clone());
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[Browsable(false)]
	[Description("A string of data to be sent to the remote host.  Write-only property.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue("")]
	[Category("ICMPPort")]
	public string DataToSend {
		// Reading always returns an empty string. Writing encodes the text with the socket's
		// charset at that moment and sends the resulting bytes.
		get {
			try {
				return "";
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.Send(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)socket).GetCharset()));
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	/// <summary>
	/// Sends the part of value chosen by offset and length through SafeSubarray. Like the property
	/// setters, it does not perform the deferred license registration.
	/// </summary>
	public void SetDataToSend(byte[] value, int offset, int length) {
		try {
			socket.Send(FileTransfer.StringUtil.SafeSubarray(value, offset, length));
		}
		catch(FileTransfer.ProtocolException __ex) {
			throw new BribeNexIcmpportException(__ex);
		}
	}

	[Browsable(false)]
	[Description("If set to True, it forces the socket to send data directly to interface (no routing).")]
	[Category("ICMPPort")]
	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool DontRoute {
		get {
			try {
				return socket.WaitBriefly();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetDontRoute(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[DefaultValue("")]
	[Category("ICMPPort")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
	public string LocalHost {
		get {
			try {
				return socket.GetLocalAddress();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetLocalAddress(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[Browsable(true)]
	[Category("ICMPPort")]
	[Description("The subtype of the ICMP message (part of the ICMP header).")]
	[DefaultValue(0)]
	public int MessageSubType {
		// Stored in the socket as the ICMP code field, which is the second byte of the ICMP header
		// after the type.
		get {
			try {
				return (int) socket.GetIcmpCode();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetIcmpCode(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[DefaultValue(0)]
	[Browsable(true)]
	[Description("The type of the ICMP message (part of the ICMP header).")]
	[Category("ICMPPort")]
	public int MessageType {
		// Stored in the socket as the ICMP type field, which is the first byte of the header.
		get {
			try {
				return (int) socket.GetIcmpType();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetIcmpType(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[Category("ICMPPort")]
	[DefaultValue("")]
	[Description("The address of the RemoteHost.  Domain names are resolved to IP addresses.")]
	[Browsable(true)]
	public string RemoteHost {
		get {
			try {
				return socket.GetRemoteHostName();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetRemoteHostName(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[Description("A timeout for the component.")]
	[Browsable(true)]
	[DefaultValue(0)]
	[Category("ICMPPort")]
	public int Timeout {
		// Backed by the socket's attempts value, which the constructor sets to 0.
		get {
			try {
				return (int) socket.GetAttempts();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetAttempts(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	[Description("The time to live (TTL) value for the ICMP packets sent by the component.")]
	[Category("ICMPPort")]
	[DefaultValue(0)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public int TimeToLive {
		get {
			try {
				return (int) socket.GetTimeToLive();
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
		set {
			try {
				socket.SetTimeToLive(value);
			}
			catch(FileTransfer.ProtocolException __ex) {
				throw new BribeNexIcmpportException(__ex);
			}
		}
	}

	/// <summary>
	/// Registers the license on the first call if the constructor did not. One reserved query
	/// string returns build information without touching the socket; any other string is passed to
	/// socket.Configure, whose result is returned.
	/// </summary>
	public string Config(string configurationString) {
		if (!licenseChecked) {
			FileTransfer.LicenseStore.Register(16, typeof(Icmpport), runtimeLicense);
			licenseChecked = true;
		}
		if (configurationString == StringTable.StringTable.Get(411942))
			return FileTransfer.ConfigDefaults.GetBuildInfo();

		try {
			return socket.Configure(configurationString);
		} catch(FileTransfer.ProtocolException __ex) {
			throw new BribeNexIcmpportException(__ex);
		}
	}

	/// <summary>
	/// After the deferred license registration, this calls WaitBriefly through the socket's
	/// TraceRecorder type.
	/// </summary>
	public void DoEvents() {
		if (!licenseChecked) {
			FileTransfer.LicenseStore.Register(16, typeof(Icmpport), runtimeLicense);
			licenseChecked = true;
		}
		try {
			((FileTransfer.TraceRecorder)socket).WaitBriefly();
		} catch(FileTransfer.ProtocolException __ex) {
			throw new BribeNexIcmpportException(__ex);
		}
	}

	/// <summary>
	/// Hands the caller's array straight to SendBytes. DataToSendB instead clones the array and
	/// uses Send.
	/// </summary>
	public void Send(byte[] text) {
		if (!licenseChecked) {
			FileTransfer.LicenseStore.Register(16, typeof(Icmpport), runtimeLicense);
			licenseChecked = true;
		}
		try {
			socket.SendBytes(text);
		} catch(FileTransfer.ProtocolException __ex) {
			throw new BribeNexIcmpportException(__ex);
		}
	}

	/// <summary>
	/// In all three handler types, sender is the Icmpport instance that raised the event.
	/// </summary>
	public delegate void OnDataInHandler(object sender, IcmpportDataInEventArgs e);
	public delegate void OnErrorHandler(object sender, IcmpportErrorEventArgs e);
	public delegate void OnReadyToSendHandler(object sender, IcmpportReadyToSendEventArgs e);

}

}
