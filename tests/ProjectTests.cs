using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrariTo.DialogueFlowchart;
using DrariTo.DialogueFlowchart.Data;
using DrariTo.DialogueFlowchart.GUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DialogueFlowchart.Tests
{
    public class ProjectTests : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly MainForm main = new MainForm(new Management());

        public ProjectTests()
        {
            Directory.CreateDirectory(directory);
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(directory, true);
        }

        /// <summary>
        /// Saves a project named Demo with these streams and returns its file.
        /// </summary>
        private string SaveProject(params string[] streams)
        {
            Project project = new Project("Demo", directory);
            foreach (string stream in streams)
                project.AddItem(stream.Replace('\\', Path.DirectorySeparatorChar), ProjectItemType.Flowchart);
            project.SaveAsXml();
            return Path.Combine(directory, "Demo" + Strings.ProjectExt);
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private TreeView Tree
        {
            get { return (TreeView)Field(Field(main, "explorer"), "tvProject"); }
        }

        /// <summary>
        /// The tree as text, a node a line, indented by depth.
        /// </summary>
        private string TreeText
        {
            get { return string.Join("|", Nodes(Tree.Nodes, "")); }
        }

        private static System.Collections.Generic.IEnumerable<string> Nodes(TreeNodeCollection nodes, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                yield return indent + node.Text;
                foreach (string child in Nodes(node.Nodes, indent + " "))
                    yield return child;
            }
        }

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
            File.WriteAllText(filename, File.ReadAllText(filename).Replace("FormatVersion=\"0.3\"", "FormatVersion=\"0.1\""));

            Assert.Throws<ArgumentException>(() => Project.LoadFromXml(filename, null, null));
        }

        [Fact]
        public void LoaderRefusesStateOfMissingItem()
        {
            string state = Path.Combine(directory, "Demo" + Strings.ProjectStateExt);
            SaveProject("Chat", "Intro");
            byte[] stateOfIntro = File.ReadAllBytes(state);
            string filename = SaveProject("Chat");
            File.WriteAllBytes(state, stateOfIntro);

            Assert.Throws<ArgumentException>(() => Project.LoadFromXml(filename, null, null).LoadStateFromXml());
        }
    }
}
