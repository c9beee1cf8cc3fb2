/*
 * Holds the fields every section shares, which are name, source, label and description, and reads
 * them from a MarkupScanner. The reading constructor takes the name from its argument, the source
 * from an item in the current frame, and the description and label from the owner names of two
 * optional sub-frames. Subclass constructors run after it and read their own data starting from
 * the location it restores.
 */
using System;
namespace FileTransfer
{
	internal abstract class SectionBase : ConfigBase
	{
		private string name;
		private string source;
		private string label;
		private string description;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public SectionBase()
		{
			this.name = IEngineAccess.Empty;
			this.source = IEngineAccess.Empty;
			this.label = IEngineAccess.Empty;
			this.description = IEngineAccess.Empty;
		}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public SectionBase(string name, MarkupScanner scanner)
		{
			// Fields start as IEngineAccess.Empty, so a missing sub-frame leaves the label or
			// description at that value.
			this.name = IEngineAccess.Empty;
			this.source = IEngineAccess.Empty;
			this.label = IEngineAccess.Empty;
			this.description = IEngineAccess.Empty;
			this.name = name;
			this.source = scanner.FindItemValue(StringTable.StringLookup.GetString(47400));
			string text = scanner.GetLocation();
			// Both sub-frame paths are built from the location saved before either is entered, so
			// a successful first entry does not change where the second is looked for.
			if (scanner.TryEnterFrame(text + StringTable.StringLookup.GetString(334236)))
			{
				this.description = scanner.GetFrameOwnerName();
			}
			if (scanner.TryEnterFrame(text + StringTable.StringLookup.GetString(334284)))
			{
				this.label = scanner.GetFrameOwnerName();
			}
			// Restoring the saved location lets subclasses and callers continue from the section's
			// own frame.
			scanner.EnsureFrame(text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetName()
		{
			string result = this.name;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetSource()
		{
			string result = this.source;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetLabel()
		{
			string result = this.label;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetLabel(string value)
		{
			this.label = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetDescription()
		{
			string result = this.description;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDescription(string value)
		{
			this.description = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal string StripNamePrefix(string value)
		{
			string result;
			// Removes the section name plus the dot that follows it, e.g. name "abc" and value
			// "abc.x" gives "x". Values without that prefix, or null or empty ones, are
			// returned unchanged.
			if (!StringUtil.IsNullOrEmpty(value) && value.StartsWith(this.name + "."))
			{
				// Adding 1 to the name's length skips the dot as well, so with name "abc" the cut
				// starts at index 4.
				value = StringUtil.SubstringFrom(value, this.name.Length + 1);
			}
			result = value;
			return result;
		}
	}
}
