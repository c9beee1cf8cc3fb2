namespace FileTransfer
{
    using System.Text.RegularExpressions;

    /// <summary>A compiled regular expression; option bit 1 ignores case.</summary>
    internal sealed class PatternMatcher
    {
        private readonly Regex regex;

        public PatternMatcher(string pattern) : this(pattern, 0)
        {
        }

        public PatternMatcher(string pattern, int options)
        {
            this.regex = new Regex(pattern, ((options & 1) != 0) ? RegexOptions.IgnoreCase : RegexOptions.None);
        }

        /// <summary>The first match in the input, from which the later ones follow.</summary>
        public MatchEnumerator MatchInput(string input)
        {
            return new MatchEnumerator(this.regex.Match(input ?? ""));
        }

        /// <summary>The input with every match of the pattern replaced.</summary>
        public static string ReplaceMatches(string input, string pattern, string replacement)
        {
            return Regex.Replace(input ?? "", pattern, replacement ?? "");
        }
    }

    /// <summary>Walks the matches of a pattern in one input.</summary>
    internal sealed class MatchEnumerator
    {
        private Match match;

        internal MatchEnumerator(Match match)
        {
            this.match = match;
        }

        public bool IsMatched()
        {
            return this.match.Success;
        }

        /// <summary>The text of the numbered group in the current match; null when it took no part.</summary>
        public string GetGroupValue(int group)
        {
            Group g = this.match.Groups[group];
            return g.Success ? g.Value : null;
        }

        public bool MoveNext()
        {
            this.match = this.match.NextMatch();
            return this.match.Success;
        }
    }

    /// <summary>The resolver found no address for a host name.</summary>
    internal sealed class AddressNotFoundException : System.Exception
    {
        public AddressNotFoundException() : base("No address was found for the host.")
        {
        }
    }
}
