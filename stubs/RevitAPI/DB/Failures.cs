// Stand-in for Revit's failure API: failures posted in a transaction are handed to its preprocessor on
// commit through a FailuresAccessor. Resolving with DeleteElements removes the failure; any other
// resolution is only recorded as attempted, and the failure stays for the next round.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum FailureProcessingResult { Continue, ProceedWithRollBack, ProceedWithCommit }

    public enum FailureSeverity { Warning, Error }

    public enum FailureResolutionType { DeleteElements, FixElements }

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
        public FailureMessage(FailureDefinitionId id, FailureSeverity severity = FailureSeverity.Warning)
        {
            FailureDefinitionId = id;
            Severity = severity;
        }

        public FailureDefinitionId FailureDefinitionId { get; }
        public FailureSeverity Severity { get; }
        internal List<FailureResolutionType> AttemptedResolutions { get; } = new List<FailureResolutionType>();
    }

    public class FailureMessageAccessor
    {
        internal FailureMessageAccessor(FailureMessage message) { Message = message; }
        internal FailureMessage Message { get; }
        public FailureResolutionType CurrentResolutionType { get; private set; } = FailureResolutionType.DeleteElements;

        public FailureDefinitionId GetFailureDefinitionId() => Message.FailureDefinitionId;
        public FailureSeverity GetSeverity() => Message.Severity;
        public void SetCurrentResolutionType(FailureResolutionType type) => CurrentResolutionType = type;
    }

    public class FailuresAccessor
    {
        private readonly string _transactionName;
        private readonly List<FailureMessage> _failures;

        internal FailuresAccessor(string transactionName, List<FailureMessage> failures)
        {
            _transactionName = transactionName;
            _failures = failures;
        }

        public string GetTransactionName() => _transactionName;
        public IList<FailureMessageAccessor> GetFailureMessages() => _failures.Select(f => new FailureMessageAccessor(f)).ToList();
        public IList<FailureResolutionType> GetAttemptedResolutionTypes(FailureMessageAccessor failure) => failure.Message.AttemptedResolutions.ToList();

        public void DeleteWarning(FailureMessageAccessor failure)
        {
            if (failure.GetSeverity() == FailureSeverity.Warning) _failures.Remove(failure.Message);
        }

        public void ResolveFailure(FailureMessageAccessor failure)
        {
            var message = failure.Message;
            message.AttemptedResolutions.Add(failure.CurrentResolutionType);
            if (failure.CurrentResolutionType == FailureResolutionType.DeleteElements) _failures.Remove(message);
        }
    }
}
