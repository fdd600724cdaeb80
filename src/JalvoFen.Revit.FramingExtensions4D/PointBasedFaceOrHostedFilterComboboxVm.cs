/*
 * A combo box view model for choosing whether point-based elements are filtered to all, only
 * face-based or only hosted ones. The selection is not stored here: CurrentItem reads and writes
 * the FaceOrHostBasedFilter of the FilterElementsConfiguration passed in, so the combo box and
 * that configuration hold one value. Visibility is set from outside through SetVisibility, and the
 * global proficiency level overrides it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using JalvoFen.CommonControls.UI.DisplayModel;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using Ac.Mui;
using Localization = Ac.Mui.Localization;

namespace JalvoFen.Revit.FramingExtensions4D
{
    public class PointBasedFaceOrHostedFilterComboboxVm : ComboBoxVm<PointFaceOrHostBasedFilter>
    {

        public Visibility IsVisible
        {
            get
            {
                // At Basic proficiency the combo box stays hidden whatever SetVisibility last
                // stored.
                if (GLOBAL_SETTINGS.UserProficiencySmartDimensions == JalvoFen.CommonControls.UI.UserProficiencyLevel.Basic) return Visibility.Collapsed;

                return _isVisible;
            }
            private set => SetProperty(ref _isVisible, value);
        }
        private readonly FilterElementsConfiguration _model;

        /// <summary>
        /// Hidden until SetVisibility is called.
        /// </summary>
        private Visibility _isVisible = Visibility.Collapsed;

        public PointBasedFaceOrHostedFilterComboboxVm(FilterElementsConfiguration model)
        {
            _model = model;
            Init();
        }

        /// <summary>
        /// Builds the item list without a model, while CurrentItem reads through _model.
        /// </summary>
        public PointBasedFaceOrHostedFilterComboboxVm()
        {
            Init();
        }

        private void Init()
        {
            // Each entry is keyed on the enum member name and shows a localized caption, in the
            // order All, face-based, hosted.
            AvailableItems = new ObservableCollection<DisplayModel<PointFaceOrHostBasedFilter>>
            {
                new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.All.ToString(), Localization.GetString("globalCaptionAll"), PointFaceOrHostBasedFilter.All),
                new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.OnlyFaceBased.ToString(), Localization.GetString("globalCaptionOnlyFaceBased"), PointFaceOrHostBasedFilter.OnlyFaceBased),
                new DisplayModel<PointFaceOrHostBasedFilter>(PointFaceOrHostBasedFilter.OnlyHosted.ToString(), Localization.GetString("globalCaptionOnlyHosted"), PointFaceOrHostBasedFilter.OnlyHosted)
            };
        }

        public override PointFaceOrHostBasedFilter CurrentItem
        {
            get { return _model.FaceOrHostBasedFilter; }
            set
            {
                _model.FaceOrHostBasedFilter = value;
                // The change notification is raised by hand because there is no backing field for
                // SetProperty to compare.
                OnPropertyChanged(nameof(CurrentItem));
            }
        }

        public void SetVisibility(Visibility visibility)
        {
            IsVisible = visibility;
        }
    }
}
