/*
 * Pairs a connection object with a settings object holding two ridge flags, both true by default.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges
{

    public class RidgeBlock
    {
        /// <summary>
        /// Each new RidgeBlock gets its own settings instance, so changing one block's flags leaves
        /// other blocks unaffected.
        /// </summary>
        public RidgeBlockSettings BlockSettings { get; set; } = new RidgeBlockSettings();

        public RidgeBlock()
        {
        }

        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        public CustomConnectionBase Block { get; set; }
    }

    public class RidgeBlockSettings
    {
        public bool RotateFacingOfStudToOutsideOfFrame { get; set; } = true;
        public bool AllowOnlyOneHighestRidge { get; set; } = true;
        public RidgeBlockSettings()
        {
        }
    }
}
