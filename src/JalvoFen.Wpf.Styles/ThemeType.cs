namespace JalvoFen.Wpf.Styles
{
    public enum ThemeType
    {
        Light,
        Dark
    }
}
