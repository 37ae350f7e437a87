/*
 * The loader registered for the "txt" extension. It reads the whole file as a single string with
 * File.ReadAllText.
 */
using System.Collections.Generic;
using System.IO;

namespace CopySniffer.UI.Core.FileLoad
{
    public class TextFileLoader : IFileLoader
    {
        private readonly string[] supportedExtensions = new[] { "txt" };

        public IEnumerable<string> SupportedExtensions
        {
            get { return supportedExtensions; }
        }

        public string TypeAlias
        {
            get { return "Text File"; }
        }

        public string LoadFile(string fileName)
        {
            return File.ReadAllText(fileName);
        }
    }
}
