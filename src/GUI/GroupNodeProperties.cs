/*
 * Declares delegate signatures and matching event-argument types for toolbox selection changes and
 * writing events; both argument classes carry no data.
 */
namespace DrariTo.DialogueFlowchart.GUI
{
    public delegate void ToolboxSelectionChangedEventHandler(object sender, ToolboxSelectionChangedEventArgs e);
    public delegate void WritingEvent(object sender, WritingEventArgs e);

    public class ToolboxSelectionChangedEventArgs : System.EventArgs
    {
    }

    public class WritingEventArgs : System.EventArgs
    {
    }
}
