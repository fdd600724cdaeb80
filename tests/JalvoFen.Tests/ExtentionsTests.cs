using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using JalvoFen.BimCore.Enums;
using JalvoFen.Revit.Extentions.Calculate.Heating;
using JalvoFen.Revit.Extentions.Common.Controls;
using JalvoFen.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using JalvoFen.Revit.Extentions.Forms;
using Xunit;

namespace JalvoFen.Tests
{
    public class ExtentionsTests
    {
        private static T InCulture<T>(string culture, Func<T> job)
        {
            var (ui, current) = (Thread.CurrentThread.CurrentUICulture, Thread.CurrentThread.CurrentCulture);
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try { return job(); }
            finally { (Thread.CurrentThread.CurrentUICulture, Thread.CurrentThread.CurrentCulture) = (ui, current); }
        }

        [Fact]
        public void FieldsGoBackToTheirDefaultOrder()
        {
            var rows = new List<ListViewFieldsOrderListClass>
            {
                new ListViewFieldsOrderListClass(new ListViewItem("Mark"), 0, 2, true),
                new ListViewFieldsOrderListClass(new ListViewItem("Name"), 1, 0, false),
                new ListViewFieldsOrderListClass(new ListViewItem("Area"), 2, 1, true),
            };
            rows.Sort(new ListViewItemSorterForDefaultIndexes());
            Assert.Equal(new[] { "Name", "Area", "Mark" }, rows.ConvertAll(r => r.clone.Text));
        }

        [Fact]
        public void GroupTitlesAreTranslatedOutsideEnglishOnly()
        {
            Assert.Equal("Graphics", InCulture("en-US", () => ListViewFieldsTranslation.TranslateGroupField("Graphics")));
            Assert.Equal(new[] { "Identity Data", "Other", "Dimensions" }, InCulture("de-DE", () => new[]
            {
                ListViewFieldsTranslation.TranslateGroupField("Identity Data"), ListViewFieldsTranslation.TranslateGroupField("Other"),
                ListViewFieldsTranslation.TranslateGroupField("Dimensions"),
            }));
        }

        [Fact]
        public void PseudoParametersAreRecognisedOnlyByTheirOwnCheck()
        {
            var byConfig = AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo();
            var create = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParamInfo();
            var createVirtual = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParameterInfo();
            var sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData();

            Assert.Equal("<Select Predefined Configuration with Parameter>", byConfig.Name);
            Assert.True(byConfig.Uid.IsByConfigParam() && !byConfig.Uid.IsCreateSharedParamGuid() && !byConfig.Uid.IsCalculatedSortMarkParamGuid());
            Assert.True(create.Uid.IsCreateSharedParamGuid() && createVirtual.Uid.IsCreateSharedParamGuid() && createVirtual.Virtual);
            Assert.True(sortMark.Uid.IsCalculatedSortMarkParamGuid() && !sortMark.Uid.IsByConfigParam());
            Assert.Equal((ParameterSource.Project, StorageType.Integer, true), (sortMark.Source, sortMark.ParamStorageType, sortMark.IsReadOnly));
        }

        [Fact]
        public void RadiatorTextUsesTheCurrentCulture()
        {
            var doc = new Document();
            var symbol = doc.AddElement(new FamilySymbol(), 42);
            Assert.Equal("symbolId=42;Power=1,5;Length=600", InCulture("de-DE", () => new RadiatorSymbolInfo(symbol, 1.5, 600).ToString()));
        }

        /// <summary>Commits a transaction that adds an element and posts the failure; returns the status and what the console showed.</summary>
        private static (TransactionStatus, bool, string) CommitWithFailure(FailureMessage failure, IFailuresPreprocessor preprocessor)
        {
            var doc = new Document();
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                var transaction = new Transaction(doc, "Replace type");
                transaction.SetFailureHandlingOptions(transaction.GetFailureHandlingOptions().SetFailuresPreprocessor(preprocessor));
                transaction.Start();
                var element = new Element();
                doc.AddNew(element);
                doc.PostFailure(failure);
                var status = transaction.Commit();
                return (status, element.IsValidObject, output.ToString());
            }
            finally { Console.SetOut(console); }
        }

        /// <summary>Tries a resolution of each failure before the swallower sees it, as Revit does round after round.</summary>
        private class ResolvingFirst : IFailuresPreprocessor
        {
            public FailureProcessingResult PreprocessFailures(FailuresAccessor accessor)
            {
                foreach (var failure in accessor.GetFailureMessages())
                {
                    failure.SetCurrentResolutionType(FailureResolutionType.FixElements);
                    accessor.ResolveFailure(failure);
                }
                var result = new CantReplaceWarningSwallower().PreprocessFailures(accessor);
                return result == FailureProcessingResult.Continue ? FailureProcessingResult.ProceedWithCommit : result;
            }
        }

        [Fact]
        public void SwallowerRollsBackWhatCantBeReplacedAndLeavesOtherFailures()
        {
            var cannotMakeType = new FailureMessage(new FailureDefinitionId(BuiltInFailures.FamilyFailures.CannotMakeTypeCB.Guid), FailureSeverity.Error);
            Assert.Equal((TransactionStatus.RolledBack, false, ""), CommitWithFailure(cannotMakeType, new CantReplaceWarningSwallower()));

            var warning = new FailureMessage(new FailureDefinitionId(Guid.NewGuid()));
            Assert.Equal((TransactionStatus.Committed, true, ""), CommitWithFailure(warning, new CantReplaceWarningSwallower()));

            var stubborn = new FailureMessage(new FailureDefinitionId(Guid.NewGuid()), FailureSeverity.Error);
            var (status, kept, shown) = CommitWithFailure(stubborn, new ResolvingFirst());
            Assert.Equal((TransactionStatus.RolledBack, false), (status, kept));
            Assert.Contains("Cannot resolve failures - transaction will be rolled back.", shown);
        }
    }
}
