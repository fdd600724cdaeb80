using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using JalvoFen.ElementExtentions;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;
using JalvoFen.Utilities.SerializationUtils;
using JalvoFen.Wpf.Extensions.Base;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// The dimensioning panel: the configuration in use, its settings (kept in the settings file), and the
    /// dimensioning of the selected elements by the configuration's rules.
    /// </summary>
    public class AsyncMainViewModel : ViewModelBaseForDetails
    {
        private readonly UIDocument _uiDoc;
        private readonly DimensionConfigurationRepository _repository;
        private readonly string _settingsPath;
        private string _selectedConfiguration;

        public AsyncMainViewModel(UIDocument uiDoc, DimensionConfigurationRepository repository, string settingsPath)
        {
            _uiDoc = uiDoc;
            _repository = repository;
            _settingsPath = settingsPath;
            if (File.Exists(settingsPath)
                && Serializer.DeserializeXml(File.ReadAllText(settingsPath), typeof(DimensioningPanelSettings), true) is DimensioningPanelSettings kept)
            {
                Visibility = kept.Visibility;
                Sides = kept.Sides;
            }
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
        /// Dimensions, in the active view and in one transaction, each selected element whose place in the view
        /// (front, back, sides) the settings show and dimension, and that passes a rule's host and point filters,
        /// with the rule's dimension type (by name, else the document's first). The elements of the places set to
        /// join are dimensioned together: one dimension along each line they lie on.
        /// </summary>
        public List<Dimension> DimensionSelection()
        {
            var doc = _uiDoc.Document;
            var view = _uiDoc.ActiveView;
            var elements = _uiDoc.Selection.GetElementIds().Select(doc.GetElement).Where(e => e != null)
                .Select(e => (Element: e, Position: PositionIn(view, e))).Where(e => IsShown(e.Position) && HasSide(e.Position, s => s.CreateDimensions)).ToList();
            var types = new FilteredElementCollector(doc).OfClass(typeof(DimensionType)).Cast<DimensionType>().ToList();
            var parameterFilters = new ParameterFiltersRepository(doc);
            var dimensions = new List<Dimension>();
            using (var transaction = new Transaction(doc, "Dimension elements"))
            {
                transaction.Start();
                foreach (var rule in _repository.Load(SelectedConfiguration).Rules)
                {
                    rule.DimensionType = types.FirstOrDefault(t => t.Name == rule.DimensionTypeName) ?? types.FirstOrDefault();
                    if (rule.DimensionType == null) continue;
                    // As the rule window offers them: the filters of the rule's category, else those of all elements.
                    var filters = parameterFilters.GetForCatagory((int)rule.ParametersCategory);
                    var hostFilter = FilterSetViewModel<Element, Parameter, object>.ConstructFilteringViewModel(
                        filters.Any() ? filters : parameterFilters.GetForCatagory(-1), rule.CommonDetails.HostFilter, null);
                    var measurer = new SingleElementMeasurerGeneric(new DocumentContainer(_uiDoc), rule, new DimensionTypesRepository(doc), view);
                    var taken = elements.Where(e => hostFilter.Passes(e.Element) && PassesPointFilter(e.Element, rule.FilterElements.FaceOrHostBasedFilter)).ToList();
                    var joined = taken.Where(e => HasSide(e.Position, s => s.JoinDimensionsBetweenPositions)).Select(e => e.Element).ToList();
                    dimensions.AddRange(taken.Select(e => e.Element).Except(joined).SelectMany(measurer.Measure));
                    var joiner = new ElementMeasurerGeneric(_uiDoc) { Dimensioner = { DimensionType = rule.DimensionType } };
                    dimensions.AddRange(joiner.MeasureJoined(joined, view));
                }
                transaction.Commit();
            }
            return dimensions;
        }

        /// <summary>Where the element is in the view: facing the viewer (front), facing away (back), or seen from the side.</summary>
        private static DimensionElementsInViewPosition PositionIn(View view, Element element)
        {
            var facing = (element as FamilyInstance)?.FacingOrientation.DotProduct(view.ViewDirection) ?? 0;
            return facing > 1e-9 ? DimensionElementsInViewPosition.Front
                : facing < -1e-9 ? DimensionElementsInViewPosition.Back : DimensionElementsInViewPosition.Sides;
        }

        private bool IsShown(DimensionElementsInViewPosition position) =>
            position == DimensionElementsInViewPosition.Front ? Visibility.Front
            : position == DimensionElementsInViewPosition.Back ? Visibility.Back : Visibility.Side;

        private bool HasSide(DimensionElementsInViewPosition position, Func<DimensionSideAndJoinBetweenItem, bool> setting) =>
            Sides.Any(s => s.Position == position && setting(s));

        /// <summary>A face-based instance stands on a face of its host; a hosted one is in its host otherwise.</summary>
        private static bool PassesPointFilter(Element element, PointFaceOrHostBasedFilter filter)
        {
            var instance = element as FamilyInstance;
            switch (filter)
            {
                case PointFaceOrHostBasedFilter.OnlyFaceBased: return instance?.HostFace != null;
                case PointFaceOrHostBasedFilter.OnlyHosted: return instance?.Host != null && instance.HostFace == null;
                default: return true;
            }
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
            if (new ConfigurationSettingsMainView(settings).ShowDialog() == true) ApplySettings(settings);
        }

        /// <summary>Takes the settings as the dialog left them, and keeps them for the next time the panel opens.</summary>
        public void ApplySettings(ConfigurationSettingsMainViewModel settings)
        {
            Visibility = settings.Visibility;
            Sides = settings.Sides;
            Directory.CreateDirectory(Path.GetDirectoryName(_settingsPath));
            File.WriteAllText(_settingsPath, Serializer.SerializeXml(new DimensioningPanelSettings { Visibility = Visibility, Sides = Sides }));
        }
    }
}
