using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.RAS.GlobalParameters
{
    /// <summary>
    /// Fixed names of the room and space workflows: the words data files of rooms and spaces are named
    /// by, the shared parameter file of the parameters they create, and the parameters they read, each
    /// under the column name the mapping gives it.
    /// </summary>
    public static class RoomSpaceGlobalParameters
    {
        public static string wordRooms = "Rooms";
        public static string wordSpaces = "Spaces";
        public static string parameterName_HVACId = "HVAC Id";

        public static string tools4RevitSharedFile => ApplicationData.GetFilePath("RoomSpaceSharedParameters.txt");

        public static string SupplyAirPerArea_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Supply Air per Area");
        public static string SupplyAirChangesPerHour_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Supply Air Changes per Hour");
        public static string SupplyAirPerPerson_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Supply Air per Person");
        public static string ExhaustAirPerArea_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Exhaust Air per Area");
        public static string ExhaustAirChangesPerHour_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Exhaust Air Changes per Hour");
        public static string ExhaustAirPerPerson_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Exhaust Air per Person");
        public static string ExhaustAirPerFixtureUnit_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Exhaust Air per Fixture Unit");
        public static string ExhaustAirPerSpace_ParameterName(ParametersMappingData mapping) => ColumnName(mapping, "Exhaust Air per Space");

        private static string ColumnName(ParametersMappingData mapping, string parameterName) =>
            mapping?.GetParameterMapedDataByToolTipName(parameterName)?.Name ?? parameterName;
    }
}
