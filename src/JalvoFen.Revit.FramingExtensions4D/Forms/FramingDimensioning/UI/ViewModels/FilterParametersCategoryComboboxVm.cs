using System;
using System.Collections.ObjectModel;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using JalvoFen.CommonControls.UI.DisplayModel;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using Prism.Events;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// The category whose parameters a rule's filters offer: no selection, or one of the categories. The choice
    /// goes straight into the rule and is announced on the aggregator.
    /// </summary>
    public class FilterParametersCategoryComboboxVm : ComboBoxVm<BuiltInCategory>
    {
        private readonly MeasureRule _rule;
        private readonly IEventAggregator _eventAggregator;

        public FilterParametersCategoryComboboxVm(MeasureRule rule, IEventAggregator eventAggregator)
        {
            _rule = rule;
            _eventAggregator = eventAggregator;
            AvailableItems = new ObservableCollection<DisplayModel<BuiltInCategory>>(
                Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Where(c => c != BuiltInCategory.INVALID)
                    .Select(c => new DisplayModel<BuiltInCategory>(c.ToString(), LabelUtils.GetLabelFor(c), c)).OrderBy(c => c.DisplayName)
                    .Prepend(new DisplayModel<BuiltInCategory>(BuiltInCategory.INVALID.ToString(), Localization.GetString("globalCaptionNoSelection"), BuiltInCategory.INVALID)));
        }

        public override BuiltInCategory CurrentItem
        {
            get => _rule.ParametersCategory;
            set
            {
                _rule.ParametersCategory = value;
                OnPropertyChanged(nameof(CurrentItem));
                _eventAggregator.GetEvent<CategoriesForParametersChangedEvent>().Publish();
            }
        }
    }
}
