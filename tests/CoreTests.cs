/*
 * Tests the core library: outline parsing and its error report, writing files from templates while
 * keeping output inside its root, and the folder store's round trip. Each test works in a fresh
 * temp folder from TempFolder, which PresenterTests also uses.
 */
using Blueprinter.Core;
using Blueprinter.Core.Data;
using Blueprinter.Core.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class CoreTests
{
    internal static string TempFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void ParseBuildsTree()
    {
        // Mixed line endings; the test expects a leading slash to add to the last directory, a
        // missing shortcut to become the extension, the starred line to be skipped and repeated
        // lines to stay unmerged.
        var root = BlueprintParser.Parse("src/app/Main.cs:tmpl\r\n/b.txt\r\n* note\r\nlib/b.txt\nlib/b.txt\ndocs/Readme");
        Assert.Equal(new[] { "src", "lib", "lib", "docs" }, root.Children.Select(c => c.Name));
        var app = root.Children[0].Children[0];
        Assert.Equal(new[] { "Main.cs", "b.txt" }, app.Children.Select(c => c.Name));
        Assert.Equal(new[] { "tmpl", "txt" }, app.Children.Select(c => c.Shortcut));
        Assert.Equal(BlueprintNodeType.Directory, app.Type);
        Assert.Equal(BlueprintNodeType.File, app.Children[0].Type);
        Assert.Equal("b.txt", root.Children[2].Children.Single().Name);
    }

    [Fact]
    public void ParseErrorNamesLine()
    {
        // The empty second line still counts, so the bad third line is reported as zero-based
        // index 2 along with its raw text.
        var e = Assert.Throws<BlueprintParseException>(() => BlueprintParser.Parse(new[] { "a.txt", "", "src/b\0.txt" }));
        Assert.Equal(2, e.Line);
        Assert.Equal("src/b\0.txt", e.ProblemLine);
    }

    [Fact]
    public async Task WriterFillsFilesAndStaysInRoot()
    {
        var folder = TempFolder();
        var reference = Path.Combine(folder, "ref.txt");
        File.WriteAllText(reference, "downloaded");
        var templates = new XmlRepository<TemplateInfo>(Path.Combine(folder, "t.xml"));
        // 'CS' must match '.cs' regardless of case, 'md' holds a file URI fetched as a reference,
        // and the null-shortcut template must not fill x.bin.
        templates.Save(new[]
        {
            new TemplateInfo { Shortcut = null, Content = "none" },
            new TemplateInfo { Shortcut = "CS", Content = "class A {}" },
            new TemplateInfo { Shortcut = "md", Content = new Uri(reference).AbsoluteUri, Type = TemplateType.Reference }
        });
        var output = Path.Combine(folder, "out");
        var writer = new BlueprintNodeWriter(output, new ContentResolver(templates));

        await writer.WriteAsync(BlueprintParser.Parse("p/A.cs\n/R.md\n/x.bin"));

        Assert.Equal("class A {}", File.ReadAllText(Path.Combine(output, "p/A.cs")));
        Assert.Equal("downloaded", File.ReadAllText(Path.Combine(output, "p/R.md")));
        Assert.Equal("", File.ReadAllText(Path.Combine(output, "p/x.bin")));
        // A path climbing above the output folder must be refused.
        await Assert.ThrowsAsync<InvalidOperationException>(() => writer.WriteAsync(BlueprintParser.Parse("../evil.txt")));
        Directory.CreateDirectory(Path.Combine(folder, "OUT"));
        // A node built directly, reaching a sibling named like the output but in upper case, must
        // also be refused, and nothing may be written outside.
        await Assert.ThrowsAsync<InvalidOperationException>(() => writer.WriteAsync(new BlueprintNode("../OUT/x.txt") { Type = BlueprintNodeType.File }));
        Assert.False(File.Exists(Path.Combine(folder, "evil.txt")));
    }

    [Fact]
    public void ContextReadsBackWhatWasSaved()
    {
        var folder = Path.Combine(TempFolder(), "store");
        var id = Guid.NewGuid();
        // The nested store folder does not exist yet, so FolderContext must create it; separate
        // instances show the data went through the file.
        new FolderContext(folder).Blueprints.Save(new List<BlueprintInfo> { new BlueprintInfo { Id = id, Name = "web", Blueprint = "a/b.txt" } });

        var read = new FolderContext(folder).Blueprints.All().Single();

        Assert.Equal(id, read.Id);
        Assert.Equal("a/b.txt", read.Blueprint);
        Assert.Empty(new FolderContext(folder).Templates.All());
    }
}
