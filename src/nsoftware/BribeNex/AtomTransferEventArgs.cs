/*
 * Carries the progress of one transfer step to event handlers: a direction code, bytes so far, a
 * percent and raw text bytes. Its fields are internal, so only this assembly fills them in, and
 * handlers see read-only properties.
 */
namespace nsoftware.BribeNex {
  public class AtomTransferEventArgs : System.EventArgs {
    /// <summary>
    /// Stays null unless assembly code sets it, and is handed unchanged to the decoder whenever
    /// Text is read.
    /// </summary>
    internal string Charset = null;
    internal int _Direction = (int) 0;
		public int Direction {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				int val = this._Direction;
				return val;
			}
		}

    internal long _BytesTransferred = (long) 0;
		public long BytesTransferred {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				long val = this._BytesTransferred;
				return val;
			}
		}

    internal int _PercentDone = (int) 0;
		public int PercentDone {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				int val = this._PercentDone;
				return val;
			}
		}

    internal byte[] _TextB = null;
		public byte[] TextB {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				byte[] val = this._TextB;
				return val;
			}
		}

    /// <summary>
    /// Derived from TextB rather than stored.
    /// </summary>
    public string Text {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Decoded anew on every read and never cached, so repeated reads repeat the work.
				string val = FileTransfer.TextCodec.DecodeText(TextB, Charset);
				return val;
			}
		}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public AtomTransferEventArgs() {
      // Runs on every construction, so creating these args always invokes the initializer.
      Bootstrap.RuntimeInitializer.Initialize();
	}
  }
}
