/*
 * Holds the identity of a framing configuration (name, guid, configuration type and structural
 * material) and a display label that falls back to the name. The parameterless constructor serves
 * XML serialization, which writes Name, Guid, Ct and StrMaterialType but not DisplayName. GetNone
 * builds the placeholder entry for "no configuration".
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB.Structure;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class FrameConfigurationBase
    {
        private string _name;
        private string _displayName;
        private string _guid;
        private ConfigurationType _ct;

        public ConfigurationType Ct
        {
            get => _ct;
            set => _ct = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// Wood unless the constructor sets another material. As a public field it is serialized
        /// with the other values.
        /// </summary>
        public StructuralMaterialType StrMaterialType = StructuralMaterialType.Wood;

        [System.Xml.Serialization.XmlIgnore]
        public string DisplayName
        {
            // An empty or whitespace-only label counts as unset, so a label of " " shows Name
            // instead.
            get => string.IsNullOrWhiteSpace(_displayName) ? Name : _displayName;
            set => _displayName = value;
        }

        public string Guid
        {
            get => _guid;
            set => _guid = value;
        }

        public FrameConfigurationBase()
        {
        }

        public FrameConfigurationBase(string name, string guid, ConfigurationType configurationType, int structuralMaterialType,
            string displayName = null)
        {
            _name = name;
            _guid = guid;

            Ct = configurationType;
            try
            {
                // The int is cast straight to the enum, so the caller passes the numeric value of
                // a StructuralMaterialType member.
                StrMaterialType = (StructuralMaterialType)structuralMaterialType;
            }
            catch
            {
                // ignored
            }
            _displayName = displayName;
        }

        public static FrameConfigurationBase GetNone()
        {
            // The placeholder uses guid "-1", type NONE, material Undefined and the NONE enum
            // description as its name, so its DisplayName is that description too.
            return new FrameConfigurationBase(GetNoneString(), "-1", ConfigurationType.NONE, (int)StructuralMaterialType.Undefined);
        }
        public static string GetNoneString()
        {
            return EnumHellper.GetDescription(ConfigurationType.NONE);
        }
    }
}
