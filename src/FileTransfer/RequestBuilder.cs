/*
 * Keeps the state of a multi-step exchange and computes its answer. ParseInput takes successive
 * messages. The first message supplies charset, qop, algorithm, realm, nonce and opaque and may
 * produce a new client nonce; the second supplies what GetResult returns. Format joins these
 * values and the credentials into byte strings, runs them through a shared static encoder in
 * numbered modes, and returns a list of labelled fields.
 */
using System;
using System.Linq;

namespace FileTransfer
{
    internal sealed class RequestBuilder : LoginAnswerFormatter
    {
        /// <summary>
        /// One-byte separator (58, the ASCII colon) placed between fields in the byte strings that
        /// Format builds.
        /// </summary>
        private static byte[] separator;
        /// <summary>
        /// A client nonce that starts with this prefix is kept by ParseInput, and Format drops its
        /// first character.
        /// </summary>
        private static string markerPrefix;
        /// <summary>
        /// One encoder shared by all instances; each use sets its mode and data, so every access
        /// takes a lock on it.
        /// </summary>
        private static AldeRexnsferStream encoder;
        private int step;
        private string methodName;
        private string client;
        private string realm;
        private string nonce;
        private string opaque;
        private string algorithm;
        private string qop;
        private string clientNonce;
        private string charset;
        /// <summary>
        /// Number of answers sent with the current client nonce. SetInput resets it to 1, and
        /// Format reads it and then increments it.
        /// </summary>
        private int nonceCount;
        private string entityHash;
        private string result;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RequestBuilder()
        {
            byte[] bytes = new byte[1];
            bytes[0] = 58;
            separator = bytes;
            markerPrefix = StringTable.StringLookup.Get(8606);
            encoder = new AldeRexnsferStream(null, new object());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string TransformText(int mode, string text, string encodingName)
        {
            // Encodes the text with the named encoding, runs it forward through the encoder, and
            // decodes the output with the same encoding.
            byte[] bytes = StringUtil.EncodeText(text, encodingName);
            return ForwardToText(mode, bytes, encodingName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ForwardToText(int mode, byte[] data, string encodingName)
        {
            data = RunForward(mode, data);
            return StringUtil.DecodeTextWithEncoding(data, encodingName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] RunForward(int mode, byte[] data)
        {
            byte[] output;
            // The lock keeps the sequence of setting the mode, setting the input, calling Begin
            // and reading the output together; without it, concurrent callers could mix each
            // other's mode or data.
            lock (encoder)
            {
                encoder.SetMode(mode);
                encoder.SetInputBytes(data);
                encoder.Begin();
                output = encoder.GetOutputBytes();
            }
            return output;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string BackwardToText(int mode, byte[] data, string encodingName)
        {
            data = RunBackward(mode, data);
            return StringUtil.DecodeTextWithEncoding(data, encodingName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] RunBackward(int mode, byte[] data)
        {
            byte[] output;
            lock (encoder)
            {
                encoder.SetMode(mode);
                encoder.SetOutputBytes(data);
                encoder.Finish();
                output = encoder.GetInputBytes();
            }
            return output;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] ApplyDefaultMode(byte[] data)
        {
            return RunBackward(8, data);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] ApplyMode(int mode, byte[] data)
        {
            return RunBackward(mode, data);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetResult()
        {
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetInput(string value)
        {
            // Replacing the client nonce restarts the count, so the next Format sends 1.
            clientNonce = value;
            nonceCount = 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetClient(string value)
        {
            client = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ParseInput(string input)
        {
            // Empty input returns without advancing step, so the next non-empty message still
            // counts as the same step.
            if (input.Length == 0)
            {
                return;
            }
            if (this.Mode != -1)
            {
                // On the first message this uses the constructor's default charset, because that
                // message's charset is only read below.
                input = TransformText(this.Mode, input, charset);
            }
            ExtendedArrayList tokens = Cookie.Tokenize(input, ',');
            if (step == 1)
            {
                string charsetValue = Cookie.FindValue(tokens, StringTable.StringLookup.Get(285172));
                if (charsetValue.Length > 0)
                {
                    charset = charsetValue;
                }
                qop = Cookie.FindValue(tokens, StringTable.StringLookup.Get(293284));
                algorithm = Cookie.FindValue(tokens, StringTable.StringLookup.Get(293294));
                if (algorithm.Length == 0)
                {
                    algorithm = StringTable.StringLookup.Get(282332);
                }
                realm = Cookie.FindValue(tokens, StringTable.StringLookup.Get(293316));
                nonce = Cookie.FindValue(tokens, StringTable.StringLookup.Get(293330));
                opaque = Cookie.FindValue(tokens, StringTable.StringLookup.Get(293344));
                // The qop list is split on a looked-up separator with trimming, and only the first
                // option equal to one of two accepted texts is kept; if none matches, qop is
                // empty.
                if (qop.Length > 0)
                {
                    string[] options = StringUtil.SplitTextTrim(qop, StringTable.StringLookup.Get(1280), true);
                    qop = "";
                    for (int index = 0; index < options.Length; index++)
                    {
                        if (options[index].Equals(StringTable.StringLookup.Get(293360))
                            || options[index].Equals(StringTable.StringLookup.Get(293372)))
                        {
                            qop = options[index];
                            break;
                        }
                    }
                }
                // A new client nonce is derived only when a qop was accepted and the current nonce
                // lacks markerPrefix. The qop, algorithm, realm, nonce, opaque and the current
                // Unix time in milliseconds are packed, run backward through mode 6 and then mode
                // 1, and stored through SetInput. A nonce that was set earlier without the prefix
                // is replaced here.
                if (qop.Length > 0 && !clientNonce.StartsWith(markerPrefix))
                {
                    GrowableByteBuffer buffer = new GrowableByteBuffer();
                    buffer.SetEncoding(charset);
                    buffer.AppendText(qop);
                    buffer.AppendText(algorithm);
                    buffer.AppendText(realm);
                    buffer.AppendText(nonce);
                    buffer.AppendText(opaque);
                    buffer.AppendInt64(Utilities.GetUnixTimeMilliseconds());
                    SetInput(BackwardToText(1, ApplyMode(6, buffer.ToArray()), charset));
                }
            }
            else if (step == 2)
            {
                // Messages after the second change nothing except step.
                result = Cookie.FindValue(tokens, StringTable.StringLookup.Get(340088));
            }
            step++;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string Format(string userName, string password, string authorizationId)
        {
            string nonceValue = clientNonce;
            if (nonceValue.StartsWith(markerPrefix))
            {
                nonceValue = StringUtil.SubstringFrom(nonceValue, 1);
            }
            // The count is read before it is incremented, so the first call after SetInput sends
            // 1. It is sent as four big-endian bytes (1 becomes 00 00 00 01) run through mode 8.
            int count = nonceCount;
            nonceCount = count + 1;
            byte[] countBytes = RunBackward(8, StringUtil.LongToBigEndianBytes(count, 4));
            // hashMode is 6 when the upper-cased algorithm starts with the constructor's default
            // algorithm text, and -1 otherwise.
            int hashMode = -1;
            if (algorithm.ToUpper().StartsWith(StringTable.StringLookup.Get(282332)))
            {
                hashMode = 6;
            }
            GrowableByteBuffer buffer = new GrowableByteBuffer();
            buffer.SetEncoding(charset);
            buffer.AppendText(userName);
            buffer.Append(separator);
            buffer.AppendText(realm);
            buffer.Append(separator);
            buffer.AppendText(password);
            // The joined user name, realm and password form the first value. For one algorithm
            // text, that value is first run through hashMode and then extended with the nonce, the
            // client nonce and, when one is given, the authorization id.
            if (StringUtil.EqualsIgnoreCase(algorithm, StringTable.StringLookup.Get(340106)))
            {
                buffer.SetBytes(ApplyMode(hashMode, buffer.ToArray()));
                buffer.Append(separator);
                buffer.AppendText(nonce);
                buffer.Append(separator);
                buffer.AppendText(nonceValue);
                if (authorizationId != null && authorizationId.Length > 0)
                {
                    buffer.Append(separator);
                    buffer.AppendText(authorizationId);
                }
            }
            // first is copied out before the buffer is reused for the second value: methodName and
            // client, plus entityHash when qop matches either of two texts.
            byte[] first = buffer.ToArray();
            buffer.SetText(methodName);
            buffer.Append(separator);
            buffer.AppendText(client);
            if (StringUtil.EqualsIgnoreCase(qop, StringTable.StringLookup.Get(293372))
                || StringUtil.EqualsIgnoreCase(qop, StringTable.StringLookup.Get(340126)))
            {
                buffer.Append(separator);
                buffer.AppendText(entityHash);
            }
            byte[] second = buffer.ToArray();
            // The final value joins these parts in order: first run through hashMode and then mode
            // 8, the nonce, the count bytes, the client nonce, the qop, and second run through the
            // same two modes. digest is the whole final value run through those two modes.
            buffer.SetBytes(ApplyDefaultMode(ApplyMode(hashMode, first)));
            buffer.Append(separator);
            buffer.AppendText(nonce);
            buffer.Append(separator);
            buffer.Append(countBytes);
            buffer.Append(separator);
            buffer.AppendText(nonceValue);
            buffer.Append(separator);
            buffer.AppendText(qop);
            buffer.Append(separator);
            buffer.Append(ApplyDefaultMode(ApplyMode(hashMode, second)));
            byte[] digest = ApplyDefaultMode(ApplyMode(hashMode, buffer.ToArray()));
            // The answer holds labelled fields in this order: user name, realm, nonce, client
            // nonce, count bytes, qop and client (each only when not empty), digest, and charset.
            buffer.SetText(StringTable.StringLookup.Get(340148) + userName + StringTable.StringLookup.Get(19306));
            buffer.AppendText(StringTable.StringLookup.Get(340172) + realm + StringTable.StringLookup.Get(19306));
            buffer.AppendText(StringTable.StringLookup.Get(340192) + nonce + StringTable.StringLookup.Get(19306));
            buffer.AppendText(StringTable.StringLookup.Get(340212) + nonceValue + StringTable.StringLookup.Get(19306));
            buffer.AppendText(StringTable.StringLookup.Get(340234)).Append(countBytes);
            if (qop.Length > 0)
            {
                buffer.AppendText(StringTable.StringLookup.Get(340246) + qop);
            }
            if (client.Length > 0)
            {
                buffer.AppendText(StringTable.StringLookup.Get(340260) + client + StringTable.StringLookup.Get(19306));
            }
            buffer.AppendText(StringTable.StringLookup.Get(340290)).Append(digest);
            buffer.AppendText(StringTable.StringLookup.Get(340314) + charset);
            if (this.Mode != -1)
            {
                // With a Mode set, the whole answer is run backward through the encoder in that
                // mode before it is decoded.
                buffer.SetBytes(RunBackward(this.Mode, buffer.ToArray()));
            }
            return buffer.DecodeAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RequestBuilder()
        {
            // The text fields start empty rather than null, because Format and ParseInput read
            // their Length and call StartsWith on them. The default algorithm is also the text
            // that Format compares to pick hashMode 6.
            step = 1;
            methodName = StringTable.StringLookup.Get(340336);
            client = "";
            realm = "";
            nonce = "";
            opaque = "";
            algorithm = StringTable.StringLookup.Get(282332);
            qop = "";
            clientNonce = "";
            charset = StringTable.StringLookup.Get(324650);
            nonceCount = 1;
            entityHash = StringTable.StringLookup.Get(340364);
            result = "";
        }
    }
}
