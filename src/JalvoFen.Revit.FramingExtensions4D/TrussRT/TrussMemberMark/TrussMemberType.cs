/*
 * Classifies truss members as top or bottom chords or vertical or diagonal webs, each tagged with
 * a Localized attribute holding a key and a display label.
 */
using JalvoFen.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

namespace JalvoFen.Revit.FramingExtensions4D.TrussRT.TrussMemberMark
{
    public enum TrussMemberType
    {
        /// <summary>
        /// Invalid is declared first, so it equals zero and is the enum's default value.
        /// </summary>
        [Localized("labelInvalid", "Invalid")]
        Invalid,
        [Localized("labelTopChord", "Top Chord")]
        TopChord,
        [Localized("labelBottomChord", "Bottom Chord")]
        BottomChord,
        [Localized("labelVerticalWeb", "Vertical Web")]
        VerticalWeb,
        [Localized("labelDiagonalWeb", "Diagonal Web")]
        DiagonalWeb
    }
}
