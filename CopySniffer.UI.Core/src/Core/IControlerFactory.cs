/*
 * Contract for creating controllers; ControlerFactories.Default holds the instance in use.
 */
using CopySniffer.UI.Core.Controlers;

namespace CopySniffer.UI.Core.Core
{
    public interface IControlerFactory
    {
        TControler CreateControler<TControler>()
            where TControler : IControler;
    }
}
