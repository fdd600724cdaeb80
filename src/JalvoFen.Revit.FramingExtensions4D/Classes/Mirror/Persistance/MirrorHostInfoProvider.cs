/*
 * Reads and writes MirrorHostInfo records on a Revit element through the extended-data schema from
 * MirrorHostInfoSchemaProvider, with reads coming from the base class Provide. Writes merge into
 * what is already stored, and clearing deletes this schema's data from the element.
 */
using JalvoFen.Common.Persistance.ExtendedData;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.ElementUtils.PersistanceUtils;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mirror.Persistance
{
    public class MirrorHostInfoProvider : InfoFromExtendedDataSchemaProvider<MirrorHostInfo>,
                                          IValueSetter<Element, MirrorHostInfo>
    {
        public MirrorHostInfoProvider() : base(new MirrorHostInfoSchemaProvider()) { }

        public bool SetValue(Element element, MirrorHostInfo info)
        {
            //* get existing data
            MirrorHostInfo currentData = Provide(element);

            //* combine current with new data
            if (currentData != null)
            {
                // The stored record takes in the new one and is saved in place of the argument, so
                // earlier entries are kept; when nothing is stored, the argument is saved as is.
                currentData.Add(info);
                info = currentData;
            }

            //* save data
            PersistanceSchemaProvider
               ?.Provide()
               .SaveInfo(element, info);

            return true;
        }

        public bool ClearPersistedData(Element element)
        {
            PersistanceSchemaProvider
               ?.Provide()
               .DeleteAllFrom(element);

            return true;
        }
    }
}
