/*
 * Pairs the text of one search with the results the provider returned for it, as a serializable
 * value in the empty DataContract namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CopySniffer.Search
{
    [Serializable]
    [DataContract(Namespace = "")]
    public struct PairedSearchResults
    {
        public PairedSearchResults(SearchInfo info, IEnumerable<SearchResult> results)
            : this()
        {
            // Keeps only the rendered text of the info, not the info itself, and stores the
            // results as given.
            SearchText = info.ToString();
            Results = results;
        }

        [DataMember]
        public string SearchText { get; private set; }

        [DataMember]
        public IEnumerable<SearchResult> Results { get; private set; }
    }
}
