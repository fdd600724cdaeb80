namespace JalvoFen.Wpf.Styles
{
    /// <summary>Constructed by the preloader so that this assembly loads before XAML needs it.</summary>
    public class WpfStylesPreload
    {
    }
}
