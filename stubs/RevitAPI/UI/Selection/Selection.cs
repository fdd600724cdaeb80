// Stand-in for Revit's selection: the selected ids, and picks asked for on the console (an element id,
// or a point as "x y z"); an empty line is Esc and cancels the pick, as in Revit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public class Selection
    {
        private readonly Document _document;
        private List<ElementId> _ids = new List<ElementId>();

        internal Selection(Document document) { _document = document; }

        public ICollection<ElementId> GetElementIds() => _ids.ToList();
        public void SetElementIds(ICollection<ElementId> ids) => _ids = ids.ToList();

        public Reference PickObject(ObjectType objectType) => PickObject(objectType, null, "Pick an element");
        public Reference PickObject(ObjectType objectType, string prompt) => PickObject(objectType, null, prompt);
        public Reference PickObject(ObjectType objectType, ISelectionFilter filter) => PickObject(objectType, filter, "Pick an element");

        public Reference PickObject(ObjectType objectType, ISelectionFilter filter, string prompt)
        {
            while (true)
            {
                var line = Ask(prompt + " (element id)");
                var element = long.TryParse(line, out var id) ? _document.GetElement(new ElementId(id)) : null;
                if (element == null) Console.WriteLine("No element has the id " + line + ".");
                else if (filter != null && !filter.AllowElement(element)) Console.WriteLine(element + " can't be picked here.");
                else return new Reference(element);
            }
        }

        public XYZ PickPoint(string prompt = "Pick a point")
        {
            while (true)
            {
                var parts = Ask(prompt + " (x y z)").Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                var numbers = parts.Select(p => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.NaN).ToList();
                if (numbers.Count >= 2 && numbers.All(n => !double.IsNaN(n)))
                    return new XYZ(numbers[0], numbers[1], numbers.Count > 2 ? numbers[2] : 0);
                Console.WriteLine("Not a point.");
            }
        }

        private static string Ask(string prompt)
        {
            Console.Write(prompt + ", empty line for Esc: ");
            var line = Console.In.ReadLine()?.Trim();
            if (string.IsNullOrEmpty(line)) throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return line;
        }
    }
}
