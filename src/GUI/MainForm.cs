using System;
using System.Windows.Forms;
using DrariTo.DialogueFlowchart.Data;
using WeifenLuo.WinFormsUI.Docking;

namespace DrariTo.DialogueFlowchart.GUI
{
    /// <summary>
    /// The main window: a DockPanel that holds the Project Explorer and the open streams.
    /// </summary>
    public class MainForm : Form
    {
        private Management management;
        private DockPanel dockPanel;
        private WindowExplorer explorer;

        public MainForm(Management management)
        {
            this.management = management;
            InitializeComponent();
            dockPanel.Theme = new StandInTheme(dockPanel);
            explorer = new WindowExplorer();
            explorer.Show(dockPanel);
        }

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
            explorer.Project = null;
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
            explorer.Project = project;
            return true;
        }

        private void InitializeComponent()
        {
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.SuspendLayout();
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel.Name = "dockPanel";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.dockPanel);
            this.Name = "MainForm";
            this.Text = Strings.ProjectName;
            this.ResumeLayout(false);
        }
    }
}
