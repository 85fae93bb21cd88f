/*
 * Declares a flowchart event handler whose event arguments carry no data.
 */
namespace DrariTo.DialogueFlowchart
{
    public delegate void FlowchartEventHandler(object sender, FlowchartEventArgs e);

    public class FlowchartEventArgs : System.EventArgs
    {
    }
}
