using System.Collections.Generic;
using System.Xml.Serialization;

namespace JalvoFen.Licensing
{
    /// <summary>
    /// XmlSerializer maps a root &lt;configuration&gt; element here, with its &lt;appSettings&gt;
    /// child read into AppSettings.
    /// </summary>
    [XmlRoot("configuration")]
    public class DistributorConfiguration
    {
        [XmlElement("appSettings")]
        public AppSettings AppSettings { get; set; }
    }

    public class AppSettings
    {
        /// <summary>
        /// Each repeated &lt;add&gt; child becomes one list entry, with its key and value
        /// attributes read below.
        /// </summary>
        [XmlElement("add")]
        public List<AddElement> Adds { get; set; }
    }

    public class AddElement
    {
        [XmlAttribute("key")]
        public string Key { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
