/*
 * Contract for turning a file into editor text, together with the extensions the loader handles.
 */
using System.Collections.Generic;

namespace CopySniffer.UI.Core.FileLoad
{
    public interface IFileLoader
    {
        /// <summary>
        /// Extensions are given without the leading dot; "*" marks the fallback loader.
        /// </summary>
        IEnumerable<string> SupportedExtensions { get; }

        string TypeAlias { get; }

        string LoadFile(string fileName);
    }
}
