/*
 * Controller contract: exposes the store, runs the three dialogs and reports a save-as name
 * through FileSaveAsResult.
 */
using Blueprinter.Core.Services;
using System;

namespace Blueprinter.Presentation
{
  public interface IApplicationController
  {
    event EventHandler<string> FileSaveAsResult;
    IContext Context { get; }
    void RunBlueprintManager();
    void RunTemplateManager();
    void RunFileSaveAs();
  }
}
