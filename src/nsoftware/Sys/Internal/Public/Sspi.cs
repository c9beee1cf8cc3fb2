using System;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>The security support provider (SSPI) calls of the system's secur32 library.</summary>
    public class SecurityBase
    {
        [DllImport("secur32.dll")]
        internal static extern int DeleteSecurityContext(SecHandle context);

        [DllImport("secur32.dll")]
        internal static unsafe extern int FreeContextBuffer(void* buffer);

        [DllImport("secur32.dll")]
        internal static extern int FreeCredentialsHandle(SecHandle credentials);

        [DllImport("secur32.dll")]
        internal static extern int QuerySecurityContextToken(SecHandle context, out IntPtr token);

        [DllImport("kernel32.dll")]
        internal static extern bool CloseHandle(IntPtr handle);

        [DllImport("secur32.dll", CharSet = CharSet.Unicode)]
        internal static extern int AcquireCredentialsHandle(string principal, string package, int credentialUse, IntPtr logonId, IntPtr authData, IntPtr getKeyFunction, IntPtr getKeyArgument, SecHandle credentials, out long expiry);

        [DllImport("secur32.dll", CharSet = CharSet.Unicode)]
        internal static extern int InitializeSecurityContext(SecHandle credentials, SecHandle context, string target, int contextRequest, int reserved1, int dataRepresentation, ref SecBufferDesc input, int reserved2, SecHandle newContext, ref SecBufferDesc output, out int contextAttributes, out long expiry);

        [DllImport("secur32.dll", CharSet = CharSet.Unicode, EntryPoint = "InitializeSecurityContext")]
        internal static extern int InitializeFirstSecurityContext(SecHandle credentials, IntPtr context, string target, int contextRequest, int reserved1, int dataRepresentation, IntPtr input, int reserved2, SecHandle newContext, ref SecBufferDesc output, out int contextAttributes, out long expiry);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributes")]
        internal static extern int QueryContextAttributesNativeNames(SecHandle context, uint attribute, ref NativeNamesInfo buffer);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributes")]
        internal static extern int QueryContextAttributesNames(SecHandle context, uint attribute, ref NamesInfo buffer);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributes")]
        internal static extern int QueryContextAttributesSizes(SecHandle context, uint attribute, ref SecPkgContextSizes buffer);

        [DllImport("secur32.dll")]
        internal static extern int EncryptMessage(SecHandle context, int qualityOfProtection, ref SecBufferDesc message, int sequenceNumber);

        [DllImport("secur32.dll")]
        internal static extern int DecryptMessage(SecHandle context, ref SecBufferDesc message, int sequenceNumber, out int qualityOfProtection);

        [StructLayout(LayoutKind.Sequential)]
        internal struct SecPkgContextSizes
        {
            public int cbMaxToken;
            public int cbMaxSignature;
            public int cbBlockSize;
            public int cbSecurityTrailer;
        }
    }

    /// <summary>
    /// The client side of an SSPI login and of the message protection that follows it: acquiring
    /// credentials, each token step, and sealing and unsealing data with the context.
    /// </summary>
    public class SspiBase : SecurityBase
    {
        private const int SecurityCredentialsOutbound = 2;
        private const int SecurityNativeDataRepresentation = 0x10;
        private const int ContextRequestConfidentiality = 0x10;
        private const int SecurityBufferVersion = 0;
        private const int SecurityBufferData = 1;
        private const int SecurityBufferToken = 2;
        private const int SecurityBufferStream = 10;
        private const int ContinueNeeded = 0x90312;
        private const int MaxToken = 12288;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct AuthIdentity
        {
            public string User;
            public int UserLength;
            public string Domain;
            public int DomainLength;
            public string Password;
            public int PasswordLength;
            public int Flags;
        }

        public virtual void Dispose()
        {
        }

        private static Exception Failure(string step, int status)
        {
            return new SystemException(step + " failed (0x" + status.ToString("x8") + ").");
        }

        /// <summary>Acquires outbound credentials for the package, for the given user or the logged-on one.</summary>
        internal static void SecurityAuth(string target, string package, string user, string domain, string password, bool forceNonCached, ref SecHandle credentials, ref SecHandle context)
        {
            IntPtr identity = IntPtr.Zero;
            try
            {
                if (!string.IsNullOrEmpty(user))
                {
                    AuthIdentity id = new AuthIdentity();
                    id.User = user;
                    id.UserLength = user.Length;
                    id.Domain = domain ?? "";
                    id.DomainLength = id.Domain.Length;
                    id.Password = password ?? "";
                    id.PasswordLength = id.Password.Length;
                    id.Flags = 2;
                    identity = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AuthIdentity)));
                    Marshal.StructureToPtr(id, identity, false);
                }
                SecHandle newCredentials = new SecHandle();
                long expiry;
                int status = AcquireCredentialsHandle(null, package, SecurityCredentialsOutbound, IntPtr.Zero, identity, IntPtr.Zero, IntPtr.Zero, newCredentials, out expiry);
                if (status != 0)
                {
                    throw Failure("AcquireCredentialsHandle", status);
                }
                credentials = newCredentials;
                context = new SecHandle();
            }
            finally
            {
                if (identity != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(identity, typeof(AuthIdentity));
                    Marshal.FreeHGlobal(identity);
                }
            }
        }

        /// <summary>Releases the context and the credentials, leaving both null.</summary>
        internal static void SecurityAuth_Destroy(ref SecHandle credentials, ref SecHandle context)
        {
            if (context != null && !context.IsEmpty)
            {
                DeleteSecurityContext(context);
            }
            if (credentials != null && !credentials.IsEmpty)
            {
                FreeCredentialsHandle(credentials);
            }
            context = null;
            credentials = null;
        }

        /// <summary>
        /// One step of the login: takes the server's token (null at first) and gives the token to
        /// send. True once the context is complete.
        /// </summary>
        internal bool SecurityNegotiateForSocket(string package, string target, bool isServer, byte[] input, bool useSsl, ref SecHandle credentials, ref SecHandle context, out byte[] output)
        {
            output = null;
            if (credentials == null)
            {
                throw new SystemException("No credentials for " + package + ".");
            }
            IntPtr outputToken = Marshal.AllocHGlobal(MaxToken);
            IntPtr outputBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecBuffer)));
            IntPtr inputToken = IntPtr.Zero;
            IntPtr inputBuffer = IntPtr.Zero;
            try
            {
                SecBuffer outBuffer = new SecBuffer();
                outBuffer.cbBuffer = MaxToken;
                outBuffer.BufferType = SecurityBufferToken;
                outBuffer.pvBuffer = outputToken;
                Marshal.StructureToPtr(outBuffer, outputBuffer, false);
                SecBufferDesc outDesc = new SecBufferDesc();
                outDesc.ulVersion = SecurityBufferVersion;
                outDesc.cBuffers = 1;
                outDesc.pBuffers = outputBuffer;
                SecHandle newContext = new SecHandle();
                int attributes;
                long expiry;
                int status;
                if (context == null || context.IsEmpty || input == null)
                {
                    status = InitializeFirstSecurityContext(credentials, IntPtr.Zero, target, ContextRequestConfidentiality, 0, SecurityNativeDataRepresentation, IntPtr.Zero, 0, newContext, ref outDesc, out attributes, out expiry);
                }
                else
                {
                    inputToken = Marshal.AllocHGlobal(input.Length);
                    Marshal.Copy(input, 0, inputToken, input.Length);
                    SecBuffer inBuffer = new SecBuffer();
                    inBuffer.cbBuffer = input.Length;
                    inBuffer.BufferType = SecurityBufferToken;
                    inBuffer.pvBuffer = inputToken;
                    inputBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecBuffer)));
                    Marshal.StructureToPtr(inBuffer, inputBuffer, false);
                    SecBufferDesc inDesc = new SecBufferDesc();
                    inDesc.ulVersion = SecurityBufferVersion;
                    inDesc.cBuffers = 1;
                    inDesc.pBuffers = inputBuffer;
                    status = InitializeSecurityContext(credentials, context, target, ContextRequestConfidentiality, 0, SecurityNativeDataRepresentation, ref inDesc, 0, newContext, ref outDesc, out attributes, out expiry);
                }
                if (status != 0 && status != ContinueNeeded)
                {
                    throw Failure("InitializeSecurityContext", status);
                }
                context = newContext;
                this.negotiatedContext = newContext;
                outBuffer = (SecBuffer) Marshal.PtrToStructure(outputBuffer, typeof(SecBuffer));
                output = new byte[outBuffer.cbBuffer];
                Marshal.Copy(outputToken, output, 0, outBuffer.cbBuffer);
                return status == 0;
            }
            finally
            {
                Marshal.FreeHGlobal(outputToken);
                Marshal.FreeHGlobal(outputBuffer);
                if (inputToken != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(inputToken);
                }
                if (inputBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(inputBuffer);
                }
            }
        }

        internal static int QueryContextAttributes3_2(SecHandle context, uint attribute, ref NativeNamesInfo names)
        {
            return QueryContextAttributesNativeNames(context, attribute, ref names);
        }

        internal static int QueryContextAttributes3_2Ex(SecHandle context, uint attribute, ref NamesInfo names)
        {
            return QueryContextAttributesNames(context, attribute, ref names);
        }

        /// <summary>Runs the two buffers through the context and returns the data buffer's bytes.</summary>
        private static byte[] Protect(SecHandle context, byte[] first, int firstType, byte[] second, int secondType, bool encrypt, int sequence)
        {
            int count = (second == null) ? 1 : 2;
            IntPtr[] memory = new IntPtr[count];
            IntPtr buffers = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecBuffer)) * count);
            try
            {
                byte[][] parts = { first, second };
                int[] types = { firstType, secondType };
                for (int i = 0; i < count; i++)
                {
                    memory[i] = Marshal.AllocHGlobal(Math.Max(1, parts[i].Length));
                    Marshal.Copy(parts[i], 0, memory[i], parts[i].Length);
                    SecBuffer buffer = new SecBuffer();
                    buffer.cbBuffer = parts[i].Length;
                    buffer.BufferType = types[i];
                    buffer.pvBuffer = memory[i];
                    Marshal.StructureToPtr(buffer, buffers + i * Marshal.SizeOf(typeof(SecBuffer)), false);
                }
                SecBufferDesc desc = new SecBufferDesc();
                desc.ulVersion = SecurityBufferVersion;
                desc.cBuffers = count;
                desc.pBuffers = buffers;
                int quality;
                int status = encrypt ? EncryptMessage(context, 0, ref desc, sequence) : DecryptMessage(context, ref desc, sequence, out quality);
                if (status != 0)
                {
                    throw Failure(encrypt ? "EncryptMessage" : "DecryptMessage", status);
                }
                byte[] result = new byte[0];
                for (int i = 0; i < count; i++)
                {
                    SecBuffer buffer = (SecBuffer) Marshal.PtrToStructure(buffers + i * Marshal.SizeOf(typeof(SecBuffer)), typeof(SecBuffer));
                    byte[] bytes = new byte[buffer.cbBuffer];
                    Marshal.Copy(buffer.pvBuffer, bytes, 0, buffer.cbBuffer);
                    if (encrypt || buffer.BufferType == SecurityBufferData)
                    {
                        byte[] joined = new byte[result.Length + bytes.Length];
                        Array.Copy(result, joined, result.Length);
                        Array.Copy(bytes, 0, joined, result.Length, bytes.Length);
                        result = joined;
                    }
                }
                return result;
            }
            finally
            {
                foreach (IntPtr block in memory)
                {
                    if (block != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(block);
                    }
                }
                Marshal.FreeHGlobal(buffers);
            }
        }

        /// <summary>Unseals a message protected by the peer.</summary>
        internal byte[] SocketDecrypt(byte[] input, int sequence)
        {
            return Protect(this.CurrentContext, input, SecurityBufferStream, new byte[0], SecurityBufferData, false, sequence);
        }

        /// <summary>Seals the data; the trailer and the sealed data go into output, as far as it holds them.</summary>
        internal void SocketEncrypt(byte[] input, int sequence, byte[] output)
        {
            SecPkgContextSizes sizes = new SecPkgContextSizes();
            int status = QueryContextAttributesSizes(this.CurrentContext, 0, ref sizes);
            if (status != 0)
            {
                throw Failure("QueryContextAttributes", status);
            }
            byte[] sealedData = Protect(this.CurrentContext, new byte[sizes.cbSecurityTrailer], SecurityBufferToken, input, SecurityBufferData, true, sequence);
            Array.Copy(sealedData, output, Math.Min(sealedData.Length, output.Length));
        }

        /// <summary>The context the last login step gave.</summary>
        private SecHandle negotiatedContext;

        private SecHandle CurrentContext
        {
            get
            {
                if (this.negotiatedContext == null)
                {
                    throw new SystemException("No security context has been negotiated.");
                }
                return this.negotiatedContext;
            }
        }
    }
}
