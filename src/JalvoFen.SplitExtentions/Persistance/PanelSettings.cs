using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace JalvoFen.SplitExtentions.Persistance
{
    /// <summary>
    /// The user's settings of the floor panel layout, kept in an XML file. The hole-type file lists are
    /// found anew each time the settings are shown, and are not kept.
    /// </summary>
    public class PanelSettings : INotifyPropertyChanged
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PanelSettings));

        private string _sharedParameterWidthName;
        private string _sharedParameterLengthName;
        private string _precastFloorType;
        private string _castInPlaceFloorType;
        private string _holeType;
        private List<string> _holeTypeFiles = new List<string>();
        private bool _insertHoles;

        public event PropertyChangedEventHandler PropertyChanged;

        [XmlIgnore]
        public string FilePath { get; private set; }

        public string SharedParameterWidthName { get => _sharedParameterWidthName; set => Set(ref _sharedParameterWidthName, value); }
        public string SharedParameterLengthName { get => _sharedParameterLengthName; set => Set(ref _sharedParameterLengthName, value); }
        public string PrecastFloorType { get => _precastFloorType; set => Set(ref _precastFloorType, value); }
        public string CastInPlaceFloorType { get => _castInPlaceFloorType; set => Set(ref _castInPlaceFloorType, value); }
        public string HoleType { get => _holeType; set => Set(ref _holeType, value); }
        public bool InsertHoles { get => _insertHoles; set => Set(ref _insertHoles, value); }

        [XmlIgnore]
        public List<string> HoleTypeFiles { get => _holeTypeFiles; set => Set(ref _holeTypeFiles, value); }

        [XmlIgnore]
        public List<string> ExcludedFiles { get; set; } = new List<string>();

        /// <summary>
        /// The settings kept in the file (the user's own file when none is given), or new settings that
        /// Save keeps there.
        /// </summary>
        public static PanelSettings Load(string filePath = null)
        {
            filePath = filePath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "JalvoFen", "FloorPanelLayout", "PanelSettings.xml");
            var settings = new PanelSettings();
            if (File.Exists(filePath))
            {
                using (var stream = File.OpenRead(filePath))
                {
                    settings = (PanelSettings)Serializer.Deserialize(stream);
                }
            }
            settings.FilePath = filePath;
            return settings;
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var stream = File.Create(FilePath))
            {
                Serializer.Serialize(stream, this);
            }
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
