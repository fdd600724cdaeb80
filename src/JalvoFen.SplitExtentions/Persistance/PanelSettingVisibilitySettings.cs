namespace JalvoFen.SplitExtentions.Persistance
{
    /// <summary>Which parts of the panel settings window show; the window keeps it and shows all of them yet.</summary>
    public class PanelSettingVisibilitySettings
    {
    }
}
