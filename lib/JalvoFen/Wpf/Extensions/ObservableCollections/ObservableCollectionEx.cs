using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JalvoFen.Wpf.Extensions.ObservableCollections
{
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx() { }

        public ObservableCollectionEx(IEnumerable<T> items) : base(items) { }
    }
}
