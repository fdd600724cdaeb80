// Stand-in for Revit's categories: one Category for each BuiltInCategory value, named after it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Revit.DB
{
    public class Category
    {
        internal Category(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
            Id = new ElementId(builtInCategory);
            Name = Regex.Replace(builtInCategory.ToString().Substring(4), "(?<=[a-z])(?=[A-Z])", " ");
        }

        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }

        public static Category GetCategory(Document document, ElementId categoryId) =>
            document.Settings.Categories.Cast<Category>().FirstOrDefault(c => c.Id == categoryId);
    }

    public class Categories : IEnumerable
    {
        private readonly Dictionary<BuiltInCategory, Category> _categories;

        internal Categories(Document document)
        {
            _categories = Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>()
                .Where(c => c != BuiltInCategory.INVALID).Distinct()
                .ToDictionary(c => c, c => new Category(c));
        }

        public Category get_Item(BuiltInCategory builtInCategory) => _categories[builtInCategory];
        [System.Runtime.CompilerServices.IndexerName("Category")]
        public Category this[BuiltInCategory builtInCategory] => get_Item(builtInCategory);
        public IEnumerator GetEnumerator() => _categories.Values.GetEnumerator();
    }
}
