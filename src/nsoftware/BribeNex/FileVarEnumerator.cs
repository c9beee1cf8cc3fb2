/*
 * Adapts a non-generic enumerator into IEnumerator<FileVar>, passing each non-null current item
 * through a wrapper delegate supplied by the creating list. MoveNext and Reset forward to the
 * inner enumerator, and null items come back as null without reaching the delegate.
 */
using System.Collections.Generic;
using System.Collections;

namespace nsoftware.BribeNex {
public class FileVarEnumerator : IEnumerator<FileVar>, System.Collections.IEnumerator {
	IEnumerator e;
	FileTransfer.ItemWrapper wrap;

	internal FileVarEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
		e = null;
		e = enumerator;
		this.wrap = wrap;
	}

	protected object WrapHelper(object o) {
		object result24;
		if (o != null) {
			result24 = wrap(o);
		} else {
			result24 = null;
		}
		object result25 = result24;
		return result25;
	}

	public FileVar Current {
		get {
			// The delegate's result is cast to FileVar, so a delegate returning any other type
			// throws InvalidCastException here.
			FileVar result26 = (FileVar)WrapHelper(e.Current);
			return result26;
		}
	}


	// implementing the explicit non-generic interface members.

	object System.Collections.IEnumerator.Current {
		get {
			object result27 = WrapHelper(e.Current);
			return result27;
		}
	}


	public bool MoveNext() {
		bool result28 = e.MoveNext();
		return result28;
	}

	public void Reset() {
		e.Reset();
	}

	public void Dispose() {
		e = null;
	}
}
}
