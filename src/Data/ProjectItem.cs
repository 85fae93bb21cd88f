namespace DrariTo.DialogueFlowchart.Data
{
    /// <summary>
    /// One entry of a project, known by its project-relative path. Two items are equal when their
    /// paths are, which Project relies on to find and remove items with a probe item.
    /// </summary>
    public class ProjectItem
    {
        public ProjectItem(string path, ProjectItemType type, bool isExpanded)
        {
            this.path = path;
            this.type = type;
            this.isExpanded = isExpanded;
        }

        public ProjectItem(string path, ProjectItemType type) : this(path, type, false) { }

        public ProjectItem(string path, DrariTo.WinFormsUI.Flowchart.Flowchart flowchart) : this(path, ProjectItemType.Flowchart)
        {
            this.flowchart = flowchart;
        }

        private string path;
        public string Path { get { return path; } set { path = value; } }
        /// <summary>
        /// The last part of Path. Setting it keeps the parent folder and rebuilds Path.
        /// </summary>
        public string Name
        {
            get { return System.IO.Path.GetFileName(path); }
            set { path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), value); }
        }
        private ProjectItemType type;
        private bool isExpanded;
        public bool IsExpanded { get { return isExpanded; } set { isExpanded = value; } }
        public bool IsProject { get { return type == ProjectItemType.Project; } }
        public bool IsPropertiesDirectory { get { return type == ProjectItemType.PropertiesDirectory; } }
        public bool IsDirectory { get { return type == ProjectItemType.Directory; } }
        public bool IsFlowchart { get { return type == ProjectItemType.Flowchart; } }
        private DrariTo.WinFormsUI.Flowchart.Flowchart flowchart;
        public DrariTo.WinFormsUI.Flowchart.Flowchart Flowchart { get { return flowchart; } set { flowchart = value; } }

        public override bool Equals(object obj)
        {
            ProjectItem other = obj as ProjectItem;
            return other != null && other.path == path;
        }

        public override int GetHashCode()
        {
            return path.GetHashCode();
        }
    }
}
