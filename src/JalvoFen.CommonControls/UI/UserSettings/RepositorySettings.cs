using System.Collections.Generic;

namespace JalvoFen.CommonControls.UI.UserSettings
{
    /// <summary>The folders where configurations are kept, and the one in use.</summary>
    public class RepositorySettings
    {
        public List<string> Configs { get; set; } = new List<string>();
        public string ActiveLocation { get; set; }
    }
}
