/*
 * Declares the handler delegate used by a project's ItemAdded event, with event arguments that
 * carry one read-only ProjectItem set at construction.
 */
namespace DrariTo.DialogueFlowchart
{
    public delegate void ProjectItemEventHandler(object sender, ProjectItemEventArgs e);

    public class ProjectItemEventArgs : System.EventArgs
    {
        public ProjectItemEventArgs(Data.ProjectItem item) { this.item = item; }
        private Data.ProjectItem item;
        public Data.ProjectItem Item { get { return item; } }
    }
}
