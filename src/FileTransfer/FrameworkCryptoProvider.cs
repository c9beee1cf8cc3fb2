/*
 * Offers the same name-list-and-factory contract as the default provider, but backs several names
 * with .NET classes such as RSACryptoServiceProvider, SHA1CryptoServiceProvider, HMACSHA256 and
 * TripleDESCryptoServiceProvider, while the remaining hashes still come from this program's own
 * classes. The static constructor tries to resolve one optional symmetric type by name, and both
 * the constructor and CreateSymmetric offer that algorithm only when the lookup succeeded. Hashes
 * form two tiers: the regular list omits two names that only the fallback list and
 * CreateFallbackHash serve. Every factory lowercases the request and throws CryptographicException
 * for names it does not know.
 */
namespace FileTransfer
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;

    internal sealed class FrameworkCryptoProvider : CryptoProvider
    {
        /// <summary>
        /// Null when Type.GetType cannot find the named type; set once in the static constructor
        /// and checked both when listing and when creating.
        /// </summary>
        private static readonly Type optionalSymmetricType;
        private ArrayList asymmetricNames;
        private ArrayList hashNames;
        /// <summary>
        /// Superset of hashNames for the fallback tier; it is built at the end of the constructor
        /// so that it copies the already-filled regular list.
        /// </summary>
        private ArrayList allHashNames;
        private ArrayList keyedHashNames;
        private ArrayList randomNames;
        private ArrayList symmetricNames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrameworkCryptoProvider()
        {
            asymmetricNames = new ArrayList();
            hashNames = new ArrayList();
            allHashNames = new ArrayList();
            keyedHashNames = new ArrayList();
            randomNames = new ArrayList();
            symmetricNames = new ArrayList();
            asymmetricNames.Add(StringTable.StringLookup.GetString(279574));
            asymmetricNames.Add(StringTable.StringLookup.GetString(279584));
            hashNames.Add(StringTable.StringLookup.GetString(279594));
            hashNames.Add(StringTable.StringLookup.GetString(279606));
            hashNames.Add(StringTable.StringLookup.GetString(279622));
            hashNames.Add(StringTable.StringLookup.GetString(279640));
            hashNames.Add(StringTable.StringLookup.GetString(279656));
            hashNames.Add(StringTable.StringLookup.GetString(279674));
            hashNames.Add(StringTable.StringLookup.GetString(279690));
            hashNames.Add(StringTable.StringLookup.GetString(279708));
            hashNames.Add(StringTable.StringLookup.GetString(279724));
            keyedHashNames.Add(StringTable.StringLookup.GetString(279790));
            // The keyed SHA-256 name, built by CreateKeyedHash as in the default provider.
            keyedHashNames.Add(StringTable.StringLookup.GetString(279810));
            randomNames.Add(StringTable.StringLookup.GetString(279852));
            // Listing uses the same null check as CreateSymmetric, so this name is advertised only
            // when the factory can build it.
            if (optionalSymmetricType != null)
            {
                symmetricNames.Add(StringTable.StringLookup.GetString(279862));
            }
            symmetricNames.Add(StringTable.StringLookup.GetString(279872));
            symmetricNames.Add(StringTable.StringLookup.GetString(279884));
            // AddRange copies the current entries, so allHashNames holds the 9 regular names plus
            // the two fallback-only ones, 11 in all; later edits to hashNames do not reach it.
            allHashNames.AddRange(hashNames);
            allHashNames.Add(StringTable.StringLookup.GetString(279762));
            allHashNames.Add(StringTable.StringLookup.GetString(279772));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName()
        {
            // Unlike the default provider, the name is read from the string table on each call
            // rather than from a writable static field.
            return StringTable.StringLookup.GetString(279388);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList ListAsymmetricNames()
        {
            return asymmetricNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList ListHashNames()
        {
            return hashNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList ListFallbackHashNames()
        {
            return allHashNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList ListKeyedHashNames()
        {
            return keyedHashNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList ListRandomNames()
        {
            return randomNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList ListSymmetricNames()
        {
            return symmetricNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override AsymmetricAlgorithm CreateAsymmetric(string name)
        {
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279574)))
            {
                // A new RSACryptoServiceProvider or DSACryptoServiceProvider is returned on each
                // call, and the caller owns and should dispose it.
                return new RSACryptoServiceProvider();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279584)))
            {
                return new DSACryptoServiceProvider();
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(279926) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HashAlgorithm CreateHash(string name)
        {
            string lowerName = name.ToLower();
            // Only key 279594 selects SHA1CryptoServiceProvider; the 280046 alias that the default
            // provider also accepts is not recognised here and ends in the generic exception.
            if (lowerName.Equals(StringTable.StringLookup.GetString(279594)))
            {
                return new SHA1CryptoServiceProvider();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279708)) || lowerName.Equals(StringTable.StringLookup.GetString(279724)))
            {
                return new Sha224Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279606)) || lowerName.Equals(StringTable.StringLookup.GetString(279622)))
            {
                return new Sha256Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279640)) || lowerName.Equals(StringTable.StringLookup.GetString(279656)))
            {
                return new HashWrapperH();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279674)) || lowerName.Equals(StringTable.StringLookup.GetString(279690)))
            {
                return new HashWrapperI();
            }
            // Key 279762 and alias 280462 are refused with their own message prefix and suffix
            // instead of the generic text, while key 279772 reaches the generic throw;
            // CreateFallbackHash is the path that builds both fallback names.
            if (lowerName.Equals(StringTable.StringLookup.GetString(279762)) || lowerName.Equals(StringTable.StringLookup.GetString(280462)))
            {
                throw new CryptographicException(StringTable.StringLookup.GetString(280474) + name + StringTable.StringLookup.GetString(280510));
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(280060) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HashAlgorithm CreateFallbackHash(string name)
        {
            // Checks the two fallback-only names first and otherwise defers to CreateHash,
            // exceptions included. Example: key 279762 yields Md5Algorithm here but an exception
            // from CreateHash.
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279762)))
            {
                return new Md5Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279772)))
            {
                return new CombinedHashAlgorithm();
            }
            return CreateHash(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override KeyedHashAlgorithm CreateKeyedHash(string name)
        {
            // Two keyed hashes are supported here. The default provider's third keyed name (279834)
            // ends in the unknown-name exception.
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279790)))
            {
                // The parameterless HMACSHA1 and HMACSHA256 constructors generate a random key, so
                // callers must assign Key before hashing data that has to match another party's
                // result.
                return new HMACSHA1();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279810)))
            {
                return new HMACSHA256();
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(280132) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RandomNumberGenerator CreateRandomGenerator(string name)
        {
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279852)))
            {
                return new RNGCryptoServiceProvider();
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(280216) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override SymmetricAlgorithm CreateSymmetric(string name)
        {
            string lowerName = name.ToLower();
            // Both conditions are needed, because with the type unresolved the name falls through
            // to the exception. Activator.CreateInstance needs a public parameterless constructor,
            // and the cast throws InvalidCastException if the resolved type is not a
            // SymmetricAlgorithm.
            if (lowerName.Equals(StringTable.StringLookup.GetString(279862)) && optionalSymmetricType != null)
            {
                return (SymmetricAlgorithm) Activator.CreateInstance(optionalSymmetricType);
            }
            // Both keys map to TripleDESCryptoServiceProvider; the default provider's 279906 and
            // 279916 names are not served here.
            if (lowerName.Equals(StringTable.StringLookup.GetString(279872)) || lowerName.Equals(StringTable.StringLookup.GetString(279884)))
            {
                return new TripleDESCryptoServiceProvider();
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(280306) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FrameworkCryptoProvider()
        {
            // Type.GetType with only a name returns null rather than throwing when the type cannot
            // be found, which keeps the optional algorithm optional.
            optionalSymmetricType = Type.GetType(StringTable.StringLookup.GetString(280600));
        }
    }
}
