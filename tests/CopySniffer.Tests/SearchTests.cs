using System;
using System.Collections.Generic;
using System.Linq;
using CopySniffer.Search;
using Xunit;

namespace CopySniffer.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Finds one hit for each query that holds "copied" and none for the others.
        /// </summary>
        private class KeywordProvider : ISearchProvider
        {
            public readonly List<string> Queries = new List<string>();

            public IEnumerable<SearchResult> Search(SearchInfo searchInfo)
            {
                Queries.Add(searchInfo.ToString());
                return searchInfo.ToString().Contains("copied")
                    ? new List<SearchResult> { new SearchResult { Title = "source" } }
                    : new List<SearchResult>();
            }
        }

        [Fact]
        public void TokensAndQueriesShowTheirMarkers()
        {
            var info = new SearchInfo("plain");
            info.Tokens.Add(new SearchToken("b c", true));
            info.Tokens.Add(new SearchToken("a b", true, true));

            Assert.Equal("plain \"b c\" -\"a b\"", info.ToString());
        }

        [Fact]
        public void SearchPairsEachFragmentWithItsHits()
        {
            var provider = new KeywordProvider();

            var results = new CopySearcher(provider).Search("this was copied. this was not", 5).ToList();

            Assert.Equal(new[] { "\"this was copied\"", "\"this was not\"" }, results.Select(r => r.SearchText).OrderBy(s => s));
            Assert.Equal("source", results.Single(r => r.SearchText.Contains("copied")).Results.Single().Title);
            Assert.Empty(results.Single(r => r.SearchText.Contains("not")).Results);
            Assert.Throws<ArgumentException>(() => new CopySearcher(provider).Search("", 5));
        }
    }
}
