/*
 * Base form for every view, holding its controler, mapping its title to the form caption, and
 * showing message boxes captioned with that title. A label docked at the bottom carries the
 * optional wait message.
 */
using System;
using System.Windows.Forms;
using CopySniffer.UI.Core;

namespace CopySniffer.UI
{
    /// <summary>
    /// What every view shares: its controler, its title, the message boxes and the wait state.
    /// </summary>
    public class ViewForm<TControler> : Form, IView<TControler>
    {
        /// <summary>
        /// Hidden until a wait state begins with a message.
        /// </summary>
        private readonly Label waitLabel = new Label { Dock = DockStyle.Bottom, Visible = false };

        public ViewForm()
        {
            Controls.Add(waitLabel);
        }

        public TControler Controler { get; set; }

        public string ViewTitle
        {
            // The form's caption is the title, and MainForm watches it to rename tabs.
            get { return Text; }
            set { Text = value; }
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message, ViewTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowError(string message)
        {
            MessageBox.Show(message, ViewTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowWarning(string message)
        {
            MessageBox.Show(message, ViewTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowException(Exception exception)
        {
            ShowError(exception.Message);
        }

        public void ShowException(string messageFormat, Exception exception)
        {
            // The exception's message fills the "{0}" slot of the format, so "Search failed: {0}"
            // with "Timeout" shows "Search failed: Timeout".
            ShowError(string.Format(messageFormat, exception.Message));
        }

        public bool AskConfirmation(string message)
        {
            // Only the Yes button counts as confirmation; No or closing the box gives false.
            return MessageBox.Show(message, ViewTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void BeginWaitState()
        {
            // Passes null, so only the wait cursor is shown and the label stays hidden.
            BeginWaitState(null);
        }

        public void BeginWaitState(string message)
        {
            UseWaitCursor = true;
            waitLabel.Text = message;
            // An empty string still shows the label, just with no text.
            waitLabel.Visible = message != null;
        }

        public void EndWaitState()
        {
            UseWaitCursor = false;
            waitLabel.Visible = false;
        }
    }
}
