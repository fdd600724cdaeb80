using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Forms.RP;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>The rule row of a nogging block; the blocks after the first are numbered.</summary>
    public class NoggingBlockVm : RuleParameterProviderExtended
    {
        public NoggingBlockVm(string tag, string groupName, int index) : base(tag, groupName, StudType.NoggingStud)
        {
            Index = index;
        }

        public int Index { get; }

        /// <summary>"" for the first block (index 0), " 2" for the second, and so on.</summary>
        public string GetIndexString() => Index <= 0 ? "" : " " + (Index + 1);
    }
}
