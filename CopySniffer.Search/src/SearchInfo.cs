/*
 * Represents one search query as an ordered list of tokens and renders it as text. ToString joins
 * the tokens' own renderings with single spaces, and equality and hashing both work on that text
 * without regard to case. GetSearchInfos turns each string into its own single-token info, while
 * the list constructor puts all strings into one info. The token list is created on demand, so an
 * info with no tokens renders as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CopySniffer.Common;

namespace CopySniffer.Search
{
    [Serializable]
    [DataContract]
    public sealed class SearchInfo : IEquatable<SearchInfo>
    {
        /// <summary>
        /// Stays null until Tokens is first read. The DataContract serializer sets members without
        /// running constructors, so the getter creates the list when needed.
        /// </summary>
        private List<SearchToken> tokens;

        public SearchInfo() { }

        public SearchInfo(string tokenContents)
            : this(new SearchToken(tokenContents))
        {
        }

        public SearchInfo(string tokenContents, bool exactMatch)
            : this(new SearchToken(tokenContents, exactMatch))
        {
        }

        public SearchInfo(string tokenContents, bool exactMatch, bool negated)
            : this(new SearchToken(tokenContents, exactMatch, negated))
        {
        }

        public SearchInfo(SearchToken token)
            : this()
        {
            Tokens.Add(token);
        }

        /// <summary>
        /// All strings go into this one info, each as a plain token that is neither exact nor
        /// negated.
        /// </summary>
        public SearchInfo(IEnumerable<string> tokenContents)
            : this()
        {
            tokens = tokenContents.ToList(s => new SearchToken(s));
        }

        [DataMember]
        public IList<SearchToken> Tokens
        {
            get
            {
                if (tokens == null)
                {
                    tokens = new List<SearchToken>();
                }

                return tokens;
            }

            // Copies into a new list so the info does not share the caller's collection.
            private set
            {
                tokens = value.ToList();
            }
        }

        /// <summary>
        /// Each string becomes a separate SearchInfo holding one token; CopySearcher uses the
        /// exactMatch overload with true.
        /// </summary>
        public static IEnumerable<SearchInfo> GetSearchInfos(IEnumerable<string> tokenContents)
        {
            return tokenContents.ToList(s => new SearchInfo(s));
        }

        public static IEnumerable<SearchInfo> GetSearchInfos(IEnumerable<string> tokenContents, bool exactMatch)
        {
            return tokenContents.ToList(s => new SearchInfo(s, exactMatch));
        }

        public static IEnumerable<SearchInfo> GetSearchInfos(IEnumerable<string> tokenContents, bool exactMatch, bool negated)
        {
            return tokenContents.ToList(s => new SearchInfo(s, exactMatch, negated));
        }

        /// <summary>
        /// For tokens rendering as X and Y, the builder holds "X Y " and the trailing space is
        /// trimmed to give "X Y". With no tokens nothing is removed and the result is empty.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();

            Tokens.ForEach(t =>
            {
                sb.AppendFormat("{0} ", t);
            });

            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();
        }


		public override bool Equals(object obj)
		{
            var info = obj as SearchInfo;

            return info != null && Equals(info);
		}

		public override int GetHashCode()
		{
			// Ignores case as Equals does, so equal infos hash alike.
			return StringComparer.InvariantCultureIgnoreCase.GetHashCode(ToString());
		}

        #region IEquatable<SearchInfo> Members

        /// <summary>
        /// Compares the rendered text, ignoring case under the invariant culture, so token flags
        /// count only through the signs that ToString writes.
        /// </summary>
        public bool Equals(SearchInfo other)
        {
            if(other == null)
            {
                return false;
            }

            if(ReferenceEquals(this, other))
            {
                return true;
            }

            return other.ToString().Equals(ToString(), 
                StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion //IEquatable<SearchInfo> Members
    }
}
