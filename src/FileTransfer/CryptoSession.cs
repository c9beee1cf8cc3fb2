namespace FileTransfer
{
    using System;
    using NativeInterop;

    /// <summary>
    /// The security context behind the NTLM/Negotiate style logins of the engines (proxy, SASL):
    /// each token step and the wrapping of protected frames go through the system's security
    /// package (NativeInterop.AuthSession, SSPI). Where the system has no such package the first
    /// call fails and the engine reports the error.
    /// </summary>
    internal sealed class CryptoSession
    {
        private readonly bool isServer;
        private readonly bool useEncryption;
        private readonly AuthSession session;
        private string target;

        internal CryptoSession(bool isServer, bool useEncryption)
        {
            this.isServer = isServer;
            this.useEncryption = useEncryption;
            this.session = new AuthSession();
            this.target = "";
        }

        /// <summary>
        /// The next token of the login with the named package: the first one when the challenge
        /// is empty, else the answer to the server's challenge. Null when there is none to send.
        /// </summary>
        internal byte[] CreateAuthToken(string scheme, string user, string domain, string password, string host, byte[] challenge)
        {
            this.target = host ?? "";
            this.session.SetServerName(scheme);
            this.session.SetCredentials(user, domain, password);
            byte[] token;
            this.session.TryProcessMessage(this.target, this.isServer, this.useEncryption, (challenge != null && challenge.Length > 0) ? challenge : null, out token);
            return token;
        }

        /// <summary>
        /// Takes a token from the server; flags[0] tells whether the context is complete. Gives
        /// the reply token, if any.
        /// </summary>
        internal byte[] DecryptData(byte[] data, int index, bool[] flags)
        {
            byte[] input = StringUtil.SafeSubarray(data, index, data.Length - index);
            byte[] reply;
            bool complete = this.session.TryProcessMessage(this.target, this.isServer, this.useEncryption, input, out reply);
            if (flags != null && flags.Length > 0)
            {
                flags[0] = complete;
            }
            return reply;
        }

        /// <summary>Protects a frame with the established context.</summary>
        internal byte[] TransformData(byte[] data, int offset, bool protect)
        {
            byte[] input = StringUtil.SafeSubarray(data, offset, data.Length - offset);
            return this.session.SignMessage(input);
        }
    }
}
