namespace JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model.JoinOption
{
    /// <summary>Where an item turned by 90 degrees goes: by its own depth, or as deep as the joining layer.</summary>
    public enum JoinItemRotatedPositionType
    {
        ByOwnDepth,
        AutomaticDepthByJoining,
    }
}
