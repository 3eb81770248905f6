namespace Blueprinter.Core
{
    /// <summary>
    /// Stored template: the content a file gets when its shortcut matches.
    /// </summary>
    public class TemplateInfo
    {
        public string Shortcut { get; set; }
        public string Content { get; set; }
        public TemplateType Type { get; set; }
    }
}
