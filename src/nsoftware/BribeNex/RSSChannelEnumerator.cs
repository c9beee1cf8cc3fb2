/*
 * Turns an untyped enumerator into a typed RSSChannel enumerator. MoveNext and Reset pass straight
 * through. Each read of Current runs the underlying element through the supplied wrapper delegate,
 * while a null element stays null without calling the delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
  public class RSSChannelEnumerator : IEnumerator<RSSChannel>, IDisposable {
    private IEnumerator m_enumerator;
    private FileTransfer.ItemWrapper m_wrap;

    internal RSSChannelEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
      m_enumerator = enumerator;
      m_wrap = wrap;
    }
    
    protected Object WrapHelper(Object o) {
      Object a = (o != null ? m_wrap(o) : null);
      return a;
    }

    public RSSChannel Current {
      get {
        RSSChannel a = (RSSChannel) WrapHelper(m_enumerator.Current);
        return a;
      }
    }

    Object IEnumerator.Current {
      get {
        Object a = WrapHelper(m_enumerator.Current);
        return a;
      }
    }
    
    public bool MoveNext() {
      bool a = m_enumerator.MoveNext();
      return a;
    }
    
    public void Reset() {
      m_enumerator.Reset();
    }

    public void Dispose() {
      // Dropping the reference means any later MoveNext, Reset or Current call throws
      // NullReferenceException.
      m_enumerator = null;
    }
  }
}
