/*
 * Runs a search by building a query URI from the search tokens, fetching the XML reply over HTTP
 * and mapping each result element to a SearchResult. The URI is built from resource strings plus
 * the tokens, and every element name is qualified with a namespace also taken from resources.
 */
namespace CopySniffer.Search.Boss
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    public class BossSearchProvider : ISearchProvider
    {
        public IEnumerable<SearchResult> Search(SearchInfo searchInfo)
        {
            var request = WebRequest.Create(GetRequestUri(searchInfo)) as HttpWebRequest;
            using (var response = request.GetResponse() as HttpWebResponse)
            {
                var xmlReader = XmlReader.Create(response.GetResponseStream());

                var responseDocument = XDocument.Load(xmlReader);
                var searchResults = (from e in responseDocument.Descendants(GetXName("result"))
                                    select new SearchResult
                                               {
                                                    Abstract = e.Element(GetXName("abstract")).Value,
                                                    Date = GetDateTimeValue(e.Element(GetXName("date")).Value),
                                                    Url = e.Element(GetXName("url")).Value,
                                                    Title = e.Element(GetXName("title")).Value
                                               });

                // If a result lacks any of the four child elements, Element returns null and
                // reading Value throws; ToList makes that happen here, inside the using block.
                return searchResults.ToList();
            }
        }

        private static string GetRequestUri(SearchInfo searchInfo)
        {
            var sb = new StringBuilder(Properties.Resources.BossUri);

            bool first = true;
            foreach (var token in searchInfo.Tokens)
            {
                // Appends prefix, quote, contents, quote; for example an exact "foo" then a
                // negated bar gives "foo"-bar, and a second plain baz would add +baz.
                sb.AppendFormat("{2}{1}{0}{1}", token.Contents, token.ExactMatch ? "\"" : string.Empty, token.Negated ? "-" : first ? string.Empty : "+");
                first = false;
            }

            // The app id and format go after all tokens, so the tokens form the path part of the
            // URI.
            sb.AppendFormat("?appid={0}&format=xml", Properties.Resources.AppId);

            return sb.ToString();
        }

        private static XName GetXName(string elementName)
        {
            return XName.Get(elementName, Properties.Resources.BossAnswerNamespaceName);
        }

        /// <summary>
        /// Yields null for empty or unparseable text; parsing uses the current culture.
        /// </summary>
        private static DateTime? GetDateTimeValue(string text)
        {
            DateTime value;
            if (!string.IsNullOrEmpty(text)
                && DateTime.TryParse(text, out value))
            {
                return value;
            }

            return null;
        }
    }
}
