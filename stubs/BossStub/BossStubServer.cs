// Stand-in for the retired BOSS v1 web search service, on this machine only. It answers
// GET .../ysearch/web/v1/{query}?appid=...&format=xml with the .txt files of one folder as its web:
// each document that holds the query comes back as a result in the service's XML namespace.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace BossStub
{
    public static class BossStubServer
    {
        private static readonly XNamespace Ns = "http://www.inktomi.com/";

        /// <summary>
        /// BossStub.exe folder [prefix]; the prefix defaults to the program's BossUri host.
        /// </summary>
        public static void Main(string[] args)
        {
            Start(args[0], args.Length > 1 ? args[1] : "http://localhost:8373/");
            Console.WriteLine("Searching {0}; Ctrl+C stops.", Path.GetFullPath(args[0]));
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string folder, string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() => { while (true) Answer(listener.GetContext(), folder); }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// The query is the last path segment: terms joined by "+", a negated one behind "-", an
        /// exact one in double quotes.
        /// </summary>
        private static void Answer(HttpListenerContext context, string folder)
        {
            var path = context.Request.RawUrl.Split('?')[0];
            var query = Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1));
            var terms = Regex.Matches(query, "([+-]?)(\"[^\"]*\"|[^+\"-]+)").Cast<Match>().ToList();
            var results = new XElement(Ns + "resultset_web");

            foreach (var file in Directory.GetFiles(folder, "*.txt"))
            {
                var text = File.ReadAllText(file);
                var matches = Regex.Matches(text, @"\w+").Cast<Match>().ToList();
                var words = Words(text);
                int at = 0, span = 0;
                bool hit = true;
                foreach (var term in terms)
                {
                    var termWords = Words(term.Groups[2].Value);
                    int found = Find(words, termWords, term.Groups[2].Value.StartsWith("\""));
                    if ((found >= 0) == (term.Groups[1].Value == "-"))
                    {
                        hit = false;
                        break;
                    }
                    if (found >= 0 && span == 0)
                    {
                        at = found;
                        span = termWords.Count;
                    }
                }
                if (!hit)
                    continue;

                var around = matches.Skip(Math.Max(0, at - 8)).Take(span + 16).ToList();
                var summary = around.Count == 0 ? "" : text.Substring(around[0].Index, around.Last().Index + around.Last().Length - around[0].Index);
                results.Add(new XElement(Ns + "result",
                    new XElement(Ns + "abstract", Regex.Replace(summary, @"\s+", " ")),
                    new XElement(Ns + "date", File.GetLastWriteTime(file).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture)),
                    new XElement(Ns + "url", new Uri(Path.GetFullPath(file)).AbsoluteUri),
                    new XElement(Ns + "title", text.Split('\n')[0].Trim())));
            }

            var bytes = Encoding.UTF8.GetBytes(new XElement(Ns + "ysearchresponse", results).ToString());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The words alone, in lower case, so case, punctuation and spacing are passed over.
        /// </summary>
        private static List<string> Words(string text)
        {
            return Regex.Matches(text, @"\w+").Cast<Match>().Select(m => m.Value.ToLowerInvariant()).ToList();
        }

        /// <summary>
        /// The index of the term's first word in the document, or -1: an exact term's words in
        /// that order, a plain term's words anywhere.
        /// </summary>
        private static int Find(List<string> words, List<string> term, bool exact)
        {
            if (term.Count == 0)
                return 0;
            if (!exact)
                return term.All(words.Contains) ? words.IndexOf(term[0]) : -1;
            for (int i = 0; i + term.Count <= words.Count; i++)
                if (words.Skip(i).Take(term.Count).SequenceEqual(term))
                    return i;
            return -1;
        }
    }
}
