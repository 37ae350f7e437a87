/*
 * The editor view contract that EditorControler drives: clipboard actions, the document text, the
 * edit state and the display of search results.
 */
using System.Xml;
using CopySniffer.UI.Core;
using CopySniffer.UI.Core.Controlers;

namespace CopySniffer.UI.Views
{
    public enum EditorState
    {
        New,
        Saved,
        Modified
    }

    public interface IEditorView : IView<EditorControler>
    {
        void Cut();
        void Copy();
        void Paste();

        EditorState State { get; set; }

        string UserText { get; set; }

        void ShowResults(XmlDocument resultsXml);

        void SearchCopies();
    }
}
