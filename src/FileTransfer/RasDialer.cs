/*
 * Drives the Windows Remote Access (RAS) API to dial and hang up connections, enumerate phone-book
 * entries, active connections and devices, and save or delete phone-book entries. Settings sit in
 * fields that the Get/Set accessors and the named options in ProcessCommand read and write. Each
 * public verb calls StartAction with a mode number, and Execute runs the matching RAS calls behind
 * a busy check on currentAction. Progress and results go out through the Raise methods, which
 * forward to the DialEventSink only while Pending is null; RAS error codes become
 * ProtocolException objects with text from GetErrorMessage. The RAS callback OnRasEvent runs under
 * engineLock and sets dialComplete and dialHandle, and the dial poll loop in Execute watches both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using nsoftware.Sys.Internal.Public;

namespace FileTransfer
{

	/// <summary>
	/// One instance holds one dial configuration and at most one tracked connection. Its entry
	/// field buffers the phone-book entry that the property accessors edit and that SaveEntry
	/// writes back.
	/// </summary>
	internal sealed class RasDialer : TraceRecorder
	{

		/// <summary>
		/// Zero means idle. Only a Connect (mode 1) sets this to 1, and Execute's finally block
		/// puts it back to 0, so the busy check can only reject calls that arrive while a dial is
		/// in progress.
		/// </summary>
		private int currentAction = 0;
		/// <summary>
		/// The string settings hold "" rather than null after ResetProperties and after any setter
		/// call, because Execute reads their Length without a null check.
		/// </summary>
		private string callbackNumber = null;
		private string domain = null;
		private string password = null;
		private string phoneBookPath = null;
		private string entryName = null;
		private string phoneNumber = null;
		private string userName = null;
		/// <summary>
		/// Held in the range 0..4 by SetVpnType, and turned into a RAS VPN strategy value by
		/// GetVpnStrategy.
		/// </summary>
		private int vpnType = 0;

		/// <summary>
		/// The handle of the connection that Connect made, or one supplied through
		/// SetConnectionHandle. HangUp uses it and clears it once RAS reports the connection gone.
		/// </summary>
		private nint connectionHandle = System.IntPtr.Zero;
		/// <summary>
		/// Filled by RasDial. It is cleared on a dial failure, by the exception handler, and by
		/// OnRasEvent when the callback reports an error.
		/// </summary>
		private nint dialHandle = System.IntPtr.Zero;
		/// <summary>
		/// A bit set that AccessExtensionFlag toggles. Any nonzero value makes Connect pass a
		/// RASDIALEXTENSIONS structure to RasDial.
		/// </summary>
		private uint dialExtensionOptions = 0;
		private bool useDialDialog = false;
		/// <summary>
		/// Created once and reused across resets. Holding the delegate in a field keeps it
		/// reachable for as long as native RAS code may call it.
		/// </summary>
		private RasDialFunc dialCallback = null;
		/// <summary>
		/// Set by mode 0 so that the Connect poll loop, which may be running on another thread,
		/// stops waiting.
		/// </summary>
		private bool aborted = false;
		/// <summary>
		/// Connect sets this false before dialing. The poll loop or OnRasEvent sets it true when
		/// the link is connected, disconnected or has failed, and that ends the wait.
		/// </summary>
		private bool dialComplete = false;
		/// <summary>
		/// When false, SaveEntry refuses to replace an entry that already exists in the phone book.
		/// </summary>
		private bool overwriteEntry = false;
		/// <summary>
		/// When true, Connect lets each non-empty field replace the stored dial parameter of a
		/// named entry.
		/// </summary>
		private bool overrideDialParams = false;
		/// <summary>
		/// Adds option bit 16 to the entry in SaveEntry. The constructor sets it true, overriding
		/// this initializer.
		/// </summary>
		private bool useRemoteDefaultGateway = false;
		/// <summary>
		/// The RASENTRY that the device, address and phone accessors edit. Those accessors become
		/// no-ops that return "" while this is null.
		/// </summary>
		private RASENTRY entry = null;
		/// <summary>
		/// Receives every raised event. It stays null, and events are dropped, when the controlling
		/// object is not a DialEventSink.
		/// </summary>
		private DialEventSink eventSink = null;

		// Brings together the controlling class and initializes key variables
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RasDialer(object tg, object a) : base(a)
		{
			// These repeat the field initializers, except that dialComplete and
			// useRemoteDefaultGateway both start true here. ResetProperties below then replaces
			// the strings, the extension options and the entry.
			currentAction = 0;
		   	callbackNumber = null;
		   	domain = null;
		   	password = null;
		   	phoneBookPath = null;
		   	entryName = null;	
		   	phoneNumber = null;
		   	userName = null;
		   	vpnType = 0;
		   
		   	connectionHandle = System.IntPtr.Zero;
		   	dialHandle = System.IntPtr.Zero;
		   	dialExtensionOptions = 0;
		   	useDialDialog = false;
		   	dialCallback = null;
		   	aborted = false;
		   	dialComplete = true;
		   	overwriteEntry = false;
		   	overrideDialParams = false;
		   	useRemoteDefaultGateway = true;
		   	entry = null;
		   	eventSink = null;
		   	// Only a controlling object that implements DialEventSink is kept. Any other object
		   	// leaves the instance without listeners.
		   	if (tg is DialEventSink)
		   	{
				eventSink = (DialEventSink) tg;
			}
	   		// Must run last, so that the string fields become "" and a RASENTRY exists before any
	   		// accessor or Execute touches them.
	   		ResetProperties();
		}

		#region NonpublicMethods
		/// <summary>
		/// A flag-style option is a query: it appends the bool result of the bit test to
		/// IEngineAccess.Empty. Any other option sets the bit when truthy and clears it otherwise,
		/// then returns IEngineAccess.Empty. Example: options 1, flag 4 and a truthy value give 5,
		/// and a later query for flag 4 then yields True.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string AccessExtensionFlag(OptionSpec option, uint flag)
		{
			string err = IEngineAccess.Empty;
			if (option.IsFlag())
			{
				err += ((dialExtensionOptions & flag) == flag);
			}
			else
			{
				if (option.IsTruthy())
				{
					dialExtensionOptions = (uint) (dialExtensionOptions | flag);
				}
				else
				{
					dialExtensionOptions = (uint) (dialExtensionOptions & ~flag);
				}
			}
			
			return err;
		}

		/// <summary>
		/// Each branch matches an option name from the string table. A flag-style option reads the
		/// current value back as text, and any other option writes the value. Names that match no
		/// branch go to the base class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option)
		{
			if (option.MatchesName(StringTable.StringLookup.GetString(374500)))
			{
				if (option.IsFlag())
				{
					// The read-back is one of two string-table values picked by the bool, not the
					// bool's own text.
					return IEngineAccess.Empty + ((useDialDialog) ? StringTable.StringLookup.GetString(56540) : StringTable.StringLookup.GetString(106290));
				}
				else
				{
					useDialDialog = option.IsTruthy();
					return IEngineAccess.Empty;
				}
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374534)))
			{
				if (option.IsFlag())
				{
					return IEngineAccess.Empty + this.GetVpnType();
				}
				else
				{
					// Written through SetVpnType, so an out-of-range number is stored as 0.
					this.SetVpnType(option.ValueAsInt());
					return IEngineAccess.Empty;
				}
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374552)))
			{
				if (option.IsFlag())
				{
					return IEngineAccess.Empty + overwriteEntry;
				}
				else
				{
					overwriteEntry = option.IsTruthy();
					return IEngineAccess.Empty;
				}
			}
			// Works on bit 1 of the entry's dwfOptions. SaveEntry rebuilds dwfOptions from zero,
			// so this bit does not survive a save.
			if (option.MatchesName(StringTable.StringLookup.GetString(374592)))
			{
				if (entry == null) 
				{
					// With no entry, both reads and writes return the text of false, and a write
					// changes nothing.
					return "" + false;
				}

				if (option.IsFlag())
				{
					return IEngineAccess.Empty + ((entry.dwfOptions & 1) != 0);
				}
				else
				{
					if (option.IsTruthy())
					{
						entry.dwfOptions |= 1;
					}
					else
					{
						entry.dwfOptions &= ~1;
					}
					return IEngineAccess.Empty;
				}
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374640)))
			{
				if (entry == null) 
				{
					// With no entry, reads and writes alike return "" and change nothing.
					return "";
				}

				if (option.IsFlag())
				{
					return IEngineAccess.Empty + entry.dwCountryCode;
				}
				else
				{
					entry.dwCountryCode = option.ValueAsInt();
					return IEngineAccess.Empty;
				}
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374666)))
			{
				if (entry == null) 
				{
					return "";
				}

				if (option.IsFlag())
				{
					// The area code is stored as text and returned without going through
					// IEngineAccess.Empty.
					return entry.dwAreaCode;
				}
				else
				{
					entry.dwAreaCode = option.GetValue();
					return IEngineAccess.Empty;
				}
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374686)))
			{
				if (option.IsFlag())
				{
					return IEngineAccess.Empty + overrideDialParams;
				}
				else
				{
					overrideDialParams = option.IsTruthy();
					return IEngineAccess.Empty;
				}
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374730)))
			{
				if (option.IsFlag())
				{
					return IEngineAccess.Empty + useRemoteDefaultGateway;
				}
				else
				{
					useRemoteDefaultGateway = option.IsTruthy();
					return IEngineAccess.Empty;
				}
			}
			// This and the next seven branches map one option name each to bits 1, 2, 4, 8, 16,
			// 32, 1024 and 8192 of dialExtensionOptions.
			if (option.MatchesName(StringTable.StringLookup.GetString(374780)))
			{
				return AccessExtensionFlag(option, 1);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374814)))
			{
				return AccessExtensionFlag(option, 2);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374842)))
			{
				return AccessExtensionFlag(option, 4);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374882)))
			{
				return AccessExtensionFlag(option, 8);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374916)))
			{
				return AccessExtensionFlag(option, 16);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(374970)))
			{
				return AccessExtensionFlag(option, 32);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(375018)))
			{
				return AccessExtensionFlag(option, 1024);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(375048)))
			{
				return AccessExtensionFlag(option, 8192);
			}
			if (option.MatchesName(StringTable.StringLookup.GetString(58652)))
			{
				// Goes through the same reset as the constructor. It does not touch vpnType, the
				// gateway and overwrite switches, or the handles.
				ResetProperties();
				return IEngineAccess.Empty;
			}
			return base.ProcessCommand(option);
		}
	
		#endregion

		#region AccessMethods
		/// <summary>
		/// Every public verb funnels through here with a mode: 0 aborts a dial in progress, 1
		/// connects, 2 hangs up, 3 lists entries, 4 lists connections, 5 lists devices, 6 saves the
		/// entry and 7 deletes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void StartAction(int mode)
		{
			Execute(mode);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetCallbackNumber()
		{
			return callbackNumber;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetCallbackNumber(string value)
		{
			// A null value is stored as "", which Execute's Length checks depend on.
			callbackNumber = (value == null) ? "" : value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetDomain()
		{
			return domain;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetDomain(string value)
		{
			domain = (value == null) ? "" : value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetDeviceName()
		{
			// The entry-backed getters return "" and the matching setters do nothing while no
			// RASENTRY is loaded.
			return (entry==null) ? "" : entry.szDeviceName;
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetDeviceName(string value)
		{
			if (entry == null) return;
			entry.szDeviceName = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetDeviceType()
		{
			return (entry==null) ? "" : entry.szDeviceType;
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetDeviceType(string value)
		{
			if (entry == null) return;
			entry.szDeviceType = value;
			// Only when the value matches this string-table value and the OS major version is 5 or
			// higher does dwType become 2. SaveEntry tests dwType 2 to add the VPN option bit and
			// strategy.
			if (value == StringTable.StringLookup.GetString(375088))
			{
				if (Environment.OSVersion.Version.Major >= 5)
				{
					entry.dwType = 2;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetDnsAddress()
		{
			// An all-zero address formats as "". SaveEntry uses that to decide whether to set the
			// DNS option bit.
			return (entry==null) ? "" : FormatIpAddress(entry.ipaddrDns);
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetDnsAddress(string value)
		{
			if (entry == null) return;
			// The text passes through ParseIpAddress, so anything that does not split into four
			// dot-separated parts is stored as 0, and a part that is not a byte value throws.
			entry.ipaddrDns = ParseIpAddress(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetIpAddress()
		{
			return (entry==null) ? "" : FormatIpAddress(entry.ipaddr);
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetIpAddress(string value)
		{
			if (entry == null) return;
			entry.ipaddr = ParseIpAddress(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetLocalPhoneNumber()
		{
			return (entry==null) ? "" : entry.szLocalPhoneNumber;
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetLocalPhoneNumber(string value)
		{
			if (entry == null) return;
			entry.szLocalPhoneNumber = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetWinsAddress()
		{
			return (entry==null) ? "" : FormatIpAddress(entry.ipaddrWins);
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetWinsAddress(string value)
		{
			if (entry == null) return;
			entry.ipaddrWins = ParseIpAddress(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object GetConnectionHandle()
		{
			return connectionHandle;
		}
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetConnectionHandle(object value)
		{
			// Unboxes the argument, so it must be a boxed nint (IntPtr); any other type throws
			// InvalidCastException.
			connectionHandle = (nint) value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsIdle()
		{
			return currentAction == 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetPassword()
		{
			return password;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetPassword(string value)
		{
			password = (value == null) ? "" : value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetPhoneBookPath()
		{
			return phoneBookPath;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetPhoneBookPath(string value)
		{
			phoneBookPath = (value == null) ? "" : value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int GetVpnType()
		{
			return vpnType;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int GetVpnStrategy()
		{
			// Turns the stored type into the value written to dwVpnStrategy. Types 1, 2 and 3
			// become 1, 3 and 5, and both 0 and 4 become 0.
			switch (vpnType)
			{
			case 1:
				return 1;
			case 2:
				return 3; 
			case 3:
				return 5;
			default:
				return 0; 
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetVpnType(int value)
		{
			vpnType = value;
			// Anything outside 0..4 is stored as 0. For example, 7 is stored as 0 and 4 is kept.
			if (value < 0 || value > 4)
			{
				vpnType = 0;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetEntryName()
		{
			return entryName;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetEntryName(string value)
		{
			// Names longer than 255 characters are cut to their first 255 characters. An empty
			// name selects the default autodial entry below; a non-empty name loads that entry's
			// properties.
			entryName = (value == null) ? "" : value.Substring(0, Math.Min(255, value.Length));
			if (entryName.Length == 0)
			{
				entry = new RASENTRY();
				// lpcb starts at the structure size and is passed by ref, so RAS can write back
				// the size it needs.
				int lpcb = entry.dwSize;
				RASAUTODIALENTRY autodialEntry = new RASAUTODIALENTRY();
				int autodialSize = autodialEntry.dwSize;
				int dev = 0;
				int index;
				// The lookup passes a null address and ignores its result code. The entry name is
				// then read from szEntry of the returned structure and loaded with a null phone
				// book.
				index = Ras.RasGetAutodialAddress(null, 0, (IntPtr)(StructBase)autodialEntry, ref autodialSize, out dev);
				entryName = autodialEntry.szEntry;
				index = Ras.RasGetEntryProperties(null, entryName, (IntPtr)(StructBase)entry, ref lpcb, 0, 0);
				// On buffer too small, the call is repeated with lpcb as updated by the first
				// call.
				if (index == E_BUFFER_TOO_SMALL)
				{	
					index = Ras.RasGetEntryProperties(null, entryName, (IntPtr)(StructBase)entry, ref lpcb, 0, 0);
				}
			}
			else
			{
				RASENTRY tBuffer = new RASENTRY(); 
				int lpcb = tBuffer.dwSize;
				int index;
				// A probe call into a scratch buffer. The entry is replaced only when the probe
				// returns 0 or 603; any other code leaves the previous entry in place.
				index = Ras.RasGetEntryProperties(PhoneBook(), entryName, (IntPtr)(StructBase)tBuffer, ref lpcb, 0, 0);
				if (index == 603 || index == 0)
				{
					entry = new RASENTRY();
					index = Ras.RasGetEntryProperties(PhoneBook(), entryName, (IntPtr)(StructBase)entry, ref lpcb, 0, 0);
					if (index == E_BUFFER_TOO_SMALL)
						index = Ras.RasGetEntryProperties(PhoneBook(), entryName, (IntPtr)(StructBase)entry, ref lpcb, 0, 0);
				}
			}			
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetPhoneNumber()
		{
			return phoneNumber;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetPhoneNumber(string value)
		{
			phoneNumber = (value == null) ? "" : value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsAvailable()
		{
			// Unconditionally reports that the component can be used.
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetUserName()
		{		
			return userName;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetUserName(string value)
		{
			userName = (value == null) ? "" : value;
		}
		#endregion

		#region Main
		
		/// <summary>
		/// 603 is the RAS buffer-too-small code that the enumeration and property calls retry on.
		/// The three RASCM masks add up to 7, which asks for user name, password and domain
		/// together. RASCOMPLETION is the only callback message that OnRasEvent acts on.
		/// </summary>
		private const int E_BUFFER_TOO_SMALL = 603;
		private const int RASCM_UserName = 1;
		private const int RASCM_Password = 2;
		private const int RASCM_Domain = 4;
		private const int RASCOMPLETION = 52429;
		
		/// <summary>
		/// Runs one action mode. Only the busy check can throw to the caller: every exception
		/// inside the try is passed to SetLastError, and a nonzero RAS code left in err becomes
		/// Pending in finally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Execute(int mode)
		{
			bool disconnected;
			int err = 0;
			int i = 0;
			int lpcb = 0;
			int countRet = 0;

			RASCONNSTATUS lpStatus = new RASCONNSTATUS();
			bool passwordSaved = false;
			RASDIALPARAMS rasDialParams = new RASDIALPARAMS();

			// While a dial is in progress, only an abort (mode 0) may enter. This throw happens
			// before the try block, so currentAction is left as it was.
			if (currentAction != 0 &&
				!(currentAction == 1 && mode == 0)
			)
			{
        		throw new ProtocolException(143, "Busy performing another method");
			}

			// Cleared first, so that the Raise methods forward events during this action.
			Pending = null;
			try
			{
				ResetState();

				switch (mode)
				{
	
				case 0:
	      			// An abort does anything only during a dial. Otherwise mode 0 falls straight
	      			// through to the finally block.
	      			if (currentAction == 1)
	      			{
						Ras.RasHangUp(dialHandle);
						// ensure that connection has terminated before clearing the handle
						do
						{
							WaitRemaining();
							// A status return of 6 is taken to mean the connection is gone. Each
							// other poll reports the current state and error through RaiseStatus,
							// and the loop waits between polls.
							disconnected = (6 == Ras.RasGetConnectStatus(connectionHandle, (IntPtr)(StructBase)lpStatus));
							if (disconnected)
							{
								RaiseStatus((int)RASCONNSTATE.RASCS_Disconnected, 0, "", "");
							}
							else
							{
								String errMsg = GetErrorMessage(lpStatus.dwError);
								String stateMsg = DescribeState(lpStatus.RasConnState);
								RaiseStatus((int)lpStatus.RasConnState, lpStatus.dwError, errMsg, stateMsg);
							}
						} while (!disconnected);
						
						connectionHandle = System.IntPtr.Zero;
						// Setting this stops the Connect poll loop that is waiting in the other
						// call.
						aborted = true;
					}
	
					break;
	
				case 1:
	
					// Marks the dial as busy, so that only an abort can enter Execute until the
					// finally block runs.
					currentAction = 1;
					aborted = false;
					
					// A named entry dials with its stored parameters, and an empty name dials with
					// the field values only.
					if(entryName.Length > 0)
					{
						rasDialParams.szEntryName = entryName;
						// On Windows CE the field credentials go straight into the dial
						// parameters. Elsewhere the stored credentials are fetched, and only the
						// parts that the returned mask still flags are copied.
						if(Environment.OSVersion.Platform == PlatformID.WinCE)
						{
							rasDialParams.szUserName = userName;
							rasDialParams.szPassword = password;
							rasDialParams.szDomain = domain;
						}
						else
						{
							RASCREDENTIALS cred = new RASCREDENTIALS();
							cred.dwMask = RASCM_UserName;
							cred.dwMask += RASCM_Password;
							cred.dwMask += RASCM_Domain;
	
							err = Ras.RasGetCredentials(PhoneBook(), entryName, (IntPtr)(StructBase)cred);
							if(err == 0)
							{
								if((cred.dwMask&RASCM_UserName) != 0)
									rasDialParams.szUserName = cred.szUserName;
								if((cred.dwMask&RASCM_Password) != 0)
									rasDialParams.szPassword = cred.szPassword;
								if((cred.dwMask&RASCM_Domain) != 0)
									rasDialParams.szDomain = cred.szDomain;
							}
						}
						// The stored dial parameters of szEntryName are read over the structure. A
						// nonzero result here skips dialing and is reported through err.
						err = Ras.RasGetEntryDialParams(PhoneBook(), (IntPtr)(StructBase)rasDialParams, ref passwordSaved);
						// Only non-empty fields override, so an empty password keeps the stored
						// one.
						if(overrideDialParams)
						{
							if(phoneNumber.Length > 0)
								rasDialParams.szPhoneNumber = phoneNumber;
							if(callbackNumber.Length > 0)
								rasDialParams.szCallbackNumber = callbackNumber;
							if(userName.Length > 0)
								rasDialParams.szUserName = userName;
							if(password.Length > 0)
								rasDialParams.szPassword = password;
							if(domain.Length > 0)
								rasDialParams.szDomain = domain;
						}
					}
					else
					{
						// err is still 0 on this path, so dialing always proceeds.
						rasDialParams.szPhoneNumber = phoneNumber;
						rasDialParams.szCallbackNumber = callbackNumber;
						rasDialParams.szUserName = userName;
						rasDialParams.szPassword = password;
						rasDialParams.szDomain = domain;
					}
					
					if(err == 0)
					{
						dialComplete = false;
						dialHandle = System.IntPtr.Zero;
						RASDIALEXTENSIONS rasDialExtensions = null;
						// if the rasDialExtensions is set, create one
						if(dialExtensionOptions != 0)
						{
							rasDialExtensions = new RASDIALEXTENSIONS();
							rasDialExtensions.dwfOptions = 1 | (int) dialExtensionOptions;
						}
						if(!useDialDialog)
						{
							// Dials with dialCallback as the notifier. A zero return means the
							// attempt started; progress then arrives through OnRasEvent.
							err = Ras.RasDial((IntPtr)(StructBase)rasDialExtensions, PhoneBook(), (IntPtr)(StructBase)rasDialParams, 0, dialCallback, ref dialHandle);
							if(err == 0)
							{
								// Polls until the link reports connected, OnRasEvent marks the
								// dial complete or clears dialHandle, or an abort sets aborted.
								while(!dialComplete && !aborted && dialHandle != System.IntPtr.Zero)
								{
									if(Ras.RasGetConnectStatus(dialHandle, (IntPtr)(StructBase)lpStatus) == 0)
									{
										if((RASCONNSTATE.RASCS_Connected == lpStatus.RasConnState))
											dialComplete = true;
									}
										
									WaitRemaining();
								}
								// dialHandle is copied even when the callback cleared it after an
								// error, which leaves connectionHandle zero.
								connectionHandle = dialHandle;
							}
							else
							{
								// A failed start can still have returned a handle, which is hung
								// up before it is cleared.
								if(dialHandle != System.IntPtr.Zero)
									Ras.RasHangUp(dialHandle);
								dialHandle = System.IntPtr.Zero;
							}
						}
						else
						{
							// The dialog path sizes the structure with Marshal.SizeOf and passes
							// null instead of an empty phone number. It does not set dialHandle or
							// connectionHandle.
							MY_RASDIALDLG myRasDlg = new MY_RASDIALDLG();
							myRasDlg.dwSize = Marshal.SizeOf(typeof(MY_RASDIALDLG));
							Ras.RasDialDlgDelegate rda = Ras.RasDialDlg;
							String phoneBook = PhoneBook();
							String entryToDial = entryName;
							String numberAddr = (phoneNumber.Length <= 0) ? null : phoneNumber;
							err = rda(phoneBook, entryToDial, numberAddr, ref myRasDlg);
							// A zero return means failure or cancel, and the dialog's dwError then
							// holds the code; a nonzero return counts as success.
							if (err == 0)
							{
								err = myRasDlg.dwError;
							}
							else
							{
								err = 0;
							}
						}
					}
					
					break;
	
				case 2:
	      
	      			// Does nothing without a tracked connection. Otherwise it waits, reporting
	      			// each state, until RAS reports the handle gone, then marks the instance idle
	      			// for dialing.
	      			if (connectionHandle != System.IntPtr.Zero)
	      			{
						Ras.RasHangUp(connectionHandle);
						do
						{
							WaitRemaining();
							disconnected = (6 == Ras.RasGetConnectStatus(connectionHandle, (IntPtr)(StructBase)lpStatus));
							if (disconnected)
							{
								RaiseStatus((int)RASCONNSTATE.RASCS_Disconnected, 0, "", "");
							}
							else
							{
								String errMsg = GetErrorMessage(lpStatus.dwError);
								String stateMsg = DescribeState(lpStatus.RasConnState);
								RaiseStatus((int)lpStatus.RasConnState, lpStatus.dwError, errMsg, stateMsg);
							}
						} while(!disconnected);
						connectionHandle = System.IntPtr.Zero;
						dialComplete = true;
					}
	
					break;
	
				case 3:
	
		   			RASENTRYNAME tRasEntries;
		   			IntPtr hBuffer;
	
					tRasEntries = new RASENTRYNAME();
					// One structure's worth of buffer is tried first, with dwSize written into its
					// first four bytes as RAS requires for the first element.
					lpcb = tRasEntries.dwSize;
					hBuffer = NSSystem.AllocHLocal(tRasEntries.dwSize);
					Marshal.WriteInt32(hBuffer, 0, tRasEntries.dwSize);
				
					countRet = 0;
					err = Ras.RasEnumEntries(null, PhoneBook(), hBuffer, ref lpcb, out countRet);
	
					// On buffer too small, the buffer is reallocated to the byte count that RAS
					// put into lpcb, its first dwSize is written again, and the call is repeated
					// once.
					if(err == E_BUFFER_TOO_SMALL) 
					{
						NSSystem.FreeHLocal(ref hBuffer);
	
						hBuffer = NSSystem.AllocHLocal(lpcb);
						Marshal.WriteInt32(hBuffer, 0, tRasEntries.dwSize);
				
						err = Ras.RasEnumEntries(null, PhoneBook(), hBuffer, ref lpcb, out countRet);
					}
		
					if(err == 0) 
					{
						for (i = 0; i < countRet; i++) {
							// Walks the returned array by moving the structure's view across the
							// buffer. Example: with stride N, the entries sit at offsets 0, N and
							// 2N.
							tRasEntries.ptr = hBuffer + tRasEntries.dwSize * i;
							RaisePhonebookEntry(tRasEntries.szEntryName);
						}
					}
					else
					{
						// Reported through SetLastError, and err stays nonzero, so the finally
						// block also considers a Pending error.
						SetLastError(new ProtocolException(202, "Unexpected error: " + err + " was returned by RasEnumEntries"));
					}				
	
					// The view is detached before the buffer is freed, so the structure no longer
					// points into released memory.
					tRasEntries.ptr = System.IntPtr.Zero;
					NSSystem.FreeHLocal(ref hBuffer);
					break;

				case 4:
		   			RASCONN tRasConns;
		   			IntPtr hBufferConns;
	
					tRasConns = new RASCONN();
					lpcb = tRasConns.dwSize;
					hBufferConns = NSSystem.AllocHLocal(tRasConns.dwSize);
					Marshal.WriteInt32(hBufferConns, 0, tRasConns.dwSize);
				
					countRet = 0;
					// Uses the same size-probe and retry pattern as the entry listing. A nonzero
					// final code goes only to the finally block.
					err = Ras.RasEnumConnections(hBufferConns, ref lpcb, out countRet);
	
					if(err == E_BUFFER_TOO_SMALL) 
					{
						NSSystem.FreeHLocal(ref hBufferConns);
	
						hBufferConns = NSSystem.AllocHLocal(lpcb);
						Marshal.WriteInt32(hBufferConns, 0, tRasConns.dwSize);
				
						err = Ras.RasEnumConnections(hBufferConns, ref lpcb, out countRet);
					}
		
					if(err == 0) 
					{
						for (i = 0; i < countRet; i++) {
							tRasConns.ptr = hBufferConns + tRasConns.dwSize * i;
							// Ensure the first four bytes of tRasConns are the (int) dwSize
							Marshal.WriteInt32((IntPtr)(StructBase) tRasConns, 0, tRasConns.dwSize);
							// The status call's result is not checked. The event carries whatever
							// lpStatus holds afterwards, and lpStatus is shared across iterations.
							Ras.RasGetConnectStatus(tRasConns.hrasConn, (IntPtr)(StructBase)lpStatus);
							RaiseConnectedEntry(tRasConns.hrasConn, tRasConns.szEntryName,
								lpStatus.szDeviceName, lpStatus.szDeviceType,
								DescribeState(lpStatus.RasConnState));
						}
						tRasConns.ptr = System.IntPtr.Zero;
					}
	
					NSSystem.FreeHLocal(ref hBufferConns);
					break;
				case 5:
		   			RASDEVINFO tRasDevs;
		   			IntPtr hBufferDevs;
	
					tRasDevs = new RASDEVINFO();
					lpcb = tRasDevs.dwSize;
					hBufferDevs = NSSystem.AllocHLocal(lpcb);
					Marshal.WriteInt32(hBufferDevs, 0, tRasDevs.dwSize);
				
					countRet = 0;
					err = Ras.RasEnumDevices(hBufferDevs, ref lpcb, out countRet);
					// Also retries when RAS asks for more room than one structure without
					// returning 603.
					if( (err == E_BUFFER_TOO_SMALL) || (lpcb > tRasDevs.dwSize) )
					{
						NSSystem.FreeHLocal(ref hBufferDevs);
	
						hBufferDevs = NSSystem.AllocHLocal(lpcb);
						Marshal.WriteInt32(hBufferDevs, 0, tRasDevs.dwSize);
				
						err = Ras.RasEnumDevices(hBufferDevs, ref lpcb, out countRet);
					}
		
					if(err == 0) 
					{
						for (i = 0; i < countRet; i++) {
							tRasDevs.ptr = hBufferDevs + tRasDevs.dwSize * i;
							RaiseDevice(tRasDevs.szDeviceName, tRasDevs.szDeviceType);
						}
						tRasDevs.ptr = System.IntPtr.Zero;
					}
	
					NSSystem.FreeHLocal(ref hBufferDevs);
					break;

				case 6:
					
					RASENTRY rasEntry = new RASENTRY();
					lpcb = rasEntry.dwSize;
					// An existence probe: 0 means the entry exists and is refused unless
					// overwriting is allowed. The codes 603 and 623 go on to save, and any other
					// nonzero code throws and is caught below.
					err = Ras.RasGetEntryProperties(PhoneBook(), entryName, (IntPtr)(StructBase)rasEntry, ref lpcb, 0, 0);
					if (err == 0)
					{
						if (!overwriteEntry)
							throw new ProtocolException(302, "Entry not found");
					}
					else if (err != E_BUFFER_TOO_SMALL &&
						     err != 623)
					{
						throw new ProtocolException(err, GetErrorMessage(err));
					}
					// Options are rebuilt from zero. Example: gateway on, DNS set, no fixed IP and
					// dwType 1 give 16 | 512 | 4 = 532.
					entry.dwfOptions = 0;
					if (useRemoteDefaultGateway)
					{
						entry.dwfOptions |= 16;
					}

                    entry.dwfOptions |= 512;

                    if (GetDnsAddress().Length > 0)
					{
						entry.dwfOptions |= 4;
					}
					if (GetIpAddress().Length > 0)
					{
						entry.dwfOptions |= 2;
					}

					// Only a device type that SetDeviceType mapped to dwType 2 gets bit 4096 and
					// the strategy from GetVpnStrategy.
					if (entry.dwType == 2)
					{
						entry.dwfOptions |= 4096;
						entry.dwVpnStrategy = GetVpnStrategy();
					}

                    entry.dwfNetProtocols = 4;	// clear all protocols, and set the most basic one we care about, TCP/IP

					entry.dwFramingProtocol = 1;

					// A failed write leaves err nonzero and skips storing the dial parameters;
					// finally turns the code into Pending.
					err = Ras.RasSetEntryProperties(PhoneBook(), entryName, (IntPtr)(StructBase)entry, entry.dwSize, 0, 0);
					if (err != 0)
					{
						break;
					}

					rasDialParams.szEntryName = entryName;
					rasDialParams.szPhoneNumber = phoneNumber;
					rasDialParams.szCallbackNumber = callbackNumber;
					rasDialParams.szUserName = userName;
					rasDialParams.szPassword = password;
					rasDialParams.szDomain = domain;
					// The fields are stored as the entry's dial parameters without removing the
					// saved password. A failure becomes Pending at once unless one is already set.
					err = Ras.RasSetEntryDialParams(PhoneBook(), (IntPtr)(StructBase)rasDialParams, false);
					if (err != 0 && Pending == null)
					{
						Pending = new ProtocolException(err, GetErrorMessage(err));
					}
	
					break;
	
				case 7:
					
					err = Ras.RasDeleteEntry(PhoneBook(), entryName);
					// This return code is treated as success, so the finally block raises no error
					// for it.
					if (err == 123)
					{
						err = 0;
					}
					
					break;
				}
			}
			catch (Exception e)
			{
				// Failures are kept through SetLastError rather than thrown. A failed Connect also
				// hangs up any half-made dial.
				SetLastError(e);
				if (mode == 1 && dialHandle != System.IntPtr.Zero)
				{
					Ras.RasHangUp(dialHandle);
					dialHandle = System.IntPtr.Zero;
				}
			}
			finally
			{
				// Always returns the instance to idle, even after an exception, so the next call
				// passes the busy check.
				currentAction = 0;

				// Any RAS code still in err becomes Pending unless an earlier step already set
				// one.
				if (err != 0 && Pending == null)
				{
					Pending = new ProtocolException(err, GetErrorMessage(err));
				}

				PopThread();
				((IEngineAccess)this).GetOutputPath();
			}			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ReportFailure()
		{
			// A failure report aborts a dial in progress and is a no-op otherwise.
			StartAction(0);
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Connect()
		{
			StartAction(1);
		}		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveEntry()
		{
			StartAction(6);
		}	
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteEntry()
		{
			StartAction(7);
		}		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HangUp()
		{
			StartAction(2);
		}		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ListConnections()
		{
			StartAction(4);
		}		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ListDevices()
		{
			StartAction(5);
		}		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ListEntries()
		{
			StartAction(3);
		}

		/// <summary>
		/// This sets useDialDialog to false for this call only. The previous value is restored even
		/// if dialing throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ConnectSilently()
		{
			var before = useDialDialog;
			try
			{    
				// The busy check in Execute throws outside its own try, so restoring in finally
				// also covers that case.
				useDialDialog = false;
				StartAction(1);
			}
			finally
			{
				useDialDialog = before;
			}
		}		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetProperties()
		{
		    // Resets the dial settings and the entry only. vpnType, the overwrite, override and
		    // gateway switches, the handles, aborted and dialComplete keep their values.
		    currentAction = 0;
			callbackNumber = "";
			domain = "";
			password = "";
			phoneBookPath = "";
			entryName = "";
			phoneNumber = "";
			userName = "";
			// The default of 1 makes Connect pass a dial-extensions structure unless the options
			// are cleared to 0.
			dialExtensionOptions = 1u;
			useDialDialog = false;
			entry = new RASENTRY();
			// The existing delegate is kept, so a reset never swaps out the callback that RAS may
			// still hold.
			if (dialCallback == null)
			{
				dialCallback = new RasDialFunc(OnRasEvent);
			}
		}

		// used as a callback function by the RasDial method
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnRasEvent(int message, int state, int errorCode)
		{
			// Runs on a RAS thread while Connect polls on another, so it takes engineLock before
			// reading or changing shared state.
			lock(engineLock)
			{
				// Every completion notice is reported through RaiseStatus. The remaining code only
				// decides whether the notice ends the dial with an error.
				if (message == RASCOMPLETION)
				{
					// create messages from state and status code
					string stateErr = DescribeState((RASCONNSTATE) state);
					string statusErr = GetErrorMessage(errorCode);
					RaiseStatus(state, errorCode, statusErr, stateErr);
					bool handled = false;
					// from here on identify errors for the connection sequence
					if (state > 17)
					{
						// Above state 17, the four listed states and states 601..801 count as
						// handled, while Connected and Disconnected end the poll loop.
						switch(state)
						{
						case (int)RASCONNSTATE.RASCS_Interactive:
						case (int)RASCONNSTATE.RASCS_RetryAuthentication:
						case (int)RASCONNSTATE.RASCS_CallbackSetByCaller:
						case (int)RASCONNSTATE.RASCS_PasswordExpired:
							handled = true;
							break;
						case (int)RASCONNSTATE.RASCS_Connected:
						case (int)RASCONNSTATE.RASCS_Disconnected:
							dialComplete = true;
							break;
						default:
							if (state > 600 && state <= 801)
								handled = true;
							break;
						}
					}
					// An unhandled nonzero code fails the dial. Example: state 5 with code 678
					// gives the text "The status message 678 returned a status code of No answer".
					if (!handled && errorCode != 0)
					{
						string temp = "The status message {0} returned a status code of {1}";
						if (state > 600 && state <= 801)
						{
							temp = string.Format(temp, state, stateErr);
						}
						else
						{
							temp = string.Format(temp, errorCode, statusErr);
						}
						SetLastError(new ProtocolException(303, temp));
						// Hanging up and clearing dialHandle, together with dialComplete, ends the
						// Connect poll loop.
						Ras.RasHangUp(dialHandle);
						dialHandle = System.IntPtr.Zero;
						dialComplete = true;
					}
				}
			}
		}	
		#endregion
		
		#region Helpers
		
		/// <summary>
		/// Returns null, which selects the default phone book, off Win32NT or when no path is set.
		/// Otherwise it returns the configured path.
		/// </summary>
		private string PhoneBook()
		{
			if(Environment.OSVersion.Platform != PlatformID.Win32NT)
				return null;
			else
				return (phoneBookPath.Length > 0) ? phoneBookPath : null;
				
		}

		// converts the connection state to a user friendly message, and returns it
		private string DescribeState(RASCONNSTATE state)
		{
			// Connected, Disconnected and any unlisted state take their text from the string
			// table.
			switch (state)
			{	
			case RASCONNSTATE.RASCS_OpenPort:
				return "Opening port";
			case RASCONNSTATE.RASCS_PortOpened:
				return "Port opened";
			case RASCONNSTATE.RASCS_ConnectDevice:
				return "Connecting device";
			case RASCONNSTATE.RASCS_DeviceConnected:
				return "Device connected";
			case RASCONNSTATE.RASCS_AllDevicesConnected:
				return "All devices connected";
			case RASCONNSTATE.RASCS_Authenticate:
				return "Authenticating";
			case RASCONNSTATE.RASCS_AuthNotify:
				return "Authentication notify";
			case RASCONNSTATE.RASCS_AuthRetry:
				return "Retry authentication";
			case RASCONNSTATE.RASCS_AuthCallback:
				return "Callback";
			case RASCONNSTATE.RASCS_AuthChangePassword:
				return "Change password";
			case RASCONNSTATE.RASCS_AuthProject:
				return "Projection phase";
			case RASCONNSTATE.RASCS_AuthLinkSpeed:
				return "Negotiating link speed";
			case RASCONNSTATE.RASCS_AuthAck:
				return "Authentication acknowledgement";
			case RASCONNSTATE.RASCS_ReAuthenticate:
				return "Reauthentication";
			case RASCONNSTATE.RASCS_Authenticated:
				return "Authenticated";
			case RASCONNSTATE.RASCS_PrepareForCallback:
				return "Prepare for callback";
			case RASCONNSTATE.RASCS_WaitForModemReset:
				return "Waiting for modem reset";
			case RASCONNSTATE.RASCS_WaitForCallback:
				return "Waiting for callback";
			case RASCONNSTATE.RASCS_Projected:
				return "Projection completed";
			case RASCONNSTATE.RASCS_StartAuthentication:
				return "Start authentication";
			case RASCONNSTATE.RASCS_CallbackComplete:
				return "Callback complete";
			case RASCONNSTATE.RASCS_LogonNetwork:
				return "Logon to network";
			case RASCONNSTATE.RASCS_Interactive:
				return "Interactive mode";
			case RASCONNSTATE.RASCS_RetryAuthentication:
				return "Retry authentication";
			case RASCONNSTATE.RASCS_CallbackSetByCaller:
				return "Callback by user in dial params";
			case RASCONNSTATE.RASCS_PasswordExpired:
				return "Password expired";
			case RASCONNSTATE.RASCS_Connected:
				return StringTable.StringLookup.GetString(376332);
			case RASCONNSTATE.RASCS_Disconnected:
				return StringTable.StringLookup.GetString(376354);
			default:
				return StringTable.StringLookup.GetString(376382);
			}
		}
        
		// converts an ip address from Int32 to a string representation and returns it
	    private string FormatIpAddress(int addr)
	    {
	      	byte [] tmp = BitConverter.GetBytes(addr);
	      	if(tmp[0] == 0 && tmp[1] == 0 && tmp[2] == 0 && tmp[3] == 0)
	      		return "";
	      	return String.Format("{0}.{1}.{2}.{3}", tmp[0], tmp[1], tmp[2], tmp[3]);
	    }
	    
	    // converts an ip address from a string representation to Int32 and returns it
	    private int ParseIpAddress(string addr)
	    {
			int result, i;
	    	string [] tmp = addr.Split('.');
			byte[] bytes = new byte[4];
	    	if(tmp.Length != 4)
	    	{
	    		return BitConverter.ToInt32(bytes, 0);
	    	}
			i = 0;
			bytes[i] = (byte) Byte.Parse(tmp[i]);
			i = 1;
			bytes[i] = (byte) Byte.Parse(tmp[i]);
			i = 2;
			bytes[i] = (byte) Byte.Parse(tmp[i]);
			i = 3;
			bytes[i] = (byte) Byte.Parse(tmp[i]);
			result = BitConverter.ToInt32(bytes, 0);
	      	return result;
	    }
	    
		// converts the error code (specific to ras) to a user friendly message, and returns it
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetErrorMessage(int errCode)
		{
			// Covers 0 and 600..955, except 947. Some texts come from the string table, and any
			// other code falls back to NSSystem.FormatMessage.
			switch (errCode)
			{
			case 0:
				return "The operation was successful";
			case 600:
				return "Remote Access service is already running";
			case 601:
				return "Physical device is already in use";
			case 602:
				return "Invalid handle (or phone book file not opened)";
			case 603:
				return "Buffer too small";
			case 604:
				return "Wrong info specified.";
			case 605:
				return "Cannot set port info.";
			case 606:
				return "Port not connected";
			case 607:
				return "Event invalid";
			case 608:
				return "Device does not exist";
			case 609:
				return "Device type does not exist";
			case 610:
				return "Buffer invalid";
			case 611:
				return "Route is not available";
			case 612:
				return "Route is not allocated";
			case 613:
				return "Invalid compression specified";
			case 614:
				return "Out of buffers";
			case 615:
				return "Port not found";
			case 616:
				return "Asynchronous request pending";
			case 617:
				return "Cannot open the phone book file";
			case 618:
				return "Cannot load the phone book file";
			case 619:
				return "Cannot find the phone book entry";
			case 620:
				return "Cannot write the phone book file";
			case 621:
				return "Invalid information found in the phone book file";
			case 622:
				return "Cannot load a string";
			case 623:
				return "Cannot find key";
			case 624:
				return "The port is disconnecting";
			case 625:
				return "The specified structure has the wrong version number";
			case 626:
				return "The specified structure has the wrong size";
			case 627:
				return "The port is not connected for printing";
			case 628:
				return "The port is not available for callback";
			case 629:
				return "The port was closed";
			case 630:
				return "The sharing violation";
			case 631:
				return "The message length was invalid";
			case 632:
				return "The specified media is not supported";
			case 633:
				return "The device is already in use or is not configured for RAS";
			case 634:
				return "The device does not have the specified capability";
			case 635:
				return "The device has gone offline";
			case 636:
				return "Remote Access is already disconnecting the device";
			case 637:
				return "The device is not installed";
			case 638:
				return "The device does not support that feature";
			case 639:
				return "The device does not support any multi-link features";
			case 640:
				return "This device does not support downloading files after callback";
			case 641:
				return "The device does not support encryption that uses MPPE";
			case 642:
				return "The specified path does not exist on this system";
			case 643:
				return "The specified file does exist on this system";
			case 644:
				return "The caller hung up";
			case 645:
				return "The device does not support password expiration";
			case 646:
				return "The caller attempted to dial an outside line, but client is configured for long-distance-only";
			case 647:
				return "Registry parameters tell Windows not to start RAS automatically";
			case 648:
				return "One or more queued QOS requests could not be accepted";
			case 649:
				return "Retrieves data about the serialization result codes for the registry parameters of resource public";
			case 650:
				return "Device driver is outdated";
			case 651:
				return "An NDIS Wide Area Networking (WAN) modem error occurred";
			case 652:
				return "A modem-specific error occurred";
			case 653:
				return "A modem-specific error occurred";
			case 654:
				return "A modem-specific error occurred";
			case 655:
				return "An IP Security error occurred";
			case 656:
				return "An IP Security error occurred";
			case 657:
				return "An IP Security error occurred";
			case 658:
				return "An IP Security error occurred";
			case 659:
				return "An IP Security error occurred";
			case 660:
				return "An IP Security error occurred";
			case 661:
				return "An IP Security error occurred";
			case 662:
				return "An IP Security error occurred";
			case 663:
				return "An IP Security error occurred";
			case 664:
				return "An IP Security error occurred";
			case 665:
				return "An IP Security error occurred";
			case 666:
				return "An IP Security error occurred";
			case 667:
				return "A server has not been selected and GRE has more than one active server";
			case 668:
				return "A server has not been selected and PPTP is already active";
			case 669:
				return "The system has not been authenticated with which to use PPTP";
			case 670:
				return "The system has not been authenticated with RAS server to use L2TP";
			case 671:
				return "The system has been authenticated and has has more than one valid certificate";
			case 672:
				return "Load system resource";
			case 673:
				return "Unable to add the Internet Protocol version 6(IPv6) address";
			case 674:
				return "Unable to locate a DHCPv6 server";
			case 675:
				return "The IPv6 control protocol could not be negotiated because it timed out";
			case 676:
				return "The IPv6 control protocol could not be negotiated because of network problems";
			case 677:
				return "The IPv6 control protocol could not be negotiated because there are no available network interfaces";
			case 678:
				return "No answer";
			case 679:
				return "Cannot establish a connection because the called party did not have the proper device installed";
			case 680:
				return "Unrecognized responses from the device";
			case 681:
				return "A line was detected but the Remote Access device requires a dial tone";
			case 682:
				return "There was no response from the device";
			case 683:
				return "The Remote Access device is not ready to operate";
			case 684:
				return "Cannot open the phone book file because another process is currently using it";
			case 685:
				return "Loss of carrier";
			case 686:
				return "Hardware failure in the modem or other device, except serial port";
			case 687:
				return "Line was busy";
			case 688:
				return "Voice detected in response to a modem dial operation.";
			case 689:
				return "Unable to load the security data";
			case 690:
				return "Unable to initialize the security object";
			case 691:
				return "Failed while accessing the remote user's credentials";
			case 692:
				return "Hardware failure in the serial port";
			case 693:
				return "The system cannot open the file.";
			case 694:
				return "No effect.";
			case 695:
				return "Access denied because username and/or password is invalid on the domain";
			case 696:
				return "No dial tone";
			case 697:
				return "Error configuring serial downloadable port";
			case 698:
				return "Unreachable";
			case 699:
				return "An unrecognized error";
			case 700:
				return "An unrecognized responses from the device";
			case 701:
				return "An internal authentication error occurred";
			case 702:
				return "This message protocol is invalid";
			case 703:
				return "Express.Account: Access denied because your account expired";
			case 704:
				return "The service is not compatible between the device and Remote Access";
			case 705:
				return "The account is parameterized to disallow this type of connection";
			case 706:
				return "The local computer does not support the required data encryption type";
			case 707:
				return "The remote host does not support the required data encryption type";
			case 708:
				return "Password required on connection";
			case 709:
				return "Cannot use the currently logged on name";
			case 710:
				return "The computer is currently in a call retry delay";
			case 711:
				return "A registry file format error was found while loading the password list";
			case 712:
				return "No user account database";
			case 713:
				return "Phone number has been removed";
			case 714:
				return "The client and remote server cannot negotiate compatible IPX protocols";
			case 715:
				return "The client and remote server cannot negotiate compatible IP protocols";
			case 716:
				return "The client and remote server cannot negotiate compatible the Windows Server NetBIOS protocols";
			case 717:
				return "The client and remote server cannot negotiate compatible AppleTalk protocols";
			case 718:
				return "TCP connection timed out";
			case 719:
				return "The network connection was terminated by the remote computer. The remote computer may not be configured to use this protocol. The network connection was terminated by the remote computer. The remote computer may not be configured to use this protocol.";
			case 720:
				return "PPP negotiation already in progress";
			case 721:
				return "The remote computer took too long to respond";
			case 722:
				return "The connection ended normally";
			case 723:
				return "The connection was terminated by the remote computer";
			case 724:
				return "The connection was terminated by the remote computer";
			case 725:
				return "The connection was terminated by local exit from the terminal window";
			case 726:
				return "Cannot activate the network interface";
			case 727:
				return "The connection has been lost";
			case 728:
				return "Your credentials did not match the ones used to negotiate the tunnel. You cannot negotiate a new set of credentials.";
			case 729:
				return "The UI for callback numbers is not valid";
			case 730:
				return "Authentication failure";
			case 731:
				return "Certificate not found. Authentication failure";
			case 732:
				return "Unable to retrieve log-on information. Authentication failure";
			case 733:
				return "Remote Access was unable to find a network adapter on this system";
			case 734:
				return "Access denied because the connection does not include a PPP encoding method (NP)";
			case 735:
				return "Invalid client certificate. This will be displayed when either: * The certificate is not valid. * The Mac address is not valid. * The CallingID is not valid.";
			case 736:
				return "Authentication failure";
			case 737:
				return "Authentication failure";
			case 738:
				return "NetBEUI is not enabled on the client. Authentication failure";
			case 739:
				return "Access denied. Authentication failure";
			case 740:
				return "Authentication failure";
			case 741:
				return "Authentication failure";
			case 742:
				return "Either the system does not support the version of EAP or the system is not configured properly for EAP TLS";
			case 743:
				return "This request cannot be sent at this time";
			case 744:
				return "This request cannot be sent at this time";
			case 745:
				return "This request cannot be sent at this time";
			case 746:
				return "The connection was terminated because the Windows Server does not support data compression on a send path";
			case 747:
				return "The connection was terminated because of lack of encryption at your computer";
			case 748:
				return "Updating the password failed";
			case 749:
				return "The connection was terminated by local exit from the terminal window";
			case 750:
				return "Logon has explicitly failed";
			case 751:
				return "Cannot use the currently logged on name";
			case 752:
				return "The call has been redirected";
			case 753:
				return "Cannot indicate bandwidth management limit failure";
			case 754:
				return "This server has FIPS enabled. TLS cannot be used with FIPS-only enabled";
			case 755:
				return "This server has FIPS enabled. TLS cannot be used with FIPS-only enabled";
			case 756:
				return "This server has FIPS enabled. TLS cannot be used with FIPS-only enabled";
			case 757:
				return "Authentication failed because the PEAP client used a crypto-binding TLV that was not valid";
			case 758:
				return "Authentication failed because the EAP did not provide a Session-Key";
			case 759:
				return "Authentication failure";
			case 760:
				return "Authentication failure";
			case 761:
				return "Authentication failure";
			case 762:
				return "Authentication failure";
			case 763:
				return "Failed to load the EAP Provider DLL";
			case 764:
				return "Authentication failure";
			case 765:
				return "The EAP support is configured for the phone book entry";
			case 766:
				return "Unable to perform EAP";
			case 767:
				return "There was an error obtaining credentials from the credential store";
			case 768:
				return "Local policy could not be read";
			case 769:
				return "One of the RAS handles is not valid";
			case 770:
				return "A challenge was sent to the RAS Server challenge state";
			case 771:
				return "The protocol is not completed. It is still in progress.";
			case 772:
				return "The MAC address of the Ethernet for VPN optimization is invalid";
			case 773:
				return "The EAP identity is not set";
			case 774:
				return "The entry is being deleted";
			case 775:
				return "Cannot access credential store or the credentials may not be present in credential store";
			case 776:
				return "Unable to log you on. You have already logged on from elsewhere";
			case 777:
				return "EAP TLS failed";
			case 778:
				return "EAP TLS for User failed";
			case 779:
				return "EAP TTLS for User failed";
			case 780:
				return "EAP TLS machine authentication failed";
			case 781:
				return "EAP TTLS machine authentication failed";
			case 782:
				return "EAP RASCP machine authentication failed";
			case 783:
				return "EAP SIM machine authentication failed";
			case 784:
				return "EAP AKA machine authentication failed";
			case 785:
				return "EAP TLS authentication failed";
			case 786:
				return "EAP TTLS authentication failed";
			case 787:
				return "The Proxy failed";
			case 788:
				return "Authentication failure";
			case 789:
				return "Authentication failure";
			case 790:
				return "EAP CHAP authentication failed";
			case 791:
				return "Logon failure";
			case 792:
				return "EAP SIM failed";
			case 793:
				return "EAP SIM authentication failed";
			case 794:
				return "EAP AKA authentication failed";
			case 795:
				return "Remote certificate does not have the correct EKUs for EAP TLS authentication";
			case 796:
				return "Windows Defender Marware Protection application blocked remote access. You can contact your Administrator for more information";
			case 797:
				return "EAP TLS machine authentication Failed";
			case 798:
				return "EAP TTLS machine authentication failed";
			case 799:
				return "Your system administrator has prevented this policy restriction";
			case 800:
				return "Unable to establish a VPN connection";
			case 801:
				return "The server did not assign required address";
			case 802:
				return StringTable.StringLookup.GetString(400766);
			case 803:
				return StringTable.StringLookup.GetString(400980);
			case 804:
				return StringTable.StringLookup.GetString(401186);
			case 805:
				return StringTable.StringLookup.GetString(401356);
			case 900:
				return "Wireless access point responded with an unknown return code";
			case 901:
				return "Wireless service is not available. Ensure that it is running as the administrator service on this computer";
			case 902:
				return "Cannot connect to Wireless Access Point. It is not available";
			case 903:
				return "The wireless adapter in the computer is not available. Ensure that the adapter is installed and enabled";
			case 904:
				return "Cannot connect to Wireless Access Point. Device does not support WAP";
			case 905:
				return "Specified wireless adapter is not available";
			case 906:
				return "Waiting for physical connection to wireless access point";
			case 907:
				return "Waiting for authentication with the wireless access point";
			case 908:
				return "Waiting for authentication with the load balancing server";
			case 909:
				return "Device type displayed does not match the entry property type";
			case 910:
				return "The selected logon domain is deploying a new password. Try again later or contact your network administrator for assistance";
			case 911:
				return "Can not remove a connection while wireless access point has disabled being disconnected by third parties";
			case 912:
				return "Wireless access point is current busy with existing connections. Try again later or contact your network administrator for assistance";
			case 913:
				return StringTable.StringLookup.GetString(403098);
			case 914:
				return StringTable.StringLookup.GetString(403284);
			case 915:
				return StringTable.StringLookup.GetString(403494);
			case 916:
				return StringTable.StringLookup.GetString(403654);
			case 917:
				return StringTable.StringLookup.GetString(403732);
			case 918:
				return StringTable.StringLookup.GetString(403856);
			case 919:
				return StringTable.StringLookup.GetString(403972);
			case 920:
				return StringTable.StringLookup.GetString(404226);
			case 921:
				return "Connections to multiple wireless access points are not supported";
			case 922:
				return "The network configuration contains an error that prohibits non-admin users from connecting to this wireless network";
			case 923:
				return "Cannot connect to Wireless Access Point. Timeout while establishing a link to the Wireless Access Point. Please try again";
			case 924:
				return "Cannot connect to Wireless Access Point. Wireless access point does not respond to negotiation within expected time frame";
			case 925:
				return StringTable.StringLookup.GetString(404806);
			case 926:
				return StringTable.StringLookup.GetString(404976);
			case 927:
				return StringTable.StringLookup.GetString(405078);
			case 928:
				return StringTable.StringLookup.GetString(405170);
			case 929:
				return StringTable.StringLookup.GetString(405264);
			case 930:
				return StringTable.StringLookup.GetString(405382);
			case 931:
				return StringTable.StringLookup.GetString(405564);
			case 932:
				return StringTable.StringLookup.GetString(405750);
			case 933:
				return StringTable.StringLookup.GetString(405866);
			case 934:
				return StringTable.StringLookup.GetString(406024);
			case 935:
				return StringTable.StringLookup.GetString(406198);
			case 936:
				return StringTable.StringLookup.GetString(406370);
			case 937:
				return StringTable.StringLookup.GetString(406480);
			case 938:
				return StringTable.StringLookup.GetString(406710);
			case 939:
				return StringTable.StringLookup.GetString(406806);
			case 940:
				return StringTable.StringLookup.GetString(407132);
			case 941:
				return StringTable.StringLookup.GetString(407238);
			case 942:
				return StringTable.StringLookup.GetString(407378);
			case 943:
				return StringTable.StringLookup.GetString(407544);
			case 944:
				return StringTable.StringLookup.GetString(407608);
			case 945:
				return StringTable.StringLookup.GetString(407718);
			case 946:
				return StringTable.StringLookup.GetString(407864);
			case 948:
				return StringTable.StringLookup.GetString(408128);
			case 949:
				return StringTable.StringLookup.GetString(408234);
			case 950:
				return StringTable.StringLookup.GetString(408364);
			case 951:
				return StringTable.StringLookup.GetString(408480);
			case 952:
				return StringTable.StringLookup.GetString(408618);
			case 953:
				return StringTable.StringLookup.GetString(408744);
			case 954:
				return StringTable.StringLookup.GetString(408888);
			case 955:
				return StringTable.StringLookup.GetString(408978);
			default:
				return NSSystem.FormatMessage(errCode);
			}
		}
		
		#endregion

		#region ProxyingDialEvents
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaiseConnectedEntry(object handle, string name, string deviceName, string deviceType, string status)
		{
			// All five event paths forward only when a sink exists and no Pending error is set.
			// Once an action records Pending, that action's later events are dropped until the
			// next Execute clears it.
			if (eventSink != null && Pending == null)
				eventSink.FireConnectedEntry(handle, name, deviceName, deviceType, status);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaiseDevice(string deviceName, string deviceType)
		{
			if (eventSink != null && Pending == null)
				eventSink.FireDevice(deviceName, deviceType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FireError(int code, string description)
		{
			// Errors pass through the same Pending gate as the other events.
			if (eventSink != null && Pending == null)
				eventSink.FireError(code, description);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaisePhonebookEntry(string name)
		{
			if (eventSink != null && Pending == null)
				eventSink.FirePhonebookEntry(name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaiseStatus(int state, int code, string description, string stateDescription)
		{
			if (eventSink != null && Pending == null)
				eventSink.FireStatus(state, code, description, stateDescription);
		}
		#endregion
	}
}
