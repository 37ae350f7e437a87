/*
 * Holds one search hit: its title, abstract, URL and a nullable date, serialized by DataContract
 * in the empty namespace.
 */
using System;
using System.Runtime.Serialization;

namespace CopySniffer.Search
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class SearchResult
    {
        [DataMember]
        public string Abstract { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public string Url { get; set; }
    }
}
