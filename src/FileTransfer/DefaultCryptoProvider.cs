/*
 * Supplies a fixed catalogue of algorithm names for each category, plus factories that turn each
 * name into a new algorithm object built from this program's own implementation classes. The
 * constructor fills five name lists once from string-table keys, and the List methods hand back
 * those same list objects. Each Create method lowercases the requested name and compares it with
 * the string-table entries under the same keys, so a listed name is accepted by its factory as
 * long as the table entry is itself lowercase. Unknown names end in a CryptographicException, and
 * the fallback hash pair simply delegates to the regular hash pair.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FileTransfer
{
    internal sealed class DefaultCryptoProvider : CryptoProvider
    {
        /// <summary>
        /// Public and writable, assigned by the static constructor; GetName reads it on every call,
        /// so any later assignment changes the name every instance reports.
        /// </summary>
        public static string DefaultName;

        /// <summary>
        /// The five lists are filled only in the constructor and are returned by reference from the
        /// List methods, so a caller that adds or removes entries changes what this instance
        /// advertises from then on.
        /// </summary>
        private IList asymmetricNames;

        private IList hashNames;

        private IList keyedHashNames;

        private IList randomNames;

        private IList symmetricNames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultCryptoProvider()
        {
            asymmetricNames = new ArrayList();
            hashNames = new ArrayList();
            keyedHashNames = new ArrayList();
            randomNames = new ArrayList();
            symmetricNames = new ArrayList();
            // Each list entry uses the same string-table key that the matching Create method
            // compares against; a name added here without a branch there would be advertised but
            // rejected by the factory.
            asymmetricNames.Add(StringTable.StringLookup.GetString(279574));
            asymmetricNames.Add(StringTable.StringLookup.GetString(279584));
            // Thirteen hash names, each with a branch in CreateHash; several come in pairs that
            // CreateHash maps to one class, so two list entries can yield the same algorithm type.
            hashNames.Add(StringTable.StringLookup.GetString(279594));
            hashNames.Add(StringTable.StringLookup.GetString(279606));
            hashNames.Add(StringTable.StringLookup.GetString(279622));
            hashNames.Add(StringTable.StringLookup.GetString(279640));
            hashNames.Add(StringTable.StringLookup.GetString(279656));
            hashNames.Add(StringTable.StringLookup.GetString(279674));
            hashNames.Add(StringTable.StringLookup.GetString(279690));
            hashNames.Add(StringTable.StringLookup.GetString(279708));
            hashNames.Add(StringTable.StringLookup.GetString(279724));
            hashNames.Add(StringTable.StringLookup.GetString(279742));
            hashNames.Add(StringTable.StringLookup.GetString(279752));
            hashNames.Add(StringTable.StringLookup.GetString(279762));
            hashNames.Add(StringTable.StringLookup.GetString(279772));
            keyedHashNames.Add(StringTable.StringLookup.GetString(279790));
            keyedHashNames.Add(StringTable.StringLookup.GetString(279810));
            keyedHashNames.Add(StringTable.StringLookup.GetString(279834));
            randomNames.Add(StringTable.StringLookup.GetString(279852));
            // Five symmetric names; CreateSymmetric sends the second and third to the same
            // SymmetricWrapperB class.
            symmetricNames.Add(StringTable.StringLookup.GetString(279862));
            symmetricNames.Add(StringTable.StringLookup.GetString(279872));
            symmetricNames.Add(StringTable.StringLookup.GetString(279884));
            symmetricNames.Add(StringTable.StringLookup.GetString(279906));
            symmetricNames.Add(StringTable.StringLookup.GetString(279916));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName()
        {
            return DefaultName;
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

        /// <summary>
        /// With no separate fallback set, this returns the regular hash list object itself, so a
        /// change made through either method shows up in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IList ListFallbackHashNames()
        {
            return ListHashNames();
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
            // ToLower uses the current culture, and a null name throws NullReferenceException
            // before any comparison; each match returns a new object that the caller owns.
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279574)))
            {
                return new RsaWrapper();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279584)))
            {
                return new DsaWrapper();
            }
            // The message joins a category prefix, the name exactly as passed rather than
            // lowercased, and a suffix shared by every factory in this class.
            throw new CryptographicException(StringTable.StringLookup.GetString(279926) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HashAlgorithm CreateHash(string name)
        {
            string lowerName = name.ToLower();
            // Besides listed key 279594, this branch also accepts key 280046, an alias that
            // ListHashNames does not advertise.
            if (lowerName.Equals(StringTable.StringLookup.GetString(279594)) || lowerName.Equals(StringTable.StringLookup.GetString(280046)))
            {
                return new Sha1Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279742)))
            {
                return new HashWrapperB();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279752)))
            {
                return new Md4Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279762)))
            {
                return new Md5Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279772)))
            {
                return new CombinedHashAlgorithm();
            }
            // Each paired test lets two listed names build the same class; for example, either key
            // 279708 or key 279724 yields a new Sha224Algorithm.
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
            throw new CryptographicException(StringTable.StringLookup.GetString(280060) + name +
                                             StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HashAlgorithm CreateFallbackHash(string name)
        {
            // Accepts exactly the names CreateHash accepts, which matches ListFallbackHashNames
            // returning the regular list.
            return CreateHash(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override KeyedHashAlgorithm CreateKeyedHash(string name)
        {
            // All three listed keyed names have a branch; each call builds a fresh instance, so a
            // key set on one result does not carry over to another.
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279790)))
            {
                return new HmacSha1Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279834)))
            {
                return new HmacMd5Algorithm();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279810)))
            {
                return new KeyedHashWrapperC();
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(280132) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RandomNumberGenerator CreateRandomGenerator(string name)
        {
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279852)))
            {
                // A new RNGCryptoServiceProvider is created on each call, and the caller is
                // responsible for disposing it.
                return new RNGCryptoServiceProvider();
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(280216) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override SymmetricAlgorithm CreateSymmetric(string name)
        {
            string lowerName = name.ToLower();
            if (lowerName.Equals(StringTable.StringLookup.GetString(279862)))
            {
                return new SymmetricWrapperA();
            }
            // Example: a caller passing the key 279884 string in upper case has it lowercased,
            // fails the 279862 test, matches the second alternative and receives a
            // SymmetricWrapperB, the same type as for key 279872.
            if (lowerName.Equals(StringTable.StringLookup.GetString(279872)) || lowerName.Equals(StringTable.StringLookup.GetString(279884)))
            {
                return new SymmetricWrapperB();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279906)))
            {
                return new SymmetricWrapperC();
            }
            if (lowerName.Equals(StringTable.StringLookup.GetString(279916)))
            {
                // The last listed symmetric name maps to CipherCore rather than to one of the
                // wrapper classes.
                return new CipherCore();
            }
            throw new CryptographicException(StringTable.StringLookup.GetString(280306) + name + StringTable.StringLookup.GetString(280010));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DefaultCryptoProvider()
        {
            // Runs once before the type is first used, so DefaultName is set before any instance's
            // GetName can read it.
            DefaultName = StringTable.StringLookup.GetString(280388);
        }
    }
}
