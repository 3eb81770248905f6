using Blueprinter.Core;

namespace Blueprinter.Presentation
{
  public interface IViewTemplateManager
  {
    TemplateInfo Selected { get; set; }
    /// <summary>Lists the presenter's templates and shows the view modally.</summary>
    void Open(ViewTemplateManagerPresenter presenter);
  }
}
