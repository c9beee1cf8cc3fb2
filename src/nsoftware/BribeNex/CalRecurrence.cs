/*
 * Exposes a TextRecord as a recurrence description with five string properties. Each property
 * getter and setter passes straight to one of the record's Get or Set methods and rethrows any
 * ProtocolException as BribeNexException. An instance either creates its own record or wraps one
 * handed in internally, which Unwrap returns so a containing list can store the raw record. Clone
 * copies through the record, Dispose releases it, and the descriptive-prop methods defer to the
 * record when it supports them.
 */
using System;
using System.ComponentModel;
using FileTransfer;
using System.Runtime.CompilerServices;
namespace nsoftware.BribeNex {

	/// <summary>
	///   The CalRecurrence type.
	/// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class CalRecurrence: System.ICloneable, System.IDisposable, IDescriptiveProps {

        /// <summary>
        /// Every property reads and writes this record directly, so nothing is cached here; it is
        /// null after Dispose, and property access then throws NullReferenceException.
        /// </summary>
        private TextRecord _instance;

		#region Constructors and related methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CalRecurrence() {
			this._instance = null;
            _instance = new TextRecord();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CalRecurrence(TextRecord obj) {
			this._instance = null;
			_instance = obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TextRecord Unwrap() {
			TextRecord a = _instance;
			return a;
		}

		#endregion

		#region Properties

		[DefaultValue("")]
		public string Dates {

			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string a;
				try {
					// Only ProtocolException is translated; any other exception propagates
					// unchanged.
					a = _instance.GetPrimary();
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
				return a;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					// Errors raised while storing the value surface as BribeNexException, wrapping
					// the original.
					_instance.SetPrimary(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue("")]
		public string ExceptionDates {

			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string a;
				try {
					a = _instance.GetSecondary();
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
				return a;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					_instance.SetSecondary(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue("")]
		public string ExceptionRule {

			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string a;
				try {
					a = _instance.GetTertiary();
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
				return a;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					_instance.SetTertiary(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue("")]
		public string RecurrenceId {

			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string a;
				try {
					a = _instance.GetQuaternary();
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
				return a;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					_instance.SetQuaternary(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue("")]
		public string Rule {

			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string a;
				try {
					a = _instance.GetQuinary();
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
				return a;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					// Like the other setters, the value goes to the record at once, with no checks
					// here.
					_instance.SetQuinary(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}


		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// The record is disposed only if it implements IDisposable, but the reference is
			// cleared in either case.
			if (_instance is System.IDisposable) (((System.IDisposable)(_instance))).Dispose();
            _instance = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone() {
            // Wraps the record's own Clone result in a new CalRecurrence; how deep that copy goes
            // is up to TextRecord.Clone.
            object a__1 = new CalRecurrence(((TextRecord)(_instance.Clone())));
            return a__1;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string[] GetDescriptiveProps() {
			string[] a;
			// Falls back to an empty array when the record does not implement IDescriptiveProps.
			if (_instance is IDescriptiveProps) a = ((IDescriptiveProps)(_instance)).GetDescriptiveProps();
			else a = new string[0];
			return a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetShouldSerialize() {
			bool a;
			// Falls back to false in that case, so nothing is reported as worth serializing.
			if (_instance is IDescriptiveProps) a = ((IDescriptiveProps)(_instance)).GetShouldSerialize();
			else a = false;
			return a;
		}

		#endregion
	}
}
