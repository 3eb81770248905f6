/*
 * Windows form for the blueprint manager: the list and the bound text boxes share one
 * BindingSource, so selecting a blueprint shows and edits its name and outline. The output folder
 * box is unbound, and the buttons pass straight to the presenter.
 */
using Blueprinter.Core;
using Blueprinter.Presentation;
using System.Windows.Forms;

namespace Blueprinter
{
  public class ViewBlueprintManager : ViewBase, IViewBlueprintManager
  {
    /// <summary>
    /// Typed to BlueprintInfo so bindings can be made before Open supplies the presenter's list.
    /// </summary>
    readonly BindingSource _source = new BindingSource { DataSource = typeof(BlueprintInfo) };
    readonly TextBox _output;
    ViewBlueprintManagerPresenter _presenter;

    public ViewBlueprintManager() : base("Blueprinter", 720, 500)
    {
      var list = Place(new ListBox { DataSource = _source, DisplayMember = "Name" }, 10, 10, 200, 400);
      // Repaints the list so an edited name shows once the box is validated.
      TextBox("Name", 220, 10, 480, 20, _source).Validated += (s, e) => list.Invalidate();
      TextBox("Outline", 220, 50, 480, 300, _source, "Blueprint");
      _output = TextBox("Output folder", 220, 370, 480, 20);
      Button("Add", 10, 420, () => _presenter.Add());
      Button("Remove", 110, 420, () => _presenter.Remove());
      Button("Save", 220, 420, () => _presenter.Save());
      Button("Save As...", 320, 420, () => _presenter.SaveAs());
      Button("Templates...", 420, 420, () => _presenter.Templates());
      Button("Generate", 610, 420, async () => await _presenter.Generate());
    }

    public BlueprintInfo Selected
    {
      get { return _source.Current as BlueprintInfo; }
      set { _source.Position = _source.IndexOf(value); }
    }

    public string OutputFolder { get { return _output.Text; } }

    public void Open(ViewBlueprintManagerPresenter presenter)
    {
      _presenter = presenter;
      // Swapping in the presenter's list rebinds every control to it.
      _source.DataSource = presenter.Blueprints;
      ShowDialog();
    }
  }
}
