using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Forms.RP;
using JalvoFen.Wpf.Extensions.ObservableCollections;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings
{
    /// <summary>An opening rule row on two pages; some of its settings hold further rule rows.</summary>
    public class DoubleTabOpeningRuleParameterProviderBase : RuleParameterProviderExtended
    {
        public DoubleTabOpeningRuleParameterProviderBase(string tag, string groupName, StudType studsType, params RuleParameterExtended[] ruleParameters)
            : base(tag, groupName, studsType)
        {
            RuleParameters = new ObservableCollectionEx<RuleParameterExtended>(ruleParameters);
        }

        public ObservableCollectionEx<RuleParameterExtended> RuleParameters { get; }
    }
}
