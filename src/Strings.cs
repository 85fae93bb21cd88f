namespace DrariTo.DialogueFlowchart
{
    /// <summary>
    /// Names and file extensions shown to the user or written to disk.
    /// </summary>
    public static class Strings
    {
        public const string ProjectName = "Dialogue Flowchart";
        public const string ProjectExt = ".dfproj";
        public const string FlowchartExt = ".dfstream";
        public const string ProjectStateExt = ".dfstate";
        public const string NotImplemented = "This feature is not implemented yet.";
    }
}
