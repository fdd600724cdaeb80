using JalvoFen.BimCore.Enums;
using JalvoFen.BimCore.Models.Parameters;
using JalvoFen.ElementExtentions;
using JalvoFen.Revit.Extentions.Utilities;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;

public static class AdditionalCalculatedParamInfoUtils
{
	/// <summary>
	/// Each entry is identified only by these texts. The constructors and the Is checks read the
	/// same field, so the three values must stay distinct or one check would match two entries.
	/// </summary>
	public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
	public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";
	public static string CalculatedSortMarkParamGuid = "954C61B0-1066-4FE2-89EE-4832D32C8857";

	/// <summary>
	/// Construct "By Config Parameter Info" entry
	/// </summary>
	public  static ParamInfo ConstructByConfigurationParamInfo() {
		return new ParamInfo(ByConfigParamGuid,
			TranslationUtilities.GetText("globalCaptionParameterByConfiguration", "<Select Predefined Configuration with Parameter>"));
	}

	/// <summary>
	/// Construct "Create New Shared Parameter" entry
	/// </summary>
	public static ParamInfo ConstructCreateSharedParamParamInfo()
	{
		return new ParamInfo(CreateSharedParamGuid, TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"));
	}

	/// <summary>
	/// Construct "Create New Shared Parameter" entry
	/// </summary>
	public static ParameterInfo ConstructCreateSharedParamParameterInfo()
	{
		// This uses the same Uid as the ParamInfo entry, so IsCreateSharedParamGuid recognises
		// both list kinds.
		return new ParameterInfo(TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"), 
			StorageType.None) {
			Virtual = true,
			Uid = CreateSharedParamGuid
		};
	}

	/// <summary>
	/// Construct "Sort Mark Number" Parameter entry
	/// </summary>
	public static ParamInfo ConstructSortMarkNumberParameterData()
	{
		return new ParamInfo() {
			Uid = CalculatedSortMarkParamGuid,
			Name = TranslationUtilities.GetText("globalCaptionSortMarkNumber", "Sort Mark Number"),
			Source = ParameterSource.Project,
			ParamStorageType = StorageType.Integer,
			IsReadOnly = true
		};
	}

	/// <summary>
	/// Check if parameter data corresponds to "By Config Parameter Info" entry
	/// </summary>
	public static bool IsByConfigParam(this string uid)
	{
		// The comparison is ordinal and case-sensitive, so a lower-case copy of the identifier
		// does not match. A null uid returns false rather than throwing.
		return uid == ByConfigParamGuid;
	}

	/// <summary>
	/// Check if parameter data corresponds to "Create New Shared Parameter" entry
	/// </summary>
	public static bool IsCreateSharedParamGuid(this string uid)
	{
		return uid == CreateSharedParamGuid;
	}

	/// <summary>
	/// Check if parameter is "Sort Mark Number"
	/// </summary>
	public static bool IsCalculatedSortMarkParamGuid(this string uid)
	{
		return uid == CalculatedSortMarkParamGuid;
	}
}
