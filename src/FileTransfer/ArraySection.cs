/*
 * After the ItemSection base has read its item groups, this collects names from one series of
 * numbered sub-frames and SessionRecord entries from a second series, then returns the scanner to
 * the section's location.
 */
namespace FileTransfer
{
	internal sealed class ArraySection : ItemSection
	{
		private string[] names;
		private ExtendedArrayList records;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string[] GetName()
		{
			string[] result = this.names;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetSource()
		{
			ExtendedArrayList result = this.records;
			return result;
		}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public ArraySection(string name, MarkupScanner scanner) : base(name, scanner)
		{
			this.names = null;
			this.records = new ExtendedArrayList();
			string text = scanner.GetLocation();
			ExtendedArrayList values = new ExtendedArrayList();
			// Indices start at 1, and the first frame that cannot be entered ends the loop, so
			// with frames 1, 2 and 4 only two values are read.
			for (int i = 1; scanner.TryEnterFrame(text + StringTable.StringLookup.GetString(334372) + i + StringTable.StringLookup.GetString(42262)); i++)
			{
				values.Add(scanner.FindItemValue(StringTable.StringLookup.GetString(47400)));
			}
			// With no values found, names stays null rather than an empty array.
			if (values.GetCount() > 0)
			{
				this.names = new string[values.GetCount()];
				for (int j = 0; j < values.GetCount(); j++)
				{
					this.names[j] = (string)values.ReadAt(j);
				}
			}
			for (int i = 1; scanner.TryEnterFrame(text + StringTable.StringLookup.GetString(334410) + i + StringTable.StringLookup.GetString(42262)); i++)
			{
				// The cast reaches SectionBase's string GetName, since ItemSection's GetName
				// returns the item list.
				this.records.Add(new SessionRecord(((SectionBase)this).GetName(), scanner));
			}
			scanner.EnsureFrame(text);
		}
	}
}
