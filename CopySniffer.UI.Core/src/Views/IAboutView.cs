/*
 * The about view: the controller sets its version text and contributor HTML before showing it.
 */
using CopySniffer.UI.Core.Controlers;

namespace CopySniffer.UI.Core.Views
{
    public interface IAboutView: IView<AboutControler>
    {
        string VersionText { get; set; }

        string ContributorsHtml { get; set; }
    }
}
