namespace JalvoFen.BimCore.Enums
{
    /// <summary>Where a parameter comes from.</summary>
    public enum ParameterSource
    {
        BuiltIn,
        Project,
        Shared,
    }
}
