/*
 * Creates controllers through their public parameterless constructors, which in turn create and
 * attach each controller's view.
 */
using System;
using CopySniffer.UI.Core.Controlers;

namespace CopySniffer.UI.Core.Core
{
    internal class DefaultControllerFactory : IControlerFactory
    {
        public TControler CreateControler<TControler>() where TControler : IControler
        {
            return Activator.CreateInstance<TControler>();
        }
    }
}
