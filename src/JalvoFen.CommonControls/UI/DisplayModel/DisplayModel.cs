namespace JalvoFen.CommonControls.UI.DisplayModel
{
    /// <summary>One item of a combobox: a key, the caption shown and the value it stands for.</summary>
    public class DisplayModel<T>
    {
        public DisplayModel(string key, string displayName, T value)
        {
            Key = key;
            DisplayName = displayName;
            Value = value;
        }

        public string Key { get; }
        public string DisplayName { get; }
        public T Value { get; }
    }
}
