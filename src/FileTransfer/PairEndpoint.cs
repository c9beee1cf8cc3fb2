/*
 * Reads one endpoint of a pair from the scanner's current frame, after SectionBase has read the
 * common fields: a name, a source, a kind and an optional flag from a nested frame. The kind and
 * flag strings are mapped to small integer codes, and the scanner is put back at the frame it had
 * on entry.
 */
namespace FileTransfer
{
	internal sealed class PairEndpoint : SectionBase
	{
		private string endpointName;
		private string endpointSource;
		private int kind;
		private int flag;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetName()
		{
			string result = this.endpointName;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetSource()
		{
			// The stored source comes back without the leading section name and its dot, where the
			// section name is the one the caller passed in, such as the owning PairSection's name.
			string result = this.StripNamePrefix(this.endpointSource);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetLabel()
		{
			int result = this.kind;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetDescription()
		{
			int result = this.flag;
			return result;
		}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public PairEndpoint(string name, MarkupScanner scanner) : base(name, scanner)
		{
			this.endpointName = IEngineAccess.Empty;
			this.endpointSource = IEngineAccess.Empty;
			this.kind = 0;
			this.flag = 0;
			string text = scanner.GetLocation();
			this.endpointName = scanner.FindItemValue(StringTable.StringLookup.GetString(334490));
			this.endpointSource = scanner.FindItemValue(StringTable.StringLookup.GetString(61616));
			string text2 = scanner.FindItemValue(StringTable.StringLookup.GetString(334502));
			// This is a case-insensitive match: one value gives kind 1, another gives kind 2, and
			// any other value gives 0.
			if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(12690)))
			{
				this.kind = 1;
			}
			else if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(8606)))
			{
				this.kind = 2;
			}
			else
			{
				this.kind = 0;
			}
			// If the nested frame is absent, flag keeps its default of 0.
			if (scanner.TryEnterFrame(scanner.GetLocation() + StringTable.StringLookup.GetString(334530)))
			{
				string text3 = scanner.FindItemValue(StringTable.StringLookup.GetString(21450));
				if (StringUtil.EqualsIgnoreCase(text3, StringTable.StringLookup.GetString(334552)))
				{
					this.flag = 1;
				}
				else
				{
					this.flag = 0;
				}
			}
			scanner.EnsureFrame(text);
		}
	}
}
