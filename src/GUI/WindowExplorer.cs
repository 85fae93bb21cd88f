/*
 * A dockable tool window that shows a Project's item list as a TreeView and turns tree actions
 * into changes in the project and on disk. Setting Project clears the tree, rebuilds it from
 * Items, and subscribes to ItemAdded so that later additions appear as nodes. Each node's Tag
 * holds its ProjectItem, which every handler casts back. Each node's Name is kept equal to its
 * Text so that Nodes.Find by name works. Opening and creating flowcharts, and dropping a deleted
 * one, are passed on through the OpenFlowchart, NewFlowchart and RemoveFlowchart events. Renames
 * and deletes move or delete files and folders under project.Directory directly, and expanding or
 * collapsing a node writes IsExpanded back to its item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrariTo.DialogueFlowchart.Data;
using System.IO;
using System.Drawing;

namespace DrariTo.DialogueFlowchart.GUI
{
    public class WindowExplorer : ToolWindow
    {
        /// <summary>
        /// Null while no project is shown; it is assigned only through the Project property, which
        /// also rebuilds the tree.
        /// </summary>
        private Project project;
        /// <summary>
        /// The node for Items[0]; project_ItemAdded and tsmiNewFlowchart_Click resolve paths
        /// starting from it.
        /// </summary>
        private TreeNode root;
        private System.Windows.Forms.TreeView tvProject;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.ContextMenuStrip cmsProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripSeparator tss1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripSeparator tss2;
        private System.Windows.Forms.ToolStripMenuItem tsmiExclude;
        private System.Windows.Forms.ToolStripSeparator tss3;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiRename;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewFlowchart;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiExistingFlowchart;
        private System.ComponentModel.IContainer components = null;

        public WindowExplorer()
        {
            InitializeComponent();
            // FullPath joins node texts with this separator, so a node's FullPath has the same
            // form as ProjectItem.Path once the root text is stripped.
            tvProject.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
        }

        #region Events
        /// <summary>
        /// Raised with the node as sender and the flowchart's project-relative Path.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event PathEventHandler OpenFlowchart;

        /// <summary>
        /// Raised with the chosen folder's path relative to the project, which is empty when the
        /// project root was chosen.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event PathEventHandler NewFlowchart;

        /// <summary>
        /// Raised with the item's Name after a flowchart that had a loaded Flowchart object is
        /// deleted.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event FlowchartNameEventHandler RemoveFlowchart;
        #endregion

        #region Initialisation
        /// <summary>
        /// Expects Items[0] to be the project and Items[1] the properties folder; every later item
        /// is placed under its parent directory by its Path.
        /// </summary>
        private void InitializeProject()
        {
            tvProject.SuspendLayout();

            //Create root node
            root = new TreeNode("Project '" + project.Name + "'", 0, 0);
            root.Tag = project.Items[0];
            root.Name = root.Text;
            tvProject.Nodes.Add(root);
            if (project.Items[0].IsExpanded) root.Expand();

            //Create and add properties node
            TreeNode properties = new TreeNode("Properties", 2, 2);
            properties.Tag = project.Items[1];
            properties.Name = properties.Text;
            root.Nodes.Add(properties);
            if (project.Items[1].IsExpanded) properties.Expand();

            //If there are more items (which will be flowcharts), add them to the ProjectItems list and add a node to the treeview
            Dictionary<string, TreeNode> dirNodes = new Dictionary<string, TreeNode>();
            // Starts at 2 because the project and properties nodes were already created above.
            for (int i = 2; i < project.Items.Count; i++)
            {
                //Find correct node to add to
                ProjectItem item = project.Items[i];
                // For example, Dialogues\Intro splits into two parts and goes under the Dialogues
                // node; a path with a single part goes straight under root.
                string[] parts = item.Path.Split(System.IO.Path.DirectorySeparatorChar);

                //Create node
                int imageIndex = GetImageIndex(item);
                TreeNode node = new TreeNode(item.Name, imageIndex, imageIndex);
                node.Name = node.Text;
                node.Tag = item;
                if (item.IsExpanded) node.Expand();

                //Add node at proper location
                if (parts.Length > 1) dirNodes[System.IO.Path.GetDirectoryName(item.Path)].Nodes.Add(node);
                else root.Nodes.Add(node);

                //Add node as a directory if it is one
                if (item.IsDirectory) dirNodes.Add(item.Path, node);
            }
            tvProject.ResumeLayout(true);
        }

        /// <summary>
        /// Picks an iconList index: 7 (Flowchart.png) for anything that is not a directory, 5
        /// (FolderOpened.png) for an expanded directory and 4 (FolderClosed.png) for a collapsed
        /// one.
        /// </summary>
        private int GetImageIndex(ProjectItem item)
        {
            int index = 7;
            if (item.IsDirectory) index = item.IsExpanded ? 5 : 4;
            return index;
        }

        /// <summary>
        /// A null value leaves the window empty. Any other value rebuilds the tree, then subscribes
        /// so that later items are added by project_ItemAdded.
        /// </summary>
        public Project Project
        {
            get { return project; }
            set
            {
                // Clear also sets project to null, which is why the new value is assigned after
                // it.
                Clear();
                project = value;
                if (project != null)
                {
                    InitializeProject();
                    project.ItemAdded += new ProjectItemEventHandler(project_ItemAdded);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Removes the item and every item stored below it, detaches the node, then deletes the
        /// file, or the directory recursively, at the absolute path passed in. The removal event
        /// fires only for flowcharts.
        /// </summary>
        private void Delete(TreeNode node, string path)
        {
            ProjectItem pi = (ProjectItem)node.Tag;

            project.RemoveItem(pi.Path);
            // Appending the separator to the prefix keeps a sibling such as Dir2\A from matching
            // when Dir is deleted.
            project.Items.RemoveAll(i => i.Path.StartsWith(pi.Path + System.IO.Path.DirectorySeparatorChar));
            node.Parent.Nodes.Remove(node);
            if (pi.IsFlowchart)
            {
                File.Delete(path);
                OnRemoveFlowchart(pi);
            }
            else if (pi.IsDirectory)
            {
                Directory.Delete(path, true);
            }
        }

        private void Clear()
        {
            project = null;
            tvProject.Nodes.Clear();
        }

        /// <summary>
        /// Raises OpenFlowchart only for nodes tagged with a flowchart item; any other node does
        /// nothing.
        /// </summary>
        private void OnOpen(TreeNode node)
        {
            if (node.Tag is ProjectItem)
            {
                ProjectItem item = (ProjectItem)node.Tag;
                if (item.IsFlowchart)
                {
                    if (OpenFlowchart != null) OpenFlowchart(node, new PathEventArgs(item.Path));
                }
            }
        }

        private void OnNewFlowchart(string path)
        {
            if (NewFlowchart != null) NewFlowchart(this, new PathEventArgs(path));
        }

        /// <summary>
        /// No event is raised when the item has no loaded Flowchart.
        /// </summary>
        private void OnRemoveFlowchart(ProjectItem item)
        {
            if (item.Flowchart == null) return;
            if (RemoveFlowchart != null) RemoveFlowchart(this, new FlowchartNameEventArgs(item.Name));
        }

        #region Events
        /// <summary>
        /// Walks down from root one path segment at a time, matching child node Text. A segment
        /// with no match leaves the walk at the last matched node. For example,
        /// Dialogues\Act1\Intro walks root, then Dialogues, then Act1, and adds Intro there.
        /// </summary>
        private void project_ItemAdded(object sender, ProjectItemEventArgs e)
        {
            //Find correct node to add to
            TreeNode node = root;
            string[] parts = e.Item.Path.Split(System.IO.Path.DirectorySeparatorChar);
            // The upper bound skips the last segment, which is the item's own name.
            for (int i = 0; i < parts.Length - 1; i++)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Text.Equals(parts[i]))
                    {
                        node = childNode;
                        break;
                    }
                }
            }

            //Create node
            int imageIndex = GetImageIndex(e.Item);
            TreeNode newNode = new TreeNode(e.Item.Name, imageIndex, imageIndex);
            newNode.Name = newNode.Text;
            newNode.Tag = e.Item;

            //Add node at proper location
            node.Nodes.Add(newNode);
            // EnsureVisible expands the ancestors and scrolls so that the new node shows.
            newNode.EnsureVisible();
        }

        private void tvProject_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The Tag is cast without a check, so every node must carry a ProjectItem.
            ProjectItem pi = (ProjectItem)e.Node.Tag;
            if (pi.IsFlowchart) OnOpen(e.Node);
        }

        private void tvProject_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            ProjectItem item = (ProjectItem)e.Node.Tag;
            // The project and properties nodes keep their fixed labels.
            if (item.IsProject || item.IsPropertiesDirectory) e.CancelEdit = true;
        }

        private void tvProject_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            ProjectItem item = (ProjectItem)e.Node.Tag;

            // Label is null when the user leaves the edit unchanged. In that case, for an empty or
            // blank name, or for the same name, the node keeps its old text and nothing on disk
            // changes.
            if (string.IsNullOrWhiteSpace(e.Label) || item.Name == e.Label)
            {
                e.CancelEdit = true;
            }
            else
            {
                if (item.IsFlowchart)
                {
                    // newPath is read after Name is set, relying on item.Path to follow the new
                    // Name. For example, renaming Dialogues\Intro to Outro moves Intro to Outro in
                    // the same folder, each with the flowchart extension.
                    string oldPath = System.IO.Path.Combine(project.Directory, item.Path + Strings.FlowchartExt);
                    item.Name = e.Label;
                    string newPath = System.IO.Path.Combine(project.Directory, item.Path + Strings.FlowchartExt);

                    if (!oldPath.Equals(newPath))
                    {
                        //Ask about overwrite if file exists
                        if (System.IO.File.Exists(newPath))
                        {
                            string fileName = System.IO.Path.GetFileName(newPath);
                            DialogResult overwrite = MessageBox.Show(this, fileName + " already exists. Do you want to override it?", "Override?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (overwrite == DialogResult.Yes)
                            {
                                string name = System.IO.Path.GetFileNameWithoutExtension(newPath);

                                //Remove existing item from tree and project list if it exists
                                TreeNode[] nodes = e.Node.Parent.Nodes.Find(name, false);
                                // The clashing entry is removed from the tree and the item list
                                // only on a single match; the file on disk is deleted either way.
                                if (nodes.Length == 1)
                                {
                                    project.Items.RemoveAll(i => ReferenceEquals(i, nodes[0].Tag));
                                    e.Node.Parent.Nodes.Remove(nodes[0]);
                                }
                                //Remove the file on disc
                                System.IO.File.Delete(newPath);
                            }
                            else
                            {
                                // The node text still holds the old name, so this puts the item
                                // back as it was and leaves the file untouched.
                                item.Name = e.Node.Text;
                                e.CancelEdit = true;
                                return;
                            }
                        }

                        // The target was cleared above, so the move does not find an existing
                        // file.
                        System.IO.File.Move(oldPath, newPath);

                        // Keeps the title of an open flowchart in step with its new file name.
                        if (item.Flowchart != null) item.Flowchart.Title = e.Label;
                    }
                }
                else if (item.IsDirectory)
                {
                    string oldPath = System.IO.Path.Combine(project.Directory, item.Path);
                    // The old relative path is kept so that items below the directory can be
                    // re-prefixed once Name has changed.
                    string oldItemPath = item.Path;
                    item.Name = e.Label;
                    string newPath = System.IO.Path.Combine(project.Directory, item.Path);
                    foreach (ProjectItem child in project.Items)
                        if (child.Path.StartsWith(oldItemPath + System.IO.Path.DirectorySeparatorChar)) child.Path = item.Path + child.Path.Substring(oldItemPath.Length);

                    if (!oldPath.Equals(newPath))
                    {
                        // A folder that so far exists only in the project, such as one just made
                        // by New Folder, is created under the new name instead of moved.
                        if (System.IO.Directory.Exists(oldPath)) System.IO.Directory.Move(oldPath, newPath);
                        else System.IO.Directory.CreateDirectory(newPath);
                    }
                }
                // Name is kept equal to Text so that Nodes.Find keeps locating the node.
                e.Node.Text = e.Node.Name = item.Name;
            }
        }

        private void tvProject_AfterExpand(object sender, TreeViewEventArgs e)
        {
            ProjectItem item = (ProjectItem)e.Node.Tag;
            // Switches a folder to the open icon and records IsExpanded, so a rebuild of the tree
            // restores the state.
            if(item.IsDirectory) e.Node.ImageIndex = e.Node.SelectedImageIndex = 5;
            item.IsExpanded = true;
        }

        private void tvProject_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            ProjectItem item = (ProjectItem)e.Node.Tag;
            // The mirror of AfterExpand: switches to the closed folder icon and clears IsExpanded.
            if (item.IsDirectory) e.Node.ImageIndex = e.Node.SelectedImageIndex = 4;
            item.IsExpanded = false;
        }
        #endregion

        #region Context menu
        /// <summary>
        /// Selects the node under the mouse, cancels when there is none, and rebuilds the menu for
        /// the node's kind. Flowcharts get Open, Exclude, Cut, Copy, Delete and Rename, directories
        /// get Add, Exclude, Cut, Copy, Paste, Delete and Rename, and the project gets Add and
        /// Paste. An item that matches none of these checks leaves the menu empty, which cancels
        /// it.
        /// </summary>
        private void cmsProject_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Drawing.Point location = System.Windows.Forms.Cursor.Position;
            // Converts the screen position to tree client coordinates, so that GetNodeAt finds the
            // node that was right-clicked and makes it the selection used by the click handlers.
            System.Drawing.Point clientLocation = cmsProject.SourceControl.PointToClient(location);
            tvProject.SelectedNode = tvProject.GetNodeAt(clientLocation);
            TreeNode node = tvProject.SelectedNode;

            if (node == null)
            {
                e.Cancel = true;
                return;
            }

            ProjectItem item = (ProjectItem)node.Tag;

            // The shared menu items are cleared and re-added on each opening, so the order of the
            // Add calls below is the order shown.
            cmsProject.Items.Clear();

            //Open menu item for flowchart's open
            if (item.IsFlowchart)
            {
                cmsProject.Items.Add(tsmiOpen);
                cmsProject.Items.Add(tss1);
            }
            //If the item is a directory or the project
            else if (item.IsDirectory || item.IsProject)
            {
                cmsProject.Items.Add(tsmiAdd);
                cmsProject.Items.Add(tss2);
            }

            //If the item is a directory or a flowchart
            if (item.IsDirectory || item.IsFlowchart)
            {
                cmsProject.Items.Add(tsmiExclude);
                cmsProject.Items.Add(tss3);
                cmsProject.Items.Add(tsmiCut);
                cmsProject.Items.Add(tsmiCopy);
            }
            if (item.IsDirectory || item.IsProject)
            {
                cmsProject.Items.Add(tsmiPaste);
            }
            if (item.IsDirectory || item.IsFlowchart)
            {
                cmsProject.Items.Add(tsmiDelete);
                cmsProject.Items.Add(tsmiRename);
            }
            if (cmsProject.Items.Count == 0) e.Cancel = true;
        }

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            OnOpen(tvProject.SelectedNode);
        }

        private void tsmiNewFlowchart_Click(object sender, EventArgs e)
        {
            // FullPath starts with the root text. Stripping it along with its separator leaves the
            // path relative to the project: Project 'X'\Dialogues becomes Dialogues, and the root
            // alone becomes empty.
            string path = tvProject.SelectedNode.FullPath;
            string[] parts = path.Split(System.IO.Path.DirectorySeparatorChar);
            if (parts.Length > 1) path = path.Replace(root.Text + System.IO.Path.DirectorySeparatorChar, "");
            else path = path.Replace(root.Text, "");
            OnNewFlowchart(path);
        }

        /// <summary>
        /// The suffix is one past the highest number after "NewFolder" among siblings. NewFolder1
        /// and NewFolder10 give NewFolder11; a sibling with no number there counts as 0.
        /// </summary>
        private void tsmiNewFolder_Click(object sender, EventArgs e)
        {
            TreeNode node = tvProject.SelectedNode;
            int firstFree = 0;
            foreach (TreeNode item in node.Nodes)
            {
                if (item.Text.Contains("NewFolder"))
                {
                    int num;
                    // LastIndexOf reads the digits after the last occurrence, so MyNewFolder3 also
                    // counts as 3.
                    int.TryParse(item.Text.Substring(item.Text.LastIndexOf("NewFolder") + "NewFolder".Length), out num);
                    if (num > firstFree) firstFree = num;
                }
            }

            // The new folder's path is its parent item's Path combined with the numbered name; the
            // node is built and attached here directly.
            ProjectItem newFolder = new ProjectItem(System.IO.Path.Combine(((ProjectItem)node.Tag).Path, "NewFolder" + (firstFree + 1)), ProjectItemType.Directory);
            project.AddItem(newFolder, false);
            int imageIndex = GetImageIndex(newFolder);
            TreeNode newNode = new TreeNode(newFolder.Name, imageIndex, imageIndex);
            newNode.Tag = newFolder;
            node.Nodes.Add(newNode);
            newNode.EnsureVisible();
            // Starts an edit so the user names the folder straight away; AfterLabelEdit then
            // creates the folder on disk when the name differs.
            newNode.BeginEdit();
        }

        private void tsmiExclude_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Strings.NotImplemented, "Not Implemented", MessageBoxButtons.OK);
        }

        private void tsmiCut_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Strings.NotImplemented, "Not Implemented", MessageBoxButtons.OK);
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Strings.NotImplemented, "Not Implemented", MessageBoxButtons.OK);
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Strings.NotImplemented, "Not Implemented", MessageBoxButtons.OK);
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = tvProject.SelectedNode;
            ProjectItem item = (ProjectItem)node.Tag;
            string path = "";

            // Flowcharts are stored as their Path plus the flowchart extension, and directories as
            // their Path alone, both under project.Directory.
            if (item.IsFlowchart) path = System.IO.Path.Combine(project.Directory, item.Path + Strings.FlowchartExt);
            else if (item.IsDirectory) path = System.IO.Path.Combine(project.Directory, item.Path);

            string fileName = System.IO.Path.GetFileName(path);
            string message = "Are you sure you want to delete " + fileName + "?";
            // Warns that a directory goes with all of its contents, matching the recursive delete
            // in Delete.
            if (item.IsDirectory) message += "\nPlease note: deleting a directory will remove all files and subdirectories.";

            DialogResult delete = MessageBox.Show(this, message, "Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (delete == DialogResult.Yes) Delete(node, path);
        }

        private void tsmiRename_Click(object sender, EventArgs e)
        {
            // Starts the same edit as typing on the label, so BeforeLabelEdit and AfterLabelEdit
            // do the checking and the renaming.
            tvProject.SelectedNode.BeginEdit();
        }
        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires every tree and menu handler. It also loads iconList,
        /// whose indices GetImageIndex and InitializeProject rely on: 0 for the project, 2 for
        /// properties, 4 and 5 for folders and 7 for flowcharts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowExplorer));
            this.tvProject = new System.Windows.Forms.TreeView();
            this.cmsProject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tss1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewFlowchart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExistingFlowchart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tss2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExclude = new System.Windows.Forms.ToolStripMenuItem();
            this.tss3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.cmsProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvProject
            // 
            this.tvProject.ContextMenuStrip = this.cmsProject;
            this.tvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProject.ImageIndex = 0;
            this.tvProject.ImageList = this.iconList;
            this.tvProject.LabelEdit = true;
            this.tvProject.Location = new System.Drawing.Point(0, 0);
            this.tvProject.Name = "tvProject";
            this.tvProject.SelectedImageIndex = 0;
            this.tvProject.ShowLines = false;
            this.tvProject.Size = new System.Drawing.Size(284, 362);
            this.tvProject.TabIndex = 0;
            this.tvProject.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvProject_BeforeLabelEdit);
            this.tvProject.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvProject_AfterLabelEdit);
            this.tvProject.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvProject_AfterCollapse);
            this.tvProject.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvProject_AfterExpand);
            this.tvProject.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvProject_NodeMouseDoubleClick);
            // 
            // cmsProject
            // 
            this.cmsProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.tss1,
            this.tsmiAdd,
            this.tss2,
            this.tsmiExclude,
            this.tss3,
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.tsmiDelete,
            this.tsmiRename});
            this.cmsProject.Name = "cmsProject";
            this.cmsProject.Size = new System.Drawing.Size(186, 220);
            this.cmsProject.Opening += new System.ComponentModel.CancelEventHandler(this.cmsProject_Opening);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(185, 22);
            this.tsmiOpen.Text = "Open";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tss1
            // 
            this.tss1.Name = "tss1";
            this.tss1.Size = new System.Drawing.Size(182, 6);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewFlowchart,
            this.tsmiExistingFlowchart,
            this.tsmiNewFolder});
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new System.Drawing.Size(185, 22);
            this.tsmiAdd.Text = "Add";
            // 
            // tsmiNewFlowchart
            // 
            this.tsmiNewFlowchart.Image = global::DrariTo.DialogueFlowchart.Properties.Resources.NewFlowchart;
            this.tsmiNewFlowchart.Name = "tsmiNewFlowchart";
            this.tsmiNewFlowchart.Size = new System.Drawing.Size(163, 22);
            this.tsmiNewFlowchart.Text = "New Stream...";
            this.tsmiNewFlowchart.Click += new System.EventHandler(this.tsmiNewFlowchart_Click);
            // 
            // tsmiExistingFlowchart
            // 
            this.tsmiExistingFlowchart.Image = global::DrariTo.DialogueFlowchart.Properties.Resources.Flowchart;
            this.tsmiExistingFlowchart.Name = "tsmiExistingFlowchart";
            this.tsmiExistingFlowchart.Size = new System.Drawing.Size(163, 22);
            this.tsmiExistingFlowchart.Text = "Existing Stream...";
            // 
            // tsmiNewFolder
            // 
            this.tsmiNewFolder.Image = global::DrariTo.DialogueFlowchart.Properties.Resources.NewFolder;
            this.tsmiNewFolder.Name = "tsmiNewFolder";
            this.tsmiNewFolder.Size = new System.Drawing.Size(163, 22);
            this.tsmiNewFolder.Text = "New Folder";
            this.tsmiNewFolder.Click += new System.EventHandler(this.tsmiNewFolder_Click);
            // 
            // tss2
            // 
            this.tss2.Name = "tss2";
            this.tss2.Size = new System.Drawing.Size(182, 6);
            // 
            // tsmiExclude
            // 
            this.tsmiExclude.Name = "tsmiExclude";
            this.tsmiExclude.Size = new System.Drawing.Size(185, 22);
            this.tsmiExclude.Text = "Exclude From Project";
            this.tsmiExclude.Click += new System.EventHandler(this.tsmiExclude_Click);
            // 
            // tss3
            // 
            this.tss3.Name = "tss3";
            this.tss3.Size = new System.Drawing.Size(182, 6);
            // 
            // tsmiCut
            // 
            this.tsmiCut.Image = global::DrariTo.DialogueFlowchart.Properties.Resources.Cut;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmiCut.Size = new System.Drawing.Size(185, 22);
            this.tsmiCut.Text = "Cut";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Image = global::DrariTo.DialogueFlowchart.Properties.Resources.Copy;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmiCopy.Size = new System.Drawing.Size(185, 22);
            this.tsmiCopy.Text = "Copy";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Image = global::DrariTo.DialogueFlowchart.Properties.Resources.Paste;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiPaste.Size = new System.Drawing.Size(185, 22);
            this.tsmiPaste.Text = "Paste";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Image = global::DrariTo.DialogueFlowchart.Properties.Resources.Delete;
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmiDelete.Size = new System.Drawing.Size(185, 22);
            this.tsmiDelete.Text = "Delete";
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // tsmiRename
            // 
            this.tsmiRename.Name = "tsmiRename";
            this.tsmiRename.Size = new System.Drawing.Size(185, 22);
            this.tsmiRename.Text = "Rename";
            this.tsmiRename.Click += new System.EventHandler(this.tsmiRename_Click);
            // 
            // iconList
            // 
            this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.SetKeyName(0, "ExplorerWindow.png");
            this.iconList.Images.SetKeyName(1, "FolderClosedDisabled.png");
            this.iconList.Images.SetKeyName(2, "FolderClosedDisabledProperties.png");
            this.iconList.Images.SetKeyName(3, "FolderOpenedDisabled.png");
            this.iconList.Images.SetKeyName(4, "FolderClosed.png");
            this.iconList.Images.SetKeyName(5, "FolderOpened.png");
            this.iconList.Images.SetKeyName(6, "Settings.png");
            this.iconList.Images.SetKeyName(7, "Flowchart.png");
            // 
            // WindowExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 362);
            this.Controls.Add(this.tvProject);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WindowExplorer";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            this.TabText = "Project Explorer";
            this.Text = "Project Explorer";
            this.cmsProject.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
