/*
 * Base for controllers that own exactly one view. The constructor obtains the view from
 * ViewFactories.Default and gives it a reference back to the controller. Close raises Closed for
 * listeners.
 */
using System;

namespace CopySniffer.UI.Core.Controlers
{
    public abstract class BaseControler<TView, TControler> : IControler
        where TView : IView<TControler>
        where TControler : BaseControler<TView, TControler>
    {

        protected BaseControler()
        {
            // ViewFactories.Default has no initial value, so it must be assigned before any
            // controller is constructed, or this line throws NullReferenceException.
            View = ViewFactories.Default.CreateView<TView, TControler>();
            View.Controler = (TControler)this;
        }
        protected void DoStart()
        {
            View.Show();
        }
        
        public TView View { get; private set; }

        public virtual bool AllowClose()
        {
            return true;
        }

        public virtual void Close()
        {
            // Overrides should call this base method, or Closed will not be raised.
            OnClosed();
        }
        private void OnClosed()
        {
            if (Closed != null)
                Closed(this, EventArgs.Empty);
        }
        public event EventHandler Closed;
    }
}
