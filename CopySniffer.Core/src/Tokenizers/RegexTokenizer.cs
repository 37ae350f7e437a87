using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

namespace CopySniffer.Core.Tokenizers
{

    public class RegexTokenizer : ITokenizer
    {
        /// <summary>
        /// A match is a run of words joined only by spaces, commas, double quotes, parentheses or
        /// apostrophes, so other punctuation or a line break ends a token.
        /// </summary>
        protected const string DefaultRegexPattern = @"((?<word>\w+)[\ \,\""\(\)\']*)+";
        protected readonly string regexPattern;
        public RegexTokenizer() : this(DefaultRegexPattern)
        {
        }

        private Dictionary<string, string> replacements = new Dictionary<string, string>();

        protected RegexTokenizer(string regexPattern)
        {
            this.regexPattern = regexPattern;
        }

        /// <summary>
        /// Strips the string.
        /// </summary>
        /// <param name="str">The string.</param>
        protected virtual string StripString(string str)
        {
            var sb = new StringBuilder( str  );
            int iLen; 

            // One Replace pass only halves a run of spaces (four become two), so passes repeat until
            // the length stops changing; tabs become spaces first, so their pairs are halved too.
            do
            {
                iLen = sb.Length;
                sb.Replace( '\t', ' ' );
                sb.Replace("  ", " ");
            }
            while (sb.Length != iLen);

            return sb.ToString();
        }
        
        /// <summary>
        /// Gets the tokens.
        /// </summary>
        public IEnumerable<string> GetTokens(string source)
        {
            source = StripString(source);

            var regex = new Regex(regexPattern);
            IEnumerable<string> tokens = regex.Matches(source)
                .Cast<Match>()
                .Select(m => m.Value.Replace(Environment.NewLine," "));
            // The matches are materialized here so the regex runs once and callers can enumerate
            // the result repeatedly.
            return tokens.ToList();
        }

        /// <summary>
        /// Gets the tokens.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="maxCount">The max count.</param>
        public IEnumerable<string> GetTokens(string source, int maxCount)
        {            
            var tokens = GetTokens(source);
            var rnd = new Random();
            // Each score is length times a factor from 1 to 2, so a 10-character token (10 to 20)
            // can beat a 15-character one but never a 25-character one (25 or more).
            tokens = tokens
                .OrderByDescending(e => e.Length * (1 + rnd.NextDouble()))
                .Take(maxCount)
                .ToList();
            // Materialized, so each call, not each enumeration, draws new random factors. A
            // maxCount of zero or less yields nothing.
            return tokens;
        }
    }
}
