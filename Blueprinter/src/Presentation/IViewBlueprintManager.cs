using Blueprinter.Core;

namespace Blueprinter.Presentation
{
  public interface IViewBlueprintManager
  {
    BlueprintInfo Selected { get; set; }
    string OutputFolder { get; }
    void Message(string text);
    /// <summary>Lists the presenter's blueprints and shows the view modally.</summary>
    void Open(ViewBlueprintManagerPresenter presenter);
  }
}
