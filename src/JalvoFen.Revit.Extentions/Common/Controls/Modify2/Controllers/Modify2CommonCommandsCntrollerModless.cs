using Autodesk.Revit.DB;

namespace JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// A controller whose commands run in one transaction each: their own transaction when the browser
    /// is modeless (isModlessForm), else a sub-transaction of the command that shows the browser.
    /// </summary>
    public class Modify2CommonCommandsCntrollerModless : Modify2CommonCommandsCntroller
    {
        public bool isModlessForm;
        private Transaction _transaction;
        private SubTransaction _subTransaction;

        public void StartTransactionForModeless(string name)
        {
            var document = _elementBrowser.uiApp.ActiveUIDocument.Document;
            if (isModlessForm)
            {
                _transaction = new Transaction(document, name);
                _transaction.Start();
            }
            else
            {
                _subTransaction = new SubTransaction(document);
                _subTransaction.Start();
            }
        }

        /// <summary>Commits the command's changes, or rolls them back when it failed.</summary>
        public void CommitModelessTransaction(bool failed)
        {
            if (_transaction != null)
            {
                if (failed) _transaction.RollBack(); else _transaction.Commit();
            }
            if (_subTransaction != null)
            {
                if (failed) _subTransaction.RollBack(); else _subTransaction.Commit();
            }
            _transaction = null;
            _subTransaction = null;
        }

        /// <summary>The classification menus of other browsers; the floor browsers go without them.</summary>
        public bool createClassificationMenu, createClassificationMenuCuneco;
    }
}
