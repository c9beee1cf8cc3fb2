/*
 * Reads a two-endpoint section, building each PairEndpoint from its own sub-frame under the
 * section, and lets callers find an endpoint by its name.
 */
namespace FileTransfer
{
	internal sealed class PairSection : SectionBase
	{
		private PairEndpoint first;
		private PairEndpoint second;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public PairSection(string name, MarkupScanner scanner) : base(name, scanner)
		{
			string text = scanner.GetLocation();
			// Both endpoint frames are entered with EnsureFrame, so each PairEndpoint reads from its
			// own frame, first then second.
			scanner.EnsureFrame(text + StringTable.StringLookup.GetString(334454));
			this.first = new PairEndpoint(this.GetName(), scanner);
			scanner.EnsureFrame(text + StringTable.StringLookup.GetString(334472));
			this.second = new PairEndpoint(this.GetName(), scanner);
			scanner.EnsureFrame(text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PairEndpoint SetLabel(string value)
		{
			PairEndpoint result;
			// Despite its name this is a lookup. Names compare case-insensitively, first is
			// checked before second so it wins when both match, and null comes back when neither
			// does.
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
