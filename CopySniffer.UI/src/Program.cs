/*
 * Starts the application by installing the Windows Forms view factory, creating and starting the
 * main controler, and running the message loop on that controler's view.
 */
using System;
using System.Windows.Forms;
using CopySniffer.UI.Core;
using CopySniffer.UI.Core.Controlers;
using CopySniffer.UI.Core.Core;

namespace CopySniffer.UI
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // Set before the main controler is created, the same order the tests use with their
            // own view factory.
            ViewFactories.Default = new ViewFactory();
            var controler = ControlerFactories.Default.CreateControler<MainControler>();
            controler.Start();
            // The cast holds because this factory maps IMainView to MainForm.
            Application.Run((Form)controler.View);
        }
    }
}
