// Stand-in for Revit's CategorySet: a set of categories without repeats.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CategorySet : IEnumerable
    {
        private readonly List<Category> _categories = new List<Category>();
        public bool Insert(Category category)
        {
            if (Contains(category)) return false;
            _categories.Add(category);
            return true;
        }
        public bool Contains(Category category) => _categories.Exists(c => c.Id == category.Id);
        public IEnumerator GetEnumerator() => _categories.GetEnumerator();
    }
}
