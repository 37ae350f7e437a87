/*
 * Holds one search term with flags for exact match and negation. ToString renders it through a
 * resource format string and adds the negation and exact-match signs only when their flags are
 * set. SearchInfo builds its text from these renderings. Equality compares both flags and the
 * contents case-sensitively under the invariant culture.
 */
using System;
using System.Runtime.Serialization;
using CopySniffer.Search.Properties;

namespace CopySniffer.Search
{
    /// <summary>
    /// Serializable like the SearchInfo that holds it, so both binary and DataContract
    /// serialization work.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class SearchToken : IEquatable<SearchToken>
    {
		public SearchToken()
        { }
        
        public SearchToken(string contents)
            :this(contents, false)
        { }

        public SearchToken(string contents, bool exactMatch)
            :this(contents, exactMatch, false)
        { }

        /// <summary>
        /// The other constructors chain here, passing false for each flag they omit.
        /// </summary>
        public SearchToken(string contents, bool exactMatch, bool negated)
        {
            Contents = contents;
            ExactMatch = exactMatch;
            Negated = negated;
        }

        [DataMember]
        public string Contents { get; set; }

        [DataMember]
        public bool ExactMatch { get; set; }

        [DataMember]
        public bool Negated { get; set; }

        public override string ToString()
        {
            // String.Format renders a null argument as empty text, so an unset flag leaves no
            // sign.
            return String.Format(Resources.SearchTokenToStringFormat,
                                 Negated ? Resources.NegatedTokenSign : null,
                                 ExactMatch ? Resources.ExactMatchSign : null,
                                 Contents);
        }

        public override bool Equals(object obj)
        {
            var token = obj as SearchToken;

            return token != null && Equals(token);
        }

        /// <summary>
        /// Hashes the rendered text, which is built from the same three fields that Equals checks,
        /// so changing any property changes the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        #region IEquatable<SearchToken> Members

        public bool Equals(SearchToken other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Contents compare case-sensitively here, unlike SearchInfo, which ignores case.
            return
                ExactMatch == other.ExactMatch &&
                Negated == other.Negated &&
                String.Equals(Contents, other.Contents, StringComparison.InvariantCulture);
        }

        #endregion // IEquatable<SearchToken> Members
    }
}
