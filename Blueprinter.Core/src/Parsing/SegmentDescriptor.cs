namespace Blueprinter.Core.Parsing
{
    /// <summary>
    /// One segment of an outline line: its name, what it stands for and its shortcut.
    /// </summary>
    public class SegmentDescriptor
    {
        public string Name { get; set; }
        public BlueprintNodeType Type { get; set; }
        public string Shortcut { get; set; }
    }
}
