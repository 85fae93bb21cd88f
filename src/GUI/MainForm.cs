using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrariTo.DialogueFlowchart.Data;
using DrariTo.WinFormsUI.Flowchart;
using WeifenLuo.WinFormsUI.Docking;

namespace DrariTo.DialogueFlowchart.GUI
{
    /// <summary>
    /// The main window: a DockPanel that holds the Project Explorer and the open streams.
    /// </summary>
    public class MainForm : Form
    {
        private Management management;
        private WindowExplorer explorer;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;

        public MainForm(Management management)
        {
            this.management = management;
            InitializeComponent();
            dockPanel.Theme = new StandInTheme(dockPanel);
            explorer = new WindowExplorer();
            explorer.OpenFlowchart += new PathEventHandler(explorer_OpenFlowchart);
            explorer.NewFlowchart += new PathEventHandler(explorer_NewFlowchart);
            explorer.RemoveFlowchart += new FlowchartNameEventHandler(explorer_RemoveFlowchart);
            explorer.Show(dockPanel);
        }

        #region Project
        public void OpenProject(string filename)
        {
            if (!LoadProject(filename))
                MessageBox.Show(this, filename + " could not be opened as a project.", Strings.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A file that the loader refuses leaves the program with no project.
        /// </summary>
        private bool LoadProject(string filename)
        {
            SetProject(null);
            Project project;
            try
            {
                project = Project.LoadFromXml(filename, null, null);
            }
            catch (Exception)
            {
                return false;
            }
            // The state file can be safely deleted, and it can name items the project no longer
            // has: the project then opens in its default state.
            try
            {
                project.LoadStateFromXml();
            }
            catch (Exception)
            {
                project = Project.LoadFromXml(filename, null, null);
            }
            SetProject(project);
            return true;
        }

        /// <summary>
        /// Closes the streams of the project before and shows this one in the explorer.
        /// </summary>
        private void SetProject(Project project)
        {
            CloseFlowcharts(null);
            explorer.Project = project;
        }

        private string AskProjectFileName(FileDialog dialog)
        {
            dialog.InitialDirectory = Properties.Settings.Default.DocumentsDirectory;
            dialog.Filter = "Project (*" + Strings.ProjectExt + ")|*" + Strings.ProjectExt;
            string filename = dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            dialog.Dispose();
            return filename;
        }
        #endregion

        #region Streams
        /// <summary>
        /// A closed stream window is only hidden, so the same window comes back when the stream is
        /// opened again.
        /// </summary>
        private void ShowFlowchart(Flowchart flowchart)
        {
            DockContent window = flowchart.Parent as DockContent;
            if (window == null)
            {
                window = new DockContent();
                window.HideOnClose = true;
                flowchart.Dock = DockStyle.Fill;
                window.Controls.Add(flowchart);
            }
            window.Text = flowchart.Title;
            window.Show(dockPanel, DockState.Document);
        }

        /// <summary>
        /// Closes the windows of the streams with this title, or of all streams when it is null.
        /// </summary>
        private void CloseFlowcharts(string title)
        {
            foreach (IDockContent content in dockPanel.Contents.ToArray())
            {
                Flowchart flowchart = content.DockHandler.Form.Controls[0] as Flowchart;
                if (flowchart != null && (title == null || flowchart.Title == title))
                    content.DockHandler.Form.Dispose();
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// A project loaded from disk knows its streams by path only, so a stream is loaded from
        /// its file when it is first opened, and kept on its item for Save.
        /// </summary>
        private void explorer_OpenFlowchart(object sender, PathEventArgs e)
        {
            ProjectItem item = explorer.Project.GetItem(e.Path);
            if (item.Flowchart == null)
                item.Flowchart = Flowchart.LoadFromXml(Path.Combine(explorer.Project.Directory, e.Path + Strings.FlowchartExt));
            ShowFlowchart(item.Flowchart);
        }

        /// <summary>
        /// The new stream takes the first free name NewStream1, NewStream2... in the folder. Its
        /// file is written at once, because renaming the stream moves that file.
        /// </summary>
        private void explorer_NewFlowchart(object sender, PathEventArgs e)
        {
            Project project = explorer.Project;
            int number = 1;
            while (project.GetItem(Path.Combine(e.Path, "NewStream" + number)) != null) number++;
            string path = Path.Combine(e.Path, "NewStream" + number);

            Flowchart flowchart = new Flowchart();
            flowchart.Title = Path.GetFileName(path);
            project.AddItem(path, flowchart);
            string filename = Path.Combine(project.Directory, path + Strings.FlowchartExt);
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            flowchart.SaveAsXml(filename);
            ShowFlowchart(flowchart);
        }

        private void explorer_RemoveFlowchart(object sender, FlowchartNameEventArgs e)
        {
            CloseFlowcharts(e.Name);
        }

        private void tsmiNewProject_Click(object sender, EventArgs e)
        {
            string filename = AskProjectFileName(new SaveFileDialog());
            if (filename == null) return;
            Project project = new Project(Path.GetFileNameWithoutExtension(filename), Path.GetDirectoryName(filename));
            project.SaveAsXml();
            SetProject(project);
        }

        private void tsmiOpenProject_Click(object sender, EventArgs e)
        {
            string filename = AskProjectFileName(new OpenFileDialog());
            if (filename != null) OpenProject(filename);
        }

        private void tsmiSave_Click(object sender, EventArgs e)
        {
            if (explorer.Project != null) explorer.Project.SaveAsXml();
        }

        /// <summary>
        /// The state file keeps the folders left expanded for the next time the project opens.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (explorer.Project != null) explorer.Project.SaveStateAsXml();
        }
        #endregion

        private void InitializeComponent()
        {
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.msMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel.Name = "dockPanel";
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile});
            this.msMain.Name = "msMain";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewProject,
            this.tsmiOpenProject,
            this.tsmiSave});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Text = "File";
            // 
            // tsmiNewProject
            // 
            this.tsmiNewProject.Name = "tsmiNewProject";
            this.tsmiNewProject.Text = "New Project...";
            this.tsmiNewProject.Click += new System.EventHandler(this.tsmiNewProject_Click);
            // 
            // tsmiOpenProject
            // 
            this.tsmiOpenProject.Name = "tsmiOpenProject";
            this.tsmiOpenProject.Text = "Open Project...";
            this.tsmiOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmiSave.Text = "Save";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "MainForm";
            this.Text = Strings.ProjectName;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
