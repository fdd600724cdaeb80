namespace JalvoFen.HelpWindow.ToolTipModlessWindow
{
    /// <summary>An entry of the help window; the suite only constructs it yet, to load its assembly early.</summary>
    public class HelpItem
    {
    }
}
