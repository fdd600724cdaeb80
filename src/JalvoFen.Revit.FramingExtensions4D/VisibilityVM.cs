/*
 * Holds which sides of the elements (front, side, back) are shown, plus a precast concrete option,
 * and raises PropertyChanged for the three side flags and the front lock flag. SettingsChangeed is
 * an event handler that keeps Front on and locked while Side or Back is on, and unlocks it when
 * both are off. Copies come from the copy constructor or from GetCopy.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace JalvoFen.Revit.FramingExtensions4D
{
    public class VisibilityVM : INotifyPropertyChanged
    {
        private bool _back;
        /// <summary>
        /// Defaults are front and side on, back off.
        /// </summary>
        private bool _front = true;
        private bool _side = true;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public VisibilityVM()
        {

        }
        /// <summary>
        /// Copies the three side flags and the precast option through the setters, so the new
        /// instance raises PropertyChanged for each flag. The front lock flag keeps its default of
        /// true.
        /// </summary>
        public VisibilityVM(VisibilityVM from)
        {
            Back = from.Back;
            Front = from.Front;
            Side = from.Side;
            IncludePrecastConcreateToConreate = from.IncludePrecastConcreateToConreate;
        }

        public bool Front
        {
            get => _front;
            set
            {
                _front = value;
                OnPropertyChanged(nameof(Front));
            }
        }
        public bool Side
        {
            get => _side;
            set
            {
                _side = value;
                OnPropertyChanged(nameof(Side));
            }
        }
        public bool Back
        {
            get => _back;
            set
            {
                _back = value;
                OnPropertyChanged(nameof(Back));
            }
        }

        public bool IncludePrecastConcreateToConreate { get; set; }

        private bool _isMainGeomentryFrontEnabled = true;


        [XmlIgnore]
        public bool IsMainGeomentryFrontReadOnly
        {
            get => _isMainGeomentryFrontEnabled;
            set
            {
                _isMainGeomentryFrontEnabled = value;
                OnPropertyChanged(nameof(IsMainGeomentryFrontReadOnly));
            }
        }

        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            try
            {


                // Example: with Front off, Side on and Back off, the else branch runs, sets the
                // lock to true and switches Front back on. With Side and Back both off, the lock
                // is cleared and Front keeps its value.
                if (!Side && !Back)
                {
                    if (IsMainGeomentryFrontReadOnly) IsMainGeomentryFrontReadOnly = false;
                }
                else
                {
                    if (!IsMainGeomentryFrontReadOnly) IsMainGeomentryFrontReadOnly = true;
                    if (!Front) Front = true;
                }
            }
            catch
            {
                // ignored
            }
        }

        public VisibilityVM GetCopy()
        {
            // MemberwiseClone makes a shallow copy, so the clone also carries the PropertyChanged
            // handlers attached to this instance.
            return (VisibilityVM)this.MemberwiseClone();
        }

    }
}
