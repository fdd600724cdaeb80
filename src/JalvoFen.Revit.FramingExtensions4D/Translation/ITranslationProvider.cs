/*
 * Maps a string key to a translated value, returned as object.
 */
namespace JalvoFen.Revit.FramingExtensions4D.Translation
{
    public interface ITranslationProvider
    {
        object Translate(string key);
    }
}
