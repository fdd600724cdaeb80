/*
 * Builds the captions, tree icons, preview image names and visibility flags for the nodes of a
 * framing settings tree. These vary by host type (wall, floor, roof), configuration type and
 * structural material, and are then pushed onto the live tree tabs. Each static Get...Info factory
 * starts from a fresh instance, which the field initializers and the parameterless constructor
 * fill with wall defaults, and then overwrites node properties; the siding, vertical siding and
 * batten factories stack on GetLogInfo, so each later layer overrides the one below. The
 * tab-collection SetTo copies each node onto the tab with the matching TAG, SetTabNames renames
 * the rule rows inside those tabs through GetTabName, and GetPreviewImage turns a tag and stud
 * type into a preview name.
 */
using System;
using System.Linq;
using System.Text;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Forms.RP;
using JalvoFen.Wpf.Extensions.ObservableCollections;
using Autodesk.Revit.DB.Structure;

namespace JalvoFen.Revit.FramingExtensions4D.Forms
{
    using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
    using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
    using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
    using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Holds one TreeNodeInfoVM per tree node. The nodes are reference objects, since their
    /// properties are assigned through property getters, so handing a node from one instance to
    /// another shares it rather than cloning it.
    /// </summary>
    public class TreeNodesInfoVM
    {
        /// <summary>
        /// Defaults to FloorFrame, so an instance built only by the parameterless constructor
        /// reports a floor host while still carrying the wall-style icons from the field
        /// initializers; the factories and the two-argument constructor set it explicitly.
        /// </summary>
        private FrameHostType _ft = FrameHostType.FloorFrame;
        /// <summary>
        /// Host type the set was built for; GetPreviewImage reads it only when Ct is Wood, to
        /// decide between an empty base and the Floor base.
        /// </summary>
        public FrameHostType Ft
        {
            get => _ft;
            set => _ft = value;
        }
        /// <summary>
        /// Not initialized, so it holds the enum's default value until a factory or SetTo assigns
        /// it.
        /// </summary>
        private ConfigurationType ct;

        /// <summary>
        /// Configuration the set was built for; GetPreviewImage switches on it, and the factories
        /// set it before calling the visibility helpers.
        /// </summary>
        public ConfigurationType Ct
        {
            get => ct;
            set => ct = value;
        }

        /// <summary>
        /// Every node field is created per instance, so each construction looks up all localized
        /// captions again. The image strings are WPF pack URIs into this assembly's Tree image
        /// folder, and the host-specific factories replace them with subfolder variants.
        /// </summary>
        private TreeNodeInfoVM _commonSettings = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionCommonSettings"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", @"CommonSettings", "WallFrame");
        public TreeNodeInfoVM CommonSettings
        {
            get => _commonSettings;
            set => _commonSettings = value;
        }

        /// <summary>
        /// Takes a literal caption, but the parameterless constructor body runs after the field
        /// initializers and replaces it with a host-dependent name before any caller sees it.
        /// </summary>
        private TreeNodeInfoVM _wallFraming = new TreeNodeInfoVM("Wall Framing", "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", @"WallFraming", @"OpeningFrame");
        public TreeNodeInfoVM WallFraming
        {
            get => _wallFraming;
            set => _wallFraming = value;
        }

