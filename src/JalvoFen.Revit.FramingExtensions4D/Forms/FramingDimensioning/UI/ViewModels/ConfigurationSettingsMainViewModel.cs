using System.Collections.Generic;
using System.Linq;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Wpf.Extensions.Base;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// The dimensioning settings, edited on copies: which geometry shows (front locked on while side or back
    /// is on), and the view sides whose elements get dimensions.
    /// </summary>
    public class ConfigurationSettingsMainViewModel : ViewModelBaseForDetails
    {
        public ConfigurationSettingsMainViewModel(VisibilityVM visibility, IEnumerable<DimensionSideAndJoinBetweenItem> sides)
        {
            Visibility = new VisibilityVM(visibility);
            Visibility.PropertyChanged += Visibility.SettingsChangeed;
            Visibility.SettingsChangeed(Visibility, null);
            Sides = sides.Select(s => new DimensionSideAndJoinBetweenItem
            {
                Position = s.Position,
                CreateDimensions = s.CreateDimensions,
                JoinDimensionsBetweenPositions = s.JoinDimensionsBetweenPositions,
            }).ToList();
            OkCommand = new RelayCommand(p => CloseView(true));
        }

        public VisibilityVM Visibility { get; }
        public List<DimensionSideAndJoinBetweenItem> Sides { get; }
        public RelayCommand OkCommand { get; }
    }
}
