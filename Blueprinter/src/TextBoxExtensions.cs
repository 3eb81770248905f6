/*
 * Binds a TextBox's Text to a BindingSource property, updating the box whenever that property
 * reports a change.
 */
using System.Windows.Forms;

namespace Blueprinter
{
  public static class TextBoxExtensions
  {
    public static void Bind(this TextBox tb, BindingSource data, string propertyName)
    {
      Binding binding = new Binding("Text", data, propertyName);
        binding.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
      tb.DataBindings.Add(binding);
    }

  }
}
