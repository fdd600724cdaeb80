/*
 * Defines the extensible storage schema used for mirror host data.
 */
using System;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.ElementUtils.PersistanceUtils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mirror.Persistance
{
    public class MirrorHostInfoSchemaProvider : IProvider<GeneralElementSchema<MirrorHostInfo>>
    {
        public GeneralElementSchema<MirrorHostInfo> Provide()
        {
            // Each call builds a new schema object with the same fixed GUID, name and field name,
            // so every caller reads and writes the same stored schema.
            return new GeneralElementSchema<MirrorHostInfo>(new Guid("CBA75DE8-3E05-442D-BF5F-7A9F361FA6F1"),
                                                            "Tools4Revit_Framing_Mirror_Host_Schema",
                                                            "Entity for mirrored frame host tracking",
                                                            "MirrorInfo");
        }
    }
}
