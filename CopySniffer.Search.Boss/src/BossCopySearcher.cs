/*
 * Builds a copy searcher backed by a new BossSearchProvider.
 */
namespace CopySniffer.Search.Boss
{
    public class BossCopySearcher : CopySearcher
    {
        public BossCopySearcher() : base(new BossSearchProvider())
        {
        }
    }
}
