namespace Blueprinter.Core
{
    /// <summary>
    /// Text holds the content itself; Reference holds the address it is downloaded from.
    /// </summary>
    public enum TemplateType
    {
        Text,
        Reference
    }
}
