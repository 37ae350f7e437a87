/*
 * Runs copy searches against the local search server that Web starts over three small documents.
 * The searches are checked for titles, file locations, and the way exact, plain and negated terms
 * select documents.
 */
using System.IO;
using System.Linq;
using CopySniffer.Search;
using CopySniffer.Search.Boss;
using Xunit;

namespace CopySniffer.Tests
{
    public class BossTests
    {
        [Fact]
        public void QuotedFragmentsFindTheirSource()
        {
            // Reading the folder starts the server before any search is sent.
            var folder = Web.Folder;

            var results = new BossCopySearcher().Search("The quick brown fox jumps over the fence. Nothing here comes from elsewhere", 5).ToList();

            // Only a.txt holds "the quick brown fox jumps over the fence" in order; b.txt goes on
            // "fox and the lazy dog".
            var quoted = results.Single(r => r.SearchText.Contains("fox")).Results.Single();
            Assert.Equal("Fox Story", quoted.Title);
            Assert.Equal(Path.Combine(folder, "a.txt"), new System.Uri(quoted.Url).LocalPath);
            Assert.Empty(results.Single(r => r.SearchText.Contains("Nothing")).Results);
        }

        [Fact]
        public void QueriesKeepExactPlainAndNegatedTokens()
        {
            var folder = Web.Folder;
            // The query reads "quick brown" fox -"lazy dog": b.txt drops out for holding "lazy
            // dog", c.txt for having "brown quick" in the wrong order, which leaves a.txt.
            var info = new SearchInfo("quick brown", true);
            info.Tokens.Add(new SearchToken("fox"));
            info.Tokens.Add(new SearchToken("lazy dog", true, true));

            Assert.Equal(new[] { "Fox Story" }, new BossSearchProvider().Search(info).Select(r => r.Title));
        }
    }
}
