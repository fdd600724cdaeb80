namespace JalvoFen.Wpf.Extensions
{
    /// <summary>Constructed by the preloader so that the WPF extensions load before XAML needs them.</summary>
    public class WpfStylesPreload
    {
    }
}
