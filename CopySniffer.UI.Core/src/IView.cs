/*
 * The view contract shared by all controllers: showing the view, message dialogs, a reference back
 * to the controller, a wait state and a title.
 */
using System;

namespace CopySniffer.UI.Core
{
    public interface IView<TControler>
    {
        void Show();
        void ShowMessage(string message);
        void ShowError(string message);
        void ShowWarning(string message);
        void ShowException(Exception exception);
        void ShowException(string messageFormat, Exception exception);
        bool AskConfirmation(string message);
        /// <summary>
        /// Set by the BaseControler constructor right after the view is created.
        /// </summary>
        TControler Controler { get; set; }
        void BeginWaitState();
        void BeginWaitState(string message);
        /// <summary>
        /// Controllers pair this with BeginWaitState, including on error paths.
        /// </summary>
        void EndWaitState();
        String ViewTitle { get; set; }
    }
}
