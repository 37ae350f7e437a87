/*
 * Builds the main window, with a menu over a tab control that holds one page per docked editor.
 * File, Edit and Search commands go to the main controler or to the controler of the editor in the
 * selected tab, so they act on whichever tab is selected when clicked. Each tab's caption follows
 * its editor's title, and closing an editor asks its controler first, then removes the tab.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CopySniffer.UI.Core.Controlers;
using CopySniffer.UI.Core.FileLoad;
using CopySniffer.UI.Core.Views;
using CopySniffer.UI.Views;

namespace CopySniffer.UI
{
    /// <summary>
    /// The main window: a menu of the controlers' jobs over a tab for each editor.
    /// </summary>
    public class MainForm : ViewForm<MainControler>, IMainView
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

        public MainForm()
        {
            Text = "CopySniffer";
            Size = new Size(800, 600);
            var menu = new MenuStrip();
            // The "&" marks the access key of each entry, so "&File" opens with Alt+F.
            menu.Items.Add(new ToolStripMenuItem("&File", null,
                Item("&New", () => Controler.CreateFile()),
                Item("&Open...", Open),
                Item("&Close", WithEditor(CloseEditor))));
            menu.Items.Add(new ToolStripMenuItem("&Edit", null,
                Item("Cu&t", WithEditor(c => c.Cut())),
                Item("&Copy", WithEditor(c => c.Copy())),
                Item("&Paste", WithEditor(c => c.Paste()))));
            menu.Items.Add(new ToolStripMenuItem("&Search", null,
                Item("Search &copies", WithEditor(c => Controler.SearchCopies(c)))));
            menu.Items.Add(new ToolStripMenuItem("&Help", null,
                Item("&About", () => Controler.ShowAboutBox())));
            Controls.Add(tabs);
            Controls.Add(menu);
            // Brings the Fill-docked tabs to the front so they are laid out last and fill the
            // space under the menu strip.
            tabs.BringToFront();
            MainMenuStrip = menu;
        }

        public void DockEditor(IEditorView editorView)
        {
            // Only an EditorView can be docked here; any other IEditorView fails this cast.
            var editor = (EditorView)editorView;
            var page = new TabPage(editor.ViewTitle);
            // ViewTitle is the form's Text, so each title change, such as the modified marker,
            // also renames the tab.
            editor.TextChanged += (s, e) => page.Text = editor.ViewTitle;
            page.Controls.Add(editor);
            // The editor is a non-top-level form and stays hidden inside the page until it is
            // shown.
            editor.Show();
            tabs.TabPages.Add(page);
            tabs.SelectedTab = page;
        }

        private static ToolStripMenuItem Item(string text, Action action)
        {
            return new ToolStripMenuItem(text, null, (s, e) => action());
        }

        /// <summary>
        /// Runs the action on the active editor's controler, when there is one.
        /// </summary>
        private Action WithEditor(Action<EditorControler> action)
        {
            // Reads the selected tab when the item is clicked, not when the menu is built; with no
            // tabs open the command does nothing.
            return () =>
            {
                // Controls[0] is the editor, because DockEditor adds it as the page's only
                // control.
                if (tabs.SelectedTab != null)
                    action(((EditorView)tabs.SelectedTab.Controls[0]).Controler);
            };
        }

        private void Open()
        {
            // Each loader becomes one "name (patterns)|patterns" pair, and the pairs are joined by
            // "|"; a loader called "Text" with extensions txt and log gives "Text
            // (*.txt;*.log)|*.txt;*.log".
            var filter = string.Join("|", FileLoaders.All.Select(loader =>
            {
                var patterns = string.Join(";", loader.SupportedExtensions.Select(e => "*." + e));
                return string.Format("{0} ({1})|{1}", loader.TypeAlias, patterns);
            }));
            using (var dialog = new OpenFileDialog { Filter = filter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Controler.LoadFile(dialog.FileName);
            }
        }

        private void CloseEditor(EditorControler editor)
        {
            // A refusal from the controler leaves both the editor and its tab in place.
            if (editor.AllowClose())
            {
                editor.Close();
                // Mono's TabControl fails when the page it removes holds the focus.
                tabs.Focus();
                // The selected tab is the one whose editor WithEditor passed in, so this removes
                // that editor's page.
                tabs.TabPages.Remove(tabs.SelectedTab);
            }
        }
    }
}
