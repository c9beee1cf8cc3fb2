/*
 * Matches a name by a fixed string-table suffix, ignoring the file handle.
 */
using System;

namespace FileTransfer {
	internal sealed class SuffixValidator : NameFilter {
		public bool MatchesSuffix(FileHandle file, string name) {
			bool result = name.EndsWith(StringTable.StringLookup.GetString(313478));
			return result;
		}
	}
}
