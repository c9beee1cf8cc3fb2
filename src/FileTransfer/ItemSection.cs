/*
 * Reads a section's common fields through SectionBase, then builds one LineGroup per numbered
 * sub-frame, starting at 1 and stopping at the first index that cannot be entered, and finally
 * restores the scanner to the section's location.
 */
namespace FileTransfer
{
	internal class ItemSection : SectionBase
	{
		private ExtendedArrayList items;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public ExtendedArrayList GetName()
		{
			ExtendedArrayList result = this.items;
			return result;
		}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public ItemSection(string name, MarkupScanner scanner) : base(name, scanner)
		{
			this.items = new ExtendedArrayList();
			string text = scanner.GetLocation();
			for (int i = 1; scanner.TryEnterFrame(text + StringTable.StringLookup.GetString(334348) + i + StringTable.StringLookup.GetString(42262)); i++)
			{
				this.items.Add(new LineGroup(base.GetName(), scanner));
			}
			scanner.EnsureFrame(text);
		}
	}
}
