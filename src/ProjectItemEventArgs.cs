namespace DrariTo.DialogueFlowchart
{
    /// <summary>
    /// Signature of Project.ItemAdded, which the explorer uses to insert new nodes.
    /// </summary>
    public delegate void ProjectItemEventHandler(object sender, ProjectItemEventArgs e);
}
