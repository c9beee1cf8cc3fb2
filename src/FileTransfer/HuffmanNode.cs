namespace FileTransfer
{
	/// <summary>
	///   Compression tree node.
	/// </summary>
	internal sealed class HuffmanNode
	{
		/// <summary>
		///   The frequency of the set of characters under this node.
		/// </summary>
		public int Weight;

		/// <summary>
		///   The symbol for leaves, and -1 for all others.
		/// </summary>
		public int Symbol;

        /// <summary>
        ///   Left node, is NULL if this is a leaf.
        /// </summary>
        public HuffmanNode Left;

        /// <summary>
        ///   Right node, is NULL if this is a leaf.
        /// </summary>
        public HuffmanNode Right;

        /// <summary>
        ///   Constructs a node as a leaf with the provided information.
        /// </summary>
        /// <param name="weight">
        ///   The relative score of this node for comparison.
        /// </param>
        /// <param name="symbol">
        ///   The symbol this node represents.
        /// </param>
        public HuffmanNode(int weight, int symbol)
		{
			this.Weight = weight;
			this.Symbol = symbol;
            Left = null;
            Right = null;
		}

        /// <summary>
        ///   Construct a node as a parent of the two provided nodes.
        /// </summary>
        /// <param name="left">
        ///   The lighter of the two nodes, which can have equal weight.
        /// </param>
        /// <param name="right">
        ///   The heaviest of the two nodes.
        /// </param>
        public HuffmanNode(HuffmanNode left, HuffmanNode right)
		{
            Left = left;
            Right = right;
			// A parent's weight is the sum of its children, so the root weight is the total of all
			// symbol frequencies.
			this.Weight = left.Weight + right.Weight;
			// -1 marks an internal node; only leaves write into the lengths table.
			this.Symbol = -1;
		}

        /// <summary>
        ///   Creates a mapping from this node and all sub nodes into the
        ///   provided lookup table.
        /// </summary>
        /// <param name="lengths">
        ///   The lookup table to work with.
        /// </param>
        /// <param name="depth">
        ///   The depth of this node, which is to be added to the length of
        ///   the map it represents (if any) before mapping.
        /// </param>
        public void SetLengths(byte[] lengths, int depth)
		{
            // Leaves have no children; a node is treated as a leaf when Left is null, so internal
            // nodes must always have both children.
            if (Left == null)
			{
				// The depth of a leaf is its code length; it can exceed the maximum and is limited
				// later.
				lengths[this.Symbol] = (byte)depth;
			}
			else
			{
                // Both children are one level deeper, e.g. a leaf reached through three parents
                // gets length 3.
                Left.SetLengths(lengths, depth + 1);
                Right.SetLengths(lengths, depth + 1);
			}
		}
	}
}
