/*
 * Enumerates the kinds of project items, with None as a further value.
 */
namespace DrariTo.DialogueFlowchart.Data
{
    public enum ProjectItemType { Project, PropertiesDirectory, Directory, Flowchart, None }
}
