using Blueprinter.Core.Data;

namespace Blueprinter.Core.Services
{
    /// <summary>
    /// The program's store of blueprints and templates.
    /// </summary>
    public interface IContext
    {
        IRepository<BlueprintInfo> Blueprints { get; }
        IRepository<TemplateInfo> Templates { get; }
    }
}
