/*
 * Drives the main window end to end against real files in a new temporary folder. Each test saves
 * a Demo project with Project.SaveAsXml, opens it through MainForm, and then works the explorer's
 * tree and menus. It checks the tree text, the docked documents and the files on disk. Private
 * members of MainForm and WindowExplorer are reached by reflection, so renaming them breaks these
 * helpers. Parallel runs are turned off for the assembly because AnswerYes reads the global
 * Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrariTo.DialogueFlowchart;
using DrariTo.DialogueFlowchart.Data;
using DrariTo.DialogueFlowchart.GUI;
using DrariTo.WinFormsUI.Flowchart;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DialogueFlowchart.Tests
{
    /// <summary>
    /// Each test works on a project Demo in a folder of its own, through the main window.
    /// </summary>
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own GUID-named folder
        /// and never sees another test's project.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Made with the instance, so every test builds a MainForm and its explorer, even one that
        /// only calls the static loader; Reopen replaces it.
        /// </summary>
        private MainForm main = new MainForm(new Management());

        public ProjectTests()
        {
            Directory.CreateDirectory(directory);
        }

        public void Dispose()
        {
            main.Dispose();
            // Deletes recursively, so nested stream folders and any files a test wrote go too.
            Directory.Delete(directory, true);
        }

        #region Helpers
        private string ProjectFile
        {
            // This is the name SaveProject gives the Project, so OpenProject and Reopen read what
            // SaveProject wrote.
            get { return Path.Combine(directory, "Demo" + Strings.ProjectExt); }
        }

        /// <summary>
        /// Saves the project Demo with these streams, each with its file, and returns its file.
        /// </summary>
        private string SaveProject(params string[] streams)
        {
            Project project = new Project("Demo", directory);
            foreach (string stream in streams)
            {
                // Tests write paths with backslashes; converting them to the platform separator
                // lets the same test run where the separator is a slash.
                string path = stream.Replace('\\', Path.DirectorySeparatorChar);
                Flowchart flowchart = new Flowchart();
                // The title is the last part of the path, the same way explorer_NewFlowchart names
                // new streams.
                flowchart.Title = Path.GetFileName(path);
                project.AddItem(path, flowchart);
                // Creates the stream's parent folder under the project folder. For "Scenes\Intro"
                // that is directory/Scenes.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(directory, path)));
            }
            project.SaveAsXml();
            return ProjectFile;
        }

        private void Reopen()
        {
            main.Dispose();
            // A new window opens the project the way a fresh run would, reading the project and
            // state files written earlier.
            main = new MainForm(new Management());
            main.OpenProject(ProjectFile);
        }

        private static object Field(object target, string name)
        {
            // GetField returns null for an unknown name, which turns into a NullReferenceException
            // at GetValue.
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static object Call(object target, string name, params object[] args)
        {
            // Invoke wraps an exception thrown inside the method in a TargetInvocationException.
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private WindowExplorer Explorer
        {
            get { return (WindowExplorer)Field(main, "explorer"); }
        }

        private TreeView Tree
        {
            get { return (TreeView)Field(Explorer, "tvProject"); }
        }

        private TreeNode Node(string name)
        {
            // Find matches on the node's Name and searches children too. Single fails the test
            // when no node, or more than one node, has that name.
            return Tree.Nodes.Find(name, true).Single();
        }

        /// <summary>
        /// The tree as text: a node a part, indented by its depth.
        /// </summary>
        private string TreeText
        {
            get { return string.Join("|", Lines(Tree.Nodes, "")); }
        }

        private static System.Collections.Generic.IEnumerable<string> Lines(TreeNodeCollection nodes, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                yield return indent + node.Text;
                // Each level adds one space, so a stream inside a folder is written as "|  Intro".
                foreach (string line in Lines(node.Nodes, indent + " "))
                    yield return line;
            }
        }

        /// <summary>
        /// Clicks an item of the explorer's context menu, or of the main menu, on the selected node.
        /// </summary>
        private void Click(string text, TreeNode node = null)
        {
            // With no node given, the current selection stays, so a main-menu item such as Save
            // needs none.
            if (node != null) Tree.SelectedNode = node;
            (Item(Tree.ContextMenuStrip.Items, text) ?? Item(main.MainMenuStrip.Items, text)).PerformClick();
        }

        /// <summary>
        /// Searches depth first and goes into drop-downs, so "Save" under File is found; the first
        /// item whose text matches is returned.
        /// </summary>
        private static ToolStripItem Item(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Text == text) return item;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                ToolStripItem found = menu == null ? null : Item(menu.DropDownItems, text);
                if (found != null) return found;
            }
            return null;
        }

        private string[] Documents
        {
            // These are the document windows' captions, which ShowFlowchart sets to each stream's
            // title.
            get { return ((DockPanel)Field(main, "dockPanel")).Documents.Select(d => d.DockHandler.Form.Text).ToArray(); }
        }

        private void Rename(TreeNode node, string label)
        {
            // Calls the explorer's label-edit handler directly, as if the user had finished
            // editing, without starting an edit on the node.
            Call(Explorer, "tvProject_AfterLabelEdit", Tree, new NodeLabelEditEventArgs(node, label));
        }

        /// <summary>
        /// Answers Yes to the next message box, once it shows.
        /// </summary>
        private static void AnswerYes()
        {
            // The prompt is modal and blocks the test, so the answer has to come from a timer
            // tick. That is why the timer is armed before the call that shows it.
            Timer timer = new Timer { Interval = 200 };
            // The tick takes the last entry of Application.OpenForms as the prompt. It disposes
            // the timer on its first tick, so it answers once.
            timer.Tick += (sender, e) => { timer.Dispose(); Application.OpenForms[Application.OpenForms.Count - 1].DialogResult = DialogResult.Yes; };
            timer.Start();
        }
        #endregion

        #region Opening a project
        [Fact]
        public void OpenProjectShowsFoldersAndStreams()
        {
            main.OpenProject(SaveProject("Chat", "Scenes\\Intro"));

            Assert.Equal("Project 'Demo'| Properties| Chat| Scenes|  Intro", TreeText);
        }

        [Fact]
        public void LoaderRefusesWrongFormatVersion()
        {
            string filename = SaveProject("Chat");
            // Rewrites the format version in the saved project file; the loader must then throw
            // ArgumentException.
            File.WriteAllText(filename, File.ReadAllText(filename).Replace("FormatVersion=\"0.3\"", "FormatVersion=\"0.1\""));

            Assert.Throws<ArgumentException>(() => Project.LoadFromXml(filename, null, null));
            File.WriteAllText(filename, "");
        }

        [Fact]
        public void LoaderRefusesStateOfMissingItem()
        {
            string state = Path.Combine(directory, "Demo" + Strings.ProjectStateExt);
            SaveProject("Chat", "Intro");
            // The state saved while Intro existed is kept and written over the state of a project
            // without Intro, so the state names a missing item.
            byte[] stateOfIntro = File.ReadAllBytes(state);
            string filename = SaveProject("Chat");
            File.WriteAllBytes(state, stateOfIntro);

            // The loader throws here; MainForm.LoadProject catches this and reloads the project in
            // its default state.
            Assert.Throws<ArgumentException>(() => Project.LoadFromXml(filename, null, null).LoadStateFromXml());
            File.WriteAllBytes(state, stateOfIntro);
        }

        [Fact]
        public void StreamTwoFoldersDeepOpens()
        {
            main.OpenProject(SaveProject("A\\B\\Chat"));

            Assert.Equal("Project 'Demo'| Properties| A|  B|   Chat", TreeText);
        }
        #endregion

        #region Main window
        [Fact]
        public void SaveAndCloseKeepStreamsAndExpandedFolders()
        {
            // The form is shown so that Close runs FormClosed, whose handler writes the state
            // file.
            main.Show();
            main.OpenProject(SaveProject("Scenes\\Intro"));
            Click("New Stream...", Node("Scenes"));
            // Scenes is collapsed when Save runs and expanded only afterwards. So the expanded
            // folder seen after Reopen comes from the state written at close, not from the project
            // file.
            Node("Scenes").Collapse();
            Click("Save");
            Node("Scenes").Expand();
            main.Close();

            Reopen();

            Assert.Equal("Project 'Demo'| Properties| Scenes|  Intro|  NewStream1", TreeText);
            Assert.True(Node("Scenes").IsExpanded);
        }

        [Fact]
        public void RefusedFileLeavesNoProject()
        {
            main.OpenProject(SaveProject("Chat"));
            string text = Path.Combine(directory, "Text" + Strings.ProjectExt);
            File.WriteAllText(text, "not a project");

            // Calls LoadProject through reflection rather than OpenProject, which would show a
            // modal error box on refusal.
            Assert.False((bool)Call(main, "LoadProject", text));
            Assert.Equal("", TreeText);
        }

        [Fact]
        public void OpenShowsStreamInOneWindow()
        {
            main.OpenProject(SaveProject("Chat"));

            // The second Open must reuse the window kept as the stream's parent, so only one
            // document shows.
            Click("Open", Node("Chat"));
            Click("Open", Node("Chat"));

            Assert.Equal(new[] { "Chat" }, Documents);
        }

        [Fact]
        public void NewStreamTakesFirstFreeNameAndWritesItsFile()
        {
            // NewStream1 is taken, so the two clicks give NewStream2 and then NewStream3.
            main.OpenProject(SaveProject("NewStream1"));

            Click("New Stream...", Tree.Nodes[0]);
            Click("New Stream...", Tree.Nodes[0]);

            Assert.Equal(new[] { "NewStream2", "NewStream3" }, Documents);
            // The file exists without any Save, because the stream is written when it is created.
            Assert.True(File.Exists(Path.Combine(directory, "NewStream3" + Strings.FlowchartExt)));
            Assert.Equal("Project 'Demo'| Properties| NewStream1| NewStream2| NewStream3", TreeText);
        }

        [Fact]
        public void DeleteClosesStreamWindowAndFile()
        {
            main.OpenProject(SaveProject("Chat"));
            Click("Open", Node("Chat"));
            string file = Path.Combine(directory, "Chat" + Strings.FlowchartExt);

            // Calls the explorer's Delete directly with the node and its file, not through the
            // context menu.
            Call(Explorer, "Delete", Node("Chat"), file);

            Assert.Empty(Documents);
            Assert.False(File.Exists(file));
        }
        #endregion

        #region Explorer
        [Fact]
        public void NewFolderInFolderIsMadeThere()
        {
            main.OpenProject(SaveProject("Scenes\\Intro"));

            Click("New Folder", Node("Scenes"));
            Rename(Node("Scenes").Nodes[1], "Act1");

            Assert.True(Directory.Exists(Path.Combine(directory, "Scenes", "Act1")));
        }

        [Fact]
        public void NewFolderNumberFollowsHighestSibling()
        {
            // NewFolders does not count as a numbered sibling. The new number is one above the
            // highest, 10, giving 11 even though NewFolder1 is free.
            main.OpenProject(SaveProject("NewFolder10\\A", "NewFolders\\B"));

            Click("New Folder", Tree.Nodes[0]);

            Assert.Equal("NewFolder11", Tree.Nodes[0].LastNode.Text);
        }

        [Fact]
        public void RenameOntoRenamedStreamReplacesIt()
        {
            main.OpenProject(SaveProject("Chat", "Other"));

            Rename(Node("Chat"), "Intro");
            // Armed just before the rename that collides with the earlier renamed Intro, so the
            // replace prompt is answered Yes.
            AnswerYes();
            Rename(Node("Other"), "Intro");

            Assert.Equal("Project 'Demo'| Properties| Intro", TreeText);
            Assert.Single(Explorer.Project.Items, i => i.IsFlowchart);
        }

        [Fact]
        public void DeletedStreamsAndFoldersStayDeleted()
        {
            main.OpenProject(SaveProject("Scenes\\Intro", "Acts\\One"));

            // A stream is deleted with its file and a folder with its directory; Save and Reopen
            // then check that neither comes back from disk.
            Call(Explorer, "Delete", Node("Intro"), Path.Combine(directory, "Scenes", "Intro" + Strings.FlowchartExt));
            Call(Explorer, "Delete", Node("Acts"), Path.Combine(directory, "Acts"));
            Click("Save");
            Reopen();

            Assert.Equal("Project 'Demo'| Properties", TreeText);
        }

        [Fact]
        public void RenamedFolderTakesItsStreams()
        {
            main.OpenProject(SaveProject("Scenes\\Intro"));

            Rename(Node("Scenes"), "Parts");
            // Intro is opened after the rename, so its file has to be found under the new folder
            // name.
            Click("Open", Node("Intro"));
            Click("Save");
            Reopen();

            Assert.Equal("Project 'Demo'| Properties| Parts|  Intro", TreeText);
        }
        #endregion
    }
}
