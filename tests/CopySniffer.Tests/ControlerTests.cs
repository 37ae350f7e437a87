/*
 * Drives the controlers through views that record calls instead of drawing anything. Each test
 * gets a new main controler, created after the recording view factory is installed. The tests
 * check editor numbering, file loading and its error, the modified marker, background copy
 * searches with their completion and failure, and the about box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using CopySniffer.UI.Core;
using CopySniffer.UI.Core.Controlers;
using CopySniffer.UI.Core.Core;
using CopySniffer.UI.Core.FileLoad;
using CopySniffer.UI.Core.Views;
using CopySniffer.UI.Views;
using Xunit;

namespace CopySniffer.Tests
{
    public class ControlerTests
    {
        private readonly FakeViewFactory views = new FakeViewFactory();
        private readonly MainControler main;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with fresh views and a
        /// fresh main controler.
        /// </summary>
        public ControlerTests()
        {
            ViewFactories.Default = views;
            main = ControlerFactories.Default.CreateControler<MainControler>();
            main.Start();
        }

        private FakeMainView MainView
        {
            get { return (FakeMainView)main.View; }
        }

        [Fact]
        public void NewEditorsAreNumbered()
        {
            main.CreateFile();
            main.CreateFile();

            // Two New commands give two docked editors, numbered from 1.
            Assert.Equal(new[] { "New file 1", "New file 2" }, MainView.Docked.Select(v => v.ViewTitle));
        }

        [Fact]
        public void FilesOpenWithTheirTextAndNameOrAreReportedMissing()
        {
            var fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(fileName, "Some text");
            // Nothing is written at this path, so it is expected to be missing.
            var missing = Path.Combine(Path.GetTempPath(), "missing.txt");

            main.LoadFile(fileName);
            main.LoadFile(missing);

            var editor = MainView.Docked.Single();
            Assert.Equal("Some text", editor.UserText);
            Assert.Equal(Path.GetFileName(fileName), editor.ViewTitle);
            // The missing file adds no editor and gives exactly one error with this text.
            Assert.Equal(new[] { "Could not locate file " + missing + "." }, MainView.Errors);
            Assert.IsType<TextFileLoader>(FileLoaders.GetFileLoader("a.txt"));
            Assert.IsType<GeneralFileLoader>(FileLoaders.GetFileLoader("a.doc"));
        }

        /// <summary>
        /// A second change must not add a second " *" to the title.
        /// </summary>
        [Fact]
        public void TheFirstTextChangeMarksTheTitleOnce()
        {
            main.CreateFile();
            var editor = MainView.Docked.Single();

            editor.Controler.TreatTextChange();
            editor.Controler.TreatTextChange();

            Assert.Equal(EditorState.Modified, editor.State);
            Assert.Equal("New file 1 *", editor.ViewTitle);
        }

        [Fact]
        public void SearchCopiesShowsRankedResults()
        {
            var folder = Web.Folder;
            main.CreateFile();
            var editor = (FakeEditorView)MainView.Docked.Single();
            // The period splits the text into two fragments, and only the second one matches a
            // document.
            editor.UserText = "Nothing here comes from elsewhere. The quick brown fox jumps over the fence";

            main.SearchCopies(editor.Controler);

            // The search runs in the background; EndWaitState sets Ended, and the test waits up to
            // ten seconds for it.
            Assert.True(editor.Ended.WaitOne(10000));
            Assert.False(editor.Waiting);
            Assert.Contains("href=\"Results.xslt\"", editor.Results.SelectSingleNode("processing-instruction('xml-stylesheet')").Value);
            var searchTexts = editor.Results.GetElementsByTagName("SearchText").Cast<XmlNode>().Select(n => n.InnerText);
            // The fragment with a hit comes first, even though it comes second in the text.
            Assert.Equal("\"The quick brown fox jumps over the fence\"", searchTexts.First());
            Assert.Equal("Fox Story", editor.Results.GetElementsByTagName("Title")[0].InnerText);

            // A search that failed, as when the service is down, is reported and ends the wait.
            editor.BeginWaitState();
            // Calls the completion handler directly with an error set, as a failed background
            // search would.
            editor.Controler.SearcherFinished(null, new RunWorkerCompletedEventArgs(null, new WebException("Unable to connect"), false));
            Assert.False(editor.Waiting);
            Assert.Equal(new[] { "Unable to connect" }, editor.Errors);
        }

        [Fact]
        public void AboutBoxShowsTitleVersionAndContributors()
        {
            main.ShowAboutBox();

            // Picks the about view out of every view the factory has created so far.
            var about = views.Created.OfType<FakeAboutView>().Single();
            Assert.StartsWith("About ", about.ViewTitle);
            Assert.Equal("v. " + typeof(MainControler).Assembly.GetName().Version, about.VersionText);
            Assert.Contains("Contributors", about.ContributorsHtml);
            Assert.True(about.Shown);
        }
    }

    public class FakeViewFactory : IViewFactory
    {
        public readonly List<object> Created = new List<object>();

        public TView CreateView<TView, TControler>() where TView : IView<TControler>
        {
            // Any interface other than the main or editor view gets an about view.
            var view = typeof(TView) == typeof(IMainView) ? new FakeMainView()
                : typeof(TView) == typeof(IEditorView) ? new FakeEditorView() : (object)new FakeAboutView();
            Created.Add(view);
            return (TView)view;
        }
    }

    public class FakeView<TControler> : IView<TControler>
    {
        public readonly List<string> Errors = new List<string>();
        /// <summary>
        /// Never reset, so it stays set after the first EndWaitState.
        /// </summary>
        public readonly ManualResetEvent Ended = new ManualResetEvent(false);
        public bool Shown, Waiting;

        public TControler Controler { get; set; }
        public string ViewTitle { get; set; }

        public void Show() { Shown = true; }
        public void ShowMessage(string message) { }
        public void ShowError(string message) { Errors.Add(message); }
        public void ShowWarning(string message) { }
        public void ShowException(Exception exception) { Errors.Add(exception.Message); }
        /// <summary>
        /// Records only the exception's message and drops the format.
        /// </summary>
        public void ShowException(string messageFormat, Exception exception) { Errors.Add(exception.Message); }
        /// <summary>
        /// Always confirms, so closing or discarding never waits on a question.
        /// </summary>
        public bool AskConfirmation(string message) { return true; }
        public void BeginWaitState() { Waiting = true; }
        public void BeginWaitState(string message) { Waiting = true; }
        public void EndWaitState() { Waiting = false; Ended.Set(); }
    }

    public class FakeMainView : FakeView<MainControler>, IMainView
    {
        public readonly List<IEditorView> Docked = new List<IEditorView>();

        public void DockEditor(IEditorView editorView) { Docked.Add(editorView); }
    }

    public class FakeEditorView : FakeView<EditorControler>, IEditorView
    {
        public XmlDocument Results;

        public EditorState State { get; set; }
        public string UserText { get; set; }

        public void Cut() { }
        public void Copy() { }
        public void Paste() { }
        public void ShowResults(XmlDocument resultsXml) { Results = resultsXml; }
        public void SearchCopies() { Controler.SearchCopies(); }
    }

    public class FakeAboutView : FakeView<AboutControler>, IAboutView
    {
        public string VersionText { get; set; }
        public string ContributorsHtml { get; set; }
    }
}
