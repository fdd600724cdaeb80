// Stand-in for Revit's shared parameter file: a tab-separated text file of groups and parameter
// definitions (name, GUID, data type), read when opened and written back when a group or a
// definition is created in it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class DefinitionFile
    {
        private readonly string _path;

        internal DefinitionFile(string path)
        {
            _path = path;
            Groups = new DefinitionGroups(this);
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (var fields in File.ReadAllLines(path).Select(l => l.Split('\t')))
            {
                if (fields[0] == "GROUP" && fields.Length > 2) groups[fields[1]] = Groups.Add(fields[2]);
                if (fields[0] == "PARAM" && fields.Length > 5 && groups.TryGetValue(fields[5], out var group))
                    group.Definitions.Add(new ExternalDefinition(fields[2], new Guid(fields[1])) { DataType = new ForgeTypeId(fields[3]), Visible = fields.Length < 7 || fields[6] != "0" });
            }
        }

        public DefinitionGroups Groups { get; }

        internal void Save()
        {
            var lines = new List<string> { "# This is a Revit shared parameter file.", "*META\tVERSION\tMINVERSION", "META\t2\t1",
                "*GROUP\tID\tNAME" };
            var groups = Groups.Cast<DefinitionGroup>().ToList();
            lines.AddRange(groups.Select((g, i) => $"GROUP\t{i + 1}\t{g.Name}"));
            lines.Add("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE");
            for (var i = 0; i < groups.Count; i++)
                lines.AddRange(groups[i].Definitions.Cast<ExternalDefinition>().Select(d => $"PARAM\t{d.GUID}\t{d.Name}\t{d.DataType}\t\t{i + 1}\t{(d.Visible ? 1 : 0)}\t\t1"));
            File.WriteAllLines(_path, lines);
        }
    }

    public class DefinitionGroups : IEnumerable
    {
        private readonly DefinitionFile _file;
        private readonly List<DefinitionGroup> _groups = new List<DefinitionGroup>();

        internal DefinitionGroups(DefinitionFile file) { _file = file; }

        public DefinitionGroup get_Item(string name) => _groups.FirstOrDefault(g => g.Name == name);

        public DefinitionGroup Create(string name)
        {
            if (get_Item(name) != null) throw new Exceptions.ArgumentException("A group of this name already exists.");
            var group = Add(name);
            _file.Save();
            return group;
        }

        internal DefinitionGroup Add(string name)
        {
            var group = new DefinitionGroup(name, _file);
            _groups.Add(group);
            return group;
        }

        public IEnumerator GetEnumerator() => _groups.GetEnumerator();
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(string name, DefinitionFile file) { Name = name; Definitions = new Definitions(file); }
        public string Name { get; }
        public Definitions Definitions { get; }
    }

    public class Definitions : IEnumerable
    {
        private readonly DefinitionFile _file;
        private readonly List<Definition> _definitions = new List<Definition>();

        internal Definitions(DefinitionFile file) { _file = file; }

        public Definition get_Item(string name) => _definitions.FirstOrDefault(d => d.Name == name);

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            if (get_Item(options.Name) != null) throw new Exceptions.ArgumentException("A definition of this name already exists in the group.");
            var definition = new ExternalDefinition(options.Name, options.GUID ?? Guid.NewGuid()) { DataType = options.Type, Visible = options.Visible };
            Add(definition);
            _file.Save();
            return definition;
        }

        internal void Add(Definition definition) => _definitions.Add(definition);

        public IEnumerator GetEnumerator() => _definitions.GetEnumerator();
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId dataType) { Name = name; Type = dataType; }
        public string Name { get; set; }
        public ForgeTypeId Type { get; set; }
        public Guid? GUID { get; set; }
        public bool Visible { get; set; } = true;
    }
}
