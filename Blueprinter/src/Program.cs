/*
 * Starts the program with its store in a Blueprinter folder under the user's application data and
 * opens the blueprint manager.
 */
using Blueprinter.Core.Services;
using System;
using System.IO;
using System.Windows.Forms;

namespace Blueprinter
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Blueprinter");
      new ApplicationController(new FolderContext(folder)).RunBlueprintManager();
    }
  }
}
