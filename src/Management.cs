namespace DrariTo.DialogueFlowchart
{
    /// <summary>
    /// Made by Program.Main and handed to the main window.
    /// </summary>
    public class Management
    {
    }
}
