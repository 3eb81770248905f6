/*
 * Drives the blueprint manager: loads stored blueprints into a list the view edits and writes it
 * back on Save or after a save-as. While Run shows the modal view, it handles FileSaveAsResult by
 * copying the selected outline under the chosen name. Generate parses the selected outline, writes
 * it below the output folder and turns known failures into messages.
 */
using Blueprinter.Core;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Blueprinter.Presentation
{
  public class ViewBlueprintManagerPresenter
  {
    readonly IViewBlueprintManager _view;
    readonly IApplicationController _controller;

    public ViewBlueprintManagerPresenter(IViewBlueprintManager view, IApplicationController controller)
    {
      _view = view;
      _controller = controller;
    }

    public BindingList<BlueprintInfo> Blueprints { get; private set; }

    public void Run()
    {
      // All reads a fresh list from the store, so edits stay in memory until written.
      Blueprints = new BindingList<BlueprintInfo>(_controller.Context.Blueprints.All());
      _controller.FileSaveAsResult += OnFileSaveAsResult;
      _view.Open(this);
      // Unsubscribing once the modal view returns means save-as names raised afterwards are
      // ignored.
      _controller.FileSaveAsResult -= OnFileSaveAsResult;
    }

    public void Add()
    {
      var blueprint = new BlueprintInfo { Id = Guid.NewGuid(), Name = "New blueprint", Blueprint = "" };
      Blueprints.Add(blueprint);
      _view.Selected = blueprint;
    }

    public void Remove()
    {
      Blueprints.Remove(_view.Selected);
    }

    /// <summary>
    /// Stores the list, stamping each blueprint that is new or whose name or outline changed.
    /// </summary>
    public void Save()
    {
      var stored = _controller.Context.Blueprints.All();
      // Stamps each blueprint that has no stored entry with equal Id, Name and outline; an
      // unchanged stored one keeps its old time.
      foreach (var blueprint in Blueprints.Where(b => !stored.Any(s => s.Id == b.Id && s.Name == b.Name && s.Blueprint == b.Blueprint)))
      {
        blueprint.LastModified = DateTime.Now;
      }
      _controller.Context.Blueprints.Save(Blueprints);
    }

    public void SaveAs()
    {
      if (_view.Selected != null)
      {
        _controller.RunFileSaveAs();
      }
    }

    void OnFileSaveAsResult(object sender, string name)
    {
      var outline = _view.Selected.Blueprint;
      // An existing blueprint with exactly that name is overwritten and keeps its Id; otherwise a
      // new one is added.
      var target = Blueprints.FirstOrDefault(b => b.Name == name);
      if (target == null)
      {
        target = new BlueprintInfo { Id = Guid.NewGuid(), Name = name };
        Blueprints.Add(target);
      }
      target.Blueprint = outline;
      target.LastModified = DateTime.Now;
      _view.Selected = target;
      _controller.Context.Blueprints.Save(Blueprints);
    }

    public void Templates()
    {
      _controller.RunTemplateManager();
    }

    public async Task Generate()
    {
      if (_view.Selected == null)
      {
        return;
      }
      if (string.IsNullOrWhiteSpace(_view.OutputFolder))
      {
        _view.Message("Enter an output folder first.");
        return;
      }
      try
      {
        var blueprint = BlueprintParser.Parse(_view.Selected.Blueprint);
        await new BlueprintNodeWriter(_view.OutputFolder, new ContentResolver(_controller.Context.Templates)).WriteAsync(blueprint);
        _view.Message("Done.");
      }
      catch (BlueprintParseException e)
      {
        _view.Message(string.Format("Line {0}: {1}\n{2}", e.Line + 1, e.ProblemLine, e.Message));
      }
      catch (Exception e) when (e is InvalidOperationException || e is WebException)
      {
        _view.Message(e.Message);
      }
    }
  }
}
