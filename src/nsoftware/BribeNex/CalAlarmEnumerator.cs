/*
 * Adapts an untyped enumerator to IEnumerator<CalAlarm>, passing each non-null current item
 * through the supplied wrapper delegate, while moving and resetting go straight to the inner
 * enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using FileTransfer;
namespace nsoftware.BribeNex {
public class CalAlarmEnumerator : IEnumerator<CalAlarm> {
  private IEnumerator _e;
  private ItemWrapper _w;

  internal CalAlarmEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
    _e = null;
    _e = enumerator;
    _w = wrap;
  }

  // helper
  protected object WrapHelper(object o) {
    return (o != null) ? _w(o) : null;
  }

  // For IEnumerator<CalAlarm>...
  public CalAlarm Current {
    get { return (CalAlarm)WrapHelper(_e.Current); }
  }

  // For IEnumerator...
  object IEnumerator.Current {
    get { return WrapHelper(_e.Current); }
  }

  public bool MoveNext() {
    return _e.MoveNext();
  }

  public void Reset() {
    _e.Reset();
  }

  public void Dispose() {
    // Dispose only drops the inner enumerator, so any later MoveNext, Reset or Current call throws
    // NullReferenceException.
    _e = null;
  }
}
} // nsoftware.BribeNex
