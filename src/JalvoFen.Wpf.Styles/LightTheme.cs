namespace JalvoFen.Wpf.Styles
{
    public class LightTheme : IThemeResources
    {
    }
}
