/*
 * Maps file extensions to loaders. The map is built once, in the static constructor, from a fixed
 * list of loaders, with "*" as the fallback key. GetLoaders also fills the list that All exposes.
 * If two loaders registered the same extension, ToDictionary would throw and the type initializer
 * would fail.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace CopySniffer.UI.Core.FileLoad
{
    public static class FileLoaders
    {
        private static List<IFileLoader> loaders;
        private static Dictionary<string, IFileLoader> loadersByExtension;

        static FileLoaders()
        {
            var loadersExtensions =
                from loader in GetLoaders()
                from extension in loader.SupportedExtensions
                select new {loader, extension};

            // The default comparer is case-sensitive, so "notes.TXT" does not match "txt" and
            // falls back to "*".
            loadersByExtension = loadersExtensions.ToDictionary(e => e.extension, e => e.loader);
        }

        private static List<IFileLoader> GetLoaders()
        {
            loaders = new List<IFileLoader>
                          {
                              new TextFileLoader(),
                              new GeneralFileLoader(),
                          };
            return loaders;
        }

        public static IEnumerable<IFileLoader> All
        {
            get { return loaders.AsEnumerable(); }
        }

        public static IFileLoader GetFileLoader(string fileName)
        {
            IFileLoader fileLoader = null;

            // Path.GetExtension returns the extension with its leading dot, or an empty string
            // when there is none; the loaders register it without the dot.
            if (!loadersByExtension.TryGetValue(Path.GetExtension(fileName).TrimStart('.'), out fileLoader))
                fileLoader = loadersByExtension["*"];

            return fileLoader;
        }
    }
}
