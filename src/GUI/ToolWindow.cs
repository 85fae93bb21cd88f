using WeifenLuo.WinFormsUI.Docking;

namespace DrariTo.DialogueFlowchart.GUI
{
    /// <summary>
    /// Base of the docked tool windows.
    /// </summary>
    public class ToolWindow : DockContent
    {
    }
}
