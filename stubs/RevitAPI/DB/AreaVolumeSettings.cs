// Stand-in for Revit's Autodesk.Revit.DB.AreaVolumeSettings: where a document bounds its rooms and spaces,
// kept for each document (new ones at the wall finish, where the stand-in's rooms are bounded).
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Autodesk.Revit.DB
{
    public enum SpatialElementType { Room = 0, Space = 1 }

    public enum SpatialElementBoundaryLocation { Finish = 0, Center = 1, CoreBoundary = 2, CoreCenter = 3 }

    public class AreaVolumeSettings
    {
        private static readonly ConditionalWeakTable<Document, AreaVolumeSettings> Settings = new ConditionalWeakTable<Document, AreaVolumeSettings>();
        private readonly Dictionary<SpatialElementType, SpatialElementBoundaryLocation> _locations = new Dictionary<SpatialElementType, SpatialElementBoundaryLocation>();

        private Document _document;

        public static AreaVolumeSettings GetAreaVolumeSettings(Document document) => Settings.GetValue(document, d => new AreaVolumeSettings { _document = d });

        public SpatialElementBoundaryLocation GetSpatialElementBoundaryLocation(SpatialElementType type) =>
            _locations.TryGetValue(type, out var location) ? location : SpatialElementBoundaryLocation.Finish;

        public void SetSpatialElementBoundaryLocation(SpatialElementBoundaryLocation location, SpatialElementType type)
        {
            var old = GetSpatialElementBoundaryLocation(type);
            _document.RecordChange(() => _locations[type] = old);
            _locations[type] = location;
        }
    }
}
