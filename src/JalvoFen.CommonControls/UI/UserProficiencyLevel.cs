namespace JalvoFen.CommonControls.UI
{
    /// <summary>How much of the settings the user is shown: at Basic the advanced controls hide.</summary>
    public enum UserProficiencyLevel
    {
        Basic,
        Advanced,
    }
}
