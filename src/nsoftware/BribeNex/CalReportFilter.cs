/*
 * Exposes the values held in one ReportFilterRecord as settable properties describing which
 * calendar entries a report should include. Each property getter and setter forwards to the
 * matching Get or Set method on the record and rethrows any ProtocolException as a
 * BribeNexException. The public constructor creates a fresh record, while the internal one wraps a
 * record held elsewhere, which Unwrap later hands back. Clone duplicates the record through its
 * own Clone, and Dispose releases it. The serialization helpers defer to the record when it
 * implements IDescriptiveProps.
 */
#pragma warning disable
namespace nsoftware.BribeNex{using System;
using FileTransfer;
using System.ComponentModel;






/// <summary>
/// Facade over one ReportFilterRecord whose getters and setters are mapped to filter properties by
/// position.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class CalReportFilter : ICloneable, IDisposable, IDescriptiveProps {
  /// <summary>An instance of the underlying wrapped class.</summary>
  private ReportFilterRecord m_wrapped;


  
  /// <summary>
  /// Each instance made here owns its own new record.
  /// </summary>
  public CalReportFilter() {
    m_wrapped = null;
    m_wrapped = new ReportFilterRecord();
  }
  
  /// <summary>
  /// Keeps the given record without copying it, so property changes made through this object show
  /// in the record wherever else it is held, for example in a list.
  /// </summary>
  internal CalReportFilter(ReportFilterRecord obj) {
    m_wrapped = null;
    m_wrapped = obj;
  }

  /// <summary>
  /// Returns the same record object, not a copy.
  /// </summary>
  internal ReportFilterRecord Unwrap() {
    ReportFilterRecord retval = m_wrapped;
    return retval;
  }

  



  /// <summary>
  /// DefaultValue only tells designers and serializers which value counts as the default. It does
  /// not set anything, because the initial value comes from the record.
  /// </summary>
  [DefaultValue("")]
  public string AlarmEnd {
    get {
      string retval;
      try {
        retval = m_wrapped.GetAlarmEnd();
      }catch (ProtocolException _e) {
        // Every accessor turns a ProtocolException into an BribeNexException, so callers only ever
        // catch the library's own exception type. Other exception types pass through unchanged.
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetAlarmEnd(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  
  

  /// <summary>
  /// Same forwarding and exception conversion as AlarmEnd, for the alarm start value.
  /// </summary>
  [DefaultValue("")]
  public string AlarmStart {
    get {
      string retval;
      try {
        retval = m_wrapped.GetAlarmStart();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetAlarmStart(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  
  

  /// <summary>
  /// Passed straight to the record. Any validation happens there and surfaces as a
  /// BribeNexException.
  /// </summary>
  [DefaultValue("")]
  public string CustomFilter {
    get {
      string retval;
      try {
        retval = m_wrapped.GetCustomFilter();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetCustomFilter(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  




  /// <summary>
  /// Start and end dates are separate strings on the record. Nothing here checks their order or
  /// format.
  /// </summary>
  [DefaultValue("")]
  public string EndDate {
    get {
      string retval;
      try {
        retval = m_wrapped.GetEndDate();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetEndDate(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  

  /// <summary>
  /// The designer default is vtEvent. The record's own initial value decides what a new filter
  /// actually holds.
  /// </summary>
  [DefaultValue(VEventTypes.vtEvent)]
  public VEventTypes EventType {
    get {
      VEventTypes retval;
      try {
        // Casting an int to an enum never fails in C#, so a stored number with no named member is
        // returned as that raw value.
        retval = (VEventTypes)m_wrapped.GetEventType();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        // The record stores the enum's underlying integer.
        m_wrapped.SetEventType((int)value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  
  

  [DefaultValue("")]
  public string Property {
    get {
      string retval;
      try {
        retval = m_wrapped.GetProperty();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetProperty(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  
  

  [DefaultValue("")]
  public string RecurEnd {
    get {
      string retval;
      try {
        retval = m_wrapped.GetRecurEnd();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetRecurEnd(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  
  

  [DefaultValue("")]
  public string RecurStart {
    get {
      string retval;
      try {
        retval = m_wrapped.GetRecurStart();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetRecurStart(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  
  
  /// <summary>
  /// Unlike the string properties, this one's designer default is true rather than an empty string.
  /// </summary>
  [DefaultValue(true)]
  public bool ReturnCalendarData {
    get {
      bool retval;
      try {
        retval = m_wrapped.GetReturnCalendarData();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetReturnCalendarData(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  

  [DefaultValue("")]
  public string StartDate {
    get {
      string retval;
      try {
        retval = m_wrapped.GetStartDate();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetStartDate(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }
  
  

  /// <summary>
  /// Same forwarding pattern as the other string properties, for the UID value.
  /// </summary>
  [DefaultValue("")]
  public string UID {
    get {
      string retval;
      try {
        retval = m_wrapped.GetUID();
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
      return retval;
    }
    set {
      try {
        m_wrapped.SetUID(value);
      }catch (ProtocolException _e) {
        throw new BribeNexException(_e);
      }
    }
  }


  public void Dispose() {
    // The non-short-circuit & evaluates both sides, but an is test on null already yields false,
    // so a null record is never disposed.
    if ((m_wrapped != null) & (object)m_wrapped is IDisposable)
      ((IDisposable)(object)m_wrapped).Dispose();
    // Clearing the field makes a second Dispose call do nothing, but every property access after
    // Dispose has no record to use.
    m_wrapped = null;
  }

  // cloning
  
  public object Clone() {
    // The copy wraps a separate record, so changing the clone leaves this filter unchanged.
    object retval = new CalReportFilter((ReportFilterRecord)m_wrapped.Clone());
    return retval;
  }
  


  // serialization

  [EditorBrowsable(EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    string[] retval;
    // If the record does not implement IDescriptiveProps, an empty array is returned, meaning no
    // properties are described.
    if ((object)m_wrapped is IDescriptiveProps)
      retval = ((IDescriptiveProps)(object)m_wrapped).GetDescriptiveProps();
    else
      retval = new string[0];
    return retval;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    bool retval;
    // Without IDescriptiveProps on the record, the result is false, so the filter reports that it
    // should not be serialized.
    if ((object)m_wrapped is IDescriptiveProps)
      retval = ((IDescriptiveProps)(object)m_wrapped).GetShouldSerialize();
    else
      retval = false;
    return retval;
  }
}
}
#pragma warning restore
