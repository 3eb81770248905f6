/*
 * Runs the save-as dialog and raises FileNameSelected with the entered name; a blank or whitespace
 * name only shows a message and leaves the dialog open.
 */
using System;

namespace Blueprinter.Presentation
{
  public class ViewFileSaveAsPresenter
  {
    public event EventHandler<string> FileNameSelected;
    readonly IViewFileSaveAs _view;

    public ViewFileSaveAsPresenter(IViewFileSaveAs view, IApplicationController controller)
    {
      _view = view;
    }

    public void Run()
    {
      _view.Open(this);
    }

    public void Save()
    {
      if (string.IsNullOrWhiteSpace(_view.FileName))
      {
        _view.Message("A name is needed.");
        return;
      }
      FileNameSelected?.Invoke(this, _view.FileName);
      _view.Close();
    }

    public void Cancel()
    {
      // Closes without raising FileNameSelected.
      _view.Close();
    }
  }
}
