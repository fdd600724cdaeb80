using System;
using System.ComponentModel;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base
{
    /// <summary>The base of the dimensioning dialogs' view models: CloseView tells the window to close with the result.</summary>
    public class ViewModelBaseForDetails : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event Action<bool> Close;

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public void CloseView(bool result) => Close?.Invoke(result);
    }
}
