using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JalvoFen.CommonControls.UI.DisplayModel
{
    /// <summary>A combobox: the items it offers and the value chosen.</summary>
    public class ComboBoxVm<T> : INotifyPropertyChanged
    {
        private ObservableCollection<DisplayModel<T>> _availableItems = new ObservableCollection<DisplayModel<T>>();
        private T _currentItem;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<DisplayModel<T>> AvailableItems
        {
            get => _availableItems;
            set => SetProperty(ref _availableItems, value);
        }

        public virtual T CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }

        protected bool SetProperty<TProperty>(ref TProperty storage, TProperty value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<TProperty>.Default.Equals(storage, value)) return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
