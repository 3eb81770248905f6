/*
 * Dialog contract for entering a name, showing messages and closing.
 */
namespace Blueprinter.Presentation
{
  public interface IViewFileSaveAs
  {
    string FileName { get; }
    void Message(string text);
    void Open(ViewFileSaveAsPresenter presenter);
    void Close();
  }
}
