/*
 * A view model for a dialog that asks for a new text value; OK is enabled only while the value
 * differs from the initial one, is not reserved and passes the file-name check, and OK closes the
 * view with a true result. Every change to Value makes the command ask again whether it can run,
 * through a PropertyChanged handler.
 */
using System;
using System.Linq;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Wpf.Extensions.Base;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels
{
    public class GetValueViewModel : ViewModelBaseForDetails
    {
        readonly string _initialValue;

        private string _value;
        private string[] _reservedValues;

        public GetValueViewModel() : this("")
        {
        }

        public void SetReservedValues(string[] reservedValues)
        {
            _reservedValues = reservedValues;
        }

        public GetValueViewModel(string initialValue)
        {
            _initialValue = initialValue;
            // Set before the handler is attached, so no CanExecuteChanged is raised while
            // OkCommand is still null.
            Value = _initialValue;
            InitializeCommands();
            InitializeHandlers();
        }

        public string Value
        {
            get => _value;
            set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        public RelayCommand OkCommand { get; private set; }

        private void ExecuteOkCommand(object parameter) => CloseView(true);

        /// <summary>
        /// Example: with initial "A" and reserved {"B"}, both "A" and "B" disable OK, and "C"
        /// enables it if the file-name check accepts it.
        /// </summary>
        private bool CanExecuteOkCommand(object parameter)
        {

            if (_reservedValues != null && _reservedValues.Contains(_value))
            {
                return false;
            }

            return _initialValue != Value && FileNameUtils.IsFileNameValid(_value, false);
        }

        private void InitializeCommands() =>
            OkCommand = new RelayCommand(ExecuteOkCommand, CanExecuteOkCommand);

        private void InitializeHandlers() =>
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Value))
                    OkCommand.OnCanExecuteChanged();
            };
    }
}
