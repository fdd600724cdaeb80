namespace JalvoFen.ElementExtentions.StorageClasses
{
    /// <summary>A stored key with its value.</summary>
    public class KeyValue
    {
        public KeyValue() { }

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }
}
