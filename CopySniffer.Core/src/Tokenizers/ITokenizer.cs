using System.Collections.Generic;

namespace CopySniffer.Core.Tokenizers
{
    /// <summary>
    /// Callers get whole word-group tokens. The maxCount overload returns at most that many and may
    /// pick a different subset on each call.
    /// </summary>
    public interface ITokenizer
    {
        /// <summary>
        /// Gets the tokens.
        /// </summary>
        /// <param name="source">The source.</param>
        IEnumerable<string> GetTokens(string source);

        /// <summary>
        /// Gets the tokens.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="maxCount">The max count.</param>
        IEnumerable<string> GetTokens(string source, int maxCount);
    }
}
