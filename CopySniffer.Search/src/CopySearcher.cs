/*
 * Runs searches for text fragments against a pluggable search provider, either on the caller's
 * thread or on a BackgroundWorker. Fragments come from the tokenizer (a RegexTokenizer by default)
 * or are passed in directly, and each becomes an exact-match SearchInfo. Each provider result set
 * is paired with its search text. The async path runs bgWorker_DoWork on a worker thread, checks
 * for cancellation between fragments and reports progress. It then hands the list to the caller's
 * handler through bgWorker_RunWorkerCompleted. The worker and the stored handler are shared across
 * calls, so one async search runs at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CopySniffer.Common;
using CopySniffer.Core.Tokenizers;

namespace CopySniffer.Search
{
    public class CopySearcher
    {
        #region Fields

        /// <summary>
        /// One worker is reused by every SearchAsync call, and BackgroundWorker throws
        /// InvalidOperationException if RunWorkerAsync is called while it is still busy.
        /// </summary>
        private BackgroundWorker bgWorker;
        private ISearchProvider searchProvider;
        private ITokenizer tokenizer;
        /// <summary>
        /// Each SearchAsync call sets this, replacing the previous handler, and
        /// bgWorker_RunWorkerCompleted forwards to it.
        /// </summary>
        protected RunWorkerCompletedEventHandler RunWorkerCompletedHandler;

        #endregion //Fields

        #region Constructors

        public CopySearcher(ISearchProvider searchProvider)
            : this(searchProvider, new RegexTokenizer())
        {
        }

        public CopySearcher(ISearchProvider searchProvider, ITokenizer tokenizer)
        {
            this.searchProvider = searchProvider;
            this.tokenizer = tokenizer;
            
            // DoWork checks CancellationPending before each fragment, so CancelAsync stops a
            // running search.
            bgWorker = new BackgroundWorker
                {
                    WorkerReportsProgress = true,
                    WorkerSupportsCancellation = true
                };

            // Both handlers are attached once here, so reusing the worker for later searches adds
            // no duplicate subscriptions.
            bgWorker.DoWork += bgWorker_DoWork;
            bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
        }

        #endregion //Constructors

        #region Methods

        #region Private

        /// <summary>
        /// Passes the CopySearcher, not the worker, as sender. After a cancel, e.Cancelled is true
        /// and reading e.Result throws, so handlers must check Cancelled first; exceptions from
        /// DoWork arrive in e.Error.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompletedHandler != null)
            {
                RunWorkerCompletedHandler(this, e);
            }
        }

        /// <summary>
        /// Runs on a worker thread and searches the fragments in order. An empty fragment list
        /// gives an empty result list and no progress report, because the loop body that divides by
        /// Count never runs.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var searchArgs = (SearchArguments) e.Argument;
             // Materialized so that Count is known for the progress percentage.
             List<SearchInfo> pieces = SearchInfo.GetSearchInfos(searchArgs.Pieces, true).ToList();
            var results = new List<PairedSearchResults>();
            for (int i = 0; i < pieces.Count; i++)
            {
                // Checked before each provider call, so a cancel takes effect only between
                // fragments, and results gathered so far are dropped.
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                SearchInfo piece = pieces[i];

                var searchResults = new PairedSearchResults(piece, searchProvider.Search(piece));
                results.Add(searchResults);

                // Counts the fragment just finished, so progress goes 33, 66, 100 for three
                // fragments.
                bgWorker.ReportProgress((i + 1)*100/pieces.Count);
            }

            // The completed handler reads this as a List of PairedSearchResults through e.Result.
            e.Result = results;
        }

        #endregion //Private

        #region Public

        /// <exception cref="ArgumentNullException">Thrown if <paramref name="fullText"/> is null or empty</exception>
        public IEnumerable<PairedSearchResults> Search(string fullText, int maxSearches)
        {
            fullText.IsNotNullOrEmpty("fullText");

            // maxSearches goes to the tokenizer's GetTokens along with the text.
            return Search(new SearchArguments(tokenizer, fullText, maxSearches));
        }

        public IEnumerable<PairedSearchResults> Search(IEnumerable<string> pieces)
        {
            // Unlike the full-text overload, these pieces are searched as given, with no
            // tokenizing.
            pieces.IsNotNull("pieces");
            
            return Search(new SearchArguments(pieces));
        }

        protected virtual IEnumerable<PairedSearchResults> Search(SearchArguments searchArgs)
        {
            // The query is lazy. ToList below runs every provider search once, on the caller's
            // thread, so enumerating the returned list does not search again.
            IEnumerable<PairedSearchResults> dirtyResults = from info in SearchInfo.GetSearchInfos(searchArgs.Pieces, true)
                                                            select new PairedSearchResults(info, searchProvider.Search(info));

            return dirtyResults.ToList();
        }

        /// <summary>
        /// Returns at once, and the results reach completedHandler through the completed event.
        /// GetTokens runs on the calling thread before the worker starts.
        /// </summary>
        public void SearchAsync(string fullText, int maxSearches, RunWorkerCompletedEventHandler completedHandler)
        {
            RunWorkerCompletedHandler = completedHandler;

            bgWorker.RunWorkerAsync(new SearchArguments(tokenizer, fullText, maxSearches));
        }

        /// <summary>
        /// This only requests cancellation: DoWork stops before its next fragment, and the
        /// completed handler still runs with Cancelled set.
        /// </summary>
        public void CancelAsync()
        {
            bgWorker.CancelAsync();
        }

        #endregion //Public

        #endregion //Methods

        #region Structures

        /// <summary>
        /// Carries the fragments to either search path. The tokenizing constructor calls GetTokens
        /// as soon as the arguments are built.
        /// </summary>
        protected struct SearchArguments
        {
            public SearchArguments(ITokenizer tokenizer, string fullText, int maxSearches)
                : this()
            {
                Pieces = tokenizer.GetTokens(fullText, maxSearches);
            }

            public SearchArguments(IEnumerable<string> pieces)
                : this()
            {
                Pieces = pieces;
            }
            
            public IEnumerable<string> Pieces { get; set; }
        }

        #endregion //Structures
    }
}
