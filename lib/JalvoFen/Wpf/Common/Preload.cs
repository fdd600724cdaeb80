namespace JalvoFen.Wpf.Common
{
    /// <summary>Constructed by the preloader so that the common WPF classes load before XAML needs them.</summary>
    public class Preload
    {
    }
}
