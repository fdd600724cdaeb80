using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.Extentions.Utilities
{
    /// <summary>Shared parameters kept in a shared parameter file of the suite and bound to categories of a document.</summary>
    public class SharedParameters
    {
        /// <summary>A shared parameter to have: its name, spec, categories, parameter group and binding.</summary>
        public class Definition
        {
            public Definition(string name, ForgeTypeId parameterType, CategorySet categories, ForgeTypeId group, bool isInstance, bool isHidden)
            {
                Name = name;
                ParameterType = parameterType;
                Categories = categories;
                Group = group;
                IsInstance = isInstance;
                IsHidden = isHidden;
            }

            public string Name { get; }
            public ForgeTypeId ParameterType { get; }
            public CategorySet Categories { get; }
            public ForgeTypeId Group { get; }
            public bool IsInstance { get; }
            public bool IsHidden { get; }
        }

        /// <summary>The names that the last check found not bound in the document.</summary>
        public static IEnumerable<string> NotCreatedParameters { get; private set; } = new List<string>();

        /// <summary>
        /// Finds which definitions are not yet bound to their categories in the document and, when
        /// createMissing, creates them in the group of the shared parameter file (made when missing)
        /// and binds them. Errors are shown unless silent.
        /// </summary>
        public static void CheckSharedParameters(Document document, string sharedParameterFile, string groupName,
            Dictionary<string, Definition> definitions, bool createMissing, bool silent)
        {
            var missing = definitions.Values.Where(d => !IsBound(document, d)).ToList();
            if (createMissing && missing.Count > 0)
            {
                var application = document.Application;
                var previousFile = application.SharedParametersFilename;
                try
                {
                    if (!File.Exists(sharedParameterFile))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(sharedParameterFile));
                        File.WriteAllLines(sharedParameterFile, new[] { "# This is a Revit shared parameter file.", "*META\tVERSION\tMINVERSION", "META\t2\t1" });
                    }
                    application.SharedParametersFilename = sharedParameterFile;
                    var file = application.OpenSharedParameterFile();
                    var group = file.Groups.get_Item(groupName) ?? file.Groups.Create(groupName);
                    foreach (var definition in missing)
                    {
                        var shared = group.Definitions.get_Item(definition.Name)
                            ?? group.Definitions.Create(new ExternalDefinitionCreationOptions(definition.Name, definition.ParameterType) { Visible = !definition.IsHidden });
                        Autodesk.Revit.DB.Binding binding = definition.IsInstance ? (Autodesk.Revit.DB.Binding)new InstanceBinding(definition.Categories) : new TypeBinding(definition.Categories);
                        document.ParameterBindings.Insert(shared, binding, definition.Group);
                    }
                }
                catch (System.Exception exception)
                {
                    if (!silent) MessageBox.Show(exception.Message, Ac.Mui.Localization.GetString("labelSharedParameters", "Shared Parameters"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    application.SharedParametersFilename = previousFile;
                }
                missing = missing.Where(d => !IsBound(document, d)).ToList();
            }
            NotCreatedParameters = missing.Select(d => d.Name).ToList();
        }

        private static bool IsBound(Document document, Definition definition)
        {
            var iterator = document.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
            {
                if (iterator.Key.Name == definition.Name && iterator.Current is ElementBinding binding
                    && definition.Categories.Cast<Category>().All(binding.Categories.Contains))
                    return true;
            }
            return false;
        }
    }
}
