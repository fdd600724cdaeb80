// Stand-in for Revit's failure API: failures posted in a transaction are handed to its preprocessor on
// commit through a FailuresAccessor. Resolving with DeleteElements deletes the failing elements; any
// other resolution is only recorded as attempted, and the failure stays for the next round.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum FailureProcessingResult { Continue, ProceedWithRollBack, ProceedWithCommit, WaitForUserInput }

    public enum FailureSeverity { None, Warning, Error, DocumentCorruption }

    public enum FailureResolutionType { Default, DeleteElements, DetachElements, FixElements, UnlockConstraints, SkipElements }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class GuidEnum
    {
        public GuidEnum(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public override bool Equals(object obj) => obj is GuidEnum other && other.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
        public static bool operator ==(GuidEnum a, GuidEnum b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        public static bool operator !=(GuidEnum a, GuidEnum b) => !(a == b);
    }

    public class FailureDefinitionId : GuidEnum
    {
        public FailureDefinitionId(Guid guid) : base(guid) { }
    }

    public static class BuiltInFailures
    {
        public static class FamilyFailures
        {
            public static FailureDefinitionId CannotMakeTypeCB { get; } = new FailureDefinitionId(new Guid("4f0bba25-e17f-480a-a763-d97d184be18a"));
        }
    }

    public class FailureMessage
    {
        public FailureMessage(FailureDefinitionId id, FailureSeverity severity = FailureSeverity.Warning, string description = "")
        {
            FailureDefinitionId = id;
            Severity = severity;
            Description = description;
        }

        public FailureDefinitionId FailureDefinitionId { get; }
        public FailureSeverity Severity { get; }
        public string Description { get; }
        internal ICollection<ElementId> FailingElementIds { get; private set; } = new List<ElementId>();
        internal List<FailureResolutionType> AttemptedResolutions { get; } = new List<FailureResolutionType>();

        public FailureMessage SetFailingElements(ICollection<ElementId> ids)
        {
            FailingElementIds = ids;
            return this;
        }
    }

    public class FailureMessageAccessor
    {
        internal FailureMessageAccessor(FailureMessage message) { Message = message; }
        internal FailureMessage Message { get; }
        public FailureResolutionType CurrentResolutionType { get; private set; } = FailureResolutionType.DeleteElements;

        public FailureDefinitionId GetFailureDefinitionId() => Message.FailureDefinitionId;
        public FailureSeverity GetSeverity() => Message.Severity;
        public string GetDescriptionText() => Message.Description;
        public ICollection<ElementId> GetFailingElementIds() => Message.FailingElementIds;
        public FailureResolutionType GetCurrentResolutionType() => CurrentResolutionType;
        public void SetCurrentResolutionType(FailureResolutionType type) => CurrentResolutionType = type;
    }

    public class FailuresAccessor
    {
        private readonly Document _document;
        private readonly string _transactionName;
        private readonly List<FailureMessage> _failures;

        internal FailuresAccessor(Document document, string transactionName, List<FailureMessage> failures)
        {
            _document = document;
            _transactionName = transactionName;
            _failures = failures;
        }

        public Document GetDocument() => _document;
        public string GetTransactionName() => _transactionName;
        public IList<FailureMessageAccessor> GetFailureMessages() => _failures.Select(f => new FailureMessageAccessor(f)).ToList();
        public IList<FailureResolutionType> GetAttemptedResolutionTypes(FailureMessageAccessor failure) => failure.Message.AttemptedResolutions.ToList();
        public FailureSeverity GetSeverity() => _failures.Select(f => f.Severity).DefaultIfEmpty(FailureSeverity.None).Max();

        public void DeleteWarning(FailureMessageAccessor failure)
        {
            if (failure.GetSeverity() == FailureSeverity.Warning) _failures.Remove(failure.Message);
        }

        public void DeleteAllWarnings() => _failures.RemoveAll(f => f.Severity == FailureSeverity.Warning);

        public void ResolveFailure(FailureMessageAccessor failure)
        {
            var message = failure.Message;
            message.AttemptedResolutions.Add(failure.CurrentResolutionType);
            if (failure.CurrentResolutionType != FailureResolutionType.DeleteElements) return;
            _document.Delete(message.FailingElementIds.Where(id => _document.GetElement(id) != null).ToList());
            _failures.Remove(message);
        }
    }
}
