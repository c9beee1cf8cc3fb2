/*
 * Base for connection intercepts. Subclasses supply a packet sequencer, which the PacketSequencer
 * property creates lazily and caches, and they may override ProcessRead and ProcessWrite to
 * transform data. By default, sequencing is on and read/write interception is off.
 */
namespace CoreFrameworkLibrary.Networking {
    public abstract class ConnectionIntercept : CoreClass {
        /// <summary>
        /// Packet manager used by the intercept.
        /// </summary>
        private NetworkPacketSequencer qv_sequencer;

        protected abstract NetworkPacketSequencer GetPacketSequencer();
        public NetworkPacketSequencer PacketSequencer {
            get {
                // The factory runs on first access, and again whenever the cached field is not
                // assigned; its result is kept for later calls.
                if (!Assertion.Assigned(qv_sequencer))
                    qv_sequencer = GetPacketSequencer();
                return qv_sequencer;
            }
        }
        public bool UsePacketSequencer { get; set; }
        public bool UseInterceptReadAndWrite { get; set; }
        /// <summary>
        /// Both defaults pass data through: the same array is returned and OutputSize equals
        /// SourceSize.
        /// </summary>
        public virtual byte[] ProcessRead(byte[] Data, uint SourceSize, out uint OutputSize) { OutputSize = SourceSize; return Data; }
        public virtual byte[] ProcessWrite(byte[] Data, uint SourceSize, out uint OutputSize) { OutputSize = SourceSize; return Data; }
        public ConnectionIntercept() {
            UsePacketSequencer = true;
            UseInterceptReadAndWrite = false;
        }
        ~ConnectionIntercept() {
            if (Assertion.Assigned(qv_sequencer))
                qv_sequencer.Clear();
        }
    }
}
