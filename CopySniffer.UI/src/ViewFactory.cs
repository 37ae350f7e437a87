/*
 * Creates each view from the interface type the controlers ask for, with one constructor per
 * interface held in a static table.
 */
using System;
using System.Collections.Generic;
using CopySniffer.UI.Core;
using CopySniffer.UI.Core.Views;
using CopySniffer.UI.Views;

namespace CopySniffer.UI
{
    /// <summary>
    /// Maps each view interface to its form.
    /// </summary>
    public class ViewFactory : IViewFactory
    {
        private static readonly Dictionary<Type, Func<object>> views = new Dictionary<Type, Func<object>>
        {
            { typeof(IMainView), () => new MainForm() },
            { typeof(IEditorView), () => new EditorView() },
            { typeof(IAboutView), () => new AboutForm() },
        };

        public TView CreateView<TView, TControler>() where TView : IView<TControler>
        {
            // Looks up by TView only, so the controler type is not used; an unregistered interface
            // throws KeyNotFoundException.
            return (TView)views[typeof(TView)]();
        }
    }
}
