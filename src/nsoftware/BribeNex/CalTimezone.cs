namespace nsoftware.BribeNex {

using System;

/// <summary>
/// Represents a calendar timezone. 
/// </summary>
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))] 
public class CalTimezone : ICloneable, System.IDisposable, FileTransfer.IDescriptiveProps {

	/// <summary>
	/// Backing FileTransfer.TimezoneRecord object; every property reads or writes one of its fields,
	/// and it is null after Dispose.
	/// </summary>
	FileTransfer.TimezoneRecord f;

	public CalTimezone() : base() {
		f = null;

		f = new FileTransfer.TimezoneRecord();
	}

	/// <summary>
	/// Wraps an existing object without copying it, so changes through this instance are seen by
	/// every other holder of obj.
	/// </summary>
	internal CalTimezone(FileTransfer.TimezoneRecord obj) : base() {
		f = null;

		f = obj;
	}

	/// <summary>
	/// Returns the live backing object, not a copy; this is how lists store the timezone raw.
	/// </summary>
	internal FileTransfer.TimezoneRecord Unwrap () {
		return f;
	}

	/// <summary>
	/// The name of the timezone rule for daylight savings time (eg EDT). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string DSTName {
			// Any ProtocolException from the backing object is rethrown as BribeNexException; the
			// same pattern applies to every property below.
			get { 
				try {
					return f.GetDSTName();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetDSTName(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// This property provides the DSTOffsetFrom value for the timezone rule for daylight savings time (in the format ±HH:MM). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string DSTOffsetFrom {
			// Holds the text as given, in the ±HH:MM offset format described above; no format
			// check is made here.
			get { 
				try {
					return f.GetDSTOffsetFrom();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetDSTOffsetFrom(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// This property provides the DSTOffsetTo value for the timezone rule for daylight savings time (in the format ±HH:MM). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string DSTOffsetTo {
			get { 
				try {
					return f.GetDSTOffsetTo();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetDSTOffsetTo(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// The recurrence rule of the DST timezone rule. 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string DSTRule {
			get { 
				try {
					return f.GetDSTRule();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetDSTRule(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// This property provides the DSTStart value for the timezone rule for daylight savings time (in the format YYYYMMDDTHHMMSS). Local time is assumed. 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string DSTStart {
			// Holds the text as given, in the YYYYMMDDTHHMMSS local-time format described above;
			// no parsing is done here.
			get { 
				try {
					return f.GetDSTStart();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetDSTStart(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// The last update on this Timezone component (in UTC). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string LastModified {
			// Stored as plain text; this class does no date conversion.
			get { 
				try {
					return f.GetLastModified();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetLastModified(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// The name of the timezone rule for standard time (eg EST). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string StdName {
			get { 
				try {
					return f.GetStdName();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetStdName(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// This property provides the StdOffsetFrom value for the timezone rule for standard time (in the format ±HH:MM). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string StdOffsetFrom {
			get { 
				try {
					return f.GetStdOffsetFrom();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetStdOffsetFrom(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// This property  provides the StdOffsetTo value for the timezone rule for standard time (in the format ±HH:MM). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string StdOffsetTo {
			get { 
				try {
					return f.GetStdOffsetTo();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetStdOffsetTo(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// The recurrence rule of the standard timezone rule. 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string StdRule {
			// Stored as plain text; any recurrence syntax is passed through unchecked.
			get { 
				try {
					return f.GetStdRule();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetStdRule(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// This property provides the start (in the format YYYYMMDDTHHMMSS) local time is assumed. 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string StdStart {
			get { 
				try {
					return f.GetStdStart();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetStdStart(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// The timezone id. 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string TimezoneId {
			// Empty by default per the DefaultValue attribute; no uniqueness is enforced here.
			get { 
				try {
					return f.GetTimezoneId();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetTimezoneId(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }


	/// <summary>
	/// This property provides a unique reference to the time zone rule based on an URL (RFC 2445). 
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
        public string URL {
			get { 
				try {
					return f.GetURL();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
			set { 
				try {
					f.SetURL(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			} 
        }



	/*
	 *  Cleanup
	 */
	public void Dispose() {
		// Disposes the backing object only if it implements IDisposable; calling Dispose twice is
		// harmless because f is then null.
		if (f != null && f is System.IDisposable) {
			((System.IDisposable)f).Dispose();
		}
		// Any property access after this throws NullReferenceException, since f is no longer set.
		f = null;
		return;
	}

	/// <summary>
	/// Returns a copy of the object.
	/// </summary>
	public object Clone() {
		// Duplicates the backing object, so the clone shares no state with this instance; this
		// throws if called after Dispose.
		return new CalTimezone((FileTransfer.TimezoneRecord)f.Duplicate());
	}

	/// <summary>
	/// This method is intended for internal use only.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
		// Falls back to an empty array when the backing object has no descriptive properties,
		// which includes the state after Dispose.
		if (f is FileTransfer.IDescriptiveProps) {
			return ((FileTransfer.IDescriptiveProps)f).GetDescriptiveProps();
		} else {
			return new string[0];
		}
	}

	/// <summary>
	/// This method is Intended for internal use only.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
		// Returns false when the backing object cannot say, so the timezone is then not
		// serialized.
		if (f is FileTransfer.IDescriptiveProps) {
			return ((FileTransfer.IDescriptiveProps)f).GetShouldSerialize();
		} else {
			return false;
		}
	}

}

} //end of namespace
