namespace Ac.Products
{
    /// <summary>An installed product of the suite.</summary>
    public class Package
    {
        public Package(string displayName)
        {
            DisplayName = displayName;
        }

        /// <summary>The product's name as the user sees it, such as in message captions.</summary>
        public string DisplayName { get; }
    }
}
