using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using CopySniffer.UI.Core.Controlers;
using CopySniffer.UI.Views;

namespace CopySniffer.UI
{
    /// <summary>
    /// The user's text, with the search results shown read-only under it. Docked in a tab of the
    /// main window, so it is not a top-level form.
    /// </summary>
    public class EditorView : ViewForm<EditorControler>, IEditorView
    {
        private readonly TextBox textBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        private readonly TextBox resultsBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Bottom, Height = 250, Visible = false };
        private bool loading;

        public EditorView()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            Controls.Add(resultsBox);
            Controls.Add(textBox);
            textBox.BringToFront();
            // Only the user's typing counts as a change, not the text a file load sets.
            textBox.TextChanged += (s, e) => { if (!loading) Controler.TreatTextChange(); };
        }

        public EditorState State { get; set; }

        public string UserText
        {
            get { return textBox.Text; }
            set
            {
                loading = true;
                textBox.Text = value;
                loading = false;
            }
        }

        public void Cut()
        {
            textBox.Cut();
        }

        public void Copy()
        {
            textBox.Copy();
        }

        public void Paste()
        {
            textBox.Paste();
        }

        public void SearchCopies()
        {
            Controler.SearchCopies();
        }

        /// <summary>
        /// Turns the results through the stylesheet that their processing instruction names, found
        /// beside the program.
        /// </summary>
        public void ShowResults(XmlDocument resultsXml)
        {
            var instruction = resultsXml.SelectSingleNode("processing-instruction('xml-stylesheet')").Value;
            var transform = new XslCompiledTransform();
            transform.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Regex.Match(instruction, "href=\"([^\"]*)\"").Groups[1].Value));
            var writer = new StringWriter();
            transform.Transform(resultsXml, null, writer);
            resultsBox.Text = writer.ToString();
            resultsBox.Visible = true;
        }
    }
}