        private TreeNodeInfoVM _windowFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionWindowFraming"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", @"WindowFraming", @"OpeningFrame");
        public TreeNodeInfoVM WindowFraming
        {
            get => _windowFraming;
            set => _windowFraming = value;
        }

        /// <summary>
        /// Door framing is hidden by GetFloorInfo, by GetRoofInfo and by the floor/roof branch of
        /// GetSidingInfo, and GetLogInfo gives it a cut bottom plate preview.
        /// </summary>
        private TreeNodeInfoVM _doorFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionDoorFraming"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", @"DoorFraming", @"DoorFraming");
        public TreeNodeInfoVM DoorFraming
        {
            get => _doorFraming;
            set => _doorFraming = value;
        }

        /// <summary>
        /// GetPreviewImage falls back to this node's stored preview name when its try block throws.
        /// </summary>
        private TreeNodeInfoVM _openingFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionOpeningFraming"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", @"OpeningFraming", @"OpeningFrame");
        public TreeNodeInfoVM OpeningFraming
        {
            get => _openingFraming;
            set => _openingFraming = value;
        }

        /// <summary>
        /// The four connection nodes get their captions again in the parameterless constructor;
        /// GetFloorInfo and GetRoofInfo hide L, T and V but leave the free-end node as it is.
        /// </summary>
        private TreeNodeInfoVM _lConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionLConnection"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", @"LConnection", @"OpeningFrame");
        public TreeNodeInfoVM LConnection
        {
            get => _lConnection;
            set => _lConnection = value;
        }

        private TreeNodeInfoVM _tConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionTConnection"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", @"TConnection", @"OpeningFrame");
        public TreeNodeInfoVM TConnection
        {
            get => _tConnection;
            set => _tConnection = value;
        }

        private TreeNodeInfoVM _fConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png", @"FConnection", @"OpeningFrame");
        public TreeNodeInfoVM FConnection
        {
            get => _fConnection;
            set => _fConnection = value;
        }

        private TreeNodeInfoVM _vConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVConnectionTree"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", @"VConnection", @"OpeningFrame");
        public TreeNodeInfoVM VConnection
        {
            get => _vConnection;
            set => _vConnection = value;
        }

        /// <summary>
        /// Shown by the floor and roof Wood factories and hidden by GetLogInfo; in the siding-based
        /// sets it follows IsConcreteVisible.
        /// </summary>
        private TreeNodeInfoVM _ridge = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionRidgeStud"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", @"Ridge", @"OpeningFrame");
        public TreeNodeInfoVM Ridge
        {
            get => _ridge;
            set => _ridge = value;
        }

        /// <summary>
        /// Steel material swaps its icon to Bridging.png in the two-argument constructor, and the
        /// tab-collection SetTo writes it onto both the Nogging tab and the Bridging tab.
        /// </summary>
        private TreeNodeInfoVM _nogging = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging1"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", @"Nogging", @"Nogging");
        public TreeNodeInfoVM Nogging
        {
            get => _nogging;
            set => _nogging = value;
        }

        /// <summary>
        /// Starts with the same Noging.png icon and the same third argument as _nogging; the
        /// tab-collection SetTo writes it to the tabs tagged Nogging2 and Bridging2.
        /// </summary>
        private TreeNodeInfoVM _nogging2 = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging2"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", @"Nogging", @"Bridging");
        public TreeNodeInfoVM Nogging2
        {
            get => _nogging2;
            set => _nogging2 = value;
        }

        /// <summary>
        /// The floor and roof factories give it ContinuousNoging.png, and the log, nailer, siding
        /// and batten factories give it their own secondary or vertical nogging icons.
        /// </summary>
        private TreeNodeInfoVM _verticalNogging = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", @"Nogging", @"SecondaryNoggingNotAlternating");
        public TreeNodeInfoVM VerticalNogging
        {
            get => _verticalNogging;
            set => _verticalNogging = value;
        }

        /// <summary>
        /// Several nodes share the "Nogging" third argument; the tab-collection SetTo matches them
        /// to tabs through its own literal tags such as CutOpenings, not through that argument.
        /// </summary>
        private TreeNodeInfoVM _cutOpenings = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabHorizontalServiceHoles"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", @"Nogging", @"HorizontalServiceHoles");
        public TreeNodeInfoVM CutOpenings
        {
            get => _cutOpenings;
            set => _cutOpenings = value;
        }

        /// <summary>
        /// Shown by the log, nailer and siding-based factories; SetTabNames leaves the rows of the
        /// HorAdditionalElements tab under their existing names.
        /// </summary>
        private TreeNodeInfoVM _horAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", @"Nogging", @"AddHorElement");
        public TreeNodeInfoVM HorAdditionalElements
        {
            get => _horAdditionalElements;
            set => _horAdditionalElements = value;
        }

        /// <summary>
        /// Its tab carries the tag VerHoleElements, which both the tab-collection SetTo and
        /// SetTabNames test.
        /// </summary>
        private TreeNodeInfoVM _vertHolesElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabVerticalServiceHoles"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", @"Nogging", @"AddVerHoles");
        public TreeNodeInfoVM VertHolesElements
        {
            get => _vertHolesElements;
            set => _vertHolesElements = value;
        }

        /// <summary>
        /// Starts with the same VerticalHoles.png icon as _vertHolesElements and the same fourth
        /// argument as _detailsOnHorElements; the floor and roof factories give it
        /// DetailsOnHorizontal.png instead.
        /// </summary>
        private TreeNodeInfoVM _detailsOnStud = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnStud"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", @"Nogging", @"AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnStud
        {
            get => _detailsOnStud;
            set => _detailsOnStud = value;
        }

        private TreeNodeInfoVM _detailsOnHorElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnHorizontal"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", @"Nogging", @"AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnHorElements
        {
            get => _detailsOnHorElements;
            set => _detailsOnHorElements = value;
        }

        private TreeNodeInfoVM _verAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionAdditionalStud"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", @"Nogging", @"AddVerElement");
        public TreeNodeInfoVM VerAdditionalElements
        {
            get => _verAdditionalElements;
            set => _verAdditionalElements = value;
        }

        /// <summary>
        /// Hidden in the log and nailer sets; the siding-based sets show it according to
        /// IsConcreteVisible.
        /// </summary>
        private TreeNodeInfoVM _brace = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionBracing"), "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", @"Brace", @"Bracing");
        public TreeNodeInfoVM Brace
        {
            get => _brace;
            set => _brace = value;
        }

        /// <summary>
        /// Builds the wall defaults through this(). For floor or roof hosts, it then takes over the
        /// node objects of GetFloorInfo or GetRoofInfo by letting that temporary instance SetTo
        /// this one, which also copies its Ft and Ct. Any host other than WallFrame and RoofFrame
        /// takes the floor set. Steel material then swaps both nogging icons to Bridging.png.
        /// Non-wall hosts finally point those icons at a per-host subfolder, so for floors and
        /// roofs the steel icon choice does not survive.
        /// </summary>
        public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood) : this()
        {
            // Set first so the wall case keeps the caller's host; for roofs SetTo rewrites it with
            // the same value, and for any other non-wall host it becomes FloorFrame.
            Ft = ft;
            if (ft != FrameHostType.WallFrame)
            {
                if (ft == FrameHostType.RoofFrame)
                {
                    // The nodes made by this instance's own field initializers are replaced by the
                    // roof factory's nodes and dropped.
                    GetRoofInfo().SetTo(this);
                }
                else
                {
                    GetFloorInfo().SetTo(this);
                }
            }
            if (mt == StructuralMaterialType.Steel)
            {
                // Steel changes the first nogging node's icon, tag and preview name. For non-wall
                // hosts these are the node objects just taken over from the floor or roof factory.
                _nogging.ResourceImage = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging.TAG = "Nogging";
                _nogging.PreviewResourceImage = "Bridging";
                _nogging2.ResourceImage = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging2.TAG = "Nogging";
            }
            // Runs for every material and host, so for floors and roofs it replaces the "Floor" or
            // "Roof" prefixed preview name that GetFloorInfo or GetRoofInfo gave the second
            // nogging node.
            _nogging2.PreviewResourceImage = "Bridging";
            if (ft != FrameHostType.WallFrame)
            {
                // Enum ToString yields the member name, so FloorFrame gives the folder
                // Tree\FloorFrame and the icon ...\Tree\FloorFrame\Noging.png, the same path
                // GetFloorInfo already set.
                string hostName = ft.ToString();
                _nogging.ResourceImage = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + hostName + "\\Noging.png";
                // The second nogging icon uses ContinuousNoging.png from the same host folder, for
                // example Tree\RoofFrame\ContinuousNoging.png for roofs.
                _nogging2.ResourceImage = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + hostName + "\\ContinuousNoging.png";
            }
        }

        /// <summary>
        /// Runs after all field initializers, so these assignments override the captions passed to
        /// them. The wall node caption is the host string from GLOBAL_STATE, a space, then the
        /// localized Framing caption. When GLOBAL_STATE reports a roof, a roof-specific caption
        /// replaces it. The values depend on the global state at the moment of construction.
        /// </summary>
        public TreeNodesInfoVM()
        {
            _wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " "+ FramingLocalizationUtils.GetString("globalCaptionFraming");
            if (GLOBAL_STATE.IsRoof())
            {
                _wallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof");
            }
            // The free-end connection is given the key globalCaptionFConnection here, which
            // differs from the key used in its field initializer, so this caption is the one the
            // tree shows.
            LConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionLConnection");
            TConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection");
            VConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree");
            FConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionFConnection");
        }

        #region Static Methods

        /// <summary>
        /// Builds a standalone floor set from a fresh parameterless instance. It uses the Wood
        /// configuration, icons from the Tree\FloorFrame folder and floor-specific captions for the
        /// detail and hole nodes, hides the door and the L, T and V connection nodes, and prefixes
        /// preview names with "Floor". Each call starts from new nodes, so the prefix is applied
        /// once per node.
        /// </summary>
        public static TreeNodesInfoVM GetFloorInfo()
        {
            TreeNodesInfoVM TreeInfo = new TreeNodesInfoVM();
            TreeInfo.Ft = FrameHostType.FloorFrame;
            // With Ct forced to Wood, GetPreviewImage on this set uses the Floor base, because the
            // host is not a wall.
            TreeInfo.Ct = ConfigurationType.Wood;
            TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Common_Settings.png";
            TreeInfo.WallFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Wall_Framing.png";
            TreeInfo.WindowFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Window_Framing.png";
            TreeInfo.DoorFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Door_Framing.png";
            TreeInfo.OpeningFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Opening_Framing.png";
            TreeInfo.LConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\L_Connections.png";
            TreeInfo.TConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\T_Connections.png";
            TreeInfo.FConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Free_End_Connection.png";
            TreeInfo.VConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\V_Connections.png";
            TreeInfo.Ridge.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Ridge.png";
            TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Noging.png";
            TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\ContinuousNoging.png";
            TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\ContinuousNoging.png";
            TreeInfo.Brace.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\Bracing.png";
            TreeInfo.HorAdditionalElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\AddHor.png";
            TreeInfo.VerAdditionalElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\AddVer.png";
            TreeInfo.CutOpenings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\CutOpenings.png";
            TreeInfo.DetailsOnHorElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\DetailsOnHorizontal.png";
            TreeInfo.DetailsOnStud.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\DetailsOnHorizontal.png";
            TreeInfo.VertHolesElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\FloorFrame\VerticalHoles.png";

            // Set outright rather than prefixed like the nodes further down, so the common
            // settings preview is exactly FloorWallFrame.
            TreeInfo.CommonSettings.PreviewResourceImage = @"FloorWallFrame";
            TreeInfo.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud");
            TreeInfo.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor");
            TreeInfo.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor");
            TreeInfo.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor");
            TreeInfo.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor");
            TreeInfo.WindowFraming.IsVisible = true;
            TreeInfo.DoorFraming.IsVisible = false;
            TreeInfo.Ridge.IsVisible = true;
            TreeInfo.LConnection.IsVisible = false;
            TreeInfo.TConnection.IsVisible = false;
            TreeInfo.VConnection.IsVisible = false;


            TreeInfo.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor");

            // GetPreviewImage uses the same "Floor" base for Wood on non-wall hosts. A stored
            // preview name OpeningFrame becomes FloorOpeningFrame here.
            var preString = "Floor";
            TreeInfo.WallFraming.PreviewResourceImage = preString + TreeInfo.WallFraming.PreviewResourceImage;
            TreeInfo.WindowFraming.PreviewResourceImage = preString + TreeInfo.WindowFraming.PreviewResourceImage;
            TreeInfo.DoorFraming.PreviewResourceImage = preString + TreeInfo.DoorFraming.PreviewResourceImage;
            TreeInfo.OpeningFraming.PreviewResourceImage = preString + TreeInfo.OpeningFraming.PreviewResourceImage;
            TreeInfo.LConnection.PreviewResourceImage = preString + TreeInfo.LConnection.PreviewResourceImage;
            TreeInfo.TConnection.PreviewResourceImage = preString + TreeInfo.TConnection.PreviewResourceImage;
            TreeInfo.FConnection.PreviewResourceImage = preString + TreeInfo.FConnection.PreviewResourceImage;
            TreeInfo.VConnection.PreviewResourceImage = preString + TreeInfo.VConnection.PreviewResourceImage;
            TreeInfo.Ridge.PreviewResourceImage = preString + TreeInfo.Ridge.PreviewResourceImage;
            TreeInfo.Nogging.PreviewResourceImage = preString + TreeInfo.Nogging.PreviewResourceImage;
            TreeInfo.Nogging2.PreviewResourceImage =  preString + TreeInfo.Nogging2.PreviewResourceImage;
            TreeInfo.VerticalNogging.PreviewResourceImage = preString + TreeInfo.VerticalNogging.PreviewResourceImage;
            TreeInfo.Brace.PreviewResourceImage = TreeInfo.Brace.PreviewResourceImage;

            return TreeInfo;
        }

        /// <summary>
        /// Mirrors GetFloorInfo with the Tree\RoofFrame folder, a RoofWallFrame common settings
        /// preview and a "Roof" prefix; the detail, hole and ridge captions reuse the floor keys.
        /// </summary>
        public static TreeNodesInfoVM GetRoofInfo()
        {
            TreeNodesInfoVM TreeInfo = new TreeNodesInfoVM();
            TreeInfo.Ft = FrameHostType.RoofFrame;
            TreeInfo.Ct = ConfigurationType.Wood;
            TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Common_Settings.png";
            TreeInfo.WallFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Wall_Framing.png";
            TreeInfo.WindowFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Window_Framing.png";
            TreeInfo.DoorFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Door_Framing.png";
            TreeInfo.OpeningFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Opening_Framing.png";
            TreeInfo.LConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\L_Connections.png";
            TreeInfo.TConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\T_Connections.png";
            TreeInfo.FConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Free_End_Connection.png";
            TreeInfo.VConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\V_Connections.png";
            TreeInfo.Ridge.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Ridge.png";
            TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Noging.png";
            TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\ContinuousNoging.png";
            TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\ContinuousNoging.png";
            TreeInfo.Brace.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\Bracing.png";
            TreeInfo.HorAdditionalElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\AddHor.png";
            TreeInfo.VerAdditionalElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\AddVer.png";
            TreeInfo.CutOpenings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\CutOpenings.png";
            TreeInfo.DetailsOnHorElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\DetailsOnHorizontal.png";
            TreeInfo.DetailsOnStud.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\DetailsOnHorizontal.png";
            TreeInfo.VertHolesElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\RoofFrame\VerticalHoles.png";

            TreeInfo.CommonSettings.PreviewResourceImage = @"RoofWallFrame";
            TreeInfo.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud");
            TreeInfo.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor");
            TreeInfo.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor");
            TreeInfo.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor");
            TreeInfo.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor");
            TreeInfo.WindowFraming.IsVisible = true;
            TreeInfo.DoorFraming.IsVisible = false;
            TreeInfo.Ridge.IsVisible = true;
            TreeInfo.LConnection.IsVisible = false;
            TreeInfo.TConnection.IsVisible = false;
            TreeInfo.VConnection.IsVisible = false;


            TreeInfo.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor");

            // GetPreviewImage computes its base independently of this prefix, giving "Floor" for
            // Wood on any non-wall host, roofs included.
            var preString = "Roof";
            TreeInfo.WallFraming.PreviewResourceImage = preString + TreeInfo.WallFraming.PreviewResourceImage;
            TreeInfo.WindowFraming.PreviewResourceImage = preString + TreeInfo.WindowFraming.PreviewResourceImage;
            TreeInfo.DoorFraming.PreviewResourceImage = preString + TreeInfo.DoorFraming.PreviewResourceImage;
            TreeInfo.OpeningFraming.PreviewResourceImage = preString + TreeInfo.OpeningFraming.PreviewResourceImage;
            TreeInfo.LConnection.PreviewResourceImage = preString + TreeInfo.LConnection.PreviewResourceImage;
            TreeInfo.TConnection.PreviewResourceImage = preString + TreeInfo.TConnection.PreviewResourceImage;
            TreeInfo.FConnection.PreviewResourceImage = preString + TreeInfo.FConnection.PreviewResourceImage;
            TreeInfo.VConnection.PreviewResourceImage = preString + TreeInfo.VConnection.PreviewResourceImage;
            TreeInfo.Ridge.PreviewResourceImage = preString + TreeInfo.Ridge.PreviewResourceImage;
            TreeInfo.Nogging.PreviewResourceImage = preString + TreeInfo.Nogging.PreviewResourceImage;
            TreeInfo.Nogging2.PreviewResourceImage = preString + TreeInfo.Nogging2.PreviewResourceImage;
            TreeInfo.VerticalNogging.PreviewResourceImage = preString + TreeInfo.VerticalNogging.PreviewResourceImage;
            TreeInfo.Brace.PreviewResourceImage = TreeInfo.Brace.PreviewResourceImage;

            return TreeInfo;
        }

        /// <summary>
        /// Builds the WoodLog set on a WallFrame instance, so none of the floor or roof icons
        /// apply. Icons come from Tree\Log, and most preview names point at LogOpeningFrame. All
        /// four connection nodes are shown, while bracing, ridge, cut openings, vertical holes and
        /// the detail nodes are hidden. GetSidingInfo, and through it the vertical siding and
        /// batten factories, start from this result.
        /// </summary>
        public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
        {
            // The default material Wood skips the steel branch, and the WallFrame host skips the
            // per-host nogging icons, so only the unconditional Bridging preview of the second
            // nogging node is set before the lines below replace it.
            var TreeInfo = new TreeNodesInfoVM(FrameHostType.WallFrame);
            TreeInfo.Ct = ConfigurationType.WoodLog;
            TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Common_Settings.png";
            TreeInfo.CommonSettings.PreviewResourceImage = @"LogWallFrame";
            TreeInfo.WallFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Wall_Framing.png";
            TreeInfo.WindowFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Window_Framing.png";
            TreeInfo.WindowFraming.PreviewResourceImage = @"LogOpeningFrame";
            TreeInfo.DoorFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Door_Framing.png";
            TreeInfo.DoorFraming.PreviewResourceImage = @"LogOpeningFrame";
            TreeInfo.OpeningFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Opening_Framing.png";
            TreeInfo.OpeningFraming.PreviewResourceImage = @"LogOpeningFrame";
            TreeInfo.LConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\L_Connections.png";
            TreeInfo.TConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\T_Connections.png";
            TreeInfo.FConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Free_End_Connection.png";
            TreeInfo.VConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\V_Connections.png";
            TreeInfo.Ridge.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Ridge.png";
            TreeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Noging.png";
            TreeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Noging.png";
            TreeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\SecondaryNoging.png";
            // A literal caption rather than a localized one; GetSidingInfo and GetBattenInfo
            // replace it.
            TreeInfo.Nogging.DisplayName = "Wood Log";
            TreeInfo.Brace.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\Bracing.png";
            TreeInfo.Brace.IsVisible = false;
            TreeInfo.Ridge.IsVisible = false;
            TreeInfo.LConnection.IsVisible = true;
            TreeInfo.TConnection.IsVisible = true;
            TreeInfo.VConnection.IsVisible = true;
            TreeInfo.FConnection.IsVisible = true;
            TreeInfo.CutOpenings.IsVisible = false;
            TreeInfo.HorAdditionalElements.IsVisible = true;
            TreeInfo.DetailsOnStud.IsVisible = false;
            TreeInfo.VerAdditionalElements.IsVisible = true;
            TreeInfo.VertHolesElements.IsVisible = false;
            TreeInfo.DetailsOnHorElements.IsVisible = false;
            // Replaces the LogOpeningFrame value set for this node above, so the door preview ends
            // as the cut bottom plate name.
            TreeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
            TreeInfo.LConnection.PreviewResourceImage = @"LogOpeningFrame";
            TreeInfo.TConnection.PreviewResourceImage = @"LogOpeningFrame";
            TreeInfo.FConnection.PreviewResourceImage = @"LogOpeningFrame";
            TreeInfo.VConnection.PreviewResourceImage = @"LogOpeningFrame";

            // Replaces the Log folder icon set above with the shared Tree\Noging.png.
            TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Noging.png";

            return TreeInfo;
        }

        /// <summary>
        /// Builds the nailer set on a WallFrame instance with the caller's configuration type and
        /// icons from Tree\Nail. Horizontal nogging visibility follows IsConcreteVisible. The
        /// second nogging node and both additional element nodes are shown, and bracing, cut
        /// openings, vertical holes and the detail nodes are hidden.
        /// </summary>
        public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, ConfigurationType cf)
        {
            var TreeInfo = new TreeNodesInfoVM(FrameHostType.WallFrame);
            // Set before the visibility helper runs; the helper takes it as an argument but
            // decides only from IsConcreteVisible.
            TreeInfo.Ct = cf;
            TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Common_Settings.png";
            TreeInfo.CommonSettings.PreviewResourceImage = @"NailerWallFrame";
            TreeInfo.WallFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Wall_Framing.png";
            TreeInfo.WindowFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Window_Framing.png";
            TreeInfo.DoorFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Door_Framing.png";
            TreeInfo.OpeningFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Opening_Framing.png";
            TreeInfo.LConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\L_Connections.png";
            TreeInfo.TConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\T_Connections.png";
            TreeInfo.FConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Free_End_Connection.png";
            TreeInfo.VConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\V_Connections.png";
            TreeInfo.Ridge.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Ridge.png";
            TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Noging.png";
            TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Noging.png";
            TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\SecondaryNoging.png";
            TreeInfo.Brace.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Nail\Bracing.png";
            TreeInfo.Brace.IsVisible = false;
            // With the concrete tool active and OPEN_ALL_TREE off, the horizontal nogging node is
            // hidden.
            TreeInfo.Nogging.IsVisible = IsHorizontalNoggingVisible(TreeInfo.Ct);
            TreeInfo.Nogging2.IsVisible = true;
            TreeInfo.TConnection.IsVisible = false;
            TreeInfo.DetailsOnStud.IsVisible = false;
            TreeInfo.CutOpenings.IsVisible = false;
            TreeInfo.HorAdditionalElements.IsVisible = true;
            TreeInfo.VerAdditionalElements.IsVisible = true;
            TreeInfo.VertHolesElements.IsVisible = false;
            TreeInfo.DetailsOnHorElements.IsVisible = false;
            // This is the last assignment to the flag, so the T connection node ends visible.
            TreeInfo.TConnection.IsVisible = true;
            return TreeInfo;
        }

        /// <summary>
        /// Starts from GetSidingInfo, so it carries the siding and log settings, then switches Ct
        /// to VerticalSiding and replaces preview names with VerticalSiding variants. The icon
        /// assignments at the end run for every host, so on floors and roofs they replace the
        /// _Flooring icons GetSidingInfo chose for the vertical nogging and common settings nodes.
        /// </summary>
        public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
        {
            var TreeInfo = GetSidingInfo(ft);
            // GetPreviewImage maps this value to the "VerticalSiding" base, so for example tag
            // DoorFraming with KingStud gives VerticalSidingDoorFraming_King_Studs.
            TreeInfo.Ct = ConfigurationType.VerticalSiding;
            TreeInfo.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";
            TreeInfo.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            TreeInfo.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";
            TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Noging.png";
            TreeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\VerticalSiding\Noging.png";
            TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\VerticalSiding\VerticalNoging.png";
            // The common settings node ends up with the same VerticalNoging.png icon as the
            // vertical nogging node.
            TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\VerticalSiding\VerticalNoging.png";
            return TreeInfo;
        }

        /// <summary>
        /// Starts from GetLogInfo and switches to Siding, which GetPreviewImage still maps to the
        /// "Log" base. Floor and roof hosts get icons from a Floor_Flooring or Roof_Flooring
        /// folder, flooring captions and a reduced connection set. Wall hosts keep the log icons
        /// but take vertical siding images for the vertical nogging node. The block after the
        /// branches sets shared visibilities and runs last, so it overrides both branches.
        /// </summary>
        public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
        {
            var TreeInfo = GetLogInfo(ft);
            TreeInfo.Ct = ConfigurationType.Siding;
            TreeInfo.CommonSettings.PreviewResourceImage = @"SidingWallFrame";
            TreeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
            TreeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding");
            if (ft != FrameHostType.WallFrame)
            {               
                // Any non-wall host other than RoofFrame uses the Floor folders: RoofFrame yields
                // ...\Tree\Roof_Flooring\Common_Settings.png, and FloorFrame yields
                // ...\Tree\Floor_Flooring\Common_Settings.png.
                var preString = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    preString = "Roof";
                }               
                // The verbatim prefix ends in a backslash and the regular-string suffix escapes
                // its own, so the joined path keeps single separators.
                TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\"+ preString + "_Flooring\\Common_Settings.png";
                TreeInfo.CommonSettings.PreviewResourceImage = @"FlooringWallFrame";
                TreeInfo.WallFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Wall_Framing.png";
                TreeInfo.WindowFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Window_Framing.png";
                TreeInfo.WindowFraming.PreviewResourceImage = @"LogOpeningFrame";
                TreeInfo.DoorFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Door_Framing.png";
                TreeInfo.DoorFraming.PreviewResourceImage = @"LogOpeningFrame";
                TreeInfo.OpeningFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Opening_Framing.png";
                TreeInfo.OpeningFraming.PreviewResourceImage = @"LogOpeningFrame";
                TreeInfo.LConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\L_Connections.png";
                TreeInfo.TConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\T_Connections.png";
                TreeInfo.FConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Free_End_Connection.png";
                TreeInfo.VConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\V_Connections.png";
                TreeInfo.Ridge.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Ridge.png";
                TreeInfo.Nogging.PreviewResourceImage = "LogOpeningFrame";
                // Both nogging nodes reuse the flooring folder's Common_Settings icon.
                TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Common_Settings.png";
                TreeInfo.Nogging2.PreviewResourceImage = "LogOpeningFrame";
                TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Common_Settings.png";
                TreeInfo.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
                // The vertical nogging node takes FLFlooring.png and is given the longitudinal
                // flooring caption further down, while the first nogging node becomes transverse
                // flooring.
                TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\FLFlooring.png";
                TreeInfo.Nogging2.DisplayName = "Flooring";
                TreeInfo.Brace.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Flooring\\Bracing.png";
                TreeInfo.CommonSettings.PreviewResourceImage = @"FlooringWallFrame";
                TreeInfo.WallFraming.IsVisible = true;
                TreeInfo.WindowFraming.IsVisible = true;
                TreeInfo.DoorFraming.IsVisible = false;
                TreeInfo.LConnection.IsVisible = false;
                TreeInfo.FConnection.IsVisible = true;
                TreeInfo.Ridge.IsVisible = IsRidgeVisible(TreeInfo.Ct);
                TreeInfo.VConnection.IsVisible = false;
                TreeInfo.TConnection.IsVisible = false;
                TreeInfo.Nogging2.IsVisible = true;
                TreeInfo.Brace.IsVisible = false;
                TreeInfo.VerticalNogging.IsVisible = true;
                TreeInfo.Nogging.IsVisible = IsHorizontalNoggingVisible(TreeInfo.Ct);
                TreeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring");
                TreeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring");
                // These three icons come from the plain FloorFrame or RoofFrame folders, for
                // example Tree\RoofFrame\AddVer.png, not from the _Flooring set.
                TreeInfo.VerAdditionalElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\"+ preString + "Frame\\AddVer.png";
                TreeInfo.HorAdditionalElements.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "Frame\\AddHor.png";
                TreeInfo.CutOpenings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "Frame\\CutOpenings.png";

            }
            else
            {
                // Wall hosts keep the log icons for most nodes and take the VerticalSiding folder
                // images for the vertical nogging node; the second nogging node previews as
                // NoggingNotAlternating.
                TreeInfo.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
                TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\VerticalSiding\Noging.png";
                TreeInfo.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
                TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Noging.png";
                TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\VerticalSiding\VerticalNoging.png";

                TreeInfo.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
                TreeInfo.LConnection.PreviewResourceImage = @"LogOpeningFrame";
                TreeInfo.TConnection.PreviewResourceImage = @"LogOpeningFrame";
                TreeInfo.FConnection.PreviewResourceImage = @"LogOpeningFrame";
                TreeInfo.VConnection.PreviewResourceImage = @"LogOpeningFrame";
                TreeInfo.LConnection.IsVisible = true;
                TreeInfo.FConnection.IsVisible = true;
                TreeInfo.Ridge.IsVisible = IsRidgeVisible(TreeInfo.Ct);
                TreeInfo.TConnection.IsVisible = true;
            }
            // Runs after both branches, so these flags override any value set inside them. Cut
            // openings become visible even though GetLogInfo hid them, while the detail and
            // vertical hole nodes stay hidden.
            TreeInfo.CutOpenings.IsVisible = true;
            TreeInfo.Ridge.IsVisible = IsRidgeVisible(TreeInfo.Ct);
            TreeInfo.HorAdditionalElements.IsVisible = true;
            TreeInfo.VerAdditionalElements.IsVisible = true;
            // Bracing visibility follows IsConcreteVisible, replacing the hidden state from
            // GetLogInfo.
            TreeInfo.Brace.IsVisible = IsBraceVisible(TreeInfo.Ct);
            TreeInfo.DetailsOnStud.IsVisible = false;
            TreeInfo.VertHolesElements.IsVisible = false;
            TreeInfo.DetailsOnHorElements.IsVisible = false;

            return TreeInfo;
        }

        /// <summary>
        /// The three visibility helpers ignore their configuration argument and return
        /// IsConcreteVisible, so ridge, bracing and horizontal nogging show or hide together.
        /// </summary>
        static bool IsRidgeVisible(ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        static bool IsBraceVisible(ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        static bool IsHorizontalNoggingVisible(ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        /// <summary>
        /// Returns false only when the concrete tool is active and OPEN_ALL_TREE is off. A
        /// non-concrete tool gives true, and the concrete tool with OPEN_ALL_TREE on also gives
        /// true. The globals are read each time a factory runs, so later changes to them do not
        /// update instances already built.
        /// </summary>
        public static bool IsConcreteVisible()
        {
            return  !GLOBAL_STATE.IsConcreteTool() || GLOBAL_SETTINGS.OPEN_ALL_TREE;
        }
        /// <summary>
        /// Layers batten settings on GetSidingInfo, itself built on GetLogInfo. Every preview
        /// except common settings becomes BattenOpeningFrame. Floor and roof hosts then take icons
        /// from a Floor_Batten or Roof_Batten folder and BattenFreeEnd previews for the L, T and F
        /// connections. Wall hosts instead take horizontal nailer icons and captions.
        /// </summary>
        public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
        {
            var TreeInfo = GetSidingInfo(ft);
            // GetPreviewImage maps Batting to the "Batten" base, so for example tag WindowFraming
            // with SillStud gives BattenWindowFraming_Sill.
            TreeInfo.Ct = ConfigurationType.Batting;
            TreeInfo.CommonSettings.PreviewResourceImage = @"SidingWallFrame";
            // Overwritten in both branches below: "Batten" for floor and roof hosts, the localized
            // nailer caption for walls.
            TreeInfo.Nogging.DisplayName = "Horizontal Siding";

            TreeInfo.WindowFraming.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.DoorFraming.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.OpeningFraming.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.Nogging.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.Nogging2.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.VerticalNogging.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.LConnection.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.TConnection.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.FConnection.PreviewResourceImage = @"BattenOpeningFrame";
            TreeInfo.VConnection.PreviewResourceImage = @"BattenOpeningFrame";
            // Same choice as GetSidingInfo: RoofFrame gives Roof_Batten, and every other non-wall
            // host gives Floor_Batten.
            if (ft != FrameHostType.WallFrame)
            {
                var preString = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    preString = "Roof";
                }
                TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Common_Settings.png";
                TreeInfo.WallFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Wall_Framing.png";
                TreeInfo.WindowFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Window_Framing.png";
                TreeInfo.DoorFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Door_Framing.png";
                TreeInfo.OpeningFraming.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Opening_Framing.png";
                TreeInfo.LConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\L_Connections.png";
                TreeInfo.TConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\T_Connections.png";
                TreeInfo.FConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Free_End_Connection.png";
                TreeInfo.VConnection.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\V_Connections.png";
                TreeInfo.Ridge.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Ridge.png";
                TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Noging.png";
                TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Noging.png";
                // The vertical nogging icon comes from the FloorFrame or RoofFrame folder, for
                // example Tree\FloorFrame\ContinuousNoging.png, not from the _Batten set.
                TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "Frame\\ContinuousNoging.png";
                TreeInfo.Brace.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\" + preString + "_Batten\\Bracing.png";
                TreeInfo.CommonSettings.PreviewResourceImage = @"BattenWallFrame";
                TreeInfo.Nogging.DisplayName = "Batten";
                // BattenFreeEnd replaces the BattenOpeningFrame preview just given to the L, T and
                // F connection nodes.
                TreeInfo.LConnection.PreviewResourceImage = @"BattenFreeEnd";
                TreeInfo.TConnection.PreviewResourceImage = @"BattenFreeEnd";
                TreeInfo.FConnection.PreviewResourceImage = @"BattenFreeEnd";
                TreeInfo.WallFraming.IsVisible = true;
                TreeInfo.LConnection.IsVisible = false;
                TreeInfo.FConnection.IsVisible = true;
                TreeInfo.Ridge.IsVisible = IsRidgeVisible(TreeInfo.Ct);
                TreeInfo.TConnection.IsVisible = false;
                // Non-wall batten sets hide the second nogging node that GetSidingInfo had shown.
                TreeInfo.Nogging2.IsVisible = false;
                TreeInfo.VerticalNogging.IsVisible = true;
            }
            else
            {
                // Wall hosts show the first nogging node under the horizontal nailer caption, with
                // icons from the HorizontalNailer folder for it and for common settings.
                TreeInfo.VerticalNogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Log\SecondaryNoging.png";
                TreeInfo.Nogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer");
                TreeInfo.Nogging2.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2");
                TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Noging.png";
                TreeInfo.Nogging.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\HorizontalNailer\Noging.png";
                TreeInfo.CommonSettings.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\HorizontalNailer\Noging.png";
                TreeInfo.Nogging2.ResourceImage = @"pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Noging.png";
                TreeInfo.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
                TreeInfo.LConnection.IsVisible = true;
                TreeInfo.FConnection.IsVisible = true;
                TreeInfo.Ridge.IsVisible = IsRidgeVisible(TreeInfo.Ct);
            }

            // Runs for both hosts and replaces the siding or flooring caption GetSidingInfo gave
            // this node.
            TreeInfo.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree");

            return TreeInfo;
        }
        #endregion
        /// <summary>
        /// Copies Ct, Ft and every node reference from this instance into the target. The node
        /// objects are shared, not cloned, so a later change to a node through either instance
        /// shows in both. A null target is ignored. The two-argument constructor relies on this to
        /// take over a factory's nodes.
        /// </summary>
        public void SetTo(TreeNodesInfoVM TreeInfo)
        {
            if (TreeInfo != null)
            {
                TreeInfo.Ct = this.Ct;
                TreeInfo.Ft = this.Ft;
                TreeInfo.CommonSettings = this.CommonSettings;
                TreeInfo.WallFraming = this.WallFraming;
                TreeInfo.WindowFraming = this.WindowFraming;
                TreeInfo.DoorFraming = this.DoorFraming;
                TreeInfo.OpeningFraming = this.OpeningFraming;
                TreeInfo.LConnection = this.LConnection;
                TreeInfo.TConnection = this.TConnection;
                TreeInfo.FConnection = this.FConnection;
                TreeInfo.VConnection = this.VConnection;
                TreeInfo.Ridge = this.Ridge;
                TreeInfo.Nogging = this.Nogging;
                TreeInfo.Nogging2 = this.Nogging2;
                TreeInfo.VerticalNogging = this.VerticalNogging;
                TreeInfo.Brace = this.Brace;
                TreeInfo.CutOpenings = this.CutOpenings;
                TreeInfo.HorAdditionalElements = this.HorAdditionalElements;
                TreeInfo.VerAdditionalElements = this.VerAdditionalElements;
                TreeInfo.VertHolesElements = this.VertHolesElements;
                TreeInfo.DetailsOnHorElements = this.DetailsOnHorElements;
                TreeInfo.DetailsOnStud = this.DetailsOnStud;
            }

        }

        /// <summary>
        /// Pushes each node onto the first tab whose TAG matches, through the private overload.
        /// Every lookup has its own try block, so a throwing lookup or assignment skips only that
        /// tab, and a null collection makes each FirstOrDefault throw and be swallowed. Tags with
        /// no matching tab give null and change nothing. Of several tabs sharing one TAG, only the
        /// first is updated.
        /// </summary>
        internal void SetTo(ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
        {
            try
            {
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "CommonSettings"), CommonSettings);

                }
                catch
                {
                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "WallFraming"), WallFraming);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "WindowFraming"), WindowFraming);

                }
                catch
                {
                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "DoorFraming"), DoorFraming);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "OpeningFraming"), OpeningFraming);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "LConnection"), LConnection);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "TConnection"), TConnection);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "FConnection"), FConnection);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "VConnection"), VConnection);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "Ridge"), Ridge);
                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "Nogging"), Nogging);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "Nogging2"), Nogging2);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "VerticalNogging"), VerticalNogging);

                }
                catch
                {

                }
                try
                {
                    // The Bridging and Bridging2 tabs take the same nogging nodes as the Nogging
                    // and Nogging2 tabs, so a collection holding both kinds of tag shows the same
                    // caption and icon on each.
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "Bridging"), Nogging);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "Bridging2"), Nogging2);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "CutOpenings"), CutOpenings);

                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "Brace"), Brace);

                }
                catch
                {

                }
                try
                {
                    // The HorAdditionalElements, VerHoleElements, DetailsOnHorElements and
                    // DetailsOnStud tabs get caption, icon and visibility here even though
                    // SetTabNames leaves their rows under their existing names.
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "HorAdditionalElements"), HorAdditionalElements);
                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "VerAdditionalElements"), VerAdditionalElements);
                }
                catch
                {

                }
                try
                {
                    // The tab TAG here is VerHoleElements, which differs from the property name
                    // VertHolesElements.
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "VerHoleElements"), VertHolesElements);
                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "DetailsOnHorElements"), DetailsOnHorElements);
                }
                catch
                {

                }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault((x) => x.TAG == "DetailsOnStud"), DetailsOnStud);
                }
                catch
                {

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies the node's caption and icon onto the tab. It copies visibility only while
        /// OPEN_ALL_TREE is off, so with that setting on, the tab keeps its current visibility. A
        /// null tab is skipped, and a null node throws inside the try and is swallowed.
        /// </summary>
        private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
        {
            try
            {

                if (realNode != null)
                {
                    realNode.Name = nodeInfo.DisplayName;
                    realNode.ImageResourceName = nodeInfo.ResourceImage;
                    if (!GLOBAL_SETTINGS.OPEN_ALL_TREE)
                    {
                        realNode.IsVisible = nodeInfo.IsVisible;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps a tab tag and stud type to a preview resource name: a base prefix chosen from Ct,
        /// followed by a fixed suffix. The base is VerticalSiding, Log for both Siding and WoodLog,
        /// Batten, or Floor for Wood on non-wall hosts. For example, Ct Batting with tag
        /// DoorFraming and KingStud gives BattenDoorFraming_King_Studs, and Ct Wood on RoofFrame
        /// with tag WindowFraming and SillStud gives FloorWindowFraming_Sill.
        /// </summary>
        public string GetPreviewImage(string tag, StudType studType)
        {
            // Stays empty for Wood walls and for any configuration without a case, giving
            // unprefixed names such as WallFraming_Top_Plate.
            string BaseString = "";
            switch (Ct)
            {
                case ConfigurationType.VerticalSiding:
                    BaseString = "VerticalSiding";
                    break;
                case ConfigurationType.Siding:
                case ConfigurationType.WoodLog:
                    BaseString = "Log";
                    break;
                case ConfigurationType.Batting:
                    BaseString = "Batten";
                    break;
                case ConfigurationType.Wood:
                    if (Ft != FrameHostType.WallFrame)
                    {
                        BaseString = "Floor";
                    }
                    break;
            }
            try
            {
                switch (tag)
                {
                    // Opening tabs share the window names. Stud types without a case fall back to
                    // the window node's stored preview name, which does not get BaseString added.
                    case "OpeningFraming":
                    case "WindowFraming":
                        switch (studType)
                        {
                            case StudType.HeaderStud:
                            case StudType.TopSupportHeaderStud:
                                return BaseString + "WindowFraming_Header";
                            case StudType.KingStud:
                                return BaseString + "WindowFraming_King_Studs";
                            case StudType.SillStud:
                                return BaseString + "WindowFraming_Sill";
                            case StudType.TrimmerStud:
                                return BaseString + "WindowFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud:
                                return BaseString + "WindowFraming_Top_Trimmer_Studs";
                            case StudType.BottomCripleStud:
                                return BaseString + "WindowFraming_Bottom_Cripple_Studs";
                            case StudType.TopCrippleStud:
                                return BaseString + "WindowFraming_Top_Cripple_Studs";
                            case StudType.BottomTrimmerStud:
                                return BaseString + "WindowFraming_Bottom_Trimmer_Studs";
                        }
                        return WindowFraming.PreviewResourceImage;
                    case "DoorFraming":
                        switch (studType)
                        {
                            case StudType.HeaderStud:
                            case StudType.TopSupportHeaderStud:
                                return BaseString + "DoorFraming_Header";
                            case StudType.KingStud:
                                return BaseString + "DoorFraming_King_Studs";
                            // A door sill reuses the window sill preview name.
                            case StudType.SillStud:
                                return BaseString + "WindowFraming_Sill";
                            case StudType.TrimmerStud:
                                return BaseString + "DoorFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud:
                                return BaseString + "DoorFraming_Top_Trimmer_Studs";
                            case StudType.TopCrippleStud:
                                return BaseString + "DoorFraming_Top_Cripple_Studs";
                        }
                        // Door stud types without a case, bottom cripple and bottom trimmer among
                        // them, fall back to the door node's stored preview name.
                        return DoorFraming.PreviewResourceImage;
                    default:
                        switch (studType)
                        {
                            case StudType.TopStud:
                                return BaseString + "WallFraming_Top_Plate";
                            case StudType.BottomStud:
                                // Bottom plates are told apart by tag: with the Log base, tag
                                // Bottom_Plate_Cut gives LogWallFraming_Bottom_Plate_Cut, and any
                                // unlisted tag gives LogWallFraming_Bottom_Plate.
                                switch (tag)
                                {
                                    case "Bottom_Plate_Cut":
                                        return BaseString + "WallFraming_Bottom_Plate_Cut";
                                    case "Bottom_Plate__Not_Cut":
                                        return BaseString + "WallFraming_Bottom_Plate__Not_Cut";
                                    default:
                                        return BaseString + "WallFraming_Bottom_Plate";
                                }
                            case StudType.NoggingStud:
                                // The tag itself becomes the suffix, so the Log base with tag
                                // Nogging gives LogNogging.
                                return BaseString + tag;
                            case StudType.VerticalStud:
                                return BaseString + "WallFraming_Vertical_Stud";
                            default:
                                return BaseString + "OpeningFrame";
                        }
                }
            }
            catch
            {

            }
            // Reached only if the try throws, since every path through the switches returns.
            return OpeningFraming.PreviewResourceImage;
        }

        /// <summary>
        /// Renames the rule rows inside each tab through GetTabName, which uses the row's stud type
        /// and falls back to its GroupName. Tabs tagged DetailsOnHorElements, VerHoleElements,
        /// DetailsOnStud, AdditionalDetails or HorAdditionalElements are skipped entirely. Nogging
        /// rows get a suffix from their own index helpers, and double-tab opening rows also have
        /// the rows nested in their parameters renamed. A failure inside one tab abandons that
        /// tab's remaining rows but moves on to the next tab.
        /// </summary>
        public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
        {
            try
            {
                if (treeTabs != null)
                {
                    foreach (NameIRuleParameterProviderExtended treeTab in treeTabs)
                    {
                        try
                        {
                            // Tabs that are null or have no rule provider are passed over.
                            if (treeTab?.RuleParamProvider != null)
                            {
                                if (treeTab.TAG != "DetailsOnHorElements" && treeTab.TAG != "VerHoleElements"
                                    && treeTab.TAG != "DetailsOnStud" && treeTab.TAG != "AdditionalDetails"
                                    && treeTab.TAG != "HorAdditionalElements")
                                {
                                    foreach (IRuleParameterExtendedProvider ruleRow in treeTab.RuleParamProvider)
                                    {
                                        // CustomDisplayName rows keep their name and also skip the
                                        // nested-row pass below.
                                        if (ruleRow.TAG == "CustomDisplayName")
                                        {
                                            continue;
                                        }
                                        // Rows with these three tags keep their own names, but any
                                        // nested rows they hold are still renamed below.
                                        if (ruleRow.TAG != "CustomHeaderSill" &&
                                            ruleRow.TAG != "JoinedOpeningBottomTrimmer" &&
                                            ruleRow.TAG != "JoinedTrimmerCustomType")
                                        {
                                            string dispName = GetTabName(Ct,
                                                ruleRow.TAG,
                                                ruleRow.GroupName,
                                                ruleRow.StudsType,
                                                mt);
                                            // NoggingInfoVM is tested before NoggingBlockVm, so a
                                            // row matching both gets the NoggingInfoVM suffix
                                            // built from its Index.
                                            if (ruleRow is Classes.DataClasses.DefaultConfig.ViewModel.NoggingInfoVM noggingInfo)
                                            {

                                                ruleRow.DisplayName = dispName +
                                  Classes.DataClasses.DefaultConfig.ViewModel.NoggingInfoVM.
                                      GetRomanNumberFromIndexSkipFirst(noggingInfo.Index);
                                            }
                                            else
                                            if (ruleRow is Classes.DataClasses.DefaultConfig.ViewModel.Noggings.NoggingBlockVm noggingBlockVm)
                                            {


                                                // NoggingBlockVm supplies its own index text as the
                                                // suffix.
                                                ruleRow.DisplayName = dispName +
                                  noggingBlockVm.GetIndexString();
                                            }
                                            else
                                            {
                                                ruleRow.DisplayName = dispName;
                                            }
                                        }

                                        // Runs even for the rows whose own name was kept, except
                                        // CustomDisplayName, which has already continued to the
                                        // next row.
                                        if (ruleRow is Classes.DataClasses.DefaultConfig.ViewModel.Openings.DoubleTabOpeningRuleParameterProviderBase doubleTabRow)
                                        {
                                            try
                                            {

                                                foreach (var ruleParameter in doubleTabRow.RuleParameters)
                                                {
                                                    // Only parameter values of this collection type hold
                                                    // nested rows; any other value gives null through
                                                    // the as cast and is skipped.
                                                    ObservableCollectionEx<IRuleParameterExtendedProvider> innerRows = ruleParameter.ValueObject as ObservableCollectionEx<IRuleParameterExtendedProvider>;
                                                    if (innerRows != null)
                                                    {
                                                        foreach (IRuleParameterExtendedProvider innerRow in innerRows)
                                                        {
                                                            if (innerRow != null)
                                                            {
                                                                // Nested rows skip a shorter list than top-level
                                                                // rows, so nested JoinedOpeningBottomTrimmer and
                                                                // JoinedTrimmerCustomType rows are renamed.
                                                                if (innerRow.TAG != "CustomHeaderSill" &&
                                                                    innerRow.TAG != "CustomDisplayName")
                                                                {
                                                                    string dispName = GetTabName(Ct,
                                                   innerRow.TAG,
                                                   innerRow.GroupName,
                                                   innerRow.StudsType,
                                                   mt);
                                                                    if (innerRow is Classes.DataClasses.DefaultConfig.ViewModel.NoggingInfoVM noggingInfo)
                                                                    {

                                                                        innerRow.DisplayName = dispName +
                                          Classes.DataClasses.DefaultConfig.ViewModel.NoggingInfoVM.
                                              GetRomanNumberFromIndexSkipFirst(noggingInfo.Index);
                                                                    }
                                                                    else
                                                if (innerRow is Classes.DataClasses.DefaultConfig.ViewModel.Noggings.NoggingBlockVm noggingBlockVm)
                                                                    {


                                                                        innerRow.DisplayName = dispName +
                                          noggingBlockVm.GetIndexString();
                                                                    }
                                                                    else
                                                                    {
                                                                        innerRow.DisplayName = dispName;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the stud type name from StudTypeUtilities when the stud type is not INVALID and
        /// that name is not blank or whitespace. Otherwise, or when the lookup throws, it returns
        /// defaultValue, which SetTabNames passes in as the row's GroupName. For example, an
        /// INVALID stud type returns the GroupName unchanged without calling the lookup.
        /// </summary>
        private string GetTabName(ConfigurationType ct, string tabTag, string defaultValue, StudType st, StructuralMaterialType mt)
        {
            try
            {
                if (st != StudType.INVALID)
                {
                    var studTypeName = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);
                    if (!string.IsNullOrWhiteSpace(studTypeName))
                        return studTypeName;
                }
            }
            catch
            {

            }
            return defaultValue;
        }
    }
}
