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
        }

        [Fact]
        public void MaxCountBoundsTheFragments()
        {
            var all = new RegexTokenizer().GetTokens(Text).ToList();
            var some = new RegexTokenizer().GetTokens(Text, 2).ToList();

            Assert.Equal(2, some.Count);
            Assert.All(some, t => Assert.Contains(t, all));
        }
    }
}
