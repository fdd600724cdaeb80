using System.Linq;
using Autodesk.Revit.DB.Structure;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Revit.FramingExtensions4D.Forms.RP;
using JalvoFen.Wpf.Extensions.ObservableCollections;

namespace JalvoFen.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// The framing settings tree of a host, material and construction system: its nodes with their rule rows,
    /// shown, named and previewed by the preset of that system.
    /// </summary>
    public class FramingConfigurationVM
    {
        public FramingConfigurationVM(FrameHostType ft, StructuralMaterialType mt, ConfigurationType ct)
        {
            var steel = mt == StructuralMaterialType.Steel;
            Tabs = new ObservableCollectionEx<NameIRuleParameterProviderExtended>
            {
                new NameIRuleParameterProviderExtended("CommonSettings"),
                new NameIRuleParameterProviderExtended("WallFraming", Row("TopStud", "Top Plate", StudType.TopStud),
                    Row("Bottom_Plate_Cut", "Bottom Plate (cut)", StudType.BottomStud), Row("Bottom_Plate__Not_Cut", "Bottom Plate", StudType.BottomStud),
                    Row("VerticalStud", "Stud", StudType.VerticalStud), Row("CustomDisplayName", "My Studs", StudType.VerticalStud)),
                new NameIRuleParameterProviderExtended("WindowFraming", Row("HeaderStud", "Header", StudType.HeaderStud), Row("KingStud", "King Stud", StudType.KingStud),
                    Row("SillStud", "Sill", StudType.SillStud), Row("TrimmerStud", "Trimmer", StudType.TrimmerStud),
                    Row("TopCrippleStud", "Top Cripple", StudType.TopCrippleStud), Row("BottomCripleStud", "Bottom Cripple", StudType.BottomCripleStud)),
                new NameIRuleParameterProviderExtended("DoorFraming", Row("HeaderStud", "Header", StudType.HeaderStud), Row("KingStud", "King Stud", StudType.KingStud),
                    Row("SillStud", "Sill", StudType.SillStud), Row("TrimmerStud", "Trimmer", StudType.TrimmerStud)),
                new NameIRuleParameterProviderExtended("OpeningFraming", Row("HeaderStud", "Header", StudType.HeaderStud), Row("CustomHeaderSill", "Header Sill", StudType.SillStud),
                    new DoubleTabOpeningRuleParameterProviderBase("JoinedOpening", "Joined Opening", StudType.INVALID,
                        new RuleParameterExtended("Trimmers", new ObservableCollectionEx<IRuleParameterExtendedProvider>
                        {
                            Row("JoinedOpeningBottomTrimmer", "Bottom Trimmer", StudType.BottomTrimmerStud),
                            Row("JoinedTrimmerCustomType", "Top Trimmer", StudType.TopTrimmerStud),
                        }))),
                new NameIRuleParameterProviderExtended("LConnection"), new NameIRuleParameterProviderExtended("TConnection"),
                new NameIRuleParameterProviderExtended("FConnection"), new NameIRuleParameterProviderExtended("VConnection"),
                new NameIRuleParameterProviderExtended("Ridge", Row("RidgeStud", "Ridge Stud", StudType.RidgeStud)),
                new NameIRuleParameterProviderExtended(steel ? "Bridging" : "Nogging", new NoggingInfoVM("Nogging", "Nogging", 0), new NoggingInfoVM("Nogging", "Nogging", 1)),
                new NameIRuleParameterProviderExtended(steel ? "Bridging2" : "Nogging2", new NoggingBlockVm("Nogging2", "Nogging Block", 0), new NoggingBlockVm("Nogging2", "Nogging Block", 1)),
                new NameIRuleParameterProviderExtended("VerticalNogging", Row("VerticalNogging", "Vertical Nogging", StudType.NoggingStud)),
                new NameIRuleParameterProviderExtended("CutOpenings"), new NameIRuleParameterProviderExtended("Brace"),
                new NameIRuleParameterProviderExtended("HorAdditionalElements"), new NameIRuleParameterProviderExtended("VerAdditionalElements"),
                new NameIRuleParameterProviderExtended("VerHoleElements"), new NameIRuleParameterProviderExtended("DetailsOnHorElements"),
                new NameIRuleParameterProviderExtended("DetailsOnStud"),
            };
            Preset = GetPreset(ft, mt, ct);
            Preset.SetTo(Tabs);
            Preset.SetTabNames(Tabs, mt);
            foreach (var tab in Tabs)
                foreach (var row in tab.RuleParamProvider)
                    row.PreviewImage = Preset.GetPreviewImage(row.StudsType == StudType.BottomStud ? row.TAG : tab.TAG, row.StudsType);
        }

        public string Title { get; } = FramingLocalizationUtils.GetString("globalCaptionFramingConfiguration", "Framing Configuration");

        public ObservableCollectionEx<NameIRuleParameterProviderExtended> Tabs { get; }

        public TreeNodesInfoVM Preset { get; }

        /// <summary>The preset of the construction system: wood presets go by host and material, the others by host.</summary>
        public static TreeNodesInfoVM GetPreset(FrameHostType ft, StructuralMaterialType mt, ConfigurationType ct)
        {
            switch (ct)
            {
                case ConfigurationType.WoodLog: return TreeNodesInfoVM.GetLogInfo(ft);
                case ConfigurationType.Siding: return TreeNodesInfoVM.GetSidingInfo(ft);
                case ConfigurationType.VerticalSiding: return TreeNodesInfoVM.GetVerticalSidingInfo(ft);
                case ConfigurationType.Batting: return TreeNodesInfoVM.GetBattenInfo(ft);
                default: return new TreeNodesInfoVM(ft, mt) { Ct = ConfigurationType.Wood };
            }
        }

        public NameIRuleParameterProviderExtended this[string tag] => Tabs.FirstOrDefault(t => t.TAG == tag);

        private static RuleParameterProviderExtended Row(string tag, string groupName, StudType studType) => new RuleParameterProviderExtended(tag, groupName, studType);
    }
}
