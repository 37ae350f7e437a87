/*
 * No default is set; it must be assigned before any controller is constructed.
 */
namespace CopySniffer.UI.Core
{
    public static class ViewFactories
    {
        public static IViewFactory Default { get; set; }
    }
}
