namespace Ac.Products
{
    /// <summary>The product that is running.</summary>
    public static class CurrentPackage
    {
        public static Package Package { get; } = new Package("JalvoFen");
    }
}
