using JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalvoFen.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A page whose picture changes while the mouse is over it: BaseImagePath + BaseImageName + "_2D.png" at
    /// rest, "_3D.png" under the mouse.
    /// </summary>
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderWithAddRemove
    {
        private string _tabMouseOverImage;

        public MouseMoveChangeImageTabBase() { }

        public MouseMoveChangeImageTabBase(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab) { }

        public string BaseImagePath { get; set; }
        public string BaseImageName { get; set; }

        public string TabMouseOverImage
        {
            get => _tabMouseOverImage ?? TabInnerImage;
            set { _tabMouseOverImage = value; OnPropertyChanged(); }
        }

        public void SetDefaultImages()
        {
            TabInnerImage = BaseImagePath + BaseImageName + "_2D.png";
            TabMouseOverImage = BaseImagePath + BaseImageName + "_3D.png";
        }
    }
}
