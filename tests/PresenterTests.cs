/*
 * Tests the presenters with fake views and a controller over a fresh temp store. Each fake's Open
 * runs its Showing action synchronously, acting out what the user does while a modal dialog is
 * open. Steps inside Showing therefore happen while Run is active, and steps after it happen once
 * the dialog has closed.
 */
using Blueprinter;
using Blueprinter.Core;
using Blueprinter.Core.Services;
using Blueprinter.Presentation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class PresenterTests
{
    class FakeView
    {
        /// <summary>
        /// Collects every message so tests can count them and check the latest.
        /// </summary>
        public List<string> Messages = new List<string>();
        public Action Showing = () => { };
        public void Message(string text) => Messages.Add(text);
    }

    class FakeBlueprintManager : FakeView, IViewBlueprintManager
    {
        public BlueprintInfo Selected { get; set; }
        public string OutputFolder { get; set; }
        public void Open(ViewBlueprintManagerPresenter presenter) => Showing();
    }

    class FakeTemplateManager : FakeView, IViewTemplateManager
    {
        public TemplateInfo Selected { get; set; }
        public void Open(ViewTemplateManagerPresenter presenter) => Showing();
    }

    class FakeFileSaveAs : FakeView, IViewFileSaveAs
    {
        public string FileName { get; set; }
        public bool Closed;
        public void Open(ViewFileSaveAsPresenter presenter) => Showing();
        public void Close() => Closed = true;
    }

    // Raises FileSaveAsResult as the save-as dialog does through RunFileSaveAs.
    class TestController : ApplicationController
    {
        /// <summary>
        /// Each controller gets its own fresh temp store, so tests do not share data.
        /// </summary>
        public TestController() : base(new FolderContext(CoreTests.TempFolder())) { }
        public void Choose(string name) => OnFileSaveAsResult(name);
    }

    [Fact]
    public void SaveAndSaveAsStoreBlueprints()
    {
        var controller = new TestController();
        var view = new FakeBlueprintManager();
        var presenter = new ViewBlueprintManagerPresenter(view, controller);
        // Runs inside Run, while the presenter is subscribed to FileSaveAsResult.
        view.Showing = () =>
        {
            presenter.Add();
            var web = view.Selected;
            web.Name = "web";
            web.Blueprint = "a/b.txt";
            presenter.Save();
            // Add left LastModified unset and nothing is stored yet, so Save stamps it.
            Assert.NotEqual(default(DateTime), web.LastModified);
            web.LastModified = default(DateTime);
            presenter.Save();
            // Now the stored entry matches on Id, Name and outline, so the second Save leaves the
            // cleared time alone.
            Assert.Equal(default(DateTime), web.LastModified);
            // No blueprint is named copy yet, so a new one is added with web's outline and
            // selected.
            controller.Choose("copy");
            web.Blueprint = "c.txt";
            view.Selected = web;
            // This time copy exists, so it is overwritten with c.txt and keeps its Id.
            controller.Choose("copy");
        };
        presenter.Run();
        // Run has unsubscribed by now, so this name must not be stored.
        controller.Choose("after");

        var stored = controller.Context.Blueprints.All();
        Assert.Equal(new[] { "web", "copy" }, stored.Select(b => b.Name));
        Assert.Equal("c.txt", stored[1].Blueprint);
        Assert.NotEqual(default(DateTime), stored[1].LastModified);
        Assert.NotEqual(stored[0].Id, stored[1].Id);
    }

    [Fact]
    public async Task GenerateWritesFilesAndReportsErrors()
    {
        var controller = new TestController();
        controller.Context.Templates.Save(new[] { new TemplateInfo { Shortcut = "txt", Content = "hello" } });
        var output = CoreTests.TempFolder();
        var view = new FakeBlueprintManager { Selected = new BlueprintInfo { Blueprint = "a/b.txt" }, OutputFolder = output };
        var presenter = new ViewBlueprintManagerPresenter(view, controller);

        await presenter.Generate();
        Assert.Equal("hello", File.ReadAllText(Path.Combine(output, "a/b.txt")));

        view.Selected.Blueprint = "a.txt\n\nb\0.txt";
        await presenter.Generate();
        Assert.StartsWith("Line 3: ", view.Messages.Last());

        view.Selected.Blueprint = "../x.txt";
        await presenter.Generate();
        Assert.Contains("outside the output folder", view.Messages.Last());

        view.OutputFolder = "";
        await presenter.Generate();
        // Done, the parse error, the path error and this message make four; the missing folder is
        // reported before any parsing.
        Assert.Equal(4, view.Messages.Count);
        Assert.StartsWith("Enter an output folder", view.Messages.Last());
    }

    [Fact]
    public void TemplateManagerSaveStoresTemplates()
    {
        var controller = new TestController();
        var view = new FakeTemplateManager();
        var presenter = new ViewTemplateManagerPresenter(view, controller);
        view.Showing = () =>
        {
            presenter.Add();
            view.Selected.Shortcut = "cs";
            view.Selected.Type = TemplateType.Reference;
            presenter.Save();
        };
        presenter.Run();

        // The template goes through the XML file, so its Type must survive serialization.
        var stored = controller.Context.Templates.All().Single();
        Assert.Equal("cs", stored.Shortcut);
        Assert.Equal(TemplateType.Reference, stored.Type);
    }

    [Fact]
    public void SaveAsRaisesFileNameSelectedOnlyForAName()
    {
        var view = new FakeFileSaveAs();
        var presenter = new ViewFileSaveAsPresenter(view, new TestController());
        var names = new List<string>();
        presenter.FileNameSelected += (sender, name) => names.Add(name);
        view.Showing = () =>
        {
            // FileName is still null, so this only adds a message and keeps the dialog open.
            presenter.Save();
            Assert.False(view.Closed);
            view.FileName = "copy";
            presenter.Save();
        };
        presenter.Run();

        Assert.Equal(new[] { "copy" }, names);
        Assert.Single(view.Messages);
        Assert.True(view.Closed);
    }
}
