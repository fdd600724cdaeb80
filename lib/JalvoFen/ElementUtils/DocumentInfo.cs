using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    /// <summary>A model the host document shows: the host itself (no link) or a loaded link and its instance.</summary>
    public class DocumentInfo
    {
        public DocumentInfo(Document document, RevitLinkInstance linkInstance)
        {
            Document = document;
            LinkInstance = linkInstance;
        }

        public Document Document { get; }
        public RevitLinkInstance LinkInstance { get; }

        /// <summary>The host's link instances whose loaded model is one of the given documents.</summary>
        public static List<DocumentInfo> GetLinkedDocumentsInformation(Document host, List<Document> linkedDocuments) =>
            DocumentUtils.GetLinkedDocumentsInstances(host).Cast<RevitLinkInstance>()
                .Where(i => i.GetLinkDocument() != null && linkedDocuments.Contains(i.GetLinkDocument()))
                .Select(i => new DocumentInfo(i.GetLinkDocument(), i)).ToList();

        /// <summary>The host and, unless hostOnly, its loaded links.</summary>
        public static List<DocumentInfo> GetAllDocumentsInformation(Document host, bool hostOnly)
        {
            var all = new List<DocumentInfo> { new DocumentInfo(host, null) };
            if (!hostOnly) all.AddRange(GetLinkedDocumentsInformation(host, DocumentUtils.GetLinkedDocuments(host)));
            return all;
        }
    }
}
