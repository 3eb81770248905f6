/*
 * Writes a node tree to disk below a root folder. Each node's name is appended to its parent's
 * path, and the result must stay inside the root. Files get their text from the resolver by
 * shortcut, and any other node type becomes a directory that is then recursed into. A Blueprint
 * with an empty name maps to the root folder itself.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Blueprinter.Core
{
    public class BlueprintNodeWriter
    {
        #region Fields
        private readonly string _path;
        private readonly ContentResolver _resolver;
        #endregion

        #region Constructors
        public BlueprintNodeWriter(string path, ContentResolver resolver)
        {
            _path = path;
            _resolver = resolver;
        }
        #endregion

        #region Methods
        #region Public
        public async Task WriteAsync(BlueprintNode node)
        {
            await WriteAsync(_path, node);
        }
        #endregion

        #region Private
        private async Task WriteAsync(string path, BlueprintNode node)
        {
            path = string.Format("{0}/{1}", path, node.Name);
            // Runs before anything is created, so a name such as '..' fails here before any write.
            EnsureWithinRoot(path);

            if (node.Type == BlueprintNodeType.File)
            {
                await WriteFileAsync(path, node);
            }
            else
            {
                await WriteDirectoryAsync(path, node);
            }
        }

        private void EnsureWithinRoot(string path)
        {
            // The trailing separator stops a sibling such as 'outX' from passing the prefix test
            // for root 'out'.
            var root = Path.GetFullPath(string.Format("{0}/", _path));
            var fullPath = Path.GetFullPath(path);

            if (!fullPath.StartsWith(root, StringComparison.Ordinal))
            {
                throw new InvalidOperationException(string.Format("The path '{0}' is outside the output folder.", path));
            }
        }

        private async Task WriteDirectoryAsync(string path, BlueprintNode node)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Children are written one after another, in list order, each awaited before the next.
            foreach (var child in node.Children)
            {
                await WriteAsync(path, child);
            }
        }

        private async Task WriteFileAsync(string path, BlueprintNode node)
        {
            var content = await _resolver.FetchContentAsync(node.Shortcut);

            // Passing false overwrites an existing file instead of appending.
            using (StreamWriter writer = new StreamWriter(path, false))
            {
                await writer.WriteAsync(content);
            }
        }
        #endregion
        #endregion
    }
}
