namespace JalvoFen.Wpf.Styles
{
    public class CommonTheme : IThemeResources
    {
    }
}
