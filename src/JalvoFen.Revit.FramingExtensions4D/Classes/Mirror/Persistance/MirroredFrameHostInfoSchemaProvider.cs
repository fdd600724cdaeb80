using System;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.ElementUtils.PersistanceUtils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mirror.Persistance
{
    public class MirroredFrameHostInfoSchemaProvider : IProvider<GeneralElementSchema<MirroredFrameHostInfo>>
    {
        public GeneralElementSchema<MirroredFrameHostInfo> Provide()
        {
            return new GeneralElementSchema<MirroredFrameHostInfo>(new Guid("5E0C7B4A-2D61-4F0B-9A3E-8C1D6F2B7A95"),
                                                                   "Tools4Revit_Framing_Mirrored_Frame_Host_Schema",
                                                                   "Entity for the host a framed host was mirrored from",
                                                                   "MirroredFrameHostInfo");
        }
    }
}
