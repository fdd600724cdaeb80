using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers;
using JalvoFen.Wpf.Extensions.Base;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// The rules of one dimensioning configuration: each with its dimension type, its host filter (of the
    /// parameters of a category) and its point filter. Load reads them; Save keeps them and closes.
    /// </summary>
    public class DimensionConfigurationMainViewModel : ViewModelBaseForDetails
    {
        private readonly DimensionConfigurationRepository _repository;
        private readonly Document _document;
        private ElementMeasureRule _selectedRule;
        private PointBasedFaceOrHostedFilterComboboxVm _pointFilter;

        public DimensionConfigurationMainViewModel(DimensionConfigurationRepository repository, string configurationName, Document document)
        {
            _repository = repository;
            _document = document;
            ConfigurationName = configurationName;
            DimensionTypeNames = new FilteredElementCollector(document).OfClass(typeof(DimensionType)).Select(t => t.Name).ToList();
            AddRuleCommand = new RelayCommand(p => AddRule());
            SaveCommand = new RelayCommand(p => Save());
        }

        public string ConfigurationName { get; }
        public List<string> DimensionTypeNames { get; }
        public ObservableCollection<ElementMeasureRule> Rules { get; } = new ObservableCollection<ElementMeasureRule>();
        public FilteringViewModel Filtering { get; } = new FilteringViewModel();
        public CommonMeasureDetailsWrapper CommonMeasureDetails { get; private set; }

        /// <summary>The selected rule's point filter, made when the window first shows it, and shown where the user's proficiency allows.</summary>
        public PointBasedFaceOrHostedFilterComboboxVm PointFilter
        {
            get
            {
                if (_pointFilter == null && SelectedRule != null)
                {
                    _pointFilter = new PointBasedFaceOrHostedFilterComboboxVm(SelectedRule.FilterElements);
                    _pointFilter.SetVisibility(Visibility.Visible);
                }
                return _pointFilter;
            }
        }

        public RelayCommand AddRuleCommand { get; }
        public RelayCommand SaveCommand { get; }

        /// <summary>Choosing a rule sets up its filters' editors.</summary>
        public ElementMeasureRule SelectedRule
        {
            get => _selectedRule;
            set
            {
                _selectedRule = value;
                if (value != null)
                {
                    CommonMeasureDetails = new CommonMeasureDetailsWrapper(value.CommonDetails);
                    Filtering.ChangeFilteringConfig(new ParameterFiltersRepository(_document), value, CommonMeasureDetails);
                }
                _pointFilter = null;
                OnPropertyChanged(nameof(SelectedRule));
                OnPropertyChanged(nameof(CommonMeasureDetails));
                OnPropertyChanged(nameof(PointFilter));
            }
        }

        public void Load()
        {
            Rules.Clear();
            foreach (var rule in _repository.Load(ConfigurationName).Rules) Rules.Add(rule);
            SelectedRule = Rules.FirstOrDefault();
        }

        public void AddRule()
        {
            var rule = new ElementMeasureRule { Name = "Rule " + (Rules.Count + 1), DimensionTypeName = DimensionTypeNames.FirstOrDefault() };
            Rules.Add(rule);
            SelectedRule = rule;
        }

        public void Save()
        {
            _repository.Save(ConfigurationName, new DimensionConfiguration { Rules = Rules.ToList() });
            CloseView(true);
        }
    }
}
