using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Revit.SmartFloors.Functions;

namespace JalvoFen.Revit.SmartFloors.ExternalCommands
{
    public class ExternalCommandUpdate
    {
        /// <summary>
        /// Adds to floorsInformation, for each smart floor, whether its base and end supports still exist
        /// and whether their location lines moved since the group was laid out.
        /// </summary>
        public static void ExtractFloorsWithDifferentSupports(Document doc, Autodesk.Revit.Creation.Application appCreation,
            List<SmartFloor> smartFloors, List<SmartFloorUpdateInformation> floorsInformation)
        {
            foreach (var smartFloor in smartFloors)
            {
                var original = smartFloor.originalSupports;
                var baseSupport = doc.GetElement(new ElementId(original.originalBaseSupportId));
                var endSupport = doc.GetElement(new ElementId(original.originalEndSupportId));
                floorsInformation.Add(new SmartFloorUpdateInformation
                {
                    smartFloor = smartFloor,
                    baseExists = baseSupport != null,
                    baseChanged = Moved(baseSupport, original.originalBaseSupportX1, original.originalBaseSupportY1, original.originalBaseSupportZ1,
                        original.originalBaseSupportX2, original.originalBaseSupportY2, original.originalBaseSupportZ2),
                    endExists = endSupport != null,
                    endChanged = Moved(endSupport, original.originalEndSupportX1, original.originalEndSupportY1, original.originalEndSupportZ1,
                        original.originalEndSupportX2, original.originalEndSupportY2, original.originalEndSupportZ2),
                });
            }
        }

        private static bool Moved(Element support, double x1, double y1, double z1, double x2, double y2, double z2)
        {
            Line line = null;
            LayoutDistributionCalculations.GetLocationLineForSupport(support, ref line);
            return line != null && (line.GetEndPoint(0).DistanceTo(new XYZ(x1, y1, z1)) > 0.001 || line.GetEndPoint(1).DistanceTo(new XYZ(x2, y2, z2)) > 0.001);
        }
    }
}
