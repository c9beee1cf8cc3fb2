/*
 * Wraps a FileTransfer.DnsRecord and exposes its parts as properties, mostly read-only. Each
 * getter asks the wrapped record for a value and rethrows any FileTransfer.ProtocolException as
 * BribeNexException. FieldIndex is the only setter; the FieldName and FieldValue getters read
 * whatever the wrapped record reports as its current field. Text properties decode the same bytes
 * their B counterparts return, using the encoding the record reports. Dispose, Clone and the
 * descriptive-props methods all act on the single wrapped record.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace nsoftware.BribeNex {
    /// <summary>DNS Record Detail.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DNSRecord : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
        /// <summary>
        /// Every property forwards to this object and turns FileTransfer.ProtocolException into
        /// BribeNexException. Other exceptions pass through unchanged.
        /// </summary>
        private FileTransfer.DnsRecord _record;

        /// <summary>
        /// Starts with a new empty DnsRecord that only this wrapper holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DNSRecord() {
            _record = null;
            this._record = new FileTransfer.DnsRecord();

        }

        /// <summary>
        /// Shares the given record rather than copying it, so later changes to it show through this
        /// wrapper. Passing null makes every property getter throw NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DNSRecord(FileTransfer.DnsRecord obj) {
            _record = null;
            this._record = obj;

        }
        /// <summary>
        /// Returns the same instance this wrapper uses, not a copy, so changes made to it also
        /// change this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal FileTransfer.DnsRecord Unwrap() {
            FileTransfer.DnsRecord r = this._record;
            return r;
        }
        [DefaultValue("")]
        public String Domain {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                String r;
                try {
                    r = _record.GetName();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        [DefaultValue(0)]
        public int FieldCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                int r;
                try {
                    r = _record.GetFieldCount();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        /// <summary>
        /// DefaultValue is design-time metadata only and sets nothing; the starting index is
        /// whatever the wrapped record holds.
        /// </summary>
        [DefaultValue(1)]
        public int FieldIndex {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                int r;
                try {
                    r = _record.GetIndex();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
            // This changes the wrapped record itself, so any other wrapper or caller holding the
            // same record also sees the new index.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                try {
                    _record.SetIndex(value);
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
            }
        }

        [DefaultValue("0")]
        public String FieldName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                String r;
                try {
                    r = _record.GetCurrentField();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        /// <summary>
        /// Raw bytes of the current field; FieldValue below decodes these same bytes into text.
        /// </summary>
        public Byte[] FieldValueB {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                byte[] r;
                try {
                    r = _record.GetCurrentRdata();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        public String FieldValue {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                String r;
                try {
                    // The bytes and the encoding come from two separate calls on the record, and a
                    // ProtocolException from either one is converted.
                    r = FileTransfer.TextCodec.DecodeText(_record.GetCurrentRdata(), _record.GetEncoding());
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        public Byte[] RecordDataB {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                byte[] r;
                try {
                    r = _record.GetMessage();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        /// <summary>
        /// Text form of the bytes RecordDataB returns, decoded with the same encoding lookup as
        /// FieldValue.
        /// </summary>
        public String RecordData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                String r;
                try {
                    r = FileTransfer.TextCodec.DecodeText(_record.GetMessage(), _record.GetEncoding());
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        [DefaultValue(DNSRecordTypes.rtAddress)]
        public DNSRecordTypes RecordType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                DNSRecordTypes r;
                try {
                    // The integer is cast to the enum without a check, so a number with no named
                    // DNSRecordTypes member comes back as an unnamed enum value and does not
                    // throw.
                    r = (DNSRecordTypes)_record.GetRecordType();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        [DefaultValue("")]
        public String RecordTypeName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                String r;
                try {
                    r = _record.GetTypeName();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        [DefaultValue(0)]
        public int TTL {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                int r;
                try {
                    r = _record.GetTtl();
                } catch (FileTransfer.ProtocolException ipwE) {
                    throw new BribeNexException(ipwE);
                }
                return r;
            }
        }

        /// <summary>
        /// The null check makes a second Dispose call do nothing, and a record that is not
        /// IDisposable is simply dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            // After Dispose, _record is null. Any further property access throws
            // NullReferenceException, which is not converted to BribeNexException.
            if (null != _record && (object)_record is IDisposable) {
                ((IDisposable)(object)_record).Dispose();
            }
            _record = null;
        }

        /// <summary>
        /// Wraps a copy of the record, so setting FieldIndex on the clone leaves this object alone.
        /// After Dispose, _record is null and this throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone() {
            object r = new DNSRecord((FileTransfer.DnsRecord)_record.Clone());
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String[] GetDescriptiveProps() {
            String[] r;
            // A null _record also fails this type test, so after Dispose the method returns an
            // empty array and does not throw.
            if ((object)_record is FileTransfer.IDescriptiveProps)
                r = ((FileTransfer.IDescriptiveProps)(object)_record).GetDescriptiveProps();
            else
                r = new string[0];
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetShouldSerialize() {
            bool r;
            // Same fallback as GetDescriptiveProps: a record without the interface, including a
            // null one after Dispose, returns false.
            if ((object)_record is FileTransfer.IDescriptiveProps)
                r = ((FileTransfer.IDescriptiveProps)(object)_record).GetShouldSerialize();
            else
                r = false;
            return r;
        }
    }
}
