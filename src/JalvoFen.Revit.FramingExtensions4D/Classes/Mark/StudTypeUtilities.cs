using System.Text.RegularExpressions;
using Autodesk.Revit.DB.Structure;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mark
{
    public static class StudTypeUtilities
    {
        /// <summary>
        /// The caption of a stud type: a nogging is a bridging in steel, and a siding, vertical siding or batten
        /// in those configurations; the cut bottom plate is told apart by its row's tag; else the stud type's own caption.
        /// </summary>
        public static string GetEnumName(StudType st, ConfigurationType ct, StructuralMaterialType mt, string tabTag)
        {
            var name = st.ToString();
            if (st == StudType.NoggingStud && mt == StructuralMaterialType.Steel) name = "Bridging";
            else if (st == StudType.NoggingStud && (ct == ConfigurationType.Siding || ct == ConfigurationType.VerticalSiding || ct == ConfigurationType.Batting)) name = ct.ToString();
            else if (st == StudType.BottomStud && tabTag == "Bottom_Plate_Cut") name = "BottomPlateCut";
            return FramingLocalizationUtils.GetString("enumStudType" + name, Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " "));
        }
    }
}
