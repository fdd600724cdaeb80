/*
 * Adds a wall thickness to a framing configuration. ThicknessApi is not serialized, so after XML
 * loading it keeps its default of -1 until code sets it.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class FrameConfigurationBaseSmartWalls : FrameConfigurationBase
    {
        [System.Xml.Serialization.XmlIgnore]
        public double ThicknessApi = -1;

        public FrameConfigurationBaseSmartWalls()
        {
        }

        public FrameConfigurationBaseSmartWalls(string name, string guid, ConfigurationType configurationType, int structuralMaterialType,
            double thicknessApi) : base(name, guid, configurationType, structuralMaterialType)
        {
            ThicknessApi = thicknessApi;
        }
    }
}
