namespace FileTransfer
{
    using System;
    using System.Security.Cryptography;

    // The algorithms the crypto providers hand out by name that the framework already has: each
    // class is the framework's implementation under the name the providers use.

    internal sealed class HmacSha1Algorithm : HMACSHA1
    {
        public HmacSha1Algorithm() { }
        public HmacSha1Algorithm(byte[] key) : base(key) { }
    }

    internal sealed class HmacMd5Algorithm : HMACMD5
    {
        public HmacMd5Algorithm() { }
        public HmacMd5Algorithm(byte[] key) : base(key) { }
    }

    /// <summary>The keyed SHA-256 digest.</summary>
    internal sealed class KeyedHashWrapperC : HMACSHA256
    {
    }

    /// <summary>Signs data with an HMAC-MD5 key (the challenge-response logins).</summary>
    internal sealed class HmacSigner
    {
        private readonly byte[] key;

        internal HmacSigner(byte[] key)
        {
            this.key = key;
        }

        internal byte[] ComputeSignature(byte[] data)
        {
            using (HMACMD5 hmac = new HMACMD5(this.key))
            {
                return hmac.ComputeHash(data);
            }
        }
    }

    /// <summary>The RIPEMD-160 digest.</summary>
    internal sealed class HashWrapperB : RIPEMD160Managed
    {
    }

    /// <summary>The SHA-384 digest.</summary>
    internal sealed class HashWrapperH : SHA384Managed
    {
    }

    /// <summary>The SHA-512 digest.</summary>
    internal sealed class HashWrapperI : SHA512Managed
    {
    }

    /// <summary>RSA, done by the framework's provider.</summary>
    internal sealed class RsaWrapper : RSA
    {
        private readonly RSACryptoServiceProvider inner = new RSACryptoServiceProvider();

        public override string KeyExchangeAlgorithm { get { return this.inner.KeyExchangeAlgorithm; } }
        public override string SignatureAlgorithm { get { return this.inner.SignatureAlgorithm; } }
        public override int KeySize { get { return this.inner.KeySize; } set { this.inner.KeySize = value; } }
        public override KeySizes[] LegalKeySizes { get { return this.inner.LegalKeySizes; } }
        public override RSAParameters ExportParameters(bool includePrivateParameters) { return this.inner.ExportParameters(includePrivateParameters); }
        public override void ImportParameters(RSAParameters parameters) { this.inner.ImportParameters(parameters); }
        public override byte[] Encrypt(byte[] data, RSAEncryptionPadding padding) { return this.inner.Encrypt(data, padding); }
        public override byte[] Decrypt(byte[] data, RSAEncryptionPadding padding) { return this.inner.Decrypt(data, padding); }
        public override byte[] SignHash(byte[] hash, HashAlgorithmName hashAlgorithm, RSASignaturePadding padding) { return this.inner.SignHash(hash, hashAlgorithm, padding); }
        public override bool VerifyHash(byte[] hash, byte[] signature, HashAlgorithmName hashAlgorithm, RSASignaturePadding padding) { return this.inner.VerifyHash(hash, signature, hashAlgorithm, padding); }
        public override byte[] DecryptValue(byte[] rgb) { return this.inner.Decrypt(rgb, false); }
        public override byte[] EncryptValue(byte[] rgb) { return this.inner.Encrypt(rgb, false); }

        protected override byte[] HashData(byte[] data, int offset, int count, HashAlgorithmName hashAlgorithm)
        {
            using (HashAlgorithm hash = HashAlgorithm.Create(hashAlgorithm.Name))
            {
                return hash.ComputeHash(data, offset, count);
            }
        }

        protected override byte[] HashData(System.IO.Stream data, HashAlgorithmName hashAlgorithm)
        {
            using (HashAlgorithm hash = HashAlgorithm.Create(hashAlgorithm.Name))
            {
                return hash.ComputeHash(data);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>DSA, done by the framework's provider.</summary>
    internal sealed class DsaWrapper : DSA
    {
        private readonly DSACryptoServiceProvider inner = new DSACryptoServiceProvider();

        public override string KeyExchangeAlgorithm { get { return this.inner.KeyExchangeAlgorithm; } }
        public override string SignatureAlgorithm { get { return this.inner.SignatureAlgorithm; } }
        public override int KeySize { get { return this.inner.KeySize; } set { this.inner.KeySize = value; } }
        public override KeySizes[] LegalKeySizes { get { return this.inner.LegalKeySizes; } }
        public override DSAParameters ExportParameters(bool includePrivateParameters) { return this.inner.ExportParameters(includePrivateParameters); }
        public override void ImportParameters(DSAParameters parameters) { this.inner.ImportParameters(parameters); }
        public override byte[] CreateSignature(byte[] rgbHash) { return this.inner.CreateSignature(rgbHash); }
        public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature) { return this.inner.VerifySignature(rgbHash, rgbSignature); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A symmetric algorithm that hands everything to a framework one.</summary>
    internal abstract class FrameworkSymmetric : SymmetricAlgorithm
    {
        private readonly SymmetricAlgorithm inner;

        protected FrameworkSymmetric(SymmetricAlgorithm inner)
        {
            this.inner = inner;
            this.LegalKeySizesValue = inner.LegalKeySizes;
            this.LegalBlockSizesValue = inner.LegalBlockSizes;
            this.BlockSizeValue = inner.BlockSize;
            this.FeedbackSizeValue = inner.FeedbackSize;
            this.KeySizeValue = inner.KeySize;
            this.ModeValue = inner.Mode;
            this.PaddingValue = inner.Padding;
        }

        private SymmetricAlgorithm Configured()
        {
            this.inner.Mode = this.ModeValue;
            this.inner.Padding = this.PaddingValue;
            return this.inner;
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            return this.Configured().CreateEncryptor(rgbKey, rgbIV);
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            return this.Configured().CreateDecryptor(rgbKey, rgbIV);
        }

        public override void GenerateKey()
        {
            this.inner.GenerateKey();
            this.KeyValue = this.inner.Key;
        }

        public override void GenerateIV()
        {
            this.inner.GenerateIV();
            this.IVValue = this.inner.IV;
        }
    }

    /// <summary>AES.</summary>
    internal sealed class SymmetricWrapperA : FrameworkSymmetric
    {
        public SymmetricWrapperA() : base(new RijndaelManaged()) { }
    }

    /// <summary>Triple DES.</summary>
    internal sealed class SymmetricWrapperB : FrameworkSymmetric
    {
        public SymmetricWrapperB() : base(new TripleDESCryptoServiceProvider()) { }
    }

    /// <summary>DES.</summary>
    internal sealed class SymmetricWrapperC : FrameworkSymmetric
    {
        public SymmetricWrapperC() : base(new DESCryptoServiceProvider()) { }
    }
}
