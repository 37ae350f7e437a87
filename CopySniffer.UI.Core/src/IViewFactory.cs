/*
 * Creates a view that is typed for its controller.
 */
namespace CopySniffer.UI.Core
{
    public interface IViewFactory
    {
        TView CreateView<TView, TControler>()
            where TView : IView<TControler>;
    }
}
