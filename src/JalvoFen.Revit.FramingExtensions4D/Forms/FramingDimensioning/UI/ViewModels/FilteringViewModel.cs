/*
 * Rebuilds a measure rule's element filter whenever the user picks a different parameter category.
 * ChangeFilteringConfig stores the repository and details wrapper, creates the category combobox
 * on its own event aggregator and subscribes to its change event. It then runs the rebuild once.
 * Each later category change reruns the rebuild, which replaces the wrapper's filter set from the
 * repository's filters for that category.
 */
using System.Collections.Generic;
using System.Linq;
using JalvoFen.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using JalvoFen.Repository.Repositories.Interfaces;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers;
using Autodesk.Revit.DB;
using Prism.Events;
using JalvoFen.Common.Filtering.Interfaces;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// For filtering purpose extension
    /// </summary>
    public class FilteringViewModel : ViewModelBaseForDetails
    {
        #region Fields
        /// <summary>
        /// Lookup by integer category key for parameter filters; set only by ChangeFilteringConfig.
        /// </summary>
        private IRepositoryGetForCategory<IFilterBy<Element, Parameter, object>> _availableParameterFiltersRepository;

        /// <summary>
        /// Wrapper whose FilterSetVm and Filters are overwritten on every rebuild.
        /// </summary>
        private CommonMeasureDetailsWrapper _commonMeasureDetails; 

        /// <summary>
        /// Replaced on each ChangeFilteringConfig call, so this initial instance never carries the
        /// combobox subscription.
        /// </summary>
        private IEventAggregator _eventAggregator = new EventAggregator();
        #endregion
        #region Property
        /// <summary>
        /// To create combobox with list of all categories, that are included in standard Category enum + default option - no selection.
        /// It will serve for quering single parameters for all these categories.
        /// </summary>
        public FilterParametersCategoryComboboxVm FilterParametersCategoryComboboxVm { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves all state unset; ChangeFilteringConfig must run before any rebuild.
        /// </summary>
        public FilteringViewModel()
        {
        } 
        #endregion

        #region Methods
        /// <summary>
        /// Changes filtering
        /// </summary>
        /// <param name="availableParameterFiltersRepository"></param>
        /// <param name="rule"></param>
        /// <param name="commonMeasureDetails"></param>
        public void ChangeFilteringConfig(IRepositoryGetForCategory<IFilterBy<Element, Parameter, object>> availableParameterFiltersRepository, MeasureRule rule, CommonMeasureDetailsWrapper commonMeasureDetails)
        {
            // A fresh aggregator links only the new combobox to this view model, apart from any
            // earlier configuration's aggregator.
            _eventAggregator = new EventAggregator();
            _availableParameterFiltersRepository = availableParameterFiltersRepository;
            FilterParametersCategoryComboboxVm = new FilterParametersCategoryComboboxVm(rule, _eventAggregator);
            _eventAggregator.GetEvent<CategoriesForParametersChangedEvent>().Subscribe(OnCategoriesForParametersChanged);
            _commonMeasureDetails = commonMeasureDetails;
            // Needs the repository and wrapper set above, so it must come after them.
            OnCategoriesForParametersChanged();
            OnPropertyChanged(nameof(FilterParametersCategoryComboboxVm));
        }

        /// <summary>
        /// Based combobox category changes rebuild all filtering conditions
        /// </summary>
        private void OnCategoriesForParametersChanged()
        {
            try
            {
                // Casts the combobox's current item to the repository's integer category key.
                var availableParamFilters = _availableParameterFiltersRepository.GetForCatagory((int)FilterParametersCategoryComboboxVm.CurrentItem);
                if (!availableParamFilters.Any())
                {
                    // When the selected category has no filters, falls back to the repository's -1
                    // key.
                    availableParamFilters = _availableParameterFiltersRepository.GetForCatagory(-1);
                }

                // The third argument is passed as null.
                _commonMeasureDetails.FilterSetVm = FilterSetViewModel<Element, Parameter, object>.ConstructFilteringViewModel(availableParamFilters, _commonMeasureDetails.Model.HostFilter, null); 
                // Filters holds exactly the one new set.
                _commonMeasureDetails.Filters = new List<FilterSetViewModel<Element, Parameter, object>>() { _commonMeasureDetails.FilterSetVm }; //Refill filter
                // Assigns HostFilter its own value; if it is a property, its setter runs again
                // unchanged.
                _commonMeasureDetails.HostFilter = _commonMeasureDetails.HostFilter;
            }
            catch 
            {
            }
        } 
        #endregion
    }
}
