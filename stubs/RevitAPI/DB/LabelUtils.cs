// Stand-in for Revit's Autodesk.Revit.DB.LabelUtils: the user-visible names of built-in values.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static class LabelUtils
    {
        public static string GetLabelFor(BuiltInCategory category) => new Category(category).Name;

        private static readonly Dictionary<BuiltInParameter, string> Labels = new Dictionary<BuiltInParameter, string>
        {
            [BuiltInParameter.ROOM_NUMBER] = "Number",
            [BuiltInParameter.ROOM_NAME] = "Name",
            [BuiltInParameter.ROOM_AREA] = "Area",
            [BuiltInParameter.ROOM_VOLUME] = "Volume",
            [BuiltInParameter.ROOM_NUMBER_OF_PEOPLE_PARAM] = "Number of People",
            [BuiltInParameter.ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM] = "Specified Supply Airflow",
            [BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM] = "Specified Exhaust Airflow",
            [BuiltInParameter.ROOM_DEPARTMENT] = "Department",
            [BuiltInParameter.ROOM_FINISH_CEILING] = "Ceiling Finish",
            [BuiltInParameter.ROOM_FINISH_WALL] = "Wall Finish",
            [BuiltInParameter.ROOM_FINISH_FLOOR] = "Floor Finish",
            [BuiltInParameter.SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM] = "Family and Type",
            [BuiltInParameter.ID_PARAM] = "ID",
        };

        /// <summary>The label; for a parameter the stand-in has no label of, its enum name or number.</summary>
        public static string GetLabelFor(BuiltInParameter parameter) =>
            Labels.TryGetValue(parameter, out var label) ? label : parameter.ToString();
    }
}
