/*
 * Groups two TypeSettingsVM objects, one per element direction, each holding five
 * RuleParameterExtended properties with no logic of its own.
 */
using JalvoFen.Revit.FramingExtensions4D.Forms.RP;
namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel {
    public class VerticalAndHorizontalTypesVM {
        #region public properties
        /// <summary>
        /// Neither property has an initializer, so both stay null until a caller assigns them.
        /// </summary>
        public TypeSettingsVM VerticalElementsSettings { get; set; }
        public TypeSettingsVM HorizontalElementsSettings { get; set; }
        #endregion
    }
    public class TypeSettingsVM {

        #region public props
        public RuleParameterExtended SelectedType { get; set; }
        public RuleParameterExtended Width { get; set; }
        public RuleParameterExtended Depth { get; set; }
        public RuleParameterExtended DepthByLayer { get; set; }
        public RuleParameterExtended UseForAll { get; set; }
        #endregion
    }
}
