/*
 * The fallback loader, registered under "*", which FileLoaders uses when no extension matches. It
 * reads the whole file as text with File.ReadAllText.
 */
using System.Collections.Generic;
using System.IO;

namespace CopySniffer.UI.Core.FileLoad
{
    public class GeneralFileLoader : IFileLoader
    {
        private readonly string[] supportedExtensions = new[] { "*" };

        public IEnumerable<string> SupportedExtensions
        {
            get { return supportedExtensions; }
        }

        public string TypeAlias
        {
            get { return "All files"; }
        }

        public string LoadFile(string fileName)
        {
            return File.ReadAllText(fileName);
        }
    }
}
