/*
 * Wraps one ItemSnapshot and exposes parts of it as read-only string properties. Each getter calls
 * a single ItemSnapshot accessor and turns a ProtocolException into a BribeNexException. The
 * snapshot is either created empty by the public constructor or supplied by library code through
 * the internal constructor, and Unwrap hands that same instance back. Clone copies the snapshot so
 * the two objects stop sharing it, and Dispose releases the snapshot and clears the field. The
 * descriptive-property members forward to the snapshot when it implements IDescriptiveProps and
 * fall back to empty results otherwise.
 */
using FileTransfer;

namespace nsoftware.BribeNex {
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class DAVResource : System.ICloneable, System.IDisposable, IDescriptiveProps
{
        /// <summary>
        /// The only state in this class. Every property reads through it, so replacing or disposing
        /// it affects all of them at once.
        /// </summary>
        private ItemSnapshot obj;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DAVResource() 
        {
            // A default instance starts from an empty snapshot.
            obj = new ItemSnapshot();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DAVResource(ItemSnapshot obj) 
        {
            // Stores the caller's snapshot by reference, so later changes to it show through this
            // object.
            this.obj = obj;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ItemSnapshot Unwrap() 
        {
            // Returns the inner snapshot itself rather than a copy, so library code holding it
            // shares state with this object.
            return obj;
        }

        /// <summary>
        /// DefaultValue only tells designers and serializers that an empty string is the default.
        /// The getter returns whatever the snapshot yields and does not substitute it.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string ContentLanguage {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return obj.GetOwner();
                }
                catch(ProtocolException ex)
                {
                    
                    // ProtocolException is rethrown as BribeNexException, so callers only need to
                    // catch the library's own type. Any other exception passes through unchanged.
                    throw new BribeNexException(ex);
                    
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ContentLength {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return obj.GetTitle();
                }
                catch(ProtocolException ex)
                {
                    
                    throw new BribeNexException(ex);
                    
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ContentType {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return obj.GetLocation();
                }
                catch(ProtocolException ex)
                {
                    
                    throw new BribeNexException(ex);
                    
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string DisplayName {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return obj.GetIdentifier();
                }
                catch(ProtocolException ex)
                {
                    
                    throw new BribeNexException(ex);
                    
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string LastModified {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return obj.GetDescription();
                }
                catch(ProtocolException ex)
                {
                    
                    throw new BribeNexException(ex);
                    
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ResourceURI {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return obj.GetCategory();
                }
                catch(ProtocolException ex)
                {
                    
                    throw new BribeNexException(ex);
                    
                }
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose() {
            if (obj != null && obj is System.IDisposable)
                ((System.IDisposable)obj).Dispose();
            // The field is cleared even when the snapshot is not disposable. After Dispose, the
            // property getters and Clone throw NullReferenceException, which the ProtocolException
            // handlers do not catch, while GetDescriptiveProps and GetShouldSerialize fall back to
            // their empty results.
            obj = null;
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Clone() {
            // The copy goes through ItemSnapshot.Clone, and the cast expects that call to return
            // an ItemSnapshot.
            return new DAVResource((ItemSnapshot) obj.Clone());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps() {
            // When the snapshot does not implement the interface, or is null, the result is an
            // empty array rather than null.
            if ((object)obj is IDescriptiveProps)
                return ((IDescriptiveProps)(object)obj).GetDescriptiveProps();
            else
                return new string[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GetShouldSerialize() {
            // Without the interface, the object reports false, meaning there is nothing to
            // serialize.
            if ((object)obj is IDescriptiveProps)
                return ((IDescriptiveProps)(object)obj).GetShouldSerialize();
            else
                return false;
        }
    }
}
