/*
 * The main view; it hosts editor views that MainControler docks.
 */
using CopySniffer.UI.Core.Controlers;
using CopySniffer.UI.Views;

namespace CopySniffer.UI.Core.Views
{
    public interface IMainView : IView<MainControler>
    {
        void DockEditor(IEditorView editorView);
    }
}
