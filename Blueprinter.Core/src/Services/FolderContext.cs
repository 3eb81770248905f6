/*
 * Opens a store in a folder, giving blueprints and templates each their own XML file there.
 */
using Blueprinter.Core.Data;
using System.IO;

namespace Blueprinter.Core.Services
{
    /// <summary>
    /// Store over a folder, created when missing, holding blueprints.xml and templates.xml.
    /// </summary>
    public class FolderContext : IContext
    {
        #region Constructors
        public FolderContext(string folder)
        {
            // Creates the folder and any missing parents, and does nothing if it exists; the
            // repositories' File.Create needs the folder to be there.
            Directory.CreateDirectory(folder);
            Blueprints = new XmlRepository<BlueprintInfo>(Path.Combine(folder, "blueprints.xml"));
            Templates = new XmlRepository<TemplateInfo>(Path.Combine(folder, "templates.xml"));
        }
        #endregion

        #region Properties
        public IRepository<BlueprintInfo> Blueprints { get; }
        public IRepository<TemplateInfo> Templates { get; }
        #endregion
    }
}
