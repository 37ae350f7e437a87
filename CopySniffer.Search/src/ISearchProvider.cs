/*
 * Search backend contract that returns the results found for one SearchInfo.
 */
using System.Collections.Generic;

namespace CopySniffer.Search
{
    public interface ISearchProvider
    {
        IEnumerable<SearchResult> Search(SearchInfo searchInfo);
    }
}
