/*
 * Tests how the regex tokenizer splits text into fragments and limits how many it returns. A
 * period or line break ends a fragment, but a comma does not.
 */
using System.Linq;
using CopySniffer.Core.Tokenizers;
using Xunit;

namespace CopySniffer.Tests
{
    public class TokenizerTests
    {
        private const string Text = "one two, three. four five\nsix seven eight";

        [Fact]
        public void PunctuationAndLineBreaksEndFragments()
        {
            Assert.Equal(new[] { "one two, three", "four five", "six seven eight" },
                         new RegexTokenizer().GetTokens(Text));
            // The tab and space between words become a single space.
            Assert.Equal(new[] { "a b" }, new RegexTokenizer().GetTokens("a\t b"));
        }

        [Fact]
        public void MaxCountBoundsTheFragments()
        {
            var all = new RegexTokenizer().GetTokens(Text).ToList();
            // Asks for 2 of the 3 fragments, and each one returned must be among all of them.
            var some = new RegexTokenizer().GetTokens(Text, 2);

            Assert.Equal(2, some.Count());
            Assert.All(some, t => Assert.Contains(t, all));
            // One result holds its fragments, in one order, however often it is enumerated.
            var first = some.ToList();
            Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(first, some));
        }
    }
}
