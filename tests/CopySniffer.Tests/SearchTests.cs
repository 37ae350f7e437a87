/*
 * Tests search queries and the copy searcher using a provider that records each query and finds a
 * hit only for fragments containing "copied". The tests cover how tokens print, equality and
 * serialization of SearchInfo, pairing of fragments with their hits, the empty-text error, and
 * cancelling between fragments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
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
            /// <summary>
            /// Runs during each search, so a test can act while a query is in progress.
            /// </summary>
            public Action OnSearch = () => { };

            public IEnumerable<SearchResult> Search(SearchInfo searchInfo)
            {
                Queries.Add(searchInfo.ToString());
                OnSearch();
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

            // A quoted token prints in double quotes, and a negated one also gets a leading "-".
            Assert.Equal("plain \"b c\" -\"a b\"", info.ToString());
        }

        [Fact]
        public void EqualInfosHashAlikeAndSerialize()
        {
            // The two infos differ only in case and count as one entry, so equality and hashing
            // ignore case.
            Assert.Single(new HashSet<SearchInfo> { new SearchInfo("Abc"), new SearchInfo("abc") });

            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new SearchInfo("a b", true));
            stream.Position = 0;
            Assert.Equal(new SearchInfo("a b", true), new BinaryFormatter().Deserialize(stream));
        }

        [Fact]
        public void SearchPairsEachFragmentWithItsHits()
        {
            var provider = new KeywordProvider();

            var results = new CopySearcher(provider).Search("this was copied. this was not", 5).ToList();

            // Sorted before comparing, so the test does not depend on the order of the fragments.
            Assert.Equal(new[] { "\"this was copied\"", "\"this was not\"" }, results.Select(r => r.SearchText).OrderBy(s => s));
            Assert.Equal("source", results.Single(r => r.SearchText.Contains("copied")).Results.Single().Title);
            Assert.Empty(results.Single(r => r.SearchText.Contains("not")).Results);
            // Empty text throws ArgumentException instead of returning no results.
            Assert.Throws<ArgumentException>(() => new CopySearcher(provider).Search("", 5));
        }

        [Fact]
        public void CancelStopsBeforeTheNextFragment()
        {
            CopySearcher searcher = null;
            // Cancels from inside the first provider call, so the searcher must check for
            // cancellation before the next fragment.
            var provider = new KeywordProvider { OnSearch = () => searcher.CancelAsync() };
            searcher = new CopySearcher(provider);
            var done = new ManualResetEvent(false);
            var cancelled = false;

            searcher.SearchAsync("one. two. three", 3, (s, e) => { cancelled = e.Cancelled; done.Set(); });

            Assert.True(done.WaitOne(10000));
            Assert.True(cancelled);
            // The three fragments produce exactly one query before the cancel takes effect.
            Assert.Single(provider.Queries);
        }
    }
}
