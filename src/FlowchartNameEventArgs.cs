namespace DrariTo.DialogueFlowchart
{
    /// <summary>
    /// Names a flowchart the explorer has removed so the editor can close it.
    /// </summary>
    public delegate void FlowchartNameEventHandler(object sender, FlowchartNameEventArgs e);
}
