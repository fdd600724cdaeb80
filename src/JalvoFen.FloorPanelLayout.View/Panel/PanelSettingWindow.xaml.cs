/*
 * Code-behind for a WPF dialog that edits PanelSettings against a Revit document. The full
 * constructor clears shared-parameter names the document lacks, fills the floor-type combo boxes,
 * and loads hole-type file names from the active location. It then sets the window as its own
 * DataContext, so the bindings see the adjusted values. Where a setting is empty it picks a
 * default: the first hole-type file, and the first non-foundation floor type by name. Save writes
 * the settings only when not in modify mode, but it sets DialogResult true in both modes.
 */
using System;
using JalvoFen.FloorPanelLayout.Helpers;
using JalvoFen.ElementExtentions;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using JalvoFen.ElementUtils;
using JalvoFen.FloorPanelLayout.Common;
using JalvoFen.SplitExtentions.Persistance;
using JalvoFen.SplitExtentions.View.Converters;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using DataFormats = System.Windows.DataFormats;
using DragEventArgs = System.Windows.DragEventArgs;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using JalvoFen.Wpf.Preload;
using Ac.Mui;
using Localization = Ac.Mui.Localization;
using JalvoFen.Wpf.Extensions.Converters;

namespace JalvoFen.FloorPanelLayout.View.Panel
{
    /// <summary>
    /// Interaction logic for PanelSettingWindow.xaml
    /// </summary>
    public partial class PanelSettingWindow : Window
    {
        public DocumentContainer DocHolder { get; set; }
        public PanelSettings PanelSettings { get; set; }
        public PanelSettingVisibilitySettings VisibilitySettings { get; set; }
        public bool ModifyMode { get; set; }
        public bool IsSharedParamButtonsEnabled
        {
            // The shared-parameter buttons bind to this, so they are disabled when an existing
            // layout is being modified.
            get { return !ModifyMode; }
        }


        public PanelSettingWindow(PanelSettingVisibilitySettings panelSettingVisibilitySettings)
        {
            Preloader.Load();

            VisibilitySettings = panelSettingVisibilitySettings;
            var _ = new EnumMatchToBooleanConverter();
            var __ = new AllPropertiesValidConvertor();
            InitializeComponent();
        }

        /// <summary>
        /// The order below matters: LoadHoleTypes reads the ExcludedFiles assigned first, and
        /// SetCheckBoxInsertHoles needs the HoleTypeFiles that LoadHoleTypes fills.
        /// </summary>
        public PanelSettingWindow(DocumentContainer docH, PanelSettings panelSettings, PanelSettingVisibilitySettings panelSettingVisibilitySettings, bool modifyMode = false) : this(panelSettingVisibilitySettings)
        {
            ModifyMode = modifyMode;
            if (modifyMode)
            {
                buttonSave.Content = Localization.GetString("buttonUpdate");
            }
            DocHolder = docH;
            PanelSettings = panelSettings;
            // Any ExcludedFiles the caller passed in are replaced. The region and panel layout
            // line names are kept out of the hole-type list.
            panelSettings.ExcludedFiles = new List<string>() { GlobalParameters.NameRegionLayoutLine, GlobalParameters.NamePanelLayoutLine };
            SetGlobalSharedParameters(docH.Doc, panelSettings);
            LoadFloorTypes(docH.Doc);
            LoadHoleTypes(panelSettings.ExcludedFiles);
            SetCheckBoxInsertHoles();
            DataContext = this;
        }

        private void SetCheckBoxInsertHoles()
        {
            // With no hole-type files to choose from, hole insertion is switched off, whatever
            // value was stored.
            if (PanelSettings.HoleTypeFiles.Count == 0)
            {
                PanelSettings.InsertHoles = false;
            }
        }

        private void SetGlobalSharedParameters(Document doc, PanelSettings panelSettings)
        {
            // A stored parameter name that no longer exists in this document is reset to null, so
            // the user must pick it again.
            if (!ParamUtils.ExistsSelectedGlobalSharedParameter(doc, panelSettings.SharedParameterWidthName))
            {
                panelSettings.SharedParameterWidthName = null;
            }
            if (!ParamUtils.ExistsSelectedGlobalSharedParameter(doc, panelSettings.SharedParameterLengthName))
            {
                panelSettings.SharedParameterLengthName = null;
            }
        }

        private void LoadHoleTypes(List<string> excludedFiles)
        {
            string localPath = HelperUtils.GetActiveLocation(DocHolder);
            PanelSettings.HoleTypeFiles = DirectoryVoidSpacingsExtractor.GetFileNames(localPath, excludedFiles);
            // An existing HoleType is kept even if it is not in the freshly loaded list. Only an
            // empty or null one gets the first file as its default.
            if (PanelSettings.HoleTypeFiles.Count > 0 && string.IsNullOrEmpty(PanelSettings.HoleType))
            {
                PanelSettings.HoleType = PanelSettings.HoleTypeFiles.First(); //Select first
            }
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // In modify mode nothing is persisted here. The caller still gets DialogResult true
            // and can use the edited PanelSettings object.
            if (!ModifyMode)
            {
                PanelSettings.Save();    
            }
            DialogResult = true;
            Close();
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonWidthParameter_Click(object sender, RoutedEventArgs e)
        {
            string sharedParam = ParamUtils.GetGlobalSharedParameter(DocHolder.Doc, SpecTypeId.Length, Localization.GetString("globalCaptionParameterWidth"));
            // An empty or null result leaves the current name unchanged.
            if(!string.IsNullOrEmpty(sharedParam))
            {
                PanelSettings.SharedParameterWidthName = sharedParam;
            }
        }
        private void ButtonLengthParameter_Click(object sender, RoutedEventArgs e)
        {
            string sharedParam = ParamUtils.GetGlobalSharedParameter(DocHolder.Doc, SpecTypeId.Length, Localization.GetString("globalCaptionParameterLength"));
            if (!string.IsNullOrEmpty(sharedParam))
            {
                PanelSettings.SharedParameterLengthName = sharedParam;
            }
        }

        private void LoadFloorTypes(Document doc)
        {
            // Types are sorted by name and foundation slabs are skipped. The Contains checks keep
            // a name from being added twice when several types share it.
            foreach (FloorType floorType in FloorUtils.FloorTypes(doc).OrderBy(t => t.Name).ToList())
            {
                if(floorType.IsFoundationSlab)
                {
                    continue;
                }

                if (!comboBoxPrecastFloorType.Items.Contains(floorType.Name))
                {
                    comboBoxPrecastFloorType.Items.Add(floorType.Name);
                }
                if (!comboBoxCastInPlaceFloorType.Items.Contains(floorType.Name))
                {
                    comboBoxCastInPlaceFloorType.Items.Add(floorType.Name);
                }
            }

            if (comboBoxPrecastFloorType.Items.Count > 0)
            {
                if(string.IsNullOrEmpty(PanelSettings.PrecastFloorType))
                {
                    PanelSettings.PrecastFloorType = (string)comboBoxPrecastFloorType.Items[0];
                }
                if(string.IsNullOrEmpty(PanelSettings.CastInPlaceFloorType))
                {
                    // Both combo boxes receive the same names in the same order, so the precast
                    // list's first item is also the first cast-in-place item.
                    PanelSettings.CastInPlaceFloorType = (string)comboBoxPrecastFloorType.Items[0];
                }
            }
        }
    }
}
