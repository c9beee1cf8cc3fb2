using System;

namespace FileTransfer
{
    /// <summary>
    ///   Huffman Heap utility class for compression.
    /// </summary>
    internal sealed class HuffmanHeap
    {
        /// <summary>
        /// Missing children are given this weight, far above any short frequency, so they are never
        /// picked as the smaller child.
        /// </summary>
        public static int SentinelWeight;
        internal HuffmanNode[] Nodes;

        public int Count;
        /// <summary>
        /// Restore the heap property by moving down the tree starting at the specified node.
        /// </summary>
        private void SiftDown(int index)
        {
            // Children of node i are at 2i+1 and 2i+2.
            int left = ((2 * index + 1 >= this.Count) ? HuffmanHeap.SentinelWeight : Nodes[2 * index + 1].Weight);
            int right = ((2 * index + 2 >= this.Count) ? HuffmanHeap.SentinelWeight : Nodes[2 * index + 2].Weight);
            int smallest = index;
            if (left < Nodes[index].Weight)
            {
                smallest = 2 * index + 1;
            }
            // Compares against the smaller of node and left child, so the smallest of all three
            // ends up on top.
            if (right < Nodes[smallest].Weight)
            {
                smallest = 2 * index + 2;
            }
            if (smallest != index)
            {
                HuffmanNode temp = Nodes[index];
                Nodes[index] = Nodes[smallest];
                Nodes[smallest] = temp;
                SiftDown(smallest);
            }
        }

        /// <summary>
        ///   Initializes a heap just large enough to hold a full map tree
        ///   based on the given source map, in which items are initialized
        ///   as leaves with the frequency in the nodes matching the source
        ///   map.  Heapify is in O(n lg n).
        /// </summary>
        /// <param name="frequencies">
        ///   Source map to create the heap with.
        /// </param>
        /// <param name="capacity">
        ///   The maximum number of nodes the heap can hold.
        /// </param>
        public HuffmanHeap(short[] frequencies, int capacity)
        {
            this.Count = 0;
            Nodes = new HuffmanNode[capacity];
            this.Count = 0;
            int i;
            for (i = 0; i < frequencies.Length; ++i)
            {
                // Only symbols that occur get leaves; zero-frequency symbols get no code.
                if (frequencies[i] != 0)
                {
                    HuffmanNode[] nodes = Nodes;
                    int index;
                    index = this.Count++;
                    nodes[index] = new HuffmanNode((int)frequencies[i], i);
                }
            }

            // Fewer than two used symbols cannot form a tree; code 132 lets the caller fall back
            // to a single one-bit code.
            if (this.Count < 2)
            {
                throw new ProtocolException(132, StringTable.StringLookup.GetString(0x6460E));
            }
            // Builds the heap bottom-up from the last parent node.
            i = this.Count / 2 - 1;
            while (i >= 0)
            {
                SiftDown(i);
                i--;
            }
        }
        /// <summary>
        /// Extracts the smallest item from the heap, restoring the heap property afterwards.
        /// </summary>
        public HuffmanNode Pop()
        {
            HuffmanNode result;
            if (this.Count < 1)
            {
                throw new ProtocolException(199, StringTable.StringLookup.GetString(0x64640));
            }
            result = Nodes[0];
            // The last node moves to the root and is sifted down to restore the min-heap.
            Nodes[0] = Nodes[this.Count - 1];
            --this.Count;
            SiftDown(0);
            return result;
        }

        /// <summary>
        /// Places an item in the map, restoring the map property afterwards.
        /// Cannot add items when the heap is full.
        /// </summary>
        public void Push(HuffmanNode node)
        {
            if (this.Count == Nodes.Length)
            {
                throw new ProtocolException(199, StringTable.StringLookup.GetString(0x64682));
            }
            ++this.Count;
            // percolate up to maintain heap invariant
            int index = this.Count - 1;
            // Parents heavier than the new node move down one level until its slot is found.
            while (index > 0 && Nodes[(index - 1) / 2].Weight > node.Weight)
            {
                Nodes[index] = Nodes[(index - 1) / 2];
                index = (index - 1) / 2;
            }
            Nodes[index] = node;
        }

        static HuffmanHeap()
        {
            SentinelWeight = 50000000;
        }
    }
}
