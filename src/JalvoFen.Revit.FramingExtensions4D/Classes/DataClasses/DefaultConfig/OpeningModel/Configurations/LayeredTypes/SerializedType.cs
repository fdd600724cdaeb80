using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes
{
    /// <summary>A framing family type as the layered-type configurations store it.</summary>
    public class SerializedType : CommonTypeInfoBase
    {
    }
}
