namespace JalvoFen.Wpf.Styles
{
    public class DarkTheme : IThemeResources
    {
    }
}
