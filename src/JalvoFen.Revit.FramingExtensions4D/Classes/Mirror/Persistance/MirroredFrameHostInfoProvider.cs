/*
 * Reads and writes MirroredFrameHostInfo on a Revit element through the schema from
 * MirroredFrameHostInfoSchemaProvider, with reads coming from the base class Provide.
 */
using JalvoFen.Common.Persistance.ExtendedData;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.ElementUtils.PersistanceUtils;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mirror.Persistance
{
    public class MirroredFrameHostInfoProvider : InfoFromExtendedDataSchemaProvider<MirroredFrameHostInfo>,
                                                 IValueSetter<Element, MirroredFrameHostInfo>
    {
        public MirroredFrameHostInfoProvider() : base(new MirroredFrameHostInfoSchemaProvider()) { }

        public bool SetValue(Element element, MirroredFrameHostInfo info)
        {
            // Saves the given info directly, without reading what is stored first, so it replaces
            // rather than merges; when no schema provider is set, nothing is saved.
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
