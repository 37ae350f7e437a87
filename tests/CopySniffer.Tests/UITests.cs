using CopySniffer.UI.Core.FileLoad;
using Xunit;

namespace CopySniffer.Tests
{
    public class UITests
    {
        [Fact]
        public void TextFilesGetTheTextLoader()
        {
            Assert.IsType<TextFileLoader>(FileLoaders.GetFileLoader("a.txt"));
            Assert.IsType<GeneralFileLoader>(FileLoaders.GetFileLoader("a.doc"));
        }
    }
}
