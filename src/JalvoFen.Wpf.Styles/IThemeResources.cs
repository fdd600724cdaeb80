namespace JalvoFen.Wpf.Styles
{
    /// <summary>The resources of one theme, as AvailableThemeResources lists them.</summary>
    public interface IThemeResources
    {
    }
}
