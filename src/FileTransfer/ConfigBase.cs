namespace FileTransfer
{
    using System;

    /// <summary>
    /// Base of the engine records the components hand out as items: a shallow copy by default,
    /// and no designer hints (no descriptive properties, nothing to serialize).
    /// </summary>
    internal class ConfigBase : ICloneable, IDescriptiveProps
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>The charset of the record's text; records without one have none.</summary>
        public virtual string Charset2()
        {
            return IEngineAccess.EmptyText;
        }

        public virtual string[] GetDescriptiveProps()
        {
            return new string[0];
        }

        public virtual bool GetShouldSerialize()
        {
            return false;
        }
    }
}
