/*
 * Declares a handler delegate and event arguments that carry one read-only name, fixed when the
 * arguments are constructed.
 */
namespace DrariTo.DialogueFlowchart
{
    public delegate void FlowchartNameEventHandler(object sender, FlowchartNameEventArgs e);

    public class FlowchartNameEventArgs : System.EventArgs
    {
        public FlowchartNameEventArgs(string name) { this.name = name; }
        private string name;
        public string Name { get { return name; } }
    }
}
