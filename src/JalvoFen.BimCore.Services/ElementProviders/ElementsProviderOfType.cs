/*
 * Returns the elements of a Revit document that match a type fixed at construction, by passing
 * that type to the GetElementsOfCategoryClass lookup on each call.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.ElementUtils;

namespace JalvoFen.BimCore.Services.ElementProviders
{
    public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
    {
        private Type _type;
        public ElementsProviderOfType(Type type)
        {
            _type = type;
        }

        public List<Element> Provide(Document doc)
        {
            // Each call runs a fresh lookup on the given document, and no results are cached
            // between calls.
            return doc.GetElementsOfCategoryClass(_type);
        }
    }
}
