/*
 * Shows a version line above the contributors' text in a fixed-size dialog with no minimise or
 * maximise buttons. The contributors' HTML is kept as given for the getter, while the label shows
 * it with the tags stripped.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CopySniffer.UI.Core.Controlers;
using CopySniffer.UI.Core.Views;

namespace CopySniffer.UI
{
    /// <summary>
    /// Shows the contributors' HTML as plain text, since Mono's WebBrowser draws nothing.
    /// </summary>
    public class AboutForm : ViewForm<AboutControler>, IAboutView
    {
        private readonly Label versionLabel = new Label { Dock = DockStyle.Top };
        private readonly Label contributorsLabel = new Label { Dock = DockStyle.Fill };
        private string contributorsHtml;

        public AboutForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Size = new Size(400, 250);
            Controls.Add(contributorsLabel);
            Controls.Add(versionLabel);
            // Keeps the Fill label at the front of the z-order, so it is laid out after the Top
            // label and takes only the space left under the version line.
            contributorsLabel.BringToFront();
        }

        public string VersionText
        {
            get { return versionLabel.Text; }
            set { versionLabel.Text = value; }
        }

        public string ContributorsHtml
        {
            get { return contributorsHtml; }
            set
            {
                contributorsHtml = value;
                // Removes every run from "<" to the next ">", so "<b>Ann</b><br/>Bob" shows as
                // "AnnBob"; entities such as "&amp;" stay as they are, and a null value makes
                // Regex.Replace throw.
                contributorsLabel.Text = Regex.Replace(value, "<[^>]*>", "").Trim();
            }
        }
    }
}
