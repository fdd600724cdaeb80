/*
 * Finds and creates the folders that hold tool configuration files, and runs the dialog for
 * choosing a repository location. GetPathToCommonToolFolderNotChanging gives the fixed root folder
 * and creates it on disk. GetFramingToolsMainToolFolder builds on that root: in truss mode it may
 * add a sub-product folder, and otherwise it uses stored path settings. The configuration folder
 * getters append fixed folder names to that result. The two entry points read a repository
 * directory from ConfigAppDomain when none is passed. ConfigurePath writes a derived folder back
 * under a related key after a save.
 */
using JalvoFen.CommonControls.Services;
using JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.View;
using JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.ViewModel;
using JalvoFen.CommonControls.UI.UserSettings;
using JalvoFen.Utilities;
using JalvoFen.Utilities.AppDomainUtils;
using Ac.Mui;

using System;
using System.IO;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// This class determines where the common Settings Tool Configuration files will be stored and retrieved from
    /// </summary>
    public static class ConfigurationRepositoryPathUtils
    {
        /// <summary>
        /// Loads the configuration repository settings and reports whether any configurations exist
        /// </summary>
        /// <param name="configDirectoryPath"></param>
        /// <returns></returns>
        public static bool CreateDefaultConfigurationFilesLocationUserSettingsPathXml(string configDirectoryPath = null)
        {
            // Only null falls back to the stored setting, so an explicitly passed empty string is
            // kept as it is.
            configDirectoryPath = configDirectoryPath ?? ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE18.SpecialFolderForUserSpecificFiles", "");

            //creates the common tool settings folder
            var initialPath = GetPathToCommonToolFolderNotChanging();

            // The provider gets the same repository directory and initial personal path that
            // ConfigurePath passes to its dialog, but no dialog is shown here.
            var settingsProvider = new ConfigurePathsShower()
                .SetRepositoryDirectory(configDirectoryPath)
                .SetInitialPersonalPath(initialPath)
                .CreateDockSettingsProvider();
            var settingsFileData = settingsProvider.Load();

            // True means the loaded data holds at least one configuration, and this is the only
            // result the caller receives.
            return settingsFileData.Configs.Count > 0;
        }

        /// <summary>
        /// Shows the dialog for choosing where configuration files are stored
        /// </summary>
        /// <param name="formTitle"></param>
        /// <param name="formSubtitle"></param>
        /// <param name="configDirectoryPath"></param>
        /// <returns></returns>
        public static bool ConfigurePath(string formTitle, string formSubtitle = null, string configDirectoryPath = null)
        {
            configDirectoryPath = configDirectoryPath ?? ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE18.SpecialFolderForUserSpecificFiles", "");

            //creates the common tool settings folder
            var initialPath = GetPathToCommonToolFolderNotChanging();

            // The subtitle falls back to a localized label when null, and the dialog's result is
            // returned unchanged after it gates the follow-up write.
            bool localRepositoryIsSaved = new ConfigurePathsShower()
                .SetTitle(formTitle)
                .SetMainOuterGroupBoxHeader(formSubtitle ?? Localization.GetString("labelSelectWhereToStoreFramingConfigFiles"))
                .SetRepositoryDirectory(configDirectoryPath)
                .SetInitialPersonalPath(initialPath)
                .ShowDialog();

            if (localRepositoryIsSaved)
            {
                // The active location is read back through a separate controller bound to the same
                // directory, not taken from the dialog.
                string activeLocation = ConfigurePathsController.Create()
                    .SetDirectoryPath(configDirectoryPath)
                    .GetActiveLocation();

                // If the active location is not an existing directory, the ".Window" setting keeps
                // its previous value and the method still returns true.
                if (InputOutputUtilities.DirectoryExists(activeLocation))
                {
                    // For example, an active location of X gives X\Tool Settings, which is stored
                    // but not created here.
                    var directoryPath = System.IO.Path.Combine(activeLocation, "Tool Settings");
                    ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE18.SpecialFolderForUserSpecificFiles.Window", directoryPath);
                }
            }
            return localRepositoryIsSaved;
        }

        /// <summary>
        /// Returns the application data tool folder or
        /// the common settings folder inside the tool folder in application data
        /// depending on GLOBAL_PARAMETERS.IsTruss
        /// </summary>
        /// <returns></returns>
        public static string GetPathToCommonToolFolderNotChanging()
        {
            string commonToolFolder;
            // In truss mode the folder comes straight from ApplicationData. Otherwise it is built
            // as the roaming application data folder, then the tool name folder, then the common
            // setting folder name.
            if (GLOBAL_PARAMETERS.IsTruss)
            {
                commonToolFolder = ApplicationData.GetApplicationDataAndToolFolder();
            }
            else
            {
                var toolFolderPath = ApplicationData.GetFolderNameInFolder(ApplicationData.GetToolNameFolderName(), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                commonToolFolder = ApplicationData.GetFolderNameInFolder(GLOBAL_STATE.CommonSettingFolderName, toolFolderPath);
            }

            // The folder is checked and created on every call, and any IO exception from
            // CreateDirectory goes to the caller.
            if (!Directory.Exists(commonToolFolder))
            {
                Directory.CreateDirectory(commonToolFolder);
            }

            return commonToolFolder;
        }

        /// <summary>
        /// returns path contains shared configurations by devisions
        /// 'Framing Configurations', Shop Drawing Configurations...
        /// </summary>
        /// <returns></returns>
        public static string GetFramingToolsMainToolFolder()
        {
            // Truss mode ignores the stored path settings entirely.
            if (GLOBAL_PARAMETERS.IsTruss)
            {
                var toolFolder = GetPathToCommonToolFolderNotChanging();
                if (ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
                {
                    var productExtension = ConfigAppDomain.GetValue("ApplicationData_SubProductE18CLT", "");
                    toolFolder = System.IO.Path.Combine(toolFolder, productExtension);
                }
                return toolFolder;
            }
            // When the old path setting has no path yet, it is seeded with the common tool folder
            // and saved, so later calls reuse the stored value.
            var oldPathSetting = FramingConfigurationPathConfigUtils.GetPathSettingsOld();
            var folderPath = oldPathSetting.GetPath();
            if (folderPath == null)
            {
                folderPath = GetPathToCommonToolFolderNotChanging();
                FramingConfigurationPathConfigUtils.SetPath(oldPathSetting, folderPath);
            }
            // For these product variants the old path is replaced by the current path setting plus
            // the sub-product folder, so the seeding above still runs but its value is not
            // returned.
            if (ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                folderPath = FramingConfigurationPathConfigUtils.GetPathSettings();
                var productExtension = ConfigAppDomain.GetValue("ApplicationData_SubProductE18CLT", "");
                folderPath = System.IO.Path.Combine(folderPath, productExtension);
            }
            return folderPath;
        }

        /// <summary>
        /// The path is the common tool folder, then "Framing Configurations", then CONF_PREFIX, and
        /// it is not created on disk.
        /// </summary>
        public static string GetPathToFramingConfigurations()
        {
            return System.IO.Path.Combine(GetPathToFramingConfigurationsMainFolder(), GLOBAL_PARAMETERS.CONF_PREFIX);
        }

        private static string GetPathToFramingConfigurationsMainFolder()
        {
            return System.IO.Path.Combine(GetPathToCommonToolFolder(), "Framing Configurations");
        }

        public static string GetPathToShopDrawingConfigurationsMainFolder()
        {
            // Shop drawing and dimensioning paths share the parent "Shop Drawing Configurations"
            // folder, each with its own subfolder and CONF_PREFIX, and neither is created here.
            return System.IO.Path.Combine(GetPathToCommonToolFolder(), "Shop Drawing Configurations", "Shop Drawing Configurations", GLOBAL_PARAMETERS.CONF_PREFIX);
        }

        public static string GetPathToFrameDimensioningConfigurationsMainFolder()
        {
            return System.IO.Path.Combine(GetPathToCommonToolFolder(), "Shop Drawing Configurations", "Dimensioning Configurations", GLOBAL_PARAMETERS.CONF_PREFIX);
        }

        //for selection filter configuration
        public static string GetOrCreatePathToSelectionFiltersConfigurations()
        {
            var path = System.IO.Path.Combine(GetPathToCommonToolFolder(), "Selection Filters Configurations");

            // CreateDirectory does nothing if the folder exists, and any failure is swallowed and
            // reported as an empty string, which callers must check for.
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (System.Exception)
            {
                path = string.Empty;
            }

            return path;
        }

        public static string GetPathToCommonToolFolder()
        {
            return GetFramingToolsMainToolFolder();
        }

        public static void DeleteDefaultFramingConfigurationsFolder()
        {
            try
            {
                // Recursively deletes the fixed root folder and all its contents, creating it
                // first if it is missing, and ignores any failure.
                System.IO.Directory.Delete(GetPathToCommonToolFolderNotChanging(), true);
            }
            catch
            {
            }
        }
    }
}
