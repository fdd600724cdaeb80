using System;
using System.Collections.Generic;
using System.ServiceModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalvoFen.Revit.Extentions.Forms
{
        /// <summary>
        /// Swallows Revit warnings which result in rolling back the transaction.
        /// Show the user a message and roll back.
        /// </summary>
        public class CantReplaceWarningSwallower : IFailuresPreprocessor
        {
            /// <summary>
            /// Preprocessor for failures
            /// </summary>
            public FailureProcessingResult PreprocessFailures( FailuresAccessor failuresAccessor )
            {
                IList<FailureMessageAccessor> failures = failuresAccessor.GetFailureMessages();
                foreach (FailureMessageAccessor failure in failures)
                {
                    // roll back once a failure has been attempted three times or more
                    if(failuresAccessor.GetAttemptedResolutionTypes(failure).Count >= 3)
                    {
                        TaskDialog.Show( "Error", "Cannot resolve failures - transaction will be rolled back." );
                        // The first failure that meets either check ends the loop, so later
                        // failures are never examined and the whole transaction is discarded.
                        return FailureProcessingResult.ProceedWithRollBack;
                    }
                    if(failure.GetFailureDefinitionId() == BuiltInFailures.FamilyFailures.CannotMakeTypeCB)
                    {
                        // This failure rolls back without showing the user any dialog.
                        return FailureProcessingResult.ProceedWithRollBack;
                    }
                }
                // Reached also when there are no failures; they are left for Revit to handle as
                // usual.
                return FailureProcessingResult.Continue;
            }
        }
}
