/*
 * Defines a plain tree tab whose caption and tag the caller gives as final text. There is no
 * localization lookup and no image setup.
 */
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class TreeWindowTab : TreeViewTabProviderBase
    {
        #region Constructors

        public TreeWindowTab(string displayName, string tag)
        {
            TAG = tag;
            DisplayName = displayName;
        }

        #endregion
    }
}
