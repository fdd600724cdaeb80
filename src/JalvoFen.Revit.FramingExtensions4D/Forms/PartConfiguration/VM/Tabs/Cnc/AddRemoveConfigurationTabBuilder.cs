/*
 * Gathers the settings for one tree tab that has add and remove actions, and turns them into a
 * TreeViewTabProviderWithAddRemove. A caller starts from InitNew and chains any of the Set methods
 * in any order. Each setter stores its argument as given, null included, and returns the same
 * builder. The caller then calls Build, which reads the fields as they stand at that moment.
 * Setter calls made after a Build therefore affect only later builds from the same builder.
 */
using System;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class AddRemoveConfigurationTabBuilder
    {
        private string _tagName;
        private string _displayName;
        /// <summary>
        /// The default image is a WPF pack URI into this assembly's resources. Build uses it unless
        /// SetTabInnerImage replaces it.
        /// </summary>
        private string _tabInnerImage = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\SidingNailing_Tab_2D.png";
        private bool _tabOutterImageVisible;
        private string _groupBoxDisplayName;
        private WeakAction<TreeViewTabProviderWithAddRemove> _addTabAction;
        private WeakAction<TreeViewTabProviderWithAddRemove> _removeTabAction;
        private Object _dataContext;

        public static AddRemoveConfigurationTabBuilder InitNew()
        {
            return new AddRemoveConfigurationTabBuilder();
        }

        public AddRemoveConfigurationTabBuilder SetTagName(string tagName)
        {
            _tagName = tagName;
            return this;
        }

        public AddRemoveConfigurationTabBuilder SetDisplayName(string displayName)
        {
            _displayName = displayName;
            return this;
        }

        public AddRemoveConfigurationTabBuilder SetTabInnerImage(string tabInnerImage)
        {
            _tabInnerImage = tabInnerImage;
            return this;
        }

        public AddRemoveConfigurationTabBuilder SetAddTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action)
        {
            _addTabAction = action;
            return this;
        }

        public AddRemoveConfigurationTabBuilder SetRemoveTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action)
        {
            _removeTabAction = action;
            return this;
        }

        public AddRemoveConfigurationTabBuilder SetDataContext(Object dataContext)
        {
            _dataContext = dataContext;
            return this;
        }

        /// <summary>
        /// Each call makes a new provider. The add and remove actions go through the constructor
        /// and everything else through the object initializer. Repeated builds from one builder
        /// share the same action and data-context objects.
        /// </summary>
        public TreeViewTabProviderWithAddRemove Build()
        {
            return new TreeViewTabProviderWithAddRemove(_addTabAction, _removeTabAction)
            {
                TAG = _tagName,
                DisplayName = _displayName,
                TabInnerImage = _tabInnerImage,
                TabOutterImageVisible = _tabOutterImageVisible,
                GroupBoxDisplayName = _groupBoxDisplayName,
                Data = _dataContext
            };
        }
    }
}
