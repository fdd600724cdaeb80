/*
 * Implements ICutsPrecollector without reading any geometry: CollectPossibleCuts ignores its
 * arguments and returns Cuts, which starts empty unless a caller sets or fills it.
 */
using System.Collections.Generic;
using JalvoFen.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using JalvoFen.GeometryAnalyzer.Models;

namespace JalvoFen.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts
{
    public class CutsPrecollectorEmpty : ICutsPrecollector
    {
        public List<CutInfo> Cuts { get; set; } = new List<CutInfo>();
        public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur)
        {
            // The same list instance is returned on every call, so any caller changing the result
            // also changes Cuts.
            return Cuts;
        }
    }
}
