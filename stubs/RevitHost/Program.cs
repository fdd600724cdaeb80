// The host example: does Revit's part and no more. It reads the .addin manifests beside it, opens a JSON
// model, calls the named command as Revit would, and prints the result and the elements that the command
// added, changed or deleted; with --save it writes the model back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            var files = args.Where(a => !a.StartsWith("--")).ToList();
            if (files.Count != 2)
            {
                Console.Error.WriteLine("usage: mono RevitHost.exe MODEL.json COMMAND-CLASS [--save]");
                return 2;
            }
            var document = ModelFile.Load(files[0], out var selection);
            Console.WriteLine($"Opened {files[0]}: {document.AllElements.Count()} elements.");

            var commands = ReadManifests();
            var entry = commands.FirstOrDefault(c => c.ClassName == files[1] || c.ClassName.EndsWith("." + files[1]));
            if (entry == null)
            {
                Console.Error.WriteLine($"No add-in command '{files[1]}'. Commands: " +
                    (commands.Count == 0 ? "none" : string.Join(", ", commands.Select(c => c.ClassName))));
                return 2;
            }

            var before = Snapshot(document);
            var command = (IExternalCommand)Assembly.LoadFrom(entry.AssemblyPath).CreateInstance(entry.ClassName, false);
            var uiApplication = new UIApplication(new UIDocument(document));
            uiApplication.ActiveUIDocument.Selection.SetElementIds(selection);
            var message = "";
            var elements = new ElementSet();
            Console.WriteLine($"Running '{entry.Text}' ({entry.ClassName}).");
            var result = command.Execute(new ExternalCommandData(uiApplication), ref message, elements);
            // Revit goes idle: windows that the command left open stay, and get their idling events, until closed.
            while (uiApplication.RaiseIdling() || System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Console.WriteLine($"Result: {result}" + (string.IsNullOrEmpty(message) ? "" : $", message: {message}"));
            PrintChanges(before, Snapshot(document));
            if (args.Contains("--save"))
            {
                ModelFile.Save(document, files[0]);
                Console.WriteLine($"Saved {files[0]}.");
            }
            return result == Result.Failed ? 1 : 0;
        }

        private class Manifest
        {
            public string AssemblyPath, ClassName, Text;
        }

        private static List<Manifest> ReadManifests()
        {
            var folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            return Directory.GetFiles(folder, "*.addin")
                .SelectMany(file => XDocument.Load(file).Descendants("AddIn")
                    .Where(a => (string)a.Attribute("Type") == "Command")
                    .Select(a => new Manifest
                    {
                        AssemblyPath = Path.Combine(folder, ((string)a.Element("Assembly")).Trim()),
                        ClassName = ((string)a.Element("FullClassName")).Trim(),
                        Text = (string)a.Element("Text"),
                    }))
                .ToList();
        }

        private static Dictionary<long, string> Snapshot(Document document) =>
            document.AllElements.ToDictionary(e => e.Id.Value, e => ModelFile.Describe(e).ToString());

        private static void PrintChanges(Dictionary<long, string> before, Dictionary<long, string> after)
        {
            foreach (var pair in after.Where(p => !before.ContainsKey(p.Key))) Console.WriteLine("Added: " + pair.Value);
            foreach (var pair in after.Where(p => before.TryGetValue(p.Key, out var old) && old != p.Value))
                Console.WriteLine("Changed: " + pair.Value);
            foreach (var pair in before.Where(p => !after.ContainsKey(p.Key))) Console.WriteLine("Deleted: " + pair.Value);
        }
    }
}
