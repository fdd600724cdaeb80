namespace JalvoFen.TreeListViewControl.TreeListViewCustom
{
    /// <summary>The tree list view's text-changed behaviour; the suite only constructs it yet, to load its assembly early.</summary>
    public class TextChangedBehavior
    {
    }
}
