/*
 * Drives one editor document. Start either loads a file, with the loader chosen by its extension,
 * or names a new numbered document; one of the two must run first because it sets the title's base
 * name. Text changes mark the document as modified, which also updates the title. SearchCopies
 * starts a background search on the text and passes SearcherFinished as its callback.
 * SearcherFinished sorts the results, serializes them to XML and hands an XmlDocument to the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using CopySniffer.Common;
using CopySniffer.Search;
using CopySniffer.Search.Boss;
using CopySniffer.UI.Core.FileLoad;
using CopySniffer.UI.Core.Properties;
using System.Runtime.Serialization;
using CopySniffer.UI.Views;

namespace CopySniffer.UI.Core.Controlers
{
    public class EditorControler : BaseControler<IEditorView, EditorControler>
    {
        /// <summary>
        /// The title's base name: either the file name without its directory, or a generated name
        /// for a new document.
        /// </summary>
        private string baseViewName;

        public bool Start(MainControler mainControler, string fileName)
        {
            Guard.IsNotNull(mainControler, "mainControler");
            Guard.IsNotNullOrEmpty(fileName, "fileName");

            // A missing file is reported in the view and the method returns false without
            // throwing.
            if(File.Exists(fileName))
            {
                try
                {
                    IFileLoader fileLoader = FileLoaders.GetFileLoader(fileName);
                    baseViewName = Path.GetFileName(fileName);
                    
                    View.UserText = fileLoader.LoadFile(fileName);
                    RefreshWindowName();

                    return true;
                }catch(Exception ex)
                {
                    string errorMessageFormat;
                    // Only IO, security and access errors are reported to the user; any other
                    // exception is rethrown with its original stack trace.
                    if(ex is IOException)
                        errorMessageFormat = "An error occurred while trying to open the file. Internal error message: {0}";
                    else if(ex is SecurityException)
                        errorMessageFormat = "Not enough permissions to open file.";
                    else if (ex is UnauthorizedAccessException)
                        errorMessageFormat = "Access to the file was not authorized.\r\nError message: {0}";
                    else
                        throw;

                    View.ShowException(errorMessageFormat, ex);
                }
            }
            else
            {
                View.ShowError(string.Format(Resources.CouldNotLocateFile, fileName));
            }
            return false;
        }

        public bool Start(MainControler mainController, int editorCount)
        {
            // editorCount is zero-based, so a count of 0 produces a document numbered 1.
            baseViewName = string.Format(Resources.NewFileNameFormat, editorCount + 1);
            RefreshWindowName();
            return true;
        }

        private void RefreshWindowName()
        {
            if (View.State == EditorState.Modified)
                View.ViewTitle = string.Format(Resources.ModifiedFileNameFormat, baseViewName);
            else
                View.ViewTitle = baseViewName;
        }

        public void Cut()
        {
            View.Cut();
        }

        public void Copy()
        {
            View.Copy();
        }

        public void Paste()
        {
            View.Paste();
        }

        public void TreatTextChange()
        {
            // Only the first change after loading or creation updates the state and title; later
            // changes skip both.
            if (View.State != EditorState.Modified)
            {
                View.State = EditorState.Modified;
                View.ViewTitle = string.Format(Resources.ModifiedFileNameFormat, baseViewName);
            }
        }

        public void SearchCopies()
        {

            // The wait state must end, and the error be shown, if starting the search throws,
            // because then SearcherFinished will never run.
            try
            {
                View.BeginWaitState();

                var boss = new BossCopySearcher();

                // The call returns at once, and SearcherFinished receives the result, an error or
                // a cancellation.
                boss.SearchAsync(View.UserText, 3, SearcherFinished);
            }catch(Exception ex) {

                View.EndWaitState();
                View.ShowException(ex);
            }

        }

        

        /// <summary>
        /// Runs when the background search completes. A failed search shows its error and a
        /// cancelled one nothing. The finally block always ends the wait state, even when building
        /// the report fails.
        /// </summary>
        public void SearcherFinished(object sender, RunWorkerCompletedEventArgs e)
        {
			try 
            {
                if (e.Cancelled)
                    return;
                if (e.Error != null)
                {
                    View.ShowException("An error occurred while searching for copies. Internal error message: {0}", e.Error);
                    return;
                }

                var pairedResults = (IEnumerable<PairedSearchResults>)e.Result;
                // Sorts by result count, largest first, with null results counted as 0; for
                // example, counts 2, null and 5 become 5, 2, null. ToList makes the runtime type
                // List<PairedSearchResults>, and the serializer below is built for that type.
                pairedResults = pairedResults.OrderByDescending(p => p.Results == null || p.Results.Count() == 0 ? 0: p.Results.Count()).ToList();

                var builder = new StringBuilder();
				
				var xmlwriter = XmlWriter.Create(builder,
                    new XmlWriterSettings
                    {
                        Encoding = System.Text.Encoding.UTF8,
                        Indent = true
                    });
                
                var serial = new DataContractSerializer(pairedResults.GetType());
				// The stylesheet instruction is written before the object, so it comes before the
				// root element and refers to Results.xslt.
				xmlwriter.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"Results.xslt\"");
                serial.WriteObject(xmlwriter, pairedResults);
				// Closing flushes the writer into builder; this must happen before
				// builder.ToString is read.
				xmlwriter.Close();
				
				var xmlDoc = new XmlDocument();
				// Keeps the indentation produced by Indent = true when the text is loaded.
				xmlDoc.PreserveWhitespace = true;
				xmlDoc.LoadXml(builder.ToString());
				View.ShowResults(xmlDoc);
            }
            finally
            {
                View.EndWaitState();
            }
        }
    }
}
