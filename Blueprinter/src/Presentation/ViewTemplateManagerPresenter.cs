/*
 * Loads stored templates into a list the template view edits and writes the whole list back on
 * Save, so additions and removals persist only then.
 */
using Blueprinter.Core;
using System.ComponentModel;

namespace Blueprinter.Presentation
{
  public class ViewTemplateManagerPresenter
  {
    readonly IViewTemplateManager _view;
    readonly IApplicationController _controller;

    public ViewTemplateManagerPresenter(IViewTemplateManager view, IApplicationController controller)
    {
      _view = view;
      _controller = controller;
    }

    public BindingList<TemplateInfo> Templates { get; private set; }

    public void Run()
    {
      Templates = new BindingList<TemplateInfo>(_controller.Context.Templates.All());
      _view.Open(this);
    }

    public void Add()
    {
      // Type is left at its default, Text, the enum's first member.
      var template = new TemplateInfo { Shortcut = "new", Content = "" };
      Templates.Add(template);
      _view.Selected = template;
    }

    public void Remove()
    {
      Templates.Remove(_view.Selected);
    }

    public void Save()
    {
      // Overwrites the stored file with the list as it stands.
      _controller.Context.Templates.Save(Templates);
    }
  }
}
