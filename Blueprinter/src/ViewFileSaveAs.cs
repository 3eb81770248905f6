/*
 * Small form with one unbound name box whose Save and Cancel buttons call the presenter; Open
 * shows it modally until Close, inherited from Form, dismisses it.
 */
using Blueprinter.Presentation;
using System.Windows.Forms;

namespace Blueprinter
{
  public class ViewFileSaveAs : ViewBase, IViewFileSaveAs
  {
    readonly TextBox _name;
    ViewFileSaveAsPresenter _presenter;

    public ViewFileSaveAs() : base("Save As", 320, 130)
    {
      _name = TextBox("Name", 10, 10, 280, 20);
      Button("Save", 100, 55, () => _presenter.Save());
      Button("Cancel", 200, 55, () => _presenter.Cancel());
    }

    public string FileName { get { return _name.Text; } }

    public void Open(ViewFileSaveAsPresenter presenter)
    {
      _presenter = presenter;
      ShowDialog();
    }
  }
}
