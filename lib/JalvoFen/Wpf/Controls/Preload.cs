namespace JalvoFen.Wpf.Controls
{
    /// <summary>Constructed by the preloader so that the WPF controls load before XAML needs them.</summary>
    public class Preload
    {
    }
}
