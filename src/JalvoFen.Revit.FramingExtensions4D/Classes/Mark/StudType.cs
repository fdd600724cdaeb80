namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>The role of a member in a frame.</summary>
    public enum StudType
    {
        INVALID,
        VerticalStud,
        RidgeStud,
        TopCover,
        BottomPad,
        TopStud,
        BottomStud,
        HeaderStud,
        TopSupportHeaderStud,
        KingStud,
        SillStud,
        TrimmerStud,
        TopTrimmerStud,
        BottomTrimmerStud,
        TopCrippleStud,
        TopCrippleRidgeStud,
        BottomCripleStud,
        NoggingStud,
    }
}
