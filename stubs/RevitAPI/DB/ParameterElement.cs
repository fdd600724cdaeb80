// Stand-in for Revit's Autodesk.Revit.DB.ParameterElement and SharedParameterElement: the parameters
// that a document holds, each with the definition of its values.
namespace Autodesk.Revit.DB
{
    public class ParameterElement : Element
    {
        /// <summary>Stand-in only: the spec of the parameter's values, by its type id, as the host or a test gives it.</summary>
        internal string DataTypeId { get; set; } = "";

        public InternalDefinition GetDefinition() => new InternalDefinition(Name) { DataType = new ForgeTypeId(DataTypeId) };
    }

    public class SharedParameterElement : ParameterElement { }
}
