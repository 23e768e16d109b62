/// <summary>
/// Holds DateRange, a single constant string available to the rest of the program.
/// </summary>
internal class VersionInfo
{
    public const string DateRange = "2006-2013";
}
