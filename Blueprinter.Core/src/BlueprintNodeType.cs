/*
 * Kinds of node in a parsed outline: project, directory or file.
 */
namespace Blueprinter.Core
{
    public enum BlueprintNodeType
    {
        Project,
        Directory,
        File
    }
}
