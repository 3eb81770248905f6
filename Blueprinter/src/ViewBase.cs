using System;
using System.Windows.Forms;

namespace Blueprinter
{
  /// <summary>
  /// Base of the program's forms: places controls by coordinates and shows messages.
  /// </summary>
  public class ViewBase : Form
  {
    public ViewBase(string title, int width, int height)
    {
      Text = title;
      Width = width;
      Height = height;
      StartPosition = FormStartPosition.CenterScreen;
    }

    protected T Place<T>(T control, int x, int y, int width, int height) where T : Control
    {
      control.SetBounds(x, y, width, height);
      Controls.Add(control);
      return control;
    }

    protected void Button(string text, int x, int y, Action click)
    {
      Place(new Button { Text = text }, x, y, 90, 25).Click += (s, e) => click();
    }

    /// <summary>
    /// A labelled text box, multi-line when taller than one line, bound when a source is given.
    /// </summary>
    protected TextBox TextBox(string label, int x, int y, int width, int height, BindingSource source = null, string property = null)
    {
      Place(new Label { Text = label }, x, y, width, 15);
      var multiline = height > 25;
      var box = Place(new TextBox { Multiline = multiline, AcceptsReturn = multiline, ScrollBars = ScrollBars.Vertical }, x, y + 16, width, height);
      if (source != null)
      {
        box.Bind(source, property ?? label);
      }
      return box;
    }

    public void Message(string text)
    {
      MessageBox.Show(this, text, Text);
    }
  }
}
