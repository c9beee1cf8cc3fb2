namespace FileTransfer
{
	/// <summary>
	///   Defines map construction algorithms and utilities for data compression compliant with RFC 1950
	///   and greater, allowing for limited- and un-compressed data to be output as specified in RFCs in
	///   addition to compressed data.
	/// </summary>
	internal sealed class HuffmanCodeEncoder : HuffmanTree
    {
        /// <summary>
        ///   The symbols to be visualised by this map.
        /// </summary>
        internal byte[] Symbols;

		/// <summary>
		///   The extra information associated with each symbol, as per 3.2.7.
		/// </summary>
		internal int[] Extras;

		/// <summary>
		///   The number of bits to use to extend the information.
		/// </summary>
		internal int[] ExtraCounts;

		/// <summary>
		///   The total symbol count in this map's storage arrays.
		/// </summary>
		internal int SymbolCount;

		public HuffmanCodeEncoder(int symbolCount, int maxLength) : base(symbolCount, maxLength)
		{
			SymbolCount = 0;
			SymbolCount = 0;
		}
		/// <summary>
		/// Counts how many code lengths from the start position equal the value, up to the limit.
		/// </summary>
		private int CountRun(int value, int start, int limit)
		{
			int count = 0;
			while (start < CodeLengths.Length && count < limit && CodeLengths[start++] == value)
			{
				count++;
			}
			return count;
		}

		public void Build()
		{
            this.Symbols = new byte[CodeLengths.Length];
            Extras = new int[CodeLengths.Length];
            this.ExtraCounts = new int[CodeLengths.Length];
			SymbolCount = 0;

			int position = 0;
			while (position < CodeLengths.Length)
			{
				if (CodeLengths[position] != 0)
				{
					// A nonzero length is written once; a following run of 3 to 6 equal values is
					// coded as symbol 16 with a 2-bit repeat of run-4 (3 to 6 repeats).
					var run = 1 + CountRun(CodeLengths[position], position + 1, 6);
                    this.Symbols[SymbolCount++] = CodeLengths[position];
					position++;
					if (run >= 4)
					{
						// The literal length already covers one entry, so the repeat count is run
						// minus 1, stored as that minus 3.
						Extras[SymbolCount] = run - 4;
						this.ExtraCounts[SymbolCount] = 2;
						this.Symbols[SymbolCount++] = 16;
						position += run - 1;
					}
				}
				else
				{
					// A zero run of up to 138 entries is coded together.
					var run = 1 + CountRun(0, position + 1, 137);
                    // Zeros up to the end are not written, since the table length is sent
                    // separately; one 0 is written if nothing else was.
                    if (position + run == CodeLengths.Length)
                    {
                        if (SymbolCount == 0)
                        {
                            this.Symbols[SymbolCount++] = 0;
                        }
                        return;
                    }

					if (run >= 11)
					{
						// Symbol 18 with 7 extra bits codes 11 to 138 zeros, stored as run minus
						// 11.
						this.ExtraCounts[SymbolCount] = 7;
						Extras[SymbolCount] = run - 11;
						this.Symbols[SymbolCount++] = 18;
						position += run;
					}
					else if (run >= 3)
					{
						// Symbol 17 with 3 extra bits codes 3 to 10 zeros, stored as run minus 3.
						this.ExtraCounts[SymbolCount] = 3;
						Extras[SymbolCount] = run - 3;
						this.Symbols[SymbolCount++] = 17;
						position += run;
					}
					else
					{
						this.Symbols[SymbolCount++] = 0;
						position++;
					}
				}
			}
		}

        /// <summary>
        ///   Writes this map and its associated extra data to the provided pending
        ///   Data using the provided tree map.
        /// </summary>
        /// <param name="output">
        ///   Where to send the data.
        /// </param>
        /// <param name="tree">
        ///   The tree to map this data in to the bit stream.
        /// </param>
        public void WriteTree(BitWriter output, HuffmanTree tree)
		{
			tree.SetOutput(output);
			for (int i = 0; i < SymbolCount; i++)
			{
				tree.WriteSymbol(this.Symbols[i]);
				// Only the repeat symbols 16, 17 and 18 carry extra bits after their code.
				if (this.Symbols[i] > 15)
				{
					output.WriteBits(Extras[i], this.ExtraCounts[i]);
				}
			}
		}

		/// <summary>
		/// Frequencies of the run-length symbols feed the tree that encodes this table.
		/// </summary>
		public void CountFrequencies(HuffmanTree tree)
		{
			for (int i = 0; i < SymbolCount; i++)
			{
				ref short reference = ref tree.Frequencies[(int)this.Symbols[i]];
			    reference += 1;
			}
		}
	}
}
