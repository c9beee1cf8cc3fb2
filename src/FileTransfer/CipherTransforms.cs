namespace FileTransfer
{
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// A symmetric algorithm whose key and IV go through SetKey/SetIV, so a subclass can check
    /// them (DES refuses weak keys).
    /// </summary>
    internal abstract class SymmetricCipherBase : SymmetricAlgorithm
    {
        public virtual void SetKey(byte[] key)
        {
            this.KeyValue = (byte[]) key.Clone();
            this.KeySizeValue = key.Length * 8;
        }

        public virtual void SetIV(byte[] iv)
        {
            this.IVValue = (byte[]) iv.Clone();
        }

        public override byte[] Key
        {
            get
            {
                if (this.KeyValue == null)
                {
                    this.GenerateKey();
                }
                return (byte[]) this.KeyValue.Clone();
            }
            set { this.SetKey(value); }
        }

        public override byte[] IV
        {
            get
            {
                if (this.IVValue == null)
                {
                    this.GenerateIV();
                }
                return (byte[]) this.IVValue.Clone();
            }
            set { this.SetIV(value); }
        }
    }

    /// <summary>
    /// Runs a block cipher in ECB, CBC, CFB or OFB mode with the chosen padding. The subclass
    /// transforms WorkBlock in place, one block at a time.
    /// </summary>
    internal abstract class CipherTransformCore : ICryptoTransform
    {
        private readonly int blockSize;
        private readonly bool decrypting;
        private readonly byte[] initialVector;
        private byte[] feedback;
        private byte[] heldBlock;

        protected internal byte[] WorkBlock;
        protected internal CipherMode CipherModeValue;
        protected internal PaddingMode PaddingValue;
        protected internal bool CanReuseTransformValue;
        protected internal bool CanTransformMultipleBlocksValue;

        protected CipherTransformCore(byte[] iv, int blockSize, int feedbackSize, CipherMode mode, PaddingMode padding, bool decrypting)
        {
            this.blockSize = blockSize;
            this.decrypting = decrypting;
            this.CipherModeValue = mode;
            this.PaddingValue = padding;
            this.WorkBlock = new byte[blockSize];
            this.initialVector = new byte[blockSize];
            if (iv != null)
            {
                Array.Copy(iv, this.initialVector, Math.Min(iv.Length, blockSize));
            }
            this.Reset();
        }

        /// <summary>Transforms WorkBlock in place with the key.</summary>
        protected abstract void TransformWorkBlock();

        public int InputBlockSize { get { return this.blockSize; } }

        public int OutputBlockSize { get { return this.blockSize; } }

        public bool CanTransformMultipleBlocks { get { return this.CanTransformMultipleBlocksValue; } }

        public bool CanReuseTransform { get { return this.CanReuseTransformValue; } }

        private void Reset()
        {
            this.feedback = (byte[]) this.initialVector.Clone();
            this.heldBlock = null;
        }

        private void ProcessBlock(byte[] input, int inputOffset, byte[] output, int outputOffset)
        {
            int n = this.blockSize;
            switch (this.CipherModeValue)
            {
                case CipherMode.ECB:
                    Array.Copy(input, inputOffset, this.WorkBlock, 0, n);
                    this.TransformWorkBlock();
                    Array.Copy(this.WorkBlock, 0, output, outputOffset, n);
                    break;
                case CipherMode.CFB:
                case CipherMode.OFB:
                    Array.Copy(this.feedback, this.WorkBlock, n);
                    this.TransformWorkBlock();
                    byte[] cipherText = new byte[n];
                    for (int i = 0; i < n; i++)
                    {
                        byte value = (byte) (input[inputOffset + i] ^ this.WorkBlock[i]);
                        cipherText[i] = this.decrypting ? input[inputOffset + i] : value;
                        output[outputOffset + i] = value;
                    }
                    this.feedback = (this.CipherModeValue == CipherMode.OFB) ? (byte[]) this.WorkBlock.Clone() : cipherText;
                    break;
                default:
                    if (this.decrypting)
                    {
                        byte[] saved = new byte[n];
                        Array.Copy(input, inputOffset, saved, 0, n);
                        Array.Copy(saved, this.WorkBlock, n);
                        this.TransformWorkBlock();
                        for (int i = 0; i < n; i++)
                        {
                            output[outputOffset + i] = (byte) (this.WorkBlock[i] ^ this.feedback[i]);
                        }
                        this.feedback = saved;
                    }
                    else
                    {
                        for (int i = 0; i < n; i++)
                        {
                            this.WorkBlock[i] = (byte) (input[inputOffset + i] ^ this.feedback[i]);
                        }
                        this.TransformWorkBlock();
                        Array.Copy(this.WorkBlock, 0, output, outputOffset, n);
                        this.feedback = (byte[]) this.WorkBlock.Clone();
                    }
                    break;
            }
        }

        private bool Padded
        {
            get { return this.PaddingValue != PaddingMode.None && this.PaddingValue != PaddingMode.Zeros; }
        }

        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            int written = 0;
            // While decrypting with padding, the last block is held back until the final call,
            // where its padding is removed.
            if (this.decrypting && this.Padded && this.heldBlock != null)
            {
                this.ProcessBlock(this.heldBlock, 0, outputBuffer, outputOffset);
                written += this.blockSize;
                this.heldBlock = null;
            }
            int blocks = inputCount / this.blockSize;
            for (int b = 0; b < blocks; b++)
            {
                int offset = inputOffset + b * this.blockSize;
                if (this.decrypting && this.Padded && b == blocks - 1)
                {
                    this.heldBlock = new byte[this.blockSize];
                    Array.Copy(inputBuffer, offset, this.heldBlock, 0, this.blockSize);
                }
                else
                {
                    this.ProcessBlock(inputBuffer, offset, outputBuffer, outputOffset + written);
                    written += this.blockSize;
                }
            }
            return written;
        }

        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            byte[] result = this.decrypting ? this.FinishDecrypt(inputBuffer, inputOffset, inputCount) : this.FinishEncrypt(inputBuffer, inputOffset, inputCount);
            this.Reset();
            return result;
        }

        private byte[] FinishEncrypt(byte[] input, int offset, int count)
        {
            int n = this.blockSize;
            int padLength = 0;
            if (this.PaddingValue == PaddingMode.None)
            {
                if (count % n != 0)
                {
                    throw new CryptographicException("The data length is not a multiple of the block size.");
                }
            }
            else if (this.PaddingValue == PaddingMode.Zeros)
            {
                padLength = (count % n == 0) ? 0 : n - count % n;
            }
            else
            {
                padLength = n - count % n;
            }
            byte[] plain = new byte[count + padLength];
            Array.Copy(input, offset, plain, 0, count);
            if (padLength > 0 && this.PaddingValue != PaddingMode.Zeros)
            {
                byte[] random = new byte[padLength];
                if (this.PaddingValue == PaddingMode.ISO10126)
                {
                    new RNGCryptoServiceProvider().GetBytes(random);
                }
                for (int i = 0; i < padLength; i++)
                {
                    plain[count + i] = (this.PaddingValue == PaddingMode.PKCS7) ? (byte) padLength : (this.PaddingValue == PaddingMode.ISO10126 ? random[i] : (byte) 0);
                }
                plain[plain.Length - 1] = (byte) padLength;
            }
            byte[] output = new byte[plain.Length];
            for (int b = 0; b < plain.Length; b += n)
            {
                this.ProcessBlock(plain, b, output, b);
            }
            return output;
        }

        private byte[] FinishDecrypt(byte[] input, int offset, int count)
        {
            int n = this.blockSize;
            if (count % n != 0)
            {
                throw new CryptographicException("The data length is not a multiple of the block size.");
            }
            int held = (this.heldBlock != null) ? n : 0;
            byte[] cipher = new byte[held + count];
            if (held > 0)
            {
                Array.Copy(this.heldBlock, cipher, n);
                this.heldBlock = null;
            }
            Array.Copy(input, offset, cipher, held, count);
            byte[] plain = new byte[cipher.Length];
            for (int b = 0; b < cipher.Length; b += n)
            {
                this.ProcessBlock(cipher, b, plain, b);
            }
            if (!this.Padded || plain.Length == 0)
            {
                return plain;
            }
            int padLength = plain[plain.Length - 1];
            if (padLength < 1 || padLength > n)
            {
                throw new CryptographicException("Padding is invalid.");
            }
            byte[] result = new byte[plain.Length - padLength];
            Array.Copy(plain, result, result.Length);
            return result;
        }

        public void Dispose()
        {
            Array.Clear(this.WorkBlock, 0, this.WorkBlock.Length);
        }
    }

    /// <summary>The encrypting side: the subclass encrypts WorkBlock.</summary>
    internal abstract class CipherTransformBase : CipherTransformCore
    {
        protected CipherTransformBase(byte[] iv, int blockSize, int feedbackSize, CipherMode mode, PaddingMode padding)
            : base(iv, blockSize, feedbackSize, mode, padding, false)
        {
        }

        protected abstract void EncryptBlock();

        protected override void TransformWorkBlock()
        {
            this.EncryptBlock();
        }
    }

    /// <summary>
    /// The decrypting side: the subclass decrypts WorkBlock (or encrypts it in CFB and OFB, which
    /// use the forward cipher both ways).
    /// </summary>
    internal abstract class CipherDecryptTransformBase : CipherTransformCore
    {
        protected CipherDecryptTransformBase(byte[] iv, int blockSize, int feedbackSize, CipherMode mode, PaddingMode padding)
            : base(iv, blockSize, feedbackSize, mode, padding, true)
        {
        }

        protected abstract void DecryptBlock();

        protected override void TransformWorkBlock()
        {
            this.DecryptBlock();
        }
    }

    /// <summary>
    /// The single-block DES function the DES transforms run, done by the framework's DES. The key
    /// schedule holds the eight key bytes.
    /// </summary>
    internal static class DesCore
    {
        internal static void ExpandKey(byte[] key, int offset, uint[] schedule)
        {
            for (int i = 0; i < 8; i++)
            {
                schedule[i] = key[offset + i];
            }
        }

        internal static void Encrypt(byte[] block, uint[] schedule)
        {
            Run(block, schedule, true);
        }

        internal static void Decrypt(byte[] block, uint[] schedule)
        {
            Run(block, schedule, false);
        }

        private static void Run(byte[] block, uint[] schedule, bool encrypt)
        {
            byte[] key = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                key[i] = (byte) schedule[i];
            }
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                using (ICryptoTransform transform = encrypt ? des.CreateEncryptor(key, new byte[8]) : des.CreateDecryptor(key, new byte[8]))
                {
                    byte[] input = (byte[]) block.Clone();
                    transform.TransformBlock(input, 0, 8, block, 0);
                }
            }
        }
    }

    /// <summary>
    /// The RC2 cipher (64-bit blocks, 8 to 128-bit keys): CopyKey keeps the key, Encrypt encrypts and Decrypt
    /// decrypts one block in place through the framework's RC2, whose key is at least 40 bits.
    /// </summary>
    internal sealed class CipherCore : LegacyBlockCipher
    {
        internal static int[] CopyKey(byte[] key)
        {
            int[] kept = new int[key.Length];
            for (int i = 0; i < key.Length; i++)
            {
                kept[i] = key[i];
            }
            return kept;
        }

        internal static void Encrypt(byte[] block, int[] key)
        {
            Run(block, key, true);
        }

        internal static void Decrypt(byte[] block, int[] key)
        {
            Run(block, key, false);
        }

        private static void Run(byte[] block, int[] kept, bool encrypt)
        {
            byte[] key = new byte[kept.Length];
            for (int i = 0; i < key.Length; i++)
            {
                key[i] = (byte) kept[i];
            }
            using (RC2CryptoServiceProvider rc2 = new RC2CryptoServiceProvider())
            {
                rc2.Mode = CipherMode.ECB;
                rc2.Padding = PaddingMode.None;
                rc2.KeySize = key.Length * 8;
                rc2.EffectiveKeySize = key.Length * 8;
                using (ICryptoTransform transform = encrypt ? rc2.CreateEncryptor(key, new byte[8]) : rc2.CreateDecryptor(key, new byte[8]))
                {
                    byte[] input = (byte[]) block.Clone();
                    transform.TransformBlock(input, 0, 8, block, 0);
                }
            }
        }
    }

    /// <summary>The decrypting side of the RC2 cipher.</summary>
    internal sealed class CipherDecryptor : CipherDecryptTransformBase
    {
        private readonly int[] expandedKey;

        internal CipherDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding) : base(iv, 8, 8, mode, padding)
        {
            this.expandedKey = CipherCore.CopyKey(key);
            this.CanReuseTransformValue = true;
            this.CanTransformMultipleBlocksValue = true;
        }

        protected override void DecryptBlock()
        {
            // CFB and OFB run the forward cipher in both directions.
            if (this.CipherModeValue == CipherMode.CFB || this.CipherModeValue == CipherMode.OFB)
            {
                CipherCore.Encrypt(this.WorkBlock, this.expandedKey);
                return;
            }
            CipherCore.Decrypt(this.WorkBlock, this.expandedKey);
        }
    }
}
