/*
 * Builds each screen's view and presenter, hands this controller to the presenter, runs it, and
 * disposes the view once Run returns. In the save-as flow, the file name chosen in the presenter
 * is passed on to subscribers of FileSaveAsResult.
 */
using Blueprinter.Core.Services;
using Blueprinter.Presentation;
using System;

namespace Blueprinter
{
  public class ApplicationController : IApplicationController
  {
    public event EventHandler<string> FileSaveAsResult;
    readonly IContext _context;

    public ApplicationController(IContext context)
    {
      _context = context;
    }

    public IContext Context { get { return _context; } }

    /// <summary>
    /// Call the blueprint manager presenter.
    /// </summary>
    public void RunBlueprintManager()
    {
      using (var view = new ViewBlueprintManager())
      {
        var presentor = new ViewBlueprintManagerPresenter(view, this);
        presentor.Run();
      }
    }

    /// <summary>
    /// Call the template manager presenter.
    /// </summary>
    public void RunTemplateManager()
    {
      using (var view = new ViewTemplateManager())
      {
        var presentor = new ViewTemplateManagerPresenter(view, this);
        presentor.Run();
      }
    }

    public void RunFileSaveAs()
    {
      using (var view = new ViewFileSaveAs()) {
        var presentor = new ViewFileSaveAsPresenter(view,this);
        // The handler is attached before Run, so a name selected while Run executes is re-raised
        // with this controller as sender.
        presentor.FileNameSelected += (sender, filename) =>
        {
          OnFileSaveAsResult(filename);
        };
        presentor.Run();
      }
    }

    protected void OnFileSaveAsResult(string filename)
    {
      // Raising is skipped when nothing is subscribed, because invoking a null delegate would
      // throw.
      if (FileSaveAsResult != null)
      {
        FileSaveAsResult(this, filename);
      }
    }

  }
}
