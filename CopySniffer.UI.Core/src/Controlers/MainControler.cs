/*
 * Top-level controller. It creates editor controllers through ControlerFactories.Default and docks
 * their views, forwards a search request to the active editor, and opens the about box.
 * editorCount counts only new, unsaved documents.
 */
using System;
using CopySniffer.Common;
using System.IO;
using CopySniffer.UI.Core.Core;
using CopySniffer.UI.Core.Properties;
using CopySniffer.UI.Core.Views;

namespace CopySniffer.UI.Core.Controlers
{
    public class MainControler : BaseControler<IMainView, MainControler>
    {
        int editorCount = 0;
        public virtual void CreateFile()
        {
            var controler = ControlerFactories.Default.CreateControler<EditorControler>();

            // Post-increment passes the current count and then increments it, so the first new
            // document receives 0 and is named 1.
            controler.Start(this, editorCount++);

            controler.Closed += new EventHandler(editorControler_Closed);

            View.DockEditor(controler.View);
        }

        void editorControler_Closed(object sender, EventArgs e)
        {
        }

        public virtual void LoadFile(string fileName)
        {
            // EditorControler.Start checks again whether the file exists, which covers a file that
            // is removed between the two checks.
            if (File.Exists(fileName))
            {
                var controler = ControlerFactories.Default.CreateControler<EditorControler>();
                
                // The view is docked only on success; the editor's own view has already reported
                // any failure.
                if (controler.Start(this, fileName))
                    View.DockEditor(controler.View);
            }
            else
                View.ShowError(string.Format(Resources.CouldNotLocateFile, fileName));
            
        }

        public void Start()
        {
            DoStart();
        }

        public void SearchCopies(EditorControler activeEditorControler)
        {
            activeEditorControler.SearchCopies();
        }

        public void ShowAboutBox()
        {
            var controler = ControlerFactories.Default.CreateControler<AboutControler>();
            controler.Start();
        }
    }
}
