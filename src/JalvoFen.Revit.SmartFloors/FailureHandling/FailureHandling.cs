using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalvoFen.Revit.SmartFloors.FailureHandling
{
    /// <summary>
    /// The failures preprocessor of the smart-floor commands: the warnings that building or cutting floors
    /// raises (overlaps, joins) are dismissed; errors are resolved by deleting the failing elements.
    /// </summary>
    public class FailureHandling : IFailuresPreprocessor
    {
        private readonly UIApplication _uiApp;

        public FailureHandling(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            var resolved = false;
            foreach (var failure in failuresAccessor.GetFailureMessages())
            {
                if (failure.GetSeverity() == FailureSeverity.Warning)
                {
                    failuresAccessor.DeleteWarning(failure);
                }
                else
                {
                    failure.SetCurrentResolutionType(FailureResolutionType.DeleteElements);
                    failuresAccessor.ResolveFailure(failure);
                    resolved = true;
                }
            }
            return resolved ? FailureProcessingResult.ProceedWithCommit : FailureProcessingResult.Continue;
        }
    }
}
