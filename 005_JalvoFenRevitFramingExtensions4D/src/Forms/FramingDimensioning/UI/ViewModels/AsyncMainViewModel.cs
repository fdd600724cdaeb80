using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using JalvoFen.ElementExtentions;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;
using JalvoFen.Wpf.Extensions.Base;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// The dimensioning panel: the configuration in use, its settings, and the dimensioning of the selected
    /// elements by the configuration's rules.
    /// </summary>
    public class AsyncMainViewModel : ViewModelBaseForDetails
    {
        private readonly UIDocument _uiDoc;
        private readonly DimensionConfigurationRepository _repository;
        private string _selectedConfiguration;

        public AsyncMainViewModel(UIDocument uiDoc, DimensionConfigurationRepository repository)
        {
            _uiDoc = uiDoc;
            _repository = repository;
            _selectedConfiguration = repository.GetNames().FirstOrDefault();
            DimensionCommand = new RelayCommand(p => DimensionSelection(), p => SelectedConfiguration != null);
            SelectConfigurationCommand = new RelayCommand(p => SelectConfiguration());
            EditConfigurationCommand = new RelayCommand(p => EditConfiguration(), p => SelectedConfiguration != null);
            SettingsCommand = new RelayCommand(p => EditSettings());
        }

        public string SelectedConfiguration
        {
            get => _selectedConfiguration;
            set
            {
                _selectedConfiguration = value;
                OnPropertyChanged(nameof(SelectedConfiguration));
                DimensionCommand.OnCanExecuteChanged();
                EditConfigurationCommand.OnCanExecuteChanged();
            }
        }

        public VisibilityVM Visibility { get; private set; } = new VisibilityVM();

        public List<DimensionSideAndJoinBetweenItem> Sides { get; private set; } =
            Enum.GetValues(typeof(DimensionElementsInViewPosition)).Cast<DimensionElementsInViewPosition>()
                .Select(p => new DimensionSideAndJoinBetweenItem { Position = p, CreateDimensions = true }).ToList();

        public RelayCommand DimensionCommand { get; }
        public RelayCommand SelectConfigurationCommand { get; }
        public RelayCommand EditConfigurationCommand { get; }
        public RelayCommand SettingsCommand { get; }

        /// <summary>
        /// Dimensions, in the active view and in one transaction, each selected element that passes a rule's host
        /// filter, with the rule's dimension type (by name, else the document's first).
        /// </summary>
        public List<Dimension> DimensionSelection()
        {
            var doc = _uiDoc.Document;
            var elements = _uiDoc.Selection.GetElementIds().Select(doc.GetElement).Where(e => e != null).ToList();
            var types = new FilteredElementCollector(doc).OfClass(typeof(DimensionType)).Cast<DimensionType>().ToList();
            var dimensions = new List<Dimension>();
            using (var transaction = new Transaction(doc, "Dimension elements"))
            {
                transaction.Start();
                foreach (var rule in _repository.Load(SelectedConfiguration).Rules)
                {
                    rule.DimensionType = types.FirstOrDefault(t => t.Name == rule.DimensionTypeName) ?? types.FirstOrDefault();
                    if (rule.DimensionType == null) continue;
                    var hostFilter = FilterSetViewModel<Element, Parameter, object>.ConstructFilteringViewModel(
                        new ParameterFiltersRepository(doc).GetForCatagory((int)rule.ParametersCategory), rule.CommonDetails.HostFilter, null);
                    var measurer = new SingleElementMeasurerGeneric(new DocumentContainer(_uiDoc), rule, new DimensionTypesRepository(doc), _uiDoc.ActiveView);
                    dimensions.AddRange(elements.Where(hostFilter.Passes).SelectMany(measurer.Measure));
                }
                transaction.Commit();
            }
            return dimensions;
        }

        private void SelectConfiguration()
        {
            var selection = new ConfigurationSelectionMainViewModel(_repository, SelectedConfiguration);
            if (new ConfigurationSelectionMainView(selection).ShowDialog() == true) SelectedConfiguration = selection.SelectedConfiguration;
        }

        private void EditConfiguration()
        {
            new DimensionConfigurationMainView(new DimensionConfigurationMainViewModel(_repository, SelectedConfiguration, _uiDoc.Document)).ShowDialog();
        }

        private void EditSettings()
        {
            var settings = new ConfigurationSettingsMainViewModel(Visibility, Sides);
            if (new ConfigurationSettingsMainView(settings).ShowDialog() != true) return;
            Visibility = settings.Visibility;
            Sides = settings.Sides;
        }
    }
}
