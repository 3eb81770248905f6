/*
 * Windows form for templates: the list, shortcut box, type drop-down and content box all follow
 * one BindingSource, so selecting a template shows and edits its fields.
 */
using Blueprinter.Core;
using Blueprinter.Presentation;
using System.Windows.Forms;

namespace Blueprinter
{
  public class ViewTemplateManager : ViewBase, IViewTemplateManager
  {
    readonly BindingSource _source = new BindingSource { DataSource = typeof(TemplateInfo) };
    ViewTemplateManagerPresenter _presenter;

    public ViewTemplateManager() : base("Templates", 640, 420)
    {
      var list = Place(new ListBox { DataSource = _source, DisplayMember = "Shortcut" }, 10, 10, 160, 320);
      TextBox("Shortcut", 180, 10, 200, 20, _source).Validated += (s, e) => list.Invalidate();
      Place(new Label { Text = "Type" }, 400, 10, 120, 15);
      // DropDownList allows only the two listed types; SelectedItem is bound to Type, so a choice
      // writes straight back to the current template.
      Place(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { TemplateType.Text, TemplateType.Reference } }, 400, 26, 120, 20)
        .DataBindings.Add("SelectedItem", _source, "Type");
      // Height 264 exceeds one line, so the content box is multi-line and bound to Content.
      TextBox("Content", 180, 50, 440, 264, _source);
      Button("Add", 10, 340, () => _presenter.Add());
      Button("Remove", 110, 340, () => _presenter.Remove());
      Button("Save", 530, 340, () => _presenter.Save());
    }

    public TemplateInfo Selected
    {
      get { return _source.Current as TemplateInfo; }
      set { _source.Position = _source.IndexOf(value); }
    }

    public void Open(ViewTemplateManagerPresenter presenter)
    {
      _presenter = presenter;
      _source.DataSource = presenter.Templates;
      ShowDialog();
    }
  }
}
