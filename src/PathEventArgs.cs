/*
 * Declares a handler delegate and event arguments that carry one read-only path string, set when
 * the arguments are constructed.
 */
using System.Windows.Forms;

namespace DrariTo.DialogueFlowchart
{
    public delegate void PathEventHandler(object sender, PathEventArgs e);

    public class PathEventArgs : System.EventArgs
    {
        public PathEventArgs(string path) { this.path = path; }
        private string path;
        public string Path { get { return path; } }
    }
}
