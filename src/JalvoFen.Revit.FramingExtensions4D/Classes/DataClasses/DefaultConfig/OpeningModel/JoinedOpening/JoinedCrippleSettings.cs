using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;
using JalvoFen.Utilities;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening
{
    //<summary>
    //Class indicates all top cripple settings which are physically applied to the model
    //<summary>
    public class JoinedCrippleSettings : TopCrippleSettings
    {
        public double StartOffset { get; set; }
        public bool TopCripplesPlacingByVirtualHeader { get; set; }

        /// <summary>
        /// Leaves every setting at its type default.
        /// </summary>
        public JoinedCrippleSettings()
        {
            
        }

        /// <summary>
        /// Only members declared on TopCrippleSettings are copied, so StartOffset and
        /// TopCripplesPlacingByVirtualHeader keep their defaults (0 and false) and must be set
        /// afterwards.
        /// </summary>
        public JoinedCrippleSettings(TopCrippleSettings settings)
        {
            //Copy all values from the parent to the derived class.
            ReflectionUtils.CopyBaseClassValuesToDerivedClass<TopCrippleSettings, JoinedCrippleSettings>(settings, this);
        }

    }
}
