/*
 * One row of dimension settings for a side of the elements in a view (front, back or sides),
 * holding whether to create dimensions there and whether to join dimensions between positions.
 * Only CreateDimensions raises PropertyChanged, so a bound view sees later changes to it but not
 * to the join flag or to Position.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using JalvoFen.Revit.FramingExtensions4D.Annotations;
using Ac.Mui;

namespace JalvoFen.Revit.FramingExtensions4D
{
    public class DimensionSideAndJoinBetweenItem : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A public field, so XML serialization writes it, and Name is derived from it.
        /// </summary>
        public DimensionElementsInViewPosition Position;
        private bool _createDimensions;
        public bool CreateDimensions
        {
            get => _createDimensions;
            set
            {
                _createDimensions = value;
                OnPropertyChanged();
            }
        }
        public bool JoinDimensionsBetweenPositions { get; set; }

        [XmlIgnore]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each of the three known positions maps to a localized label. Any other enum
                // value shows its raw member name.
                switch (Position)
                {
                    case DimensionElementsInViewPosition.Front:
                        return Localization.GetString("labelFrontElementsInView");
                    case DimensionElementsInViewPosition.Back:
                        return Localization.GetString("labelBackElementsInView");
                    case DimensionElementsInViewPosition.Sides:
                        return Localization.GetString("labelSideElementsInView");
                    default:
                        return Position.ToString();
                }
            }
        }


        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the caller's name, so a call from the CreateDimensions
            // setter reports "CreateDimensions".
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public DimensionSideAndJoinBetweenItem()
        {
        }
    }
}
