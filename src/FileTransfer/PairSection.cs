namespace FileTransfer
{
	internal sealed class PairSection : SectionBase
	{
		private Endpoint2 first;
		private Endpoint2 second;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public PairSection(string name, MarkupScanner scanner) : base(name, scanner)
		{
			string text = scanner.GetLocation();
			// Both endpoint frames are entered with EnsureFrame, so each Endpoint2 reads from its
			// own frame, first then second.
			scanner.EnsureFrame(text + StringTable.StringLookup.GetString(334454));
			this.first = new Endpoint2(this.GetName(), scanner);
			scanner.EnsureFrame(text + StringTable.StringLookup.GetString(334472));
			this.second = new Endpoint2(this.GetName(), scanner);
			scanner.EnsureFrame(text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Endpoint2 SetLabel(string value)
		{
			Endpoint2 result;
			// Case-insensitive lookup by endpoint name; the first endpoint wins when both share a
			// name, and null means neither matched.
			if (StringUtil.EqualsIgnoreCase(value, this.first.GetName()))
			{
				result = this.first;
			}
			else if (StringUtil.EqualsIgnoreCase(value, this.second.GetName()))
			{
				result = this.second;
			}
			else
			{
				result = null;
			}
			return result;
		}
	}
}
