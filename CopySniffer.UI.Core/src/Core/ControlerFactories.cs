/*
 * Holds the controller factory that MainControler uses. It starts as the Activator-based factory
 * and can be replaced.
 */
namespace CopySniffer.UI.Core.Core
{
    public static class ControlerFactories
    {
        static ControlerFactories()
        {
            Default = new DefaultControllerFactory();
        }
        public static IControlerFactory Default { get; set; }
    }
}
