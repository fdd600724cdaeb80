using Autodesk.Revit.DB;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.ElementUtils.PersistanceUtils;

namespace JalvoFen.Common.Persistance.ExtendedData
{
    /// <summary>Reads the T that an element keeps in the extensible storage of the schema given.</summary>
    public class InfoFromExtendedDataSchemaProvider<T> : IValueProvider<Element, T> where T : class
    {
        public InfoFromExtendedDataSchemaProvider(IProvider<GeneralElementSchema<T>> persistanceSchemaProvider)
        {
            PersistanceSchemaProvider = persistanceSchemaProvider;
        }

        protected IProvider<GeneralElementSchema<T>> PersistanceSchemaProvider { get; }

        public T Provide(Element element) => PersistanceSchemaProvider?.Provide().GetInfo(element);
    }
}
