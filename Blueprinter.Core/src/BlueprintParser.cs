/*
 * Builds a Blueprint tree from text, one line at a time. Each line loses its '*' comment and tabs,
 * and its separators are normalised. It is then split into segments: every segment but the last
 * becomes a directory and the last becomes a file. A line that doesn't start with a separator
 * restarts at the root, while one that does continues inside the directory the previous line ended
 * in.
 */
using Blueprinter.Core.Parsing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Blueprinter.Core
{
    public static class BlueprintParser
    {
        #region Fields
        private static IEnumerable<char> _invalidChars;
        #endregion

        #region Constructors
        static BlueprintParser()
        {
            // Characters rejected in node names, joining the platform's file-name and path rules.
            _invalidChars = Path.GetInvalidFileNameChars().Concat(Path.GetInvalidPathChars());
        }
        #endregion

        #region Methods
        #region Public
        public static Blueprint Parse(string blueprint)
        {
            // Splits on both CRLF and LF line endings.
            return Parse(blueprint.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));
        }

        public static Blueprint Parse(IEnumerable<string> blueprintLines)
        {
            var lines = blueprintLines.ToArray();
            var rootNode = new Blueprint("");
            BlueprintNode currentNode = rootNode;

            for (int i = 0; i < lines.Length; i++)
            {
                // Null entries count as empty and are skipped, but they still advance the index
                // reported on errors.
                var line = lines[i] ?? string.Empty;
                var formattedLine = ScrubComments(line)
                    .Replace("\t", string.Empty)
                    .Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

                // Blank lines, and lines holding only a comment, are skipped.
                if (string.IsNullOrWhiteSpace(formattedLine))
                {
                    continue;
                }

                try
                {
                    // Example: 'src/app.cs' becomes '/src/app.cs' under the root, and a following
                    // '/util.cs' is placed under src, the directory reached by the previous line.
                    if (!StartsWithSlash(formattedLine))
                    {
                        formattedLine = string.Format("{0}{1}", Path.DirectorySeparatorChar, formattedLine);
                        currentNode = rootNode;
                    }
                    currentNode = ParseLine(formattedLine, currentNode);
                }
                catch (BlueprintParseException e)
                {
                    // Attaches the raw, unscrubbed line and its zero-based index, then rethrows
                    // with the original stack.
                    e.ProblemLine = line;
                    e.Line = i;
                    throw;
                }
            }

            return rootNode;
        }
        #endregion

        #region Private
        private static BlueprintNode ParseLine(string line, BlueprintNode currentNode)
        {
            var descriptors = GetSegmentDescriptors(line);

            foreach (SegmentDescriptor descriptor in descriptors)
            {
                // A Project descriptor is a shortcut with no segment before it, so it applies to
                // the current node instead of creating one.
                var node = descriptor.Type == BlueprintNodeType.Project ?
                    currentNode : new BlueprintNode(descriptor.Name);

                node.Shortcut = descriptor.Shortcut;

                if (descriptor.Type == BlueprintNodeType.Project)
                {
                    continue;
                }

                node.OwnerBlueprint = currentNode.OwnerBlueprint;
                node.ParentNode = currentNode;
                node.Type = descriptor.Type;
                currentNode.Children.Add(node);

                // Only directories move the cursor down; a file stays a leaf.
                if (descriptor.Type == BlueprintNodeType.Directory)
                {
                    currentNode = node;
                }
            }

            return currentNode;
        }

        private static IEnumerable<SegmentDescriptor> GetSegmentDescriptors(string line)
        {
            var retv = new List<SegmentDescriptor>();
            var segments = line.Split(Path.DirectorySeparatorChar);

            // Starts at 1 because the leading separator leaves an empty first segment.
            for (int i = 1; i < segments.Length; i++)
            {
                var segment = segments[i];
                var trimmed = segment.Trim();

                // A ':x' segment puts shortcut x on the previous descriptor, or on a Project
                // placeholder when it comes first, as in a line holding only ':tpl'.
                if (trimmed.StartsWith(":"))
                {
                    var shortcut = trimmed.Substring(1);
                    var descriptor = retv.Any() ?
                        retv.Last() :
                        new SegmentDescriptor { Type = BlueprintNodeType.Project };

                    if (!retv.Any())
                    {
                        retv.Add(descriptor);
                    }

                    descriptor.Shortcut = shortcut;
                    continue;
                }

                var isLast = (i == segments.Length - 1);
                var segdesc = new SegmentDescriptor();
                var nameAndShortcut = segment.Split(':').ToList();
                segdesc.Name = nameAndShortcut[0];
                if (segdesc.Name.Any(_invalidChars.Contains))
                {
                    throw new BlueprintParseException(string.Format("The name '{0}' holds an invalid character.", segment));
                }
                // Position alone sets the type, so in 'dir/:x' dir is a directory even though the
                // ':x' segment is last.
                segdesc.Type = isLast ? BlueprintNodeType.File : BlueprintNodeType.Directory;
                var extension = segdesc.Type == BlueprintNodeType.File ?
                    Path.GetExtension(segdesc.Name).Replace(".", string.Empty) :
                    string.Empty;

                // Appending the extension makes it the fallback at index 1: 'app.cs' gives
                // shortcut 'cs', while 'app.cs:main' keeps 'main'. A directory with no colon gets
                // an empty shortcut.
                nameAndShortcut.Add(extension);
                segdesc.Shortcut = nameAndShortcut[1];
                retv.Add(segdesc);
            }

            return retv.ToArray();
        }

        /// <summary>
        /// The text from the first '*' onward is cut, and only then is the rest trimmed: 'a.cs *
        /// note' gives 'a.cs'.
        /// </summary>
        private static string ScrubComments(string line)
        {
            if (line.Contains("*"))
            {
                line = line.Remove(line.IndexOf("*")).Trim();
            }

            return line;
        }

        private static bool StartsWithSlash(string str)
        {
            return str.StartsWith(Path.DirectorySeparatorChar.ToString());
        }
        #endregion
        #endregion
    }
}
