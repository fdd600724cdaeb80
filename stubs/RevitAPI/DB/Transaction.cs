// Stand-in for Revit's transactions: Transaction and SubTransaction really commit or roll back the
// changes journalled by the document. On commit the failures posted meanwhile go to the failures
// preprocessor of the transaction; an error left unresolved rolls the transaction back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public class Transaction : IDisposable, Document.ITransactionScope
    {
        private readonly Document _document;
        private FailureHandlingOptions _options = new FailureHandlingOptions();
        private readonly List<FailureMessage> _failures = new List<FailureMessage>();
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        private int _mark;

        public Transaction(Document document) { _document = document; }
        public Transaction(Document document, string name) : this(document) { Name = name; }

        public string Name { get; set; }
        int Document.ITransactionScope.Mark => _mark;
        void Document.ITransactionScope.PostFailure(FailureMessage message) => _failures.Add(message);

        public TransactionStatus Start(string name) { Name = name; return Start(); }

        public TransactionStatus Start()
        {
            if (string.IsNullOrEmpty(Name)) throw new Exceptions.InvalidOperationException("A transaction needs a name.");
            if (_status == TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has already been started.");
            _document.Open(this);
            _mark = _document.JournalCount;
            _failures.Clear();
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus GetStatus() => _status;
        public FailureHandlingOptions GetFailureHandlingOptions() => _options;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) => _options = options;

        public TransactionStatus Commit()
        {
            EnsureStarted();
            var accessor = new FailuresAccessor(Name, _failures);
            var preprocessor = _options.FailuresPreprocessor;
            // A preprocessor that resolves failures asks for another round, as Revit does; ten rounds at most.
            for (var round = 0; preprocessor != null && _failures.Count > 0; round++)
            {
                var result = round < 10 ? preprocessor.PreprocessFailures(accessor) : FailureProcessingResult.ProceedWithRollBack;
                if (result == FailureProcessingResult.ProceedWithRollBack) return RollBack();
                if (result == FailureProcessingResult.Continue) break;
            }
            if (_failures.Any(f => f.Severity != FailureSeverity.Warning)) return RollBack();
            _document.Close(this, false);
            return _status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            EnsureStarted();
            _document.Close(this, true);
            return _status = TransactionStatus.RolledBack;
        }

        private void EnsureStarted()
        {
            if (_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
        }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started) RollBack();
        }
    }

    public class SubTransaction : IDisposable, Document.ITransactionScope
    {
        private readonly Document _document;
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        private int _mark;

        public SubTransaction(Document document) { _document = document; }

        int Document.ITransactionScope.Mark => _mark;
        void Document.ITransactionScope.PostFailure(FailureMessage message) { }

        public TransactionStatus Start()
        {
            _document.Open(this);
            _mark = _document.JournalCount;
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus GetStatus() => _status;

        public TransactionStatus Commit()
        {
            _document.Close(this, false);
            return _status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            _document.Close(this, true);
            return _status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started) RollBack();
        }
    }

    public class FailureHandlingOptions
    {
        internal IFailuresPreprocessor FailuresPreprocessor { get; private set; }
        internal bool ClearAfterRollback { get; private set; }

        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor)
        {
            FailuresPreprocessor = preprocessor;
            return this;
        }

        public FailureHandlingOptions SetClearAfterRollback(bool clear)
        {
            ClearAfterRollback = clear;
            return this;
        }
    }
}
