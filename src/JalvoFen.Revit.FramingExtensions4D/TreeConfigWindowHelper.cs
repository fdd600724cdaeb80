/*
 * Loads XAML resource dictionaries from this assembly by pack URI and merges them into a
 * TreeConfigMainWindow's resources, so the window can find the templates its tabs, headers and
 * combo boxes use. One method adds the general set of ten dictionaries; the other adds only the
 * truss member mark templates, so a caller that needs both calls each of them. Neither method
 * checks what the window already holds, so every call appends. Setting Source loads the XAML at
 * once, which means a bad path throws while the dictionary is being built.
 */
using System;
using JalvoFen.CommonControls.UI.TreeConfiguration;

namespace JalvoFen.Revit.FramingExtensions4D
{
    /// <summary>
    /// Holds no state, so calls for different windows do not affect each other.
    /// </summary>
    public static class TreeConfigWindowHelper
    {
        /// <summary>
        /// Merges the WPF resource dictionaries that hold the configuration window's templates.
        /// Each pack URI must match the assembly name and the XAML build path, or loading the
        /// dictionary throws. When keys repeat, a dictionary added later takes precedence over one
        /// added earlier, so the order of the Add calls matters.
        /// </summary>
        public static void SetTemplateDictionaries(TreeConfigMainWindow window)
        {
            // All ten dictionaries are built before the first Add, so if any URI fails to load,
            // the exception leaves the window without any of them rather than with only part of
            // the set.
            System.Windows.ResourceDictionary dict = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\ComboBox.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary dictHeaderTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\HeaderTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary dictSaTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\Templates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary sAConfigTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\ConfigTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary partGeneratedByTempl = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\View\\TabTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary customJoinTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Classes\\Joins\\CustomFramingJoins\\ViewModel\\CustomJoinVmTabTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary roofConfigTabTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Classes\\Roof\\HipValley\\HipValleyConfigVmTabTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary dimConfigTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\FramingDimensioning\\UI\\Resources\\TemplateResources\\TabTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary cNCMarkingConfigTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Classes\\CNC\\MarkingConfig\\Templates.xaml", UriKind.RelativeOrAbsolute)
            };
            System.Windows.ResourceDictionary markNumberingSetupConfigTemplates = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Classes\\Mark\\NumberingSetup\\View\\NumberingSetupTabTemplates.xaml", UriKind.RelativeOrAbsolute)
            };

            // This dictionary is built here but never merged into the window. Truss member mark
            // templates are added only through SetTrussNumberingTemplateDictionaries.
            System.Windows.ResourceDictionary trussNumberingTemplate = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute)
            };

            // The first four add the shared combo box styles, the header templates and the two
            // smart assembly template sets, which come before the tab-specific dictionaries added
            // below.
            window.Resources.MergedDictionaries.Add(dict);
            window.Resources.MergedDictionaries.Add(dictHeaderTemplates);
            window.Resources.MergedDictionaries.Add(dictSaTemplates);
            window.Resources.MergedDictionaries.Add(sAConfigTemplates);

            // Example: if HeaderTemplates.xaml and the dimensioning TabTemplates.xaml both define
            // the same key, lookups from the window return the dimensioning one, because it is
            // added four places later.
            window.Resources.MergedDictionaries.Add(partGeneratedByTempl);
            window.Resources.MergedDictionaries.Add(customJoinTemplates);
            window.Resources.MergedDictionaries.Add(roofConfigTabTemplates);
            window.Resources.MergedDictionaries.Add(dimConfigTemplates);
            window.Resources.MergedDictionaries.Add(cNCMarkingConfigTemplates);
            // Numbering setup is added last here, so its keys win over those of the nine earlier
            // dictionaries in this method.
            window.Resources.MergedDictionaries.Add(markNumberingSetupConfigTemplates);

        }

        /// <summary>
        /// Adds only the truss member mark templates. If it is called on a window that already has
        /// them, the dictionary is merged a second time.
        /// </summary>
        public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
        {
            // A new instance is built on each call, so each call loads the XAML again and shares
            // nothing with the other method.
            System.Windows.ResourceDictionary trussNumberingTemplate = new System.Windows.ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            // The dictionary is appended after whatever the window already holds. If this runs
            // after SetTemplateDictionaries, its keys take precedence over any matching keys
            // merged there.
            window.Resources.MergedDictionaries.Add(trussNumberingTemplate);
        }

    }
}
